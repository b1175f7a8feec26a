/*
 * Converts between LoginUrlAuthToken and its URL for the RPC layer, and back again by login id.
 * Converting a token to a URL also caches the token under its login id. Converting a URL back
 * looks up the token by the URL's user field, so only tokens that went through the forward
 * conversion can be recovered. The typed convert overloads are reached through the RpcAuthToken
 * and RpcTransportToken overloads, which cast their argument.
 */
namespace de.cyteren.integration.uci.v30.client.transport.http {
    internal sealed class LoginUrlAuthTokenConverter : global::java.lang.Object, global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter {
        private readonly global::java.util.concurrent.ConcurrentMap cache;

        internal void clearFromCache(global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthToken authToken) {
            // Removes the entry by login id, so whichever token is cached for that login is
            // dropped, not just this instance.
            lock (this) {
                cache.remove(authToken.getLoginId());
            }
        }

        internal LoginUrlAuthTokenConverter() {
            cache = new global::java.util.concurrent.ConcurrentHashMap(16, 0.75f, 1);
        }

        public global::de.cyteren.com.rpc.xmlrpc.http.URL convert(global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthToken authToken) {
            global::de.cyteren.com.rpc.xmlrpc.http.URL url = authToken.getUrl();
            global::org.apache.commons.lang.Validate.notNull((object) url, "authToken.url");
            // A later token for the same login id replaces the earlier cache entry.
            cache.put(authToken.getLoginId(), authToken);
            return url;
        }

        public global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthToken convert(global::de.cyteren.com.rpc.xmlrpc.http.URL url) {
            string user = url.getUser();
            // A URL without a user yields null, as does a user whose token was never cached.
            if (user != null)
            {
                return (global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthToken) cache.get(user);
            }
            return null;
        }

        internal void clearCache() {
            lock (this) {
                cache.clear();
            }
        }

        public global::java.lang.Class getAuthType() {
            return global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthToken>.Value;
        }

        public global::java.lang.Class getTransportType() {
            return global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.xmlrpc.http.URL>.Value;
        }

        public global::de.cyteren.com.rpc.common.RpcTransportToken convert(global::de.cyteren.com.rpc.common.authentication.RpcAuthToken authToken) {
            // These casts throw if the RPC layer passes a different token type.
            return this.convert((global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthToken) authToken);
        }

        public global::de.cyteren.com.rpc.common.authentication.RpcAuthToken convert(global::de.cyteren.com.rpc.common.RpcTransportToken transportToken) {
            return this.convert((global::de.cyteren.com.rpc.xmlrpc.http.URL) transportToken);
        }
    }
}
