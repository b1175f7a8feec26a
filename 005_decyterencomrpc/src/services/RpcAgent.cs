/*
 * An agent that reports the proxy type it needs and is then handed that proxy.
 */
namespace de.cyteren.com.rpc.services {
    public interface RpcAgent {
        java.lang.Class getProxyType();

        void setProxy(object obj);
    }
}
