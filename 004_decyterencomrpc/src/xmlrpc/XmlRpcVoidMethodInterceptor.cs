/*
 * Server interceptor that makes void RPC methods return Boolean true. It runs the rest of the
 * chain first and then checks the reflected method's return type. This matters because
 * XmlRpcObjectSerializer rejects null, so a void call would otherwise have no value it can encode.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using ikvm.lang;
using IKVM.Attributes;


namespace de.cyteren.com.rpc.xmlrpc
{
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor"
	})]
	[SourceFile("XmlRpcVoidMethodInterceptor.java")]
	[Signature("Ljava/lang/Object;Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<Lde/cyteren/com/rpc/common/RpcTransportToken;>;")]
	public class XmlRpcVoidMethodInterceptor : java.lang.Object, de.cyteren.com.rpc.server.interceptor.IncomingRequestInterceptor, de.cyteren.com.rpc.common.interceptor.RpcRequestInterceptor
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[LineNumberTable(new byte[] { 159, 169, 198, 103, 149, 142 })]
		[Signature("(Lde/cyteren/com/rpc/server/IncomingRequest<Lde/cyteren/com/rpc/common/RpcTransportToken;>;Lde/cyteren/com/rpc/common/interceptor/RequestInterceptorChainLink;)V")]
		public virtual void interceptRequest(de.cyteren.com.rpc.server.IncomingRequest request, de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink interceptorChain)
		{
			// The chain runs first so that the method has executed before its return value is
			// replaced.
			interceptorChain.processRequest();
			java.lang.reflect.Method rpcMethod = request.getRpcMethod();
			// A request with no resolved method is left unchanged.
			if (rpcMethod != null && java.lang.Object.instancehelper_equals(java.lang.Void.TYPE, rpcMethod.getReturnType()))
			{
				request.setReturnValue(java.lang.Boolean.valueOf(true));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(18)]
		public XmlRpcVoidMethodInterceptor()
		{
		}

		[LineNumberTable((ushort)18)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void interceptRequest(de.cyteren.com.rpc.common.RpcRequest x0, de.cyteren.com.rpc.common.interceptor.RequestInterceptorChainLink x1)
		{
			// This overload for the general request type casts to IncomingRequest. Any other
			// request type throws ClassCastException.
			this.interceptRequest((de.cyteren.com.rpc.server.IncomingRequest)x0, x1);
		}
	}
}
