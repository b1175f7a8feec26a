/*
 * Converts an auth token to a transport token and back, and reports the class of each token type.
 */
namespace de.cyteren.com.rpc.common.authentication {
        public interface RpcAuthTokenConverter {
        java.lang.Class getAuthType();

        RpcTransportToken convert(RpcAuthToken rat);

        RpcAuthToken convert(RpcTransportToken rtt);

        java.lang.Class getTransportType();
    }
}
