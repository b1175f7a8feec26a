/*
 * A service that adds itself to an object registry or removes itself from one.
 */
namespace de.cyteren.com.rpc.services {
    public interface RpcService {
        void register(de.cyteren.com.rpc.server.RpcObjectRegistry ror);
        void unregister(de.cyteren.com.rpc.server.RpcObjectRegistry ror);
    }
}
