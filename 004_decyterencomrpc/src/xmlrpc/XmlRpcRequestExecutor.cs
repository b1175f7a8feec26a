/*
 * Server-side request executor for XML-RPC. It changes each RpcException's message into the
 * "ClassName : message" form that XmlRpcOutgoingRequestProcessor splits on the client. It also
 * adds the void-method interceptor to the base interceptor list.
 */
using System;
using System.Runtime.CompilerServices;

using ikvm.lang;
using IKVM.Attributes;


namespace de.cyteren.com.rpc.xmlrpc
{
	[Implements(new string[] { })]
	[SourceFile("XmlRpcRequestExecutor.java")]
	[Signature("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Lde/cyteren/com/rpc/server/RequestExecutorImpl<TTransportToken;>;")]
	public class XmlRpcRequestExecutor : de.cyteren.com.rpc.server.RequestExecutorImpl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 170, 104 })]
		public override de.cyteren.com.rpc.RpcException convertExceptionToRpcException(java.lang.Exception e)
		{
			// The base conversion runs first; its RpcException is then rewritten for transport.
			de.cyteren.com.rpc.RpcException rpcException = base.convertExceptionToRpcException(e);
			return XmlRpcRequestExecutor.prepareRpcExceptionForXmlRpcTransport(rpcException);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 187, 199, 179, 108, 233, 69, 102, 103, 103, 131, 191, 7 })]
		private static de.cyteren.com.rpc.RpcException prepareRpcExceptionForXmlRpcTransport(de.cyteren.com.rpc.RpcException e)
		{
			System.Exception cause = java.lang.Throwable.instancehelper_getCause(e);
			string faultClass;
			string faultMessage;
			// For codes 1 and 16 the fault names the cause's class and message, so the client can
			// rebuild that exception type. All other codes name the fixed class that the client
			// maps to RpcException.
			if (e.getCode() == 1 || e.getCode() == 16)
			{
				faultClass = java.lang.Object.instancehelper_getClass(cause).getCanonicalName();
				faultMessage = java.lang.Throwable.instancehelper_getMessage(cause);
			}
			else
			{
				faultClass = "de.fensavex.com.xmlrpc.XmlRpcException";
				faultMessage = java.lang.Throwable.instancehelper_getMessage(e);
				System.Exception cause2 = java.lang.Throwable.instancehelper_getCause(e);
				if (cause2 != null)
				{
					// With code 3, message "No such method" and a cause message "x", the result is
					// "No such method Reason: x".
					faultMessage = new java.lang.StringBuilder().append(faultMessage).append(" Reason: ").append(java.lang.Throwable.instancehelper_getMessage(cause2)).toString();
				}
			}
			// The " : " separator matches the client's split at the first colon.
			string message = new java.lang.StringBuilder().append(faultClass).append(" : ").append(faultMessage).toString();
			// The code is kept but the cause is not attached; only the text reaches the client.
			return new de.cyteren.com.rpc.RpcException(e.getCode(), message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[LineNumberTable(new byte[] { 159, 180, 103, 108 })]
		[Signature("()Ljava/util/List<Lde/cyteren/com/rpc/server/interceptor/IncomingRequestInterceptor<*>;>;")]
		protected internal override java.util.List prepareRequestInterceptors()
		{
			// The void interceptor goes at the end of whatever list the base builds.
			java.util.List list = base.prepareRequestInterceptors();
			list.add(new de.cyteren.com.rpc.xmlrpc.XmlRpcVoidMethodInterceptor());
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(19)]
		public XmlRpcRequestExecutor()
		{
		}
	}
}
