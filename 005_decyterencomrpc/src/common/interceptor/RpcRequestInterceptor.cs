/*
 * Intercepts a request and receives the chain link that carries processing onward.
 */
namespace de.cyteren.com.rpc.common.interceptor {
    public interface RpcRequestInterceptor {
        void interceptRequest(RpcRequest rr, RequestInterceptorChainLink ricl);
    }
}
