/*
 * Binds one reflected interface method to the RpcObject that supplies its target instance. At
 * construction it works out, once, what the server needs to route and check calls: the public RPC
 * name, the method's own required auth token type, and its automatic file transfer. invoke calls
 * the method reflectively on the object's instance with the caller's parameters. The required auth
 * type falls back from the method to its RpcObject, so a method-level type overrides the
 * object-level one.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.valuetranslation;
using ikvm.@internal;
using java.lang;
using java.lang.reflect;
using IKVM.Attributes;

namespace de.cyteren.com.rpc.server
{
	[Modifiers(Modifiers.Super)]
	[Implements(new string[] { "de.cyteren.com.rpc.server.RpcMethod" })]
	internal sealed class ObjectBoundRpcMethod : global::java.lang.Object, RpcMethod
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Method method;

		// Holds only the type declared for this method and may be null; getRequiredAuthType
		// resolves the fallback.
		[Signature("Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Class requiredAuthType;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Lde/cyteren/com/rpc/server/RpcObject<*>;")]
		private global::de.cyteren.com.rpc.server.RpcObject rpcOject;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string name;

		// Exposed through getFileTranslator; RpcObject collects these when gathering file
		// transfers and services.
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private global::de.cyteren.com.rpc.server.AutomaticFileTransfer automaticFileTransfer;

		// Created lazily by getCallerId and then shared by every instance of this class.
		[SpecialName]
		private static global::ikvm.@internal.CallerID callerId;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.lang.IllegalArgumentException",
			"java.lang.IllegalAccessException",
			"java.lang.reflect.InvocationTargetException"
		})]
		[LineNumberTable((ushort)86)]
		public object invoke(object[] parameters)
		{
			// The target instance is fetched from the RpcObject on each call rather than stored
			// here. Reflection exceptions propagate to the caller unchanged.
			object result = this.method.invoke(this.rpcOject.getRpcInstance(), parameters, ObjectBoundRpcMethod.getCallerId());
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			171,
			104,
			103,
			103,
			153,
			108,
			159,
			4
		})]
		[Signature("(Lde/cyteren/com/rpc/server/RpcObject<*>;Ljava/lang/reflect/Method;Ljava/lang/String;)V")]
		internal ObjectBoundRpcMethod(global::de.cyteren.com.rpc.server.RpcObject rpcObject, Method method, string rpcMethodNameSuffix) : base()
		{
			this.method = method;
			this.rpcOject = rpcObject;
			// The name must be computed before the file transfer below, because that step receives
			// it; the prefix and interface are read from the owning object.
			this.name = RpcObjectRegistry.computeRpcMethodName(this.rpcOject.getNamePrefix(), this.rpcOject.getRpcInterface(), method, rpcMethodNameSuffix);
			// Resolved before the next line, which passes the method-level auth type into the file
			// transfer.
			this.requiredAuthType = ReflectionUtils.determineAuthTokenTypeOfMethod(method);
			this.automaticFileTransfer = AutomaticFileTransfer.createAutomaticFileTransferForCall(this.rpcOject.getRpcInterface(), method, this.name, this.requiredAuthType);
		}

		public Method getMethod()
		{
			return this.method;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			2,
			136,
			199
		})]
		[Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		public Class getRequiredAuthType()
		{
			// Method-level type first, object-level type otherwise. For example, a method with no
			// type of its own on an object requiring token type T reports T, while a method
			// declaring S reports S regardless of T.
			Class result = (this.requiredAuthType == null) ? this.rpcOject.getRequiredAuthType() : this.requiredAuthType;
			return result;
		}

		public string getName()
		{
			return this.name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable((ushort)76)]
		public override string toString()
		{
			string result = new StringBuilder().append("RpcMethod [name=").append(this.name).append(", method=").append(this.method).append(", requiredAuthType=").append(this.requiredAuthType).append(", object=").append(this.rpcOject).append("]").toString();
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable((ushort)94)]
		[Signature("()Ljava/lang/Class<*>;")]
		public Class getRpcInterface()
		{
			return (this.rpcOject == null) ? null : this.rpcOject.getRpcInterface();
		}

		public FileTranslator getFileTranslator()
		{
			return this.automaticFileTransfer;
		}

		[SpecialName]
		private static global::ikvm.@internal.CallerID getCallerId()
		{
			// The instance is created on the first call and reused for every later reflective
			// call.
			if (ObjectBoundRpcMethod.callerId == null)
			{
				ObjectBoundRpcMethod.callerId = new ObjectBoundRpcMethod.CallerIdImpl();
			}
			return ObjectBoundRpcMethod.callerId;
		}

		private sealed class CallerIdImpl : global::ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
