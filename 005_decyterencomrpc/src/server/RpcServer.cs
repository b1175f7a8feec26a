/*
 * Declares a server's lifecycle: startup, shutdown, running check, and run-and-wait or
 * run-and-return. It also exposes its object registry, switchable authentication through a token
 * converter, and its address.
 */
namespace de.cyteren.com.rpc.server
{
    public interface RpcServer {
        RpcObjectRegistry getRegistry();
        void setRegistry(RpcObjectRegistry ror);
        void enableAuthentication(de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter ratc);
        bool isAuthenticationEnabled();
        void disableAuthentication();
        void startup();
        void shutdown();
        bool isRunning();
        void runAndWait();
        void runAndReturn();
        de.cyteren.com.rpc.common.RpcTransportToken getServerAddress();
    }
}
