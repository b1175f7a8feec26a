/*
 * Produces a request executor. DirectRpcServer's factory builds a new one on every call.
 */
namespace de.cyteren.com.rpc.server {
    public interface RequestExecutorFactory {
        RequestExecutor createRpcRequestExecutor();
    }
}
