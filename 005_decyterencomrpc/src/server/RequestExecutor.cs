/*
 * Declares an executor that runs a call given by a string, its arguments and a transport token. It
 * is configured with an object registry and an auth token converter, and it maps exceptions to
 * RpcException.
 */
namespace de.cyteren.com.rpc.server
{
    public interface RequestExecutor {
        object execute(string str, object[] objarr, de.cyteren.com.rpc.common.RpcTransportToken rtt);
        void setServerObjectRegistry(RpcObjectRegistry ror);
        void setAuthTokenConverter(de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter ratc);
        RpcException convertExceptionToRpcException(java.lang.Exception e);
    }
}
