/*
 * Connects one login to a UCP server over XML-RPC via HTTP. The constructor builds a
 * LoginUrlAuthToken and, if an events server is supplied, sets that server's address as the
 * token's callback URL. open creates the XML-RPC client from which getUcpRequests builds request
 * proxies, so open must come before getUcpRequests. close removes this token's event listeners,
 * drops the client and evicts the token from the converter cache. Transport failure events reach
 * subscribers through the ExceptionConverter installed on the client.
 */
namespace de.cyteren.integration.uci.v22.client.transport.http
{
	public class HttpUcpTransport : global::java.lang.Object, global::de.cyteren.integration.uci.v22.client.transport.UcpTransport
	{
		/// <summary>
		/// Identifies this connection to both the client and the events server; tokens compare
		/// equal by login id alone.
		/// </summary>
		private global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthToken authToken;

		private global::de.cyteren.integration.uci.v22.client.transport.http.HttpUcpTransportServer transportServer;

		/// <summary>
		/// Null until open is called and again after close; getUcpRequests uses it without a null
		/// check.
		/// </summary>
		private global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient httpXmlRpcClient;

		private readonly global::de.cyteren.integration.uci.v22.client.transport.ExceptionConverter exceptionConverter;

		private readonly global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthTokenConverter authTokenConverter;

		internal HttpUcpTransport(global::de.cyteren.integration.uci.v22.client.transport.http.HttpUcpTransportServer transportServer, global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthTokenConverter authTokenConverter, string serverHost, int serverPort, bool secure, string loginId, string password)
		{
			exceptionConverter = new global::de.cyteren.integration.uci.v22.client.transport.ExceptionConverter();
			this.transportServer = transportServer;
			this.authTokenConverter = authTokenConverter;
			authToken = new global::de.cyteren.integration.uci.v22.client.transport.http.LoginUrlAuthToken(serverHost, serverPort, secure, loginId, password);
			// Without a transport server the token gets no callback URL, and a later
			// registerUcpEventListener throws.
			if (transportServer != null)
			{
				transportServer.addCallbackUrl(authToken);
			}
		}

		public virtual void close()
		{
			if (transportServer != null)
			{
				transportServer.removeEventsListeners(authToken);
			}
			httpXmlRpcClient = null;
			// The converter cache is keyed by login id, so this also evicts any other token cached
			// under the same login.
			authTokenConverter.clearFromCache(authToken);
		}

		public virtual void open()
		{
			httpXmlRpcClient = new global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient();
			httpXmlRpcClient.registerAuthTokenConverter(authTokenConverter);
			httpXmlRpcClient.setExceptionConverter(exceptionConverter);
		}

		public virtual void subscribeUcpTransportEvents(global::de.cyteren.integration.uci.v22.client.transport.UcpTransportEvents listener)
		{
			exceptionConverter.subscribeEvents(listener);
		}

		public virtual void unsubscribeUcpTransportEvents(global::de.cyteren.integration.uci.v22.client.transport.UcpTransportEvents listener)
		{
			exceptionConverter.unsubscribeEvents(listener);
		}

		public virtual void registerUcpEventListener(object listener, global::java.lang.Class eventsInterface)
		{
			if (transportServer != null)
			{
				transportServer.addEventsListener(authToken, listener, eventsInterface);
			}
			else
			{
				throw new global::de.cyteren.integration.uci.v22.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "The HTTP transport has not been set up to allow reception of server events.");
			}
		}

		public virtual void unregisterUcpEventListener(global::java.lang.Class eventsInterface)
		{
			if (transportServer != null)
			{
				transportServer.removeEventsListener(authToken, eventsInterface);
			}
		}

		public virtual object getUcpRequests(global::java.lang.Class requestsInterface)
		{
			try
			{
				// The proxy is bound to authToken; an RpcException while creating it becomes a
				// TRANSPORT_FAILURE UcpConnectionFailedException naming the interface.
				return this.httpXmlRpcClient.createRpcProxy(requestsInterface, this.authToken);
			}
			catch (global::de.cyteren.com.rpc.RpcException ex)
			{
				throw new global::de.cyteren.integration.uci.v22.client.UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, new global::java.lang.StringBuilder().append("Could not create XML-RPC proxy for interface ").append(requestsInterface.getName()).toString(), ex);
			}
		}
	}
}
