/*
 * Holds one RPC call: the method name, the reflective method and interface, the parameter values,
 * and a return value set after the call.
 */
namespace de.cyteren.com.rpc.common
{
	using System;

	using IKVM.Attributes;
	using org.apache.commons.lang;
	using Method = java.lang.reflect.Method;

	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;")]
	public class RpcRequest : java.lang.Object
	{
		private readonly string rpcMethodName;
		private readonly Method rpcMethod;
		[Signature("Ljava/lang/Class<*>;")]
		private readonly java.lang.Class rpcInterface;
		private readonly object[] parameters;
		private object returnValue;

		[Signature("()Ljava/lang/Class<*>;")]
		public virtual java.lang.Class getRpcInterface()
		{
			return rpcInterface;
		}

		public virtual Method getRpcMethod()
		{
			return rpcMethod;
		}

		public virtual string getRpcMethodName()
		{
			return rpcMethodName;
		}

		[ThrowsAttribute(new string[]{"java.lang.IllegalArgumentException"})]
		[Signature("(Ljava/lang/String;Ljava/lang/Class<*>;Ljava/lang/reflect/Method;[Ljava/lang/Object;)V")]
		protected internal RpcRequest(string rpcMethodName, java.lang.Class rpcInterface, Method rpcMethod, object[] @params)
		{
			// A null or empty method name fails with IllegalArgumentException; the other arguments
			// are stored unchecked.
			Validate.notEmpty(rpcMethodName, "rpcMethodName=empty");
			this.rpcMethodName = rpcMethodName;
			// The array is kept by reference, not copied, so writes into the array returned by
			// getParameters change the request's parameters.
			this.parameters = @params;
			this.rpcInterface = rpcInterface;
			this.rpcMethod = rpcMethod;
		}

		public virtual object[] getParameters()
		{
			return parameters;
		}

		public virtual object getReturnValue()
		{
			return returnValue;
		}

		/// <summary>
		/// This is the only mutable field; it stays null until a caller sets it.
		/// </summary>
		public virtual void setReturnValue(object returnValue)
		{
			this.returnValue = returnValue;
		}
	}
}
