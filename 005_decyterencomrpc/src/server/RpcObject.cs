/*
 * Pairs one implementation instance with the interface whose methods are exposed over RPC, and
 * holds the RpcMethod bindings built for it. The private constructor validates its inputs, fixes
 * the object's name and required auth type, and leaves the method list empty. One static factory
 * then fills the list with every public interface method. The other leaves it empty for callers to
 * fill one method at a time through createAndAddRpcMethod. Each binding points back to this object
 * for its instance, prefix, interface and fallback auth type. File transfers and services are
 * gathered on demand from the current bindings.
 */
using java.lang;
using System;
using org.apache.commons.lang;
using java.lang.reflect;
using ikvm.@internal;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.services;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.common.valuetranslation;
using java.util;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.server
{
	[Signature("<RpcInterface:Ljava/lang/Object;>Ljava/lang/Object;")]
	public class RpcObject : global::java.lang.Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/lang/Class<TRpcInterface;>;")]
		private global::java.lang.Class rpcInterface;

		[Signature("TRpcInterface;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private object rpcInstance;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string namePrefix;

		/// <summary>
		/// Either the type passed to the constructor or, when that is null, the one derived from
		/// the instance or interface.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		private global::java.lang.Class requiredAuthType;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string name;

		/// <summary>
		/// getRpcMethods returns this very list, so changes made through it alter the object's
		/// bindings.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/util/List<Lde/cyteren/com/rpc/server/RpcMethod;>;")]
		private List rpcMethods;

		[SpecialName]
		private static global::ikvm.@internal.CallerID callerId;

		public virtual string getNamePrefix()
		{
			return this.namePrefix;
		}

		[Signature("()Ljava/lang/Class<TRpcInterface;>;")]
		public virtual Class getRpcInterface()
		{
			return this.rpcInterface;
		}

		[Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		public virtual Class getRequiredAuthType()
		{
			return this.requiredAuthType;
		}

		[Signature("()TRpcInterface;")]
		public virtual object getRpcInstance()
		{
			return this.rpcInstance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/Class<TRpcInterface;>;TRpcInterface;Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		[LineNumberTable(new byte[]
		{
			41,
			104,
			107,
			107,
			112,
			103,
			103,
			103,
			109,
			132,
			202,
			173,
			119
		})]
		private RpcObject(Class rpcInterface, object rpcInstance, string rpcNamePrefix, Class requiredAuthType) : base()
		{
			// These checks throw before any field is assigned; the name prefix is not validated
			// and may be null.
			Validate.notNull(rpcInterface, "The interface that defines the methods to register is required.");
			Validate.notNull(rpcInstance, "The implementation of the rpc methods is required.");
			Validate.isTrue(rpcInterface.isInterface(), "The rpc interface given is not an interface.");
			this.rpcInstance = rpcInstance;
			this.rpcInterface = rpcInterface;
			this.namePrefix = rpcNamePrefix;
			this.name = RpcObjectRegistry.computeRpcObjectName(rpcNamePrefix, rpcInterface);
			// An explicitly given auth type takes precedence over anything declared on the
			// instance or interface.
			if (requiredAuthType != null)
			{
				this.requiredAuthType = requiredAuthType;
			}
			else
			{
				this.requiredAuthType = ReflectionUtils.determineAuthTokenTypeOfRpcInstanceOrInterface(rpcInstance, rpcInterface);
			}
			// Only the initial capacity is sized to the interface's method count; the list itself
			// starts empty.
			this.rpcMethods = new ArrayList(rpcInterface.getMethods(RpcObject.getCallerId()).Length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			63,
			107,
			158,
			9,
			198
		})]
		private void computeRpcMethods()
		{
			// Clearing first keeps a repeated call from duplicating bindings, but it also drops
			// methods added earlier one at a time.
			this.rpcMethods.clear();
			Method[] array = this.rpcInterface.getMethods(RpcObject.getCallerId());
			int num = array.Length;
			for (int i = 0; i < num; i++)
			{
				global::java.lang.reflect.Method method = array[i];
				// Methods added this way get no name suffix.
				this.createAndAddRpcMethod(method, null);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			82,
			159,
			24,
			105,
			109
		})]
		public virtual RpcMethod createAndAddRpcMethod(global::java.lang.reflect.Method method, string rpcMethodNameSuffix)
		{
			// Only methods declared by this interface or one it extends are accepted. Any other
			// method is rejected with an IllegalArgumentException before anything is added.
			Validate.isTrue(method.getDeclaringClass().isAssignableFrom(this.rpcInterface), new StringBuilder().append("Cannot add methods that don't belong to this RPC object's RPC interface ").append(this.rpcInterface.getName()).toString());
			// The binding reads this object's prefix and interface in its constructor, so it must
			// be created after this object is fully constructed. No duplicate check is made, and
			// adding the same method twice yields two entries.
			global::de.cyteren.com.rpc.server.ObjectBoundRpcMethod objectBoundRpcMethod = new global::de.cyteren.com.rpc.server.ObjectBoundRpcMethod(this, method, rpcMethodNameSuffix);
			this.rpcMethods.add(objectBoundRpcMethod);
			return objectBoundRpcMethod;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			89,
			102,
			159,
			1,
			103,
			136,
			141,
			98
		})]
		[Signature("()Ljava/util/List<Lde/cyteren/com/rpc/server/AutomaticFileTransfer;>;")]
		public virtual List getAutomaticFileTransfers()
		{
			// A new list is built on each call. Bindings whose translator is null or is not an
			// AutomaticFileTransfer are skipped, since the type test is false for both.
			LinkedList linkedList = new LinkedList();
			Iterator iterator = this.rpcMethods.iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				RpcMethod rpcMethod = (RpcMethod)iterator.next();
				FileTranslator fileTranslator = rpcMethod.getFileTranslator();
				if (fileTranslator is AutomaticFileTransfer)
				{
					linkedList.add((AutomaticFileTransfer)fileTranslator);
				}
			}
			return linkedList;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			9,
			138,
			102
		})]
		[Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;TRpcInterface;Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)Lde/cyteren/com/rpc/server/RpcObject<TRpcInterface;>;")]
		public static RpcObject createRpcObjectWithInterfaceMethods(Class rpcInterface, object rpcInstance, string rpcNamePrefix, Class requiredAuthType)
		{
			// Methods are computed only after construction completes, because each binding calls
			// back into this object's getters.
			RpcObject rpcObject = new RpcObject(rpcInterface, rpcInstance, rpcNamePrefix, requiredAuthType);
			rpcObject.computeRpcMethods();
			return rpcObject;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable((ushort)86)]
		[Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;TRpcInterface;Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)Lde/cyteren/com/rpc/server/RpcObject<TRpcInterface;>;")]
		public static RpcObject createRpcObjectWithoutMethods(Class rpcInterface, object rpcInstance, string rpcNamePrefix, Class requiredAuthType)
		{
			// The returned object has no methods until createAndAddRpcMethod is called.
			return new RpcObject(rpcInterface, rpcInstance, rpcNamePrefix, requiredAuthType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable((ushort)160)]
		public override string toString()
		{
			string result = new StringBuilder().append("RpcObject [rpcInterface=").append(this.rpcInterface).append(", namePrefix=").append(this.namePrefix).append(", requiredAuthType=").append(this.requiredAuthType).append(", name=").append(this.name).append("]").toString();
			return result;
		}

		public virtual string getName()
		{
			return this.name;
		}

		[Signature("()Ljava/util/List<Lde/cyteren/com/rpc/server/RpcMethod;>;")]
		public virtual List getRpcMethods()
		{
			return this.rpcMethods;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			72,
			102,
			103,
			155,
			143
		})]
		[Signature("()Ljava/util/List<Lde/cyteren/com/rpc/services/RpcService;>;")]
		internal virtual List getRpcServices()
		{
			// Flattens the service lists of all automatic file transfers into one new list, in
			// binding order.
			LinkedList linkedList = new LinkedList();
			List automaticFileTransfers = this.getAutomaticFileTransfers();
			Iterator iterator = automaticFileTransfers.iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				AutomaticFileTransfer automaticFileTransfer = (AutomaticFileTransfer)iterator.next();
				linkedList.addAll((Collection)automaticFileTransfer.getRpcServices());
			}
			return linkedList;
		}

		[SpecialName]
		private static global::ikvm.@internal.CallerID getCallerId()
		{
			// Lazily created on first use and shared for the reflective method lookups in this
			// class.
			if (RpcObject.callerId == null)
			{
				RpcObject.callerId = new RpcObject.CallerIdImpl();
			}
			return RpcObject.callerId;
		}

		private sealed class CallerIdImpl : global::ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
