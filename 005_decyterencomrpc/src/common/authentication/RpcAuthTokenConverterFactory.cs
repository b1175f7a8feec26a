/*
 * Supplies an auth token converter through one getter.
 */
namespace de.cyteren.com.rpc.common.authentication {
        public interface RpcAuthTokenConverterFactory {
        RpcAuthTokenConverter getConverter();
    }
}
