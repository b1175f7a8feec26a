/*
 * Declares the client side of the RPC layer. It builds proxies and agents for a given interface
 * class and holds default server transport and auth tokens. It also keeps registered auth token
 * converters, outgoing request interceptors and an exception converter. Callers can wait for
 * pending requests, either without a limit argument or with a long limit.
 */
using System;

namespace de.cyteren.com.rpc.client {
    public interface RpcClient {
            de.cyteren.com.rpc.services.RpcAgent createRpcAgent(System.String str, java.lang.Class c, de.cyteren.com.rpc.common.RpcTransportToken rtt);
            de.cyteren.com.rpc.common.RpcTransportToken getDefaultServerTransportToken();
        void setDefaultServerTransportToken(de.cyteren.com.rpc.common.RpcTransportToken rtt);
        de.cyteren.com.rpc.common.authentication.RpcAuthToken getDefaultServerAuthToken();
        void setDefaultServerAuthToken(de.cyteren.com.rpc.common.authentication.RpcAuthToken rat);
        void registerAuthTokenConverter(de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter ratc);
        void unregisterAuthTokenConverter(de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter ratc);
            /// <summary>
            /// The three createRpcProxy overloads differ only in the token they take: a transport
            /// token, an auth token, or none. The createRpcAgent overloads follow the same pattern,
            /// with a leading string argument.
            /// </summary>
            object createRpcProxy(java.lang.Class c, de.cyteren.com.rpc.common.RpcTransportToken rtt);
            object createRpcProxy(java.lang.Class c, de.cyteren.com.rpc.common.authentication.RpcAuthToken rat);
            object createRpcProxy(java.lang.Class c);
            de.cyteren.com.rpc.services.RpcAgent createRpcAgent(System.String str, java.lang.Class c, de.cyteren.com.rpc.common.authentication.RpcAuthToken rat);
            de.cyteren.com.rpc.services.RpcAgent createRpcAgent(System.String str, java.lang.Class c);
        void addRpcRequestInterceptor(de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor ori);
        void removeRpcRequestInterceptor(de.cyteren.com.rpc.client.interceptor.OutgoingRequestInterceptor ori);
        void waitForPendingRequests();
        void waitForPendingRequests(long l);
        void setExceptionConverter(RpcExceptionConverter rec);
            RpcExceptionConverter getExceptionConverter();
    }
}
