/*
 * One step in an interceptor chain, triggered by calling processRequest with no arguments.
 */
namespace de.cyteren.com.rpc.common.interceptor {
    public interface RequestInterceptorChainLink {
        void processRequest();
    }
}
