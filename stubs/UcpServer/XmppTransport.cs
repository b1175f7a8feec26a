// Stand-in for the UC ("UCP") server's UCI over XMPP. When the accounts file names an XMPP account
// for the server,
//
//   <accounts>
//     <xmpp host="localhost" port="5222" user="cyteren.xmpp.uci" password="secret" />
//     ...
//
// the server also publishes its UCI objects as an XML-RPC server (jabber:iq:rpc) logged in as that
// user with the resource CYTEREN, where the UCI client's XMPP transport calls. The XMPP server has
// checked the caller's password: a call from the XMPP user "UCI-<login>" is made by that login of
// the accounts file, and its events go back to the caller's address over the same connection.
using System;
using System.Xml;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.xmlrpc.smack;
using ikvm.@internal;

namespace UcpServer
{
    public class XmppTransport
    {
        public const string RESOURCE = "CYTEREN";
        private const string LOGIN_PREFIX = "UCI-";

        private static XmppXmlRpcServer running;
        private readonly string host;
        private readonly int port;
        private readonly string user;
        private readonly string password;

        public XmppTransport(string host, int port, string user, string password)
        {
            this.host = host;
            this.port = port;
            this.user = user;
            this.password = password;
        }

        /// <summary>
        /// The XMPP account the accounts file names, or null when it names none.
        /// </summary>
        public static XmppTransport Load(string accountsPath)
        {
            var doc = new XmlDocument();
            doc.Load(accountsPath);
            var xmpp = (XmlElement)doc.DocumentElement.SelectSingleNode("xmpp");
            return xmpp == null ? null : new XmppTransport(xmpp.GetAttribute("host"), int.Parse(xmpp.GetAttribute("port")),
                xmpp.GetAttribute("user"), xmpp.GetAttribute("password"));
        }

        /// <summary>
        /// Logs in at the XMPP server and serves the started UC server's UCI objects there.
        /// </summary>
        public void Start(UcpServer server)
        {
            XmppXmlRpcServer xmppServer = XmppXmlRpcServer.createWithNewConnection(user, RESOURCE, password, host, port, false, false, true);
            xmppServer.setRegistry(server.Registry);
            xmppServer.enableAuthentication(new JidLoginConverter(server));
            xmppServer.startup();
            running = xmppServer;
        }

        public void Stop()
        {
            running.shutdown();
            running = null;
        }

        /// <summary>
        /// An RPC client to the caller at this XMPP address, or null when the address is no XMPP
        /// address or no XMPP transport runs.
        /// </summary>
        internal static XmppXmlRpcClient ClientFor(string address)
        {
            XmppXmlRpcServer xmppServer = running;
            return xmppServer == null || !address.Contains("@") ? null
                : XmppXmlRpcClient.createWithExistingConnectionAndDefaultServer((org.jivesoftware.smack.XMPPConnection)xmppServer.getConnection(), new JID(address));
        }

        /// <summary>
        /// Turns the caller's address into the Login of its account; null (refused) for other users.
        /// </summary>
        private class JidLoginConverter : java.lang.Object, RpcAuthTokenConverter
        {
            private readonly UcpServer server;

            internal JidLoginConverter(UcpServer server)
            {
                this.server = server;
            }

            public java.lang.Class getAuthType()
            {
                return ClassLiteral<Login>.Value;
            }

            public java.lang.Class getTransportType()
            {
                return ClassLiteral<JID>.Value;
            }

            public RpcAuthToken convert(RpcTransportToken transportToken)
            {
                var jid = (JID)transportToken;
                string xmppUser = jid.getUser() ?? "";
                if (!xmppUser.StartsWith(LOGIN_PREFIX, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                string loginId = xmppUser.Substring(LOGIN_PREFIX.Length);
                return server.HasAccount(loginId) ? new Login(loginId, jid.toString(), jid) : null;
            }

            public RpcTransportToken convert(RpcAuthToken authToken)
            {
                return ((Login)authToken).TransportToken;
            }
        }
    }
}
