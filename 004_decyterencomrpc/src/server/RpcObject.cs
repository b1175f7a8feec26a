/*
 * Wraps an implementation instance together with the interface that declares its remotely callable
 * methods, and keeps a list of method entries bound to that instance. Both static factories share
 * one private constructor, which checks the inputs, derives the object name and fixes the required
 * auth token type. One factory then fills the method list from every public method of the
 * interface; the other leaves it empty, so callers add chosen methods through
 * createAndAddRpcMethod. The file translators of those entries are later scanned to collect
 * automatic file transfers and the services they offer.
 */
using java.lang;
using IKVM.Attributes;
using java.lang.reflect;
using ikvm.@internal;
using java.util;
using org.apache.commons.lang;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.valuetranslation;
using de.cyteren.com.rpc.services;

namespace de.cyteren.com.rpc.server
{
	using ReflectionUtils = de.cyteren.com.rpc.common.ReflectionUtils;
	using FileTranslator = de.cyteren.com.rpc.common.valuetranslation.FileTranslator;
	using RpcService = de.cyteren.com.rpc.services.RpcService;

	using Validate = org.apache.commons.lang.Validate;

	/// <summary>
	/// An rpcObject holds an instance of it's rpcInterface and configuration
	/// regarding the application of the rpc methods defined in the interface.
	/// </summary>
	/// @param <RpcInterface> the type of the rpc interface that defines the methods that
	/// belong to this rpc. </param>
	[Signature("<RpcInterface:Ljava/lang/Object;>Ljava/lang/Object;")]
	public class RpcObject : Object
	{

		[Signature("Ljava/lang/Class<TRpcInterface;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Class rpcInterface;

		[Signature("TRpcInterface;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private object rpcInstance;

		/// <summary>
		/// Stored as given; the constructor does not check it, so it may be null.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string namePrefix;

		/// <summary>
		/// Either the type passed to the constructor or, when that was null, one derived from the
		/// instance or the interface.
		/// </summary>
		[Signature("Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Class requiredAuthType;

		/// <summary>
		/// Computed once in the constructor from the prefix and the interface, so it cannot change
		/// afterwards.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string name;

		/// <summary>
		/// Holds entries in insertion order; a method added twice gets two entries.
		/// </summary>
		[Signature("Ljava/util/List<Lde/cyteren/com/rpc/server/RpcMethod;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private List rpcMethods;

		/// <summary>
		/// Shared by all instances and passed to every reflective method lookup.
		/// </summary>
		private static CallerID callerId;

		public virtual string getNamePrefix()
		{
			return namePrefix;
		}

		[Signature("()Ljava/lang/Class<TRpcInterface;>;")]
		public virtual Class getRpcInterface()
		{
			return rpcInterface;
		}

		[Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		public virtual Class getRequiredAuthType()
		{
			return requiredAuthType;
		}

		[Signature("()TRpcInterface;")]
		public virtual object getRpcInstance()
		{
			return rpcInstance;
		}

		[Signature("(Ljava/lang/Class<TRpcInterface;>;TRpcInterface;Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		[LineNumberTable(new byte[] { 41, 104, 107, 107, 112, 103, 103, 103, 109, 132, 202, 173, 119 })]
		private RpcObject(Class rpcInterface, object rpcInstance, string namePrefix, Class requiredAuthType)
		{
			Validate.notNull(rpcInterface, "The interface that defines the methods to register is required.");
			Validate.notNull(rpcInstance, "The implementation of the rpc methods is required.");
			Validate.isTrue(rpcInterface.isInterface(), "The rpc interface given is not an interface.");
			this.rpcInstance = rpcInstance;
			this.rpcInterface = rpcInterface;
			this.namePrefix = namePrefix;
			// Relies on rpcInterface and namePrefix, which are both assigned just above.
			name = RpcObjectRegistry.computeRpcObjectName(namePrefix, rpcInterface);
			if (requiredAuthType != null)
			{
				this.requiredAuthType = requiredAuthType;
			}
			else
			{
				this.requiredAuthType = ReflectionUtils.determineAuthTokenTypeOfRpcInstanceOrInterface(rpcInstance, rpcInterface);
			}
			// getMethods returns public methods, including those inherited from superinterfaces.
			// Their count only sets the starting capacity, so the list begins empty, e.g. five
			// methods give an empty list with room for five.
			rpcMethods = new ArrayList(rpcInterface.getMethods(getCallerId()).Length);
		}

		[LineNumberTable(new byte[] { 63, 107, 158, 9, 198 })]
		private void computeRpcMethods()
		{
			// Clearing first means a repeated call rebuilds the list instead of duplicating every
			// entry.
			rpcMethods.clear();
			Method[] methodsOfRpcInterface = rpcInterface.getMethods(getCallerId());
			foreach (Method method in methodsOfRpcInterface)
			{
				// A null suffix adds each method without a name suffix.
				createAndAddRpcMethod(method, null);
			}
		}

		[LineNumberTable(new byte[] { 82, 159, 24, 105, 109 })]
		public virtual RpcMethod createAndAddRpcMethod(Method method, string rpcMethodNameSuffix)
		{
			// Methods not declared by the rpc interface or one of its superinterfaces are rejected
			// here with an IllegalArgumentException. Each accepted call
			// appends a new entry bound to this object.
			Validate.isTrue(method.getDeclaringClass().isAssignableFrom(rpcInterface), new StringBuilder().append("Cannot add methods that don't belong to this RPC object's RPC interface ").append(rpcInterface.getName()).toString());
			ObjectBoundRpcMethod objectBoundMethod = new ObjectBoundRpcMethod(this, method, rpcMethodNameSuffix);
			rpcMethods.add(objectBoundMethod);
			return objectBoundMethod;
		}

		[Signature("()Ljava/util/List<Lde/cyteren/com/rpc/server/AutomaticFileTransfer;>;")]
		[LineNumberTable(new byte[] { 160, 89, 102, 159, 1, 103, 136, 141, 98 })]
		public virtual List getAutomaticFileTransfers()
		{
			LinkedList automaticFileTransfers = new LinkedList();
			Iterator iterator = rpcMethods.iterator();
			while (iterator.hasNext())
			{
				RpcMethod rpcMethod = (RpcMethod)iterator.next();
				FileTranslator fileTranslator = rpcMethod.getFileTranslator();
				// A null translator fails the type test, so methods without a file translator are
				// skipped.
				if (fileTranslator is AutomaticFileTransfer)
				{
					((List)automaticFileTransfers).add((AutomaticFileTransfer)(object)fileTranslator);
				}
			}
			// A new list is built on each call, so changing it leaves rpcMethods untouched.
			return automaticFileTransfers;
		}

		[Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;TRpcInterface;Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)Lde/cyteren/com/rpc/server/RpcObject<TRpcInterface;>;")]
		[LineNumberTable(new byte[] { 9, 138, 102 })]
		public static RpcObject createRpcObjectWithInterfaceMethods(Class rpcInterface, object rpcInstance, string rpcNamePrefix, Class requiredAuthType)
		{
			RpcObject rpcObject = new RpcObject(rpcInterface, rpcInstance, rpcNamePrefix, requiredAuthType);
			// Only this factory fills the method list; the object is returned with one entry per
			// interface method.
			rpcObject.computeRpcMethods();
			return rpcObject;
		}

		[Signature("<RpcInterface:Ljava/lang/Object;>(Ljava/lang/Class<TRpcInterface;>;TRpcInterface;Ljava/lang/String;Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)Lde/cyteren/com/rpc/server/RpcObject<TRpcInterface;>;")]
		[LineNumberTable(86)]
		public static RpcObject createRpcObjectWithoutMethods(Class rpcInterface, object rpcInstance, string rpcNamePrefix, Class requiredAuthType)
		{
			RpcObject rpcObject = new RpcObject(rpcInterface, rpcInstance, rpcNamePrefix, requiredAuthType);
			// The method list starts empty, so callers must add each wanted method with
			// createAndAddRpcMethod, optionally with a name suffix.
			return rpcObject;
		}

		[LineNumberTable(160)]
		public override string toString()
		{
			return new StringBuilder().append("RpcObject [rpcInterface=").append((object)rpcInterface).append(", namePrefix=").append(namePrefix).append(", requiredAuthType=").append((object)requiredAuthType).append(", name=").append(name).append("]").toString();
		}

		public virtual string getName()
		{
			return name;
		}

		[Signature("()Ljava/util/List<Lde/cyteren/com/rpc/server/RpcMethod;>;")]
		public virtual List getRpcMethods()
		{
			// Returns the live list rather than a copy, so changes made through it alter this
			// object's methods.
			return rpcMethods;
		}

		[Signature("()Ljava/util/List<Lde/cyteren/com/rpc/services/RpcService;>;")]
		[LineNumberTable(new byte[] { 160, 72, 102, 103, 155, 143 })]
		internal virtual List getRpcServices()
		{
			LinkedList rpcServicesOfRpcObject = new LinkedList();
			// Services are gathered in method order by flattening each transfer's own list. Two
			// transfers offering two services each give a list of four.
			List automaticFileTransfers = getAutomaticFileTransfers();
			Iterator iterator = automaticFileTransfers.iterator();
			while (iterator.hasNext())
			{
				AutomaticFileTransfer automaticFileTransfer = (AutomaticFileTransfer)iterator.next();
				((List)rpcServicesOfRpcObject).addAll((Collection)automaticFileTransfer.getRpcServices());
			}
			return rpcServicesOfRpcObject;
		}

		private static CallerID getCallerId()
		{
			// Created on first use and reused for every later lookup.
			if (callerId == null)
			{
				callerId = new RpcObjectCallerId();
			}
			return callerId;
		}

		/// <summary>
		/// Has no members; only its type is used as the identity for reflective calls.
		/// </summary>
		private sealed class RpcObjectCallerId : CallerID
		{
			internal RpcObjectCallerId()
			{
			}
		}
	}

}
