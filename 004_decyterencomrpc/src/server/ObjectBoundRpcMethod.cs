/*
 * Binds an RpcMethod to one reflected method of an RpcObject, so calling it runs that method on
 * the object's instance. The constructor derives everything else once: the public name through
 * RpcObjectRegistry, a method-level auth token type through ReflectionUtils, and a file translator
 * built from the interface, method, name and auth type. The auth type reported at call time falls
 * back to the object's own when the method declares none.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.server
{
	/// <summary>
	/// An <see cref="de.cyteren.com.rpc.server.RpcMethod">RPC Method</see> that is backed by a
	/// particular method in a particular object
	/// </summary>
	[Implements(new string[] { "de.cyteren.com.rpc.server.RpcMethod" }), Modifiers(Modifiers.Super)]
	internal sealed class ObjectBoundRpcMethod : global::java.lang.Object, global::de.cyteren.com.rpc.server.RpcMethod
	{
		internal ObjectBoundRpcMethod(global::de.cyteren.com.rpc.server.RpcObject rpcOject, global::java.lang.reflect.Method method, string namePrefix)
		{
            this.method = method;
            this.rpcOject = rpcOject;
            this.name = de.cyteren.com.rpc.server.RpcObjectRegistry.computeRpcMethodName(rpcOject.getNamePrefix(), rpcOject.getRpcInterface(), method, namePrefix);
            this.requiredAuthType = de.cyteren.com.rpc.common.ReflectionUtils.determineAuthTokenTypeOfMethod(method);
            // Must run after name and requiredAuthType are assigned, since both are passed in;
            // moved earlier it would receive null for them.
            this.automaticFileTransfer = de.cyteren.com.rpc.server.AutomaticFileTransfer.createAutomaticFileTransferForCall(rpcOject.getRpcInterface(), method, this.name, this.requiredAuthType);
		}

        public global::java.lang.reflect.Method getMethod()
		{
			return this.method;
		}

		[Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		public global::java.lang.Class getRequiredAuthType()
		{
            // A method-level auth type overrides the object-level one, and the object's type is
            // returned only when the method has none.
            if (this.requiredAuthType != null) {
                return this.requiredAuthType;
            }
            return this.rpcOject.getRequiredAuthType();
		}

		public string getName()
		{
			return this.name;
		}

		public override string toString()
		{
			return "RpcMethod [name=" + this.name + ", method=" + global::java.lang.String.valueOf((object) this.method) + ", requiredAuthType=" + global::java.lang.String.valueOf((object) this.requiredAuthType) + ", object=" + global::java.lang.String.valueOf((object) this.rpcOject) + "]";
		}

        [Throws(new string[] { "java.lang.IllegalArgumentException", "java.lang.IllegalAccessException", "java.lang.reflect.InvocationTargetException" })]
		public object invoke(object[] @params)
		{
            // The instance is fetched from the RpcObject on every call rather than kept here, and
            // an exception thrown by the target method reaches the caller wrapped in
            // InvocationTargetException by Method.invoke.
            return this.method.invoke(this.rpcOject.getRpcInstance(), @params);
		}

        [Signature("()Ljava/lang/Class<*>;")]
		public global::java.lang.Class getRpcInterface()
		{
            return this.rpcOject == null ? null : this.rpcOject.getRpcInterface();
		}

		public global::de.cyteren.com.rpc.common.valuetranslation.FileTranslator getFileTranslator()
		{
			return this.automaticFileTransfer;
		}

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private global::java.lang.reflect.Method method;

		[Modifiers(Modifiers.Private | Modifiers.Final), Signature("Ljava/lang/Class<+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		private global::java.lang.Class requiredAuthType;

		[Modifiers(Modifiers.Private | Modifiers.Final), Signature("Lde/cyteren/com/rpc/server/RpcObject<*>;")]
		private global::de.cyteren.com.rpc.server.RpcObject rpcOject;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string name;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private global::de.cyteren.com.rpc.server.AutomaticFileTransfer automaticFileTransfer;
	}
}
