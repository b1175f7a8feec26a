/*
 * Hosts a local XML-RPC server that receives UCP server events and hands them to listeners kept in
 * HttpUcpTransportEventsReceiverRegistry. The constructor builds the server, but it is started
 * only when the first events distributor is registered and stopped once its RPC object registry is
 * empty. Each listener change updates the receiver registry first and then mirrors the result in
 * the RPC registry. Both steps run under a lock on this instance, so starts, stops and
 * registrations cannot interleave.
 */
namespace de.cyteren.integration.uci.v22.client.transport.http
{
	internal sealed class HttpUcpTransportServer : global::java.lang.Object
	{
		private global::de.cyteren.com.rpc.xmlrpc.jetty.HttpXmlRpcServer httpXmlRpcServer;

		private readonly global::de.cyteren.integration.uci.v22.client.transport.http.HttpUcpTransportEventsReceiverRegistry eventReceiverRegistry;

		internal void addCallbackUrl(global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthToken authToken)
		{
			// The server address is cast to the XML-RPC URL type, and every token handled by this
			// server gets the same callback address.
			authToken.getUrl().setCallbackUrl((global::de.cyteren.com.rpc.xmlrpc.http.URL) httpXmlRpcServer.getServerAddress());
		}

		internal void removeEventsListeners(global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthToken authToken)
		{
			lock (this)
			{
				// Each events interface returned for this token is removed from the RPC registry,
				// which stops the server once nothing remains.
				global::java.util.Collection eventsInterfaces = eventReceiverRegistry.removeEventsListeners(authToken);
				global::java.util.Iterator iterator = eventsInterfaces.iterator();
				while (true)
				{
					if (!iterator.hasNext())
						break;
					global::java.lang.Class eventsInterface = (global::java.lang.Class) iterator.next();
					unregisterEvents(eventsInterface);
				}
			}
		}

		internal void addEventsListener(global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthToken authToken, object listener, global::java.lang.Class eventsInterface)
		{
			lock (this)
			{
				eventReceiverRegistry.addEventsListener(authToken, listener, eventsInterface);
				// The interface is exposed over RPC only when a distributor exists for it; if
				// registration or server start fails, the listener just added is removed again
				// before rethrowing, so both registries stay in step.
				object distributor = eventReceiverRegistry.getEventsDistributor(eventsInterface);
				if (distributor != null)
				{
					try
					{
						registerEvents(authToken, distributor, eventsInterface);
					}
					catch (global::de.cyteren.integration.uci.v22.client.UcpConnectionFailedException)
					{
						eventReceiverRegistry.removeEventsListener(authToken, eventsInterface);
						throw;
					}
				}
			}
		}

		internal void removeEventsListener(global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthToken authToken, global::java.lang.Class eventsInterface)
		{
			lock (this)
			{
				eventReceiverRegistry.removeEventsListener(authToken, eventsInterface);
				object distributor = eventReceiverRegistry.getEventsDistributor(eventsInterface);
				// The RPC object for the interface is removed only once the registry returns no
				// distributor for it.
				if (distributor == null)
				{
					unregisterEvents(eventsInterface);
				}
			}
		}

		internal HttpUcpTransportServer(global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthTokenConverter authTokenConverter, string applicationHost, int applicationPort, bool secure, string keyStorePath, string keyStorePassword)
		{
			eventReceiverRegistry = new global::de.cyteren.integration.uci.v22.client.transport.http.HttpUcpTransportEventsReceiverRegistry();
			global::org.apache.commons.lang.Validate.notEmpty(applicationHost, "applicationHost=empty");
			// The host must be non-empty and the port positive. Keystore values are checked only
			// for secure servers, where the password may be empty but not null.
			if (applicationPort <= 0)
			{
				string message = "applicationPort must not be less or equal to zero";
				throw new global::java.lang.IllegalArgumentException(message);
			}
			if (secure)
			{
				global::org.apache.commons.lang.Validate.notEmpty(keyStorePath, "keyStorePath=empty");
				global::org.apache.commons.lang.Validate.notNull((object) keyStorePassword, "keyStorePassword=null");
			}
			createServer(authTokenConverter, applicationHost, applicationPort, secure, keyStorePath, keyStorePassword);
		}

		internal static global::de.cyteren.com.rpc.xmlrpc.jetty.HttpXmlRpcServer getHttpXmlRpcServer(global::de.cyteren.integration.uci.v22.client.transport.http.HttpUcpTransportServer server)
		{
			return server.httpXmlRpcServer;
		}

		private void createServer(global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthTokenConverter authTokenConverter, string applicationHost, int applicationPort, bool secure, string keyStorePath, string keyStorePassword)
		{
			if (secure)
			{
				// The same keystore path and password are passed for both store argument pairs,
				// and the context path is the root.
				httpXmlRpcServer = global::de.cyteren.com.rpc.xmlrpc.jetty.HttpXmlRpcServer.createHttpsServerWithHostName(applicationHost, applicationPort, "/", keyStorePath, keyStorePassword, keyStorePath, keyStorePassword);
			}
			else
			{
				httpXmlRpcServer = global::de.cyteren.com.rpc.xmlrpc.jetty.HttpXmlRpcServer.createHttpServerWithHostName(applicationHost, applicationPort, "/");
			}
			// A fresh registry starts empty, which is the state stopServerIfNoLongerRequired tests
			// for; authentication uses the shared token converter.
			httpXmlRpcServer.setRegistry(new global::de.cyteren.com.rpc.server.RpcObjectRegistry());
			httpXmlRpcServer.enableAuthentication(authTokenConverter);
			// Each server instance adds its own JVM shutdown hook that holds a reference to it.
			global::java.lang.Runtime.getRuntime().addShutdownHook(new global::de.cyteren.integration.uci.v22.client.transport.http.HttpServerShutdownThread(this));
		}

		private void registerEvents(global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthToken authToken, object distributor, global::java.lang.Class eventsInterface)
		{
			ensureServerIsStarted();
			// The distributor becomes the target of the interface's methods, with no object name
			// and LoginUrlAuthToken as the auth token type.
			global::de.cyteren.com.rpc.server.RpcObject rpcObject = global::de.cyteren.com.rpc.server.RpcObject.createRpcObjectWithInterfaceMethods(eventsInterface, distributor, (string) null, global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthToken>.Value);
			httpXmlRpcServer.getRegistry().registerRpcObject(rpcObject);
		}

		private void unregisterEvents(global::java.lang.Class eventsInterface)
		{
			httpXmlRpcServer.getRegistry().unregisterRpcObject(eventsInterface);
			stopServerIfNoLongerRequired();
		}

		private void ensureServerIsStarted()
		{
			// Start-up is lazy: the first registration starts the server, and later ones find it
			// already running.
			if (!httpXmlRpcServer.isRunning())
			{
				startServer();
			}
		}

		private void stopServerIfNoLongerRequired()
		{
			if (httpXmlRpcServer.getRegistry().isEmpty())
			{
				stopServer();
			}
		}

		private void startServer()
		{
			try
			{
				httpXmlRpcServer.startup();
			}
			catch (global::de.cyteren.com.rpc.RpcException ex)
			{
				throw new global::de.cyteren.integration.uci.v22.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not start http XML-RPC server", ex);
			}
		}

		private void stopServer()
		{
			try
			{
				// Any failure during shutdown is ignored, so unregistering a listener does not
				// throw.
				httpXmlRpcServer.shutdown();
			}
			catch (global::java.lang.Exception)
			{
			}
		}

		private sealed class ShutdownHook : global::java.lang.Thread
		{
			private readonly HttpUcpTransportServer server;

			internal ShutdownHook(HttpUcpTransportServer server)
			{
				this.server = server;
			}

			public override void run()
			{
				// Reaches the private server field through the static accessor.
				getHttpXmlRpcServer(server).shutdown();
			}
		}
	}
}
