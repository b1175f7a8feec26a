/*
 * The two credentials are used only to derive RPC tokens. The callback name is applicationName +
 * "/" + loginId, and the key is an MD5 digest of loginId + "*" + password. open builds the client,
 * which getUcpRequests needs, because the client field stays null until then. close clears both
 * the client and the callback server. The server is started only when registerUcpEventListener
 * first runs, and is shut down when unregistering leaves its registry empty. One
 * ExceptionConverter lives as long as the transport and is attached to each client built.
 * Subscriptions to transport events therefore survive close and a later open.
 */
using System;

namespace de.cyteren.integration.uci.v30.client.transport.direct
{
	/// <summary>
	/// In-process transport. Requests go through a direct RPC client to the server named
	/// cyteren.direct.uci. Events arrive through a local RPC server that is created only when the
	/// first listener is registered.
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[]
	{
		"de.cyteren.integration.uci.v30.client.transport.UcpTransport"
	})]
	public class DirectUcpTransport : global::java.lang.Object, global::de.cyteren.integration.uci.v30.client.transport.UcpTransport
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::org.apache.commons.logging.Log log;
		private const string UCI_DIRECT_SERVER_NAME = "cyteren.direct.uci";
		private string applicationName;
		private string loginId;
		private string password;
		// Callback server for incoming events. It is null until the first listener registration
		// and again after closeServer.
		[global::IKVM.Attributes.Signature("Lde/cyteren/com/rpc/server/RpcServer<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		private global::de.cyteren.com.rpc.server.RpcServer directRpcServer;
		// Null until open and reset to null by close. getUcpRequests dereferences it directly.
		[global::IKVM.Attributes.Signature("Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		private global::de.cyteren.com.rpc.client.RpcClient directRpcClient;
		// Created in the constructor and never replaced, so transport-event listeners stay
		// subscribed across close and open cycles.
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::de.cyteren.integration.uci.v30.client.transport.ExceptionConverter exceptionConverter;

		// A failed shutdown is logged at info and not rethrown. The finally block still clears the
		// field, so the next createServer builds a new server instead of reusing the failed one.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			15,
			203,
			248,
			72,
			77,
			103,
			228,
			57,
			129,
			212,
			74,
			98,
			130
		})]
		private void closeServer()
		{
			if (this.directRpcServer != null)
			{
				try
				{
					this.directRpcServer.shutdown();
				}
				catch (global::de.cyteren.com.rpc.RpcException e)
				{
					global::de.cyteren.integration.uci.v30.client.transport.direct.DirectUcpTransport.log.info("close: Could not shut down directRpcServer.", e);
				}
				finally
				{
					this.directRpcServer = null;
				}
			}
		}

		// Only drops the reference. No shutdown call is made on the client.
		private void closeClient()
		{
			if (this.directRpcClient != null)
			{
				this.directRpcClient = null;
			}
		}

		// For example, applicationName "app" and loginId "joe" give "app/joe". createClient and
		// createServer both use this name, so the client's callback token and the event server
		// match.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(126)]
		private string getCallbackServerName()
		{
			return new global::java.lang.StringBuilder().append(this.applicationName).append("/").append(this.loginId).toString();
		}

		// Does nothing when a client already exists, so repeated open calls reuse one client.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			42,
			136,
			127,
			17,
			109,
			107,
			141,
			147
		})]
		private void createClient()
		{
			if (this.directRpcClient == null)
			{
				// The digest input joins the login and password with "*". For example, loginId
				// "joe" and password "pw" produce the input "joe*pw".
				string md5Key = de.cyteren.integration.uci.v30.client.utils.MD5.toMd5Digest(new global::java.lang.StringBuilder().append(this.loginId).append("*").append(this.password).toString());
				global::de.cyteren.com.rpc.direct.DirectTransportToken callbackServerToken = new global::de.cyteren.com.rpc.direct.DirectTransportToken(this.getCallbackServerName(), md5Key);
				// The default server token has only a name and no key, unlike the callback token.
				global::de.cyteren.com.rpc.direct.DirectTransportToken defaultServerToken = new global::de.cyteren.com.rpc.direct.DirectTransportToken("cyteren.direct.uci");
				this.directRpcClient = global::de.cyteren.com.rpc.direct.DirectRpcClient.createWithDefaultAndCallbackServer(defaultServerToken, callbackServerToken);
				// Failures of proxy calls made through this client go through the shared
				// converter, which notifies subscribers and wraps non-UCI exceptions.
				this.directRpcClient.setExceptionConverter(this.exceptionConverter);
			}
		}

		// Idempotent. It creates the server with an empty registry only when none exists, and
		// starts it only when it is not running. If startup fails, the field stays set to the
		// stopped server and the next call retries startup. Any RpcException becomes
		// UcpConnectionFailedException with TRANSPORT_FAILURE.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			57,
			136,
			113,
			144,
			141,
			253,
			71,
			226,
			60,
			129,
			178
		})]
		private void createServer()
		{
			try
			{
				if (this.directRpcServer == null)
				{
					this.directRpcServer = global::de.cyteren.com.rpc.direct.DirectRpcServer.createWithServerName(this.getCallbackServerName());
					this.directRpcServer.setRegistry(new global::de.cyteren.com.rpc.server.RpcObjectRegistry());
				}
				if (!this.directRpcServer.isRunning())
				{
					this.directRpcServer.startup();
				}
			}
			catch (global::de.cyteren.com.rpc.RpcException e)
			{
				throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create RPC server", e);
			}
		}

		// Shuts the server down before dropping the client. Only this method locks the instance.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			9,
			102,
			104
		})]
		public virtual void close()
		{
			this.closeServer();
			this.closeClient();
		}
		
		// No argument checks are made here. Null credentials pass through into the callback name
		// and the digest input.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			190,
			232,
			61,
			203,
			103,
			103,
			103
		})]
		internal DirectUcpTransport(string applicationName, string loginId, string password)
		{
			this.exceptionConverter = new global::de.cyteren.integration.uci.v30.client.transport.ExceptionConverter();
			this.applicationName = applicationName;
			this.loginId = loginId;
			this.password = password;
		}
		
		
		// Builds only the request client. The callback server is not started here.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"
		})]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			84,
			104
		})]
		public virtual void open()
		{
			this.createClient();
		}
		
		// Subscribes to request-failure notices from the exception converter. This is separate
		// from the RPC event listeners held in the server registry.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			92,
			110
		})]
		public virtual void subscribeUcpTransportEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents listener)
		{
			this.exceptionConverter.subscribeEvents(listener);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			100,
			110
		})]
		public virtual void unsubscribeUcpTransportEvents(global::de.cyteren.integration.uci.v30.client.transport.UcpTransportEvents listener)
		{
			this.exceptionConverter.unsubscribeEvents(listener);
		}
		
		// Brings the server up first, so its registry exists before the listener is added under
		// its events interface.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"
		})]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			110,
			134,
			115
		})]
		public virtual void registerUcpEventListener(object listener, global::java.lang.Class eventsInterface)
		{
			this.createServer();
			this.directRpcServer.getRegistry().registerRpcObject(listener, eventsInterface);
		}
		
		// Does nothing when no server exists. Removing the last entry shuts the server down, and a
		// later registerUcpEventListener recreates it.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			120,
			136,
			146,
			146,
			168
		})]
		public virtual void unregisterUcpEventListener(global::java.lang.Class eventsInterface)
		{
			if (this.directRpcServer != null)
			{
				this.directRpcServer.getRegistry().unregisterRpcObject(eventsInterface);
				if (this.directRpcServer.getRegistry().isEmpty())
				{
					this.closeServer();
				}
			}
		}
		
		// Needs open to have run first. On RpcException the whole transport, including any event
		// server, is closed before the wrapped exception is thrown, so the caller must call open
		// again before requesting proxies.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[]
		{
			"de.cyteren.integration.uci.v30.client.UcpConnectionFailedException"
		})]
		[global::IKVM.Attributes.Signature("<Requests:Ljava/lang/Object;>(Ljava/lang/Class<TRequests;>;)TRequests;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			75,
			159,
			3,
			129,
			102
		})]
		public virtual object getUcpRequests(global::java.lang.Class requestsInterface)
		{
			try
			{
				return this.directRpcClient.createRpcProxy(requestsInterface);
			}
			catch (global::de.cyteren.com.rpc.RpcException e)
			{
				this.close();
				throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create RPC proxy", e);
			}
		}
		
		// The logger is used only by closeServer to report failed shutdowns.
		[global::IKVM.Attributes.LineNumberTable(33)]
		static DirectUcpTransport()
		{
			DirectUcpTransport.log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<global::de.cyteren.integration.uci.v30.client.transport.direct.DirectUcpTransport>.Value);
		}
	}
}
