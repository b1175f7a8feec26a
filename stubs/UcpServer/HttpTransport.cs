// Stand-in for the UC ("UCP") server's HTTP side: when the accounts file names an httpPort, the
// server also serves its UCI requests over XML-RPC/HTTP, through the RPC library's HttpXmlRpcServer,
// at http://127.0.0.1:<httpPort>/xml-rpc. A call is authenticated from the user and auth of its URL
// (auth: the MD5 digest of "loginId*password"); its session is that of the caller's callback URL
// and login id, and the session's events are sent to the callback URL over HTTP.
using System.Collections.Concurrent;
using System.Collections.Generic;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc.http;
using de.cyteren.com.rpc.xmlrpc.jetty;
using ikvm.@internal;

namespace UcpServer
{
    internal class HttpTransport
    {
        public const string CONTEXT_PATH = "/xml-rpc";

        /// <summary>
        /// The callback URL of each HTTP session, by the session's callback server name.
        /// </summary>
        private static readonly ConcurrentDictionary<string, URL> callbackUrls = new ConcurrentDictionary<string, URL>();

        private readonly HttpXmlRpcServer server;

        private HttpTransport(HttpXmlRpcServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// Serves the registry over HTTP on the accounts' httpPort; null when none is set.
        /// </summary>
        internal static HttpTransport Start(UcpServer ucpServer, RpcObjectRegistry registry, IEnumerable<Account> accounts)
        {
            int port = 0;
            foreach (Account account in accounts)
            {
                port = account.HttpPort;
            }
            if (port <= 0)
            {
                return null;
            }
            HttpXmlRpcServer server = HttpXmlRpcServer.createHttpServerWithHostName("127.0.0.1", port, CONTEXT_PATH);
            server.setRegistry(registry);
            server.enableAuthentication(new HttpLoginConverter(ucpServer));
            server.startup();
            return new HttpTransport(server);
        }

        internal void Stop()
        {
            server.shutdown();
        }

        /// <summary>
        /// A client that sends events to the session's callback URL; null when the session did
        /// not come over HTTP.
        /// </summary>
        internal static RpcClient CreateEventsClient(string callbackServerName)
        {
            URL url;
            return callbackUrls.TryGetValue(callbackServerName, out url) ? HttpXmlRpcClient.createWithDefaultServer(url) : null;
        }

        /// <summary>
        /// Turns the caller's URL into a Login when the account and the digest match; null makes
        /// the RPC server refuse the call as not authenticated.
        /// </summary>
        private class HttpLoginConverter : java.lang.Object, RpcAuthTokenConverter
        {
            private readonly UcpServer server;

            internal HttpLoginConverter(UcpServer server)
            {
                this.server = server;
            }

            public java.lang.Class getAuthType()
            {
                return ClassLiteral<Login>.Value;
            }

            public java.lang.Class getTransportType()
            {
                return ClassLiteral<URL>.Value;
            }

            public RpcAuthToken convert(RpcTransportToken transportToken)
            {
                var url = (URL)transportToken;
                if (!server.CheckPassword(url.getUser(), url.getAuth()))
                {
                    return null;
                }
                string callbackServerName = url.toString() + "/" + url.getUser();
                callbackUrls[callbackServerName] = url;
                return new Login(url.getUser(), callbackServerName, url);
            }

            public RpcTransportToken convert(RpcAuthToken authToken)
            {
                return ((Login)authToken).TransportToken;
            }
        }
    }
}
