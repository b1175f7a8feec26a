/*
 * Runs XML-RPC over XMPP against the class's prosody. The server registers DirectoryService for
 * IDirectory and enables authentication with XmppCallerConverter, so each call carries the
 * caller's JID as an XmppCaller token. The service uses that JID to call the caller back on the
 * server's own connection before it answers. The client reaches that callback through a second
 * server that shares its connection. Other cases cover a method that is not registered, a resource
 * where no server is logged in, and a server whose port has nothing listening.
 */
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.server;
using de.cyteren.com.rpc.xmlrpc.smack;
using IKVM.Attributes;
using Xunit;

namespace Backend.Tests.Xmpp
{
    /// <summary>The caller as the server sees it: the XMPP address its call came from.</summary>
    public class XmppCaller : java.lang.Object, RpcAuthToken
    {
        public XmppCaller(JID jid) { Jid = jid; }
        public JID Jid { get; }
    }

    public class XmppCallerConverter : java.lang.Object, RpcAuthTokenConverter
    {
        /// <summary>
        /// The converter pairs the token type with the transport type JID: outgoing tokens map to
        /// their JID, and incoming JIDs map to a new XmppCaller.
        /// </summary>
        public java.lang.Class getAuthType() => typeof(XmppCaller);
        public java.lang.Class getTransportType() => typeof(JID);
        public RpcTransportToken convert(RpcAuthToken token) => ((XmppCaller)token).Jid;
        public RpcAuthToken convert(RpcTransportToken token) => new XmppCaller((JID)token);
    }

    /// <summary>
    /// RpcAuthRequired names XmppCaller as the token type each call to this interface carries.
    /// </summary>
    [RpcInterface("directory")]
    [RpcAuthRequired(typeof(XmppCaller))]
    public interface IDirectory
    {
        /// <summary>
        /// Throws declares the Java checked exception the proxy's method may raise.
        /// </summary>
        [Throws("de.cyteren.com.rpc.RpcException")]
        string lookUp(string name);
    }

    /// <summary>
    /// Uses the same interface name as IDirectory, so its proxy addresses the same server object,
    /// but unpublished is not part of the interface that was registered.
    /// </summary>
    [RpcInterface("directory")]
    public interface IDirectoryWithMore
    {
        [Throws("de.cyteren.com.rpc.RpcException")]
        string unpublished(string name);
    }

    [RpcInterface("directoryEvents")]
    public interface IDirectoryEvents
    {
        void lookedUp(string name);
    }

    /// <summary>Answers each look-up and tells the caller of it over the server's connection.</summary>
    public class DirectoryService : java.lang.Object, IDirectory
    {
        private readonly XmppXmlRpcServer server;

        public DirectoryService(XmppXmlRpcServer server) { this.server = server; }

        public string lookUp(string name)
        {
            // The current token identifies the caller; a client on the server's own connection
            // calls back that JID before the answer is returned, so caller rpc-client asking for
            // "alice" gets "alice@rpc-client".
            var caller = (XmppCaller)RpcAuth.getCurrentAuthToken();
            var events = (IDirectoryEvents)XmppXmlRpcClient.createWithExistingConnection(server.getConnection()).createRpcProxy(typeof(IDirectoryEvents), caller.Jid);
            events.lookedUp(name);
            return name + "@" + caller.Jid.getUser();
        }
    }

    public class DirectoryEvents : java.lang.Object, IDirectoryEvents
    {
        /// <summary>
        /// The test takes callbacks from this collection with a timeout.
        /// </summary>
        public readonly System.Collections.Concurrent.BlockingCollection<string> LookedUp = new System.Collections.Concurrent.BlockingCollection<string>();
        public void lookedUp(string name) => LookedUp.Add(name);
    }

    /// <summary>An RPC server published over XMPP (jabber:iq:rpc IQs through prosody) and a
    /// client on another account with its callback server on the same connection.</summary>
    public class RpcOverXmppTests : IClassFixture<ProsodyFixture>
    {
        private readonly ProsodyFixture xmpp;

        public RpcOverXmppTests(ProsodyFixture xmpp)
        {
            this.xmpp = xmpp;
        }

        [Fact]
        public void ServerAnswersACallFromAnotherAccountAndCallsItBack()
        {
            // The server logs in as rpc-server with resource "directory"; registration and
            // authentication are set up before startup.
            XmppXmlRpcServer server = XmppXmlRpcServer.createWithNewConnection("rpc-server", "directory", ProsodyFixture.Password, ProsodyFixture.Domain, xmpp.Port, false, false, true);
            server.setRegistry(new RpcObjectRegistry());
            server.getRegistry().registerRpcObject(new DirectoryService(server), typeof(IDirectory));
            server.enableAuthentication(new XmppCallerConverter());
            server.startup();
            XmppXmlRpcClient client = XmppXmlRpcClient.createWithNewConnection("rpc-client", "desk", ProsodyFixture.Password, ProsodyFixture.Domain, xmpp.Port, false, false, true);
            XmppXmlRpcServer callbacks = null;
            try
            {
                client.open();
                // callbacks shares the client's connection, so the service's call back to the
                // caller's JID reaches the DirectoryEvents registered here.
                callbacks = XmppXmlRpcServer.createWithExistingConnection(client.getConnection());
                callbacks.setRegistry(new RpcObjectRegistry());
                var events = new DirectoryEvents();
                callbacks.getRegistry().registerRpcObject(events, typeof(IDirectoryEvents));
                callbacks.startup();

                // The proxy addresses resource "directory" of rpc-server, where the server is
                // logged in.
                var directory = (IDirectory)client.createRpcProxy(typeof(IDirectory), "rpc-server", "directory");
                Assert.Equal("alice@rpc-client", directory.lookUp("alice"));
                string lookedUp;
                Assert.True(events.LookedUp.TryTake(out lookedUp, 10000));
                Assert.Equal("alice", lookedUp);

                var more = (IDirectoryWithMore)client.createRpcProxy(typeof(IDirectoryWithMore), "rpc-server", "directory");
                // Calling a method the server has not registered fails with an RpcException whose
                // message names the method.
                RpcException e = Assert.Throws<RpcException>(() => more.unpublished("bob"));
                Assert.Contains("unpublished", e.getMessage());
            }
            finally
            {
                // callbacks is still null if open threw; shutdown runs callbacks first, then the
                // client, then the server.
                callbacks?.shutdown();
                client.close();
                server.shutdown();
            }
        }

        [Fact]
        public void CallToAnAddressWhereNoServerIsLoggedInEndsInTheXmppError()
        {
            XmppXmlRpcClient client = XmppXmlRpcClient.createWithNewConnection("rpc-client", "phone", ProsodyFixture.Password, ProsodyFixture.Domain, xmpp.Port, false, false, true);
            try
            {
                client.open();
                // No server is logged in at resource "nobody", so the call must fail with code -8
                // and "503" in its message.
                var directory = (IDirectory)client.createRpcProxy(typeof(IDirectory), "rpc-server", "nobody");

                RpcException e = Assert.Throws<RpcException>(() => directory.lookUp("alice"));
                Assert.Equal(-8, e.getCode());
                Assert.Contains("503", e.getMessage());
            }
            finally
            {
                client.close();
            }
        }

        [Fact]
        public void ServerThatFindsNoXmppServerFailsToStartWithTheConnectorsCode()
        {
            // A port that was bound and then released gives one where nothing listens.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            XmppXmlRpcServer server = XmppXmlRpcServer.createWithNewConnection("rpc-server", "directory", ProsodyFixture.Password, ProsodyFixture.Domain, closedPort, false, false, true);
            server.setRegistry(new RpcObjectRegistry());

            RpcException e = Assert.Throws<RpcException>(() => server.startup());

            // The RpcException has code 8 and wraps the connector's exception, which carries
            // IO_ERROR; shutdown is still called on the server that did not start.
            Assert.Equal(8, e.getCode());
            Assert.Equal(de.cyteren.com.xmpp.smack.XmppConnectionException.Codes.IO_ERROR, ((de.cyteren.com.xmpp.smack.XmppConnectionException)e.getCause()).getCode());
            server.shutdown();
        }
    }
}
