/*
 * Runs XML-RPC over one XMPP connection. A client sends requests through proxies, and a server on
 * the same connection serves the registered event listeners, but only while at least one is
 * registered. open() starts the client, then starts the server if the registry already holds
 * listeners. Registering a listener on an open transport starts the server, and unregistering the
 * last listener stops it. close() stops the server before the client and empties the registry. Any
 * startup failure closes both halves and surfaces as UcpConnectionFailedException, so the
 * transport ends up not open.
 */
namespace de.cyteren.integration.uci.v30.client.transport.xmpp {
    [global::IKVM.Attributes.ImplementsAttribute(new string[] {
        "de.cyteren.integration.uci.v30.client.transport.UcpTransport"})]
    public class XmppUcpTransport : global::java.lang.Object, UcpTransport {

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void close() {
            // The server runs on the connection obtained from the client, so it is stopped before
            // the client is closed.
            closeServer();
            closeClient();
            // With the registry empty, a later open() starts only the client until listeners are
            // registered again.
            rpcObjectRegistry.clear();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal XmppUcpTransport(string applicationName, string host, int port, bool useSsl, string loginId, string password) {
            exceptionConverter = new ExceptionConverter();
            rpcObjectRegistry = new global::de.cyteren.com.rpc.server.RpcObjectRegistry();
            this.applicationName = applicationName;
            this.host = host;
            this.port = port;
            this.loginId = loginId;
            this.password = password;
            this.useSsl = useSsl;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"})]
        public virtual void open() {
            // openClient does nothing when a client already exists, so calling open() twice keeps
            // the existing connection; if it throws, the server is never attempted.
            openClient();
            // Listeners registered before open() are only held in the registry; this is where
            // their server finally starts.
            if (!rpcObjectRegistry.isEmpty()) {
                openServer();
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"})]
        [global::IKVM.Attributes.SignatureAttribute("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
        public virtual void registerUcpEventListener(object listener, global::java.lang.Class eventsInterface) {
            // The listener is stored first, so on a closed transport it waits for open(); on an
            // open one openServer starts the server or does nothing if it already runs. If
            // openServer fails, both halves close but the listener stays registered.
            rpcObjectRegistry.registerRpcObject(listener, eventsInterface);
            if (xmppXmlRpcClient != null) {
                openServer();
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.SignatureAttribute("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)V")]
        public virtual void unregisterUcpEventListener(global::java.lang.Class eventsInterface) {
            rpcObjectRegistry.unregisterRpcObject(eventsInterface);
            // The server is stopped only once no listener of any events interface remains.
            if (rpcObjectRegistry.isEmpty()) {
                closeServer();
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"})]
        [global::IKVM.Attributes.SignatureAttribute("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
        public virtual object getUcpRequests(global::java.lang.Class requestsInterface) {
            // Throws IllegalStateException when open() has not succeeded or close() has run.
            ensureOpen();
            try {
                return xmppXmlRpcClient.createRpcProxy(requestsInterface);
            } catch (global::de.cyteren.com.rpc.RpcException e) {
                string message = new global::java.lang.StringBuilder().append("Could not create XML-RPC proxy for interface ").append(requestsInterface.getName()).toString();
                // An RpcException becomes TRANSPORT_FAILURE, with the interface name in the
                // message.
                throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, message, e);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void subscribeUcpTransportEvents(UcpTransportEvents listener) {
            // The converter is created once in the constructor and handed to each new client, so
            // subscriptions made here survive close() and a later open().
            exceptionConverter.subscribeEvents(listener);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void unsubscribeUcpTransportEvents(UcpTransportEvents listener) {
            exceptionConverter.unsubscribeEvents(listener);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void closeServer() {
            // A no-op when no server runs, which lets close() and the failure paths call it
            // unconditionally.
            if (xmppXmlRpcServer != null) {
                try {
                    // Errors during shutdown are ignored; the field is cleared in finally either
                    // way, so the next openServer builds a fresh server.
                    xmppXmlRpcServer.shutdown();
                } catch (global::de.cyteren.com.rpc.RpcException) {
                } finally {
                    xmppXmlRpcServer = null;
                }
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void closeClient() {
            if (xmppXmlRpcClient != null) {
                xmppXmlRpcClient.close();
                // Clearing the field marks the transport as not open for ensureOpen.
                xmppXmlRpcClient = null;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"})]
        private void openClient() {
            // The client is built only once per open period; an existing one is reused.
            if (xmppXmlRpcClient == null) {
                try {
                    // The login passed on is loginId with the prefix "UCI-", e.g. loginId "42"
                    // gives "UCI-42".
                    xmppXmlRpcClient = global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient.createWithNewConnection(new global::java.lang.StringBuilder().append("UCI-").append(loginId).toString(), applicationName, password, host, port, useSsl, true, false);
                    // Gives the client the converter that holds this transport's transport-event
                    // subscribers.
                    xmppXmlRpcClient.setExceptionConverter(exceptionConverter);
                    // Requests from proxies go by default to the server identified by the two
                    // UCI_XMPP constants.
                    xmppXmlRpcClient.setDefaultXmlRpcServerJid(UCI_XMPP_USER, UCI_XMPP_RESOURCE);
                    xmppXmlRpcClient.open();
                } catch (global::de.cyteren.com.xmpp.smack.XmppConnectionException e) {
                    // Resets both halves so a failed open leaves the transport fully closed.
                    closeServer();
                    closeClient();
                    // Only UNKNOWN_HOST and AUTHENTICATION_FAILED keep their own code; any other
                    // connection code is reported as TRANSPORT_FAILURE.
                    int errorCode = UcpConnectionFailedException.Codes.TRANSPORT_FAILURE;
                    int connectionCode = e.getCode();
                    if (connectionCode == global::de.cyteren.com.xmpp.smack.XmppConnectionException.Codes.UNKNOWN_HOST) {
                        errorCode = UcpConnectionFailedException.Codes.UNKNOWN_HOST;
                    } else if (connectionCode == global::de.cyteren.com.xmpp.smack.XmppConnectionException.Codes.AUTHENTICATION_FAILED) {
                        errorCode = UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED;
                    }
                    throw new UcpConnectionFailedException(errorCode, "Could not start XMPP transport.", e);
                }
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ThrowsAttribute(new string[] {
            "de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"})]
        private void openServer() {
            // Both callers reach this only with a client present; without one this throws
            // IllegalStateException.
            ensureOpen();
            if (xmppXmlRpcServer == null) {
                try {
                    // Reuses the client's connection instead of opening a second one.
                    xmppXmlRpcServer = global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.createWithExistingConnection(xmppXmlRpcClient.getConnection());
                    // The server dispatches incoming calls to the objects held in this transport's
                    // registry.
                    xmppXmlRpcServer.setRegistry(rpcObjectRegistry);
                    xmppXmlRpcServer.startup();
                } catch (global::de.cyteren.com.rpc.RpcException e) {
                    // A server failure also closes the client, so the transport is left fully
                    // closed rather than half open.
                    closeServer();
                    closeClient();
                    throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create XML-RPC server", e);
                }
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ensureOpen() {
            // The client field is the only open/closed flag of the transport.
            if (xmppXmlRpcClient == null) {
                throw new global::java.lang.IllegalStateException("This UcpTransport is not open");
            }
        }

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private string applicationName;

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private string loginId;

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private string password;

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private string host;

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int port;

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private bool useSsl;

        // Together with UCI_XMPP_RESOURCE, identifies the default XML-RPC server that requests are
        // addressed to.
        private const string UCI_XMPP_USER = "cyteren.xmpp.uci";

        private const string UCI_XMPP_RESOURCE = "CYTEREN";

        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private global::de.cyteren.integration.uci.v30.client.transport.ExceptionConverter exceptionConverter;

        // Event listener objects keyed by their events interface; unregistering takes only the
        // interface.
        private global::de.cyteren.com.rpc.server.RpcObjectRegistry rpcObjectRegistry;

        // Non-null only while the server runs.
        private global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer xmppXmlRpcServer;

        // Non-null exactly while the transport is open.
        private global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient xmppXmlRpcClient;
    }
}
