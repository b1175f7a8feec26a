/*
 * Implements UcpTransport over HTTP XML-RPC. Requests go through an HttpXmlRpcClient and carry a
 * LoginUrlAuthToken built from the callback address, application name and login. Server events
 * arrive through an optional HttpUcpTransportServer that is keyed by that same token. The
 * constructor announces the token's callback URL to the server, and open builds the client and
 * wires in the auth token converter and the ExceptionConverter. close removes the server
 * registration and the converter's cached entry. Without a transport server, requests still work
 * but registering event listeners fails.
 */
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.xmlrpc.http;
using IKVM.Attributes;
using java.lang;

namespace de.cyteren.integration.uci.v22.client.transport.http
{

	[Implements(new string[]{"de.cyteren.integration.uci.v22.client.transport.UcpTransport"})]
	public class HttpUcpTransport : Object, UcpTransport
	{
		// Identifies this transport in two roles: it is attached to every proxy, and it is the key
		// for this transport's listeners in transportServer.
		private LoginUrlAuthToken authToken;
		
		// May be null, and every use checks for that.
		private HttpUcpTransportServer transportServer;
		
		private HttpXmlRpcClient httpXmlRpcClient;
	    
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private ExceptionConverter exceptionConverter;

	    [Modifiers(Modifiers.Private | Modifiers.Final)]
		private LoginUrlAuthTokenConverter authTokenConverter;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 133, 67, 232, 58, 235, 71, 103,
			103, 115, 131, 142
		})]
		internal HttpUcpTransport(HttpUcpTransportServer transportServer, LoginUrlAuthTokenConverter authTokenConverter, string callbackUrl, int callbackPort, bool ssl, string applicationName, string loginId)
		{
			this.exceptionConverter = new ExceptionConverter();
			this.transportServer = transportServer;
			this.authTokenConverter = authTokenConverter;
			// The token bundles the callback URL, port and ssl flag with applicationName and
			// loginId. It is built once and used for the life of the transport.
			this.authToken = new LoginUrlAuthToken(callbackUrl, callbackPort, ssl, applicationName, loginId);
			if (transportServer != null)
			{
				transportServer.addCallbackUrl(this.authToken);
			}
		}
		
		[LineNumberTable(new byte[]
		{
			1, 136, 145, 103, 115
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void close()
		{
			if (this.transportServer != null)
			{
				// Removes all listeners held under this token in one step, while
				// unregisterUcpEventListener removes a single interface.
				this.transportServer.removeEventsListeners(this.authToken);
			}
			this.httpXmlRpcClient = null;
			// The converter is cleared for this token only. The exception converter and its
			// subscribers stay in place.
			this.authTokenConverter.clearFromCache(this.authToken);
		}
		
		[LineNumberTable(new byte[]
		{
			14, 107, 113, 115
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		public virtual void open()
		{
			// Each open replaces the client, so a second call discards the first client along with
			// its settings.
			this.httpXmlRpcClient = new HttpXmlRpcClient();
			this.httpXmlRpcClient.registerAuthTokenConverter((RpcAuthTokenConverter) this.authTokenConverter);
			this.httpXmlRpcClient.setExceptionConverter((RpcExceptionConverter) this.exceptionConverter);
		}
		
		[LineNumberTable(new byte[]
		{
			24, 110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void subscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			this.exceptionConverter.subscribeEvents(listener);
		}
		
		[LineNumberTable(new byte[]
		{
			32, 110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void unsubscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			this.exceptionConverter.unsubscribeEvents(listener);
		}
		
		[LineNumberTable(new byte[]
		{
			42, 136, 213, 177
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		public virtual void registerUcpEventListener(object listener, Class eventsInterface)
		{
			// Events can only be received through a transport server. Without one, the call fails
			// instead of dropping the listener.
			if (this.transportServer != null)
			{
				this.transportServer.addEventsListener(this.authToken, listener, eventsInterface);
			}
			else
			{
				// The code 1 is passed on unchanged, and getUcpRequests uses the same value.
				int errorCode = 1;
				string message = "The HTTP transport has not been set up to allow reception of server events.";
				throw new UcpConnectionFailedException(errorCode, message);
			}
		}
		
		[LineNumberTable(new byte[]
		{
			58, 136, 148
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)V")]
		public virtual void unregisterUcpEventListener(Class eventsInterface)
		{
			// Without a server nothing was registered, so unregistering does nothing.
			if (this.transportServer != null)
			{
				this.transportServer.removeEventsListener(this.authToken, eventsInterface);
			}
		}
		
		[LineNumberTable(new byte[]
		{
			72, 159, 9, 129
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		[Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		public virtual object getUcpRequests(Class requestsInterface)
		{
			try
			{
				// Relies on open having created httpXmlRpcClient. The token is attached to each
				// proxy rather than to the client.
				return this.httpXmlRpcClient.createRpcProxy(requestsInterface, (RpcAuthToken) this.authToken);
			}
			catch (RpcException cause)
			{
				// The failure message names the requested interface. The transport stays open
				// after a failed proxy creation.
				int errorCode = 1;
				string message = new StringBuilder()
					.append("Could not create XML-RPC proxy for interface ")
					.append(requestsInterface.getName()).toString();
				throw new UcpConnectionFailedException(errorCode, message, cause);
			}
		}
	}
}
