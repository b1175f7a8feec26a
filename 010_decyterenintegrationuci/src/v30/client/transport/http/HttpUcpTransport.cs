/*
 * Sends UCP requests as XML-RPC over HTTP. open builds an HttpXmlRpcClient with the shared
 * auth-token converter and this transport's ExceptionConverter. Every proxy is created with a
 * LoginUrlAuthToken built from host, port, secure flag, application name and login id. Receiving
 * events is optional: only when a HttpUcpTransportServer is given does the constructor register
 * the token's callback URL and listeners can be added. Otherwise registerUcpEventListener throws.
 * close removes this token's listeners from that server, drops the client and clears the token
 * from the converter's cache.
 */
using System;

namespace de.cyteren.integration.uci.v30.client.transport.http
{
	[global::IKVM.Attributes.Implements(new string[]
	{
		"de.cyteren.integration.uci.v30.client.transport.UcpTransport"
	})]
	public class HttpUcpTransport : global::java.lang.Object, global::de.cyteren.integration.uci.v30.client.transport.UcpTransport
	{
		// Built once in the constructor. It is the key for this transport in the callback server,
		// in the converter cache and in each proxy it creates.
		private global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthToken authToken;
		// May be null, which turns off event reception.
		private global::de.cyteren.integration.uci.v30.client.transport.http.HttpUcpTransportServer transportServer;
		// Null until open and set back to null by close.
		private global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient httpXmlRpcClient;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::de.cyteren.integration.uci.v30.client.transport.ExceptionConverter exceptionConverter;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthTokenConverter authTokenConverter;
		
		// The callback URL is registered at construction, before open. authTokenConverter must be
		// non-null because open and close use it without a check.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			133,
			67,
			232,
			58,
			235,
			71,
			103,
			103,
			115,
			131,
			142
		})]
		internal HttpUcpTransport(global::de.cyteren.integration.uci.v30.client.transport.http.HttpUcpTransportServer transportServer, global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthTokenConverter authTokenConverter, string hostname, int port, bool secureTransport, string applicationName, string loginId)
		{
			this.exceptionConverter = new global::de.cyteren.integration.uci.v30.client.transport.ExceptionConverter();
			this.transportServer = transportServer;
			this.authTokenConverter = authTokenConverter;
			this.authToken = new global::de.cyteren.integration.uci.v30.client.transport.http.LoginUrlAuthToken(hostname, port, secureTransport, applicationName, loginId);
			if (transportServer != null)
			{
				transportServer.addCallbackUrl(this.authToken);
			}
		}
		
		
		// Listeners are removed only when a callback server exists. The token is cleared from the
		// converter cache on every close.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			1,
			136,
			145,
			103,
			115
		})]
		public virtual void close()
		{
			if (this.transportServer != null)
			{
				this.transportServer.removeEventsListeners(this.authToken);
			}
			this.httpXmlRpcClient = null;
			this.authTokenConverter.clearFromCache(this.authToken);
		}
		
		// Each call builds a new client and replaces any earlier one. The converter registration
		// and exception converter are attached again each time.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			14,
			107,
			113,
			115
		})]
		public virtual void open()
		{
			this.httpXmlRpcClient = new global::de.cyteren.com.rpc.xmlrpc.http.HttpXmlRpcClient();
			this.httpXmlRpcClient.registerAuthTokenConverter(this.authTokenConverter);
			this.httpXmlRpcClient.setExceptionConverter(this.exceptionConverter);
		}

		// Adds the listener to the exception converter, which reports failed requests made through
		// proxies of this client.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			24,
			110
		})]
		public virtual void subscribeUcpTransportEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents listener)
		{
			this.exceptionConverter.subscribeEvents(listener);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			32,
			110
		})]
		public virtual void unsubscribeUcpTransportEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents listener)
		{
			this.exceptionConverter.unsubscribeEvents(listener);
		}
		
		// Without a callback server there is nowhere to deliver events, so the call fails with
		// TRANSPORT_FAILURE instead of being ignored.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"
		})]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			42,
			136,
			213,
			177
		})]
		public virtual void registerUcpEventListener(object listener, global::java.lang.Class eventsInterface)
		{
			if (this.transportServer != null)
			{
				this.transportServer.addEventsListener(this.authToken, listener, eventsInterface);
				return;
			}
			throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "The HTTP transport has not been set up to allow reception of server events.");
		}
		
		// Without a callback server this does nothing, unlike registration, which throws.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			58,
			136,
			148
		})]
		public virtual void unregisterUcpEventListener(global::java.lang.Class eventsInterface)
		{
			if (this.transportServer != null)
			{
				this.transportServer.removeEventsListener(this.authToken, eventsInterface);
			}
		}
		
		// Needs open first, since the client is created there. Unlike the direct transport, a
		// failure here does not close the transport. The message names the interface, for example
		// "Could not create XML-RPC proxy for interface com.example.Requests".
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"
		})]
		[global::IKVM.Attributes.Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			72,
			159,
			9,
			129
		})]
		public virtual object getUcpRequests(global::java.lang.Class requestsInterface)
		{
			try
			{
				return this.httpXmlRpcClient.createRpcProxy(requestsInterface, this.authToken);
			}
			catch (global::de.cyteren.com.rpc.RpcException e)
			{
				throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, new global::java.lang.StringBuilder().append("Could not create XML-RPC proxy for interface ").append(requestsInterface.getName()).toString(), e);
			}
		}
	}
}
