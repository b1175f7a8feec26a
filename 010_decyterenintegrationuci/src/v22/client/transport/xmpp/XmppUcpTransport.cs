/*
 * Adapts an XML-RPC client and server that run over one XMPP connection to the UcpTransport
 * interface. open() connects the client first. It starts the server only if listeners are already
 * registered, and the server always reuses the client's connection, so it exists only while a
 * client is open. Event listeners live in an RPC object registry that outlasts connections: a
 * failed open keeps it, and close() empties it. Connection and RPC failures reach callers as
 * UcpConnectionFailedException carrying a numeric code. open, close and the listener
 * (un)registration are synchronized on the instance; getUcpRequests and the transport-event
 * subscriptions are not.
 */
using System;
namespace de.cyteren.integration.uci.v22.client.transport.xmpp
{
	[global::IKVM.Attributes.Implements(new string[]
	{
		"de.cyteren.integration.uci.v22.client.transport.UcpTransport"
	})]
	public class XmppUcpTransport : global::java.lang.Object, global::de.cyteren.integration.uci.v22.client.transport.UcpTransport
	{
		// User and resource that openClient sets as the client's default XML-RPC server JID.
		private const string UCI_XMPP_USER = "cyteren.xmpp.uci";
		private const string UCI_XMPP_RESOURCE = "CYTEREN";
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private string applicationName;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private string loginId;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private string password;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private string host;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int port;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private bool useSsl;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::de.cyteren.integration.uci.v22.client.transport.xmpp.ExceptionConverter exceptionConverter;
		// Listener objects registered per events interface; created once in the constructor and
		// emptied only by close().
		private global::de.cyteren.com.rpc.server.RpcObjectRegistry rpcObjectRegistry;
		// Non-null only while the server is started; openServer builds it on the client's
		// connection.
		private global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer xmppXmlRpcServer;
		// Non-null means the transport is open; ensureOpen and registerUcpEventListener test this
		// field.
		private global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient xmppXmlRpcClient;
		// An RpcException from shutdown is swallowed, and the field is cleared in finally, so a
		// later openServer always builds a fresh server.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void closeServer()
		{
			if (xmppXmlRpcServer != null)
			{
				try
				{
					xmppXmlRpcServer.shutdown();
				}
				catch (global::de.cyteren.com.rpc.RpcException)
				{
				}
				finally
				{
					xmppXmlRpcServer = null;
				}
			}
		}
		
		// Clearing the field makes ensureOpen treat the transport as closed.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void closeClient()
		{
			if (xmppXmlRpcClient != null)
			{
				xmppXmlRpcClient.close();
				xmppXmlRpcClient = null;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		private void openClient()
		{
			// Repeated calls keep the existing connection instead of opening a second one.
			if (xmppXmlRpcClient != null)
			{
				return;
			}
			try
			{
				// Builds a new XMPP connection with the login id prefixed, e.g. loginId "42" is
				// passed as "UCI-42".
				xmppXmlRpcClient = global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcClient.createWithNewConnection("UCI-" + loginId, applicationName, password, host, port, useSsl, true, false);
				// Converter and default server JID are set before open(), so they are in place for
				// the connection's whole life.
				xmppXmlRpcClient.setExceptionConverter(exceptionConverter);
				xmppXmlRpcClient.setDefaultXmlRpcServerJid(UCI_XMPP_USER, UCI_XMPP_RESOURCE);
				xmppXmlRpcClient.open();
			}
			catch (global::de.cyteren.com.xmpp.smack.XmppConnectionException e)
			{
				// The listener registry is kept, so a later open() starts the server for the
				// listeners registered before.
				closeServer();
				closeClient();
				// Connection error codes 2 and 3 pass through unchanged; any other code, e.g. 5,
				// is reported as the generic code 1.
				int code = 1;
				switch (e.getCode())
				{
					case 2:
						code = 2;
						break;
					case 3:
						code = 3;
						break;
				}
				throw new global::de.cyteren.integration.uci.v22.client.UcpConnectionFailedException(code, "Could not start XMPP transport.", e);
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		private void openServer()
		{
			// Throws IllegalStateException when no client is open, because the server needs the
			// client's connection.
			ensureOpen();
			if (xmppXmlRpcServer != null)
			{
				return;
			}
			try
			{
				// Incoming calls and outgoing requests share the one XMPP session of the client.
				xmppXmlRpcServer = global::de.cyteren.com.rpc.xmlrpc.smack.XmppXmlRpcServer.createWithExistingConnection(xmppXmlRpcClient.getConnection());
				xmppXmlRpcServer.setRegistry(rpcObjectRegistry);
				xmppXmlRpcServer.startup();
			}
			catch (global::de.cyteren.com.rpc.RpcException e)
			{
				// A server failure tears down the client as well, so the transport ends fully
				// closed rather than half open.
				closeServer();
				closeClient();
				throw new global::de.cyteren.integration.uci.v22.client.UcpConnectionFailedException(1, "Could not create XML-RPC server", e);
			}
		}
		
		// The server is shut down before the client whose connection it uses. Clearing the
		// registry means a later open() starts no server until listeners are registered again.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void close()
		{
			closeServer();
			closeClient();
			rpcObjectRegistry.clear();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ensureOpen()
		{
			if (xmppXmlRpcClient == null)
			{
				throw new global::java.lang.IllegalStateException("This UcpTransport is not open");
			}
		}
		
		// Only stores the settings; no connection is made until open().
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal XmppUcpTransport(string applicationName, string host, int port, bool useSsl, string loginId, string password)
		{
			exceptionConverter = new global::de.cyteren.integration.uci.v22.client.transport.xmpp.ExceptionConverter();
			rpcObjectRegistry = new global::de.cyteren.com.rpc.server.RpcObjectRegistry();
			this.applicationName = applicationName;
			this.host = host;
			this.port = port;
			this.loginId = loginId;
			this.password = password;
			this.useSsl = useSsl;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		public virtual void open()
		{
			// The server starts here only for listeners registered while closed, or kept from an
			// earlier failed open.
			openClient();
			if (!rpcObjectRegistry.isEmpty())
			{
				openServer();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		public virtual void registerUcpEventListener(object listener, global::java.lang.Class eventsInterface)
		{
			// The listener is recorded even while closed. Its server then starts at the next
			// open(); if the transport is open, it starts now. If starting fails, the listener
			// stays registered and the transport is left closed.
			rpcObjectRegistry.registerRpcObject(listener, eventsInterface);
			if (xmppXmlRpcClient != null)
			{
				openServer();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)V")]
		public virtual void unregisterUcpEventListener(global::java.lang.Class eventsInterface)
		{
			// Removing the last listener stops the server but leaves the client connection open.
			rpcObjectRegistry.unregisterRpcObject(eventsInterface);
			if (rpcObjectRegistry.isEmpty())
			{
				closeServer();
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		[global::IKVM.Attributes.Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		public virtual object getUcpRequests(global::java.lang.Class requestsInterface)
		{
			// Unsynchronized; fails with IllegalStateException when not open.
			ensureOpen();
			try
			{
				// Any RpcException while building the proxy is reported with code 1.
				return xmppXmlRpcClient.createRpcProxy(requestsInterface);
			}
			catch (global::de.cyteren.com.rpc.RpcException e)
			{
				throw new global::de.cyteren.integration.uci.v22.client.UcpConnectionFailedException(1, "Could not create XML-RPC proxy for interface " + requestsInterface.getName(), e);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void subscribeUcpTransportEvents(global::de.cyteren.integration.uci.v22.client.transport.UcpTransportEvents listener)
		{
			// The converter is created once in the constructor, so subscriptions survive close()
			// and later open() calls.
			exceptionConverter.subscribeEvents(listener);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void unsubscribeUcpTransportEvents(global::de.cyteren.integration.uci.v22.client.transport.UcpTransportEvents listener)
		{
			exceptionConverter.unsubscribeEvents(listener);
		}

	}

}
