/*
 * Carries UCP calls over an XMPP connection. An XML-RPC client sends requests to a default server
 * address built from UCI_XMPP_USER and UCI_XMPP_RESOURCE, and an XML-RPC server on the client's
 * connection serves the registered event listeners. open() starts the client if none exists, and
 * starts the server only when listeners are already registered. Registering a listener while open
 * starts the server at once, and unregistering the last one shuts the server down. Registrations
 * live in rpcObjectRegistry, which survives failed opens but is cleared by close(). open, close
 * and the listener register and unregister methods are synchronized on the instance.
 */
using System;
namespace de.cyteren.integration.uci.v22.client.transport.xmpp
{
	[IKVM.Attributes.Implements(new string[]{"de.cyteren.integration.uci.v22.client.transport.UcpTransport"})]
	public class XmppUcpTransport : global::java.lang.Object, UcpTransport
	{
		// An RpcException from shutdown is swallowed, so callers always go on to closeClient, and
		// the finally block nulls the field either way.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{14, 200, 241, 72, 77, 103, 226, 57, 225, 70, 103, 130})]
		private void  closeServer()
		{
			if (xmppXmlRpcServer != null)
			{
				try
				{
					xmppXmlRpcServer.shutdown();
				}
				catch (de.cyteren.com.rpc.RpcException)
				{
				}
				finally
				{
					// Nulled even after a failed shutdown, so the next openServer builds a new
					// server instead of reusing this one.
					xmppXmlRpcServer = null;
				}
			}
		}

		// No-op when no client exists; otherwise it closes the client and clears the field that
		// ensureOpen tests.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{33, 136, 107, 135})]
		private void  closeClient()
		{
			if (xmppXmlRpcClient != null)
			{
				xmppXmlRpcClient.close();
				xmppXmlRpcClient = null;
			}
		}

		// Does nothing if a client already exists, so repeated open() calls keep the current
		// connection.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{55, 203, 159, 43, 112, 117, 253, 84, 226, 46, 129, 102, 98, 215, 98, 194, 194, 178})]
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		private void  openClient()
		{
			if (xmppXmlRpcClient == null)
			{
				try
				{
					// The first argument is loginId prefixed with "UCI-", so a loginId of "42"
					// becomes "UCI-42".
					xmppXmlRpcClient = de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient.createWithNewConnection(new global::java.lang.StringBuilder().append("UCI-").append(loginId).toString(), applicationName, password, host, port, useSsl, true, false);
					// Sets the exceptionConverter field, so transport-event subscribers on that
					// field are handed to this client.
					xmppXmlRpcClient.setExceptionConverter(exceptionConverter);
					// Default server address for requests from this client, taken from the two
					// class constants.
					xmppXmlRpcClient.setDefaultXmlRpcServerJid(UCI_XMPP_USER, UCI_XMPP_RESOURCE);
					// The client is opened only after its converter and default server address are
					// set.
					xmppXmlRpcClient.open();
				}
				catch (de.cyteren.com.xmpp.smack.XmppConnectionException xmppex)
				{
					// Tears down any partly built client so a later open() starts from null rather
					// than a half-opened connection; registered listeners are kept.
					closeServer();
					closeClient();
					// An unknown host and a failed authentication are kept as they are; every other
					// code is reported as a transport failure.
					int code = UcpConnectionFailedException.Codes.TRANSPORT_FAILURE;
					switch (xmppex.getCode())
					{
						
					case de.cyteren.com.xmpp.smack.XmppConnectionException.Codes.UNKNOWN_HOST: 
						code = UcpConnectionFailedException.Codes.UNKNOWN_HOST;
						break;
					
					case de.cyteren.com.xmpp.smack.XmppConnectionException.Codes.AUTHENTICATION_FAILED: 
						code = UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED;
						break;
					}
					// xmppex is kept as the cause, so its code and message stay reachable after
					// the mapping.
					throw new UcpConnectionFailedException(code, "Could not start XMPP transport.", xmppex);
				}
			}
		}

		// Requires an open client, because the server is built on the client's XMPP connection;
		// ensureOpen throws IllegalStateException otherwise. A server that already exists is left
		// alone.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{89, 102, 203, 118, 113, 253, 71, 226, 59, 129, 102, 210})]
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		private void  openServer()
		{
			ensureOpen();
			if (xmppXmlRpcServer == null)
			{
				try
				{
					xmppXmlRpcServer = de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.createWithExistingConnection(xmppXmlRpcClient.getConnection());
					// The server is handed the same rpcObjectRegistry instance that
					// registerUcpEventListener and unregisterUcpEventListener modify.
					xmppXmlRpcServer.setRegistry(rpcObjectRegistry);
					xmppXmlRpcServer.startup();
				}
				catch (de.cyteren.com.rpc.RpcException rex)
				{
					// A failed server start closes the whole transport, client included; the
					// registered listeners are kept for the next open().
					closeServer();
					closeClient();
					throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create XML-RPC server", rex);
				}
			}
		}

		// Stops the server before the client, because the server uses the client's connection. It
		// then clears every registration, so after a reopen no events are served until listeners
		// are registered again.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[IKVM.Attributes.LineNumberTable(new byte[]{6, 102, 134, 107})]
		public virtual void  close()
		{
			closeServer();
			closeClient();
			rpcObjectRegistry.clear();
		}

		// Openness depends only on whether the client field is set, so the transport counts as
		// open while the server is null.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{109, 136, 144})]
		private void  ensureOpen()
		{
			if (xmppXmlRpcClient == null)
			{
				throw new global::java.lang.IllegalStateException("This UcpTransport is not open");
			}
		}

		// Only stores settings and creates an empty registry and converter, and no connection is
		// made until open().
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{159, 132, 131, 232, 58, 107, 235, 70, 103, 103, 103, 104, 104, 103})]
		internal XmppUcpTransport(System.String applicationName, System.String host, int port, bool useSsl, System.String loginId, System.String password)
		{
			this.exceptionConverter = new ExceptionConverter();
			this.rpcObjectRegistry = new de.cyteren.com.rpc.server.RpcObjectRegistry();
			this.applicationName = applicationName;
			this.host = host;
			this.port = port;
			this.loginId = loginId;
			this.password = password;
			this.useSsl = useSsl;
		}

		// Starts the client, then starts the server only if listeners are registered. For example,
		// after close() has emptied the registry, open() starts the client alone.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[IKVM.Attributes.LineNumberTable(new byte[]{45, 134, 141, 134})]
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		public virtual void  open()
		{
			openClient();
			if (!rpcObjectRegistry.isEmpty())
			{
				openServer();
			}
		}

		// The listener is recorded first, so on a closed transport it is served once open() runs.
		// If the client is up, the server starts now, and an openServer failure closes the
		// transport but leaves the listener registered.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[IKVM.Attributes.LineNumberTable(new byte[]{122, 142, 136, 134})]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		public virtual void  registerUcpEventListener(System.Object listener, global::java.lang.Class eventsInterface)
		{
			rpcObjectRegistry.registerRpcObject(listener, eventsInterface);
			if (xmppXmlRpcClient != null)
			{
				openServer();
			}
		}

		// Removal is by interface class. When the registry becomes empty, the server shuts down
		// while the client stays open for requests.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 71, 141, 141, 134})]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)V")]
		public virtual void  unregisterUcpEventListener(global::java.lang.Class eventsInterface)
		{
			rpcObjectRegistry.unregisterRpcObject(eventsInterface);
			if (rpcObjectRegistry.isEmpty())
			{
				closeServer();
			}
		}

		// Throws IllegalStateException when not open, and wraps an RpcException from proxy
		// creation as TRANSPORT_FAILURE with a message naming the interface.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 85, 166, 159, 3, 129})]
		[global::IKVM.Attributes.Throws(new string[]{"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"})]
		[global::IKVM.Attributes.Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		public virtual System.Object getUcpRequests(global::java.lang.Class requestsInterface)
		{
			ensureOpen();
			try
			{
				return xmppXmlRpcClient.createRpcProxy(requestsInterface);
			}
			catch (de.cyteren.com.rpc.RpcException rpcex)
			{
				throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, new global::java.lang.StringBuilder().append("Could not create XML-RPC proxy for interface ").append(requestsInterface.getName()).toString(), rpcex);
			}
		}

		// Goes through the exceptionConverter field, the same instance the client's converter
		// uses.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 102, 108})]
		public virtual void  subscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			exceptionConverter.subscribeEvents(listener);
		}

		// Removes the listener from the same converter it was subscribed to.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 110, 108})]
		public virtual void  unsubscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			exceptionConverter.unsubscribeEvents(listener);
		}
		// Parts of the default server address passed to setDefaultXmlRpcServerJid for every client
		// this class opens.
		private const System.String UCI_XMPP_USER = "cyteren.xmpp.uci";
		private const System.String UCI_XMPP_RESOURCE = "CYTEREN";
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private System.String applicationName;
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private System.String loginId;
		// Passed again on each openClient, so reopening needs no new credentials.
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private System.String password;
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private System.String host;
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private int port;
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private bool useSsl;
		// Created once and set on each new client, so transport-event subscriptions persist across
		// close() and a later open().
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private ExceptionConverter exceptionConverter;
		// Holds the listener registrations. Failed opens keep it, unregisterUcpEventListener
		// removes single entries, and close() empties it.
		private de.cyteren.com.rpc.server.RpcObjectRegistry rpcObjectRegistry;
		// Null whenever no server exists: it is set only in openServer and nulled in closeServer.
		private de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer xmppXmlRpcServer;
		// Null means the transport is closed, which ensureOpen and registerUcpEventListener test.
		private de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient xmppXmlRpcClient;
	}
}
