/*
 * Passes each request straight on to the next chain link unchanged, using one shared instance
 * built in the static constructor, since the private constructor blocks others.
 */
using System;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.interceptor;
namespace de.cyteren.com.rpc.server.interceptor
{
	public class NoOperationRequestInterceptor : global::System.Object, RpcRequestInterceptor, IncomingRequestInterceptor
	{
		public static NoOperationRequestInterceptor INSTANCE;
		public virtual void interceptRequest(IncomingRequest request, RequestInterceptorChainLink interceptorChain)
		{
			interceptorChain.processRequest();
		}
		private NoOperationRequestInterceptor()
		{
		}
		public virtual void interceptRequest(RpcRequest request, RequestInterceptorChainLink interceptorChain)
		{
			// The request must also be an IncomingRequest, or this cast throws.
			this.interceptRequest((IncomingRequest)request, interceptorChain);
		}
		static NoOperationRequestInterceptor()
		{
			NoOperationRequestInterceptor.INSTANCE = new NoOperationRequestInterceptor();
		}
	}
}
