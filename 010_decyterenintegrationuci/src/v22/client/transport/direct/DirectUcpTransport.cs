/*
 * Implements UcpTransport over the direct RPC library. Requests go out through a DirectRpcClient
 * aimed at the fixed server name cyteren.direct.uci. Server events come back through a
 * DirectRpcServer named applicationName/loginId. open creates only the client; the callback server
 * is created and started lazily on the first registerUcpEventListener, and it is shut down again
 * once unregistering leaves its registry empty. The client's callback token and the server both
 * use the name from getCallbackServerName, which links events to this transport. Request failures
 * pass through the ExceptionConverter, which also holds the UcpTransportEvents subscribers.
 */
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.direct;
using de.cyteren.com.rpc.server;
using de.cyteren.integration.uci.v22.client.utils;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using org.apache.commons.logging;

namespace de.cyteren.integration.uci.v22.client.transport.direct
{

	[Implements(new string[]{"de.cyteren.integration.uci.v22.client.transport.UcpTransport"})]
	public class DirectUcpTransport : Object, UcpTransport
	{
	    [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Static)]
		private static Log log;
		
		// The name of the server that request proxies talk to. It is fixed, unlike the per-user
		// callback name.
		private const string UCI_DIRECT_SERVER_NAME = "cyteren.direct.uci";
		
		private string applicationName;
		
		private string loginId;
		
		private string password;
		
		[Signature("Lde/cyteren/com/rpc/server/RpcServer<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		private RpcServer directRpcServer;
		
		[Signature("Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		private RpcClient directRpcClient;
	    
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private ExceptionConverter exceptionConverter;

		[LineNumberTable(33)]
		static DirectUcpTransport()
		{
			DirectUcpTransport.log = LogFactory.getLog(ClassLiteral<DirectUcpTransport>.Value);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			15, 203, 248, 72, 77, 103, 228, 57,
			129, 212, 74, 98, 130
		})]
		private void closeServer()
		{
			// A failed shutdown is only logged, and the finally block drops the reference either
			// way. A later createServer therefore builds a new server instead of reusing one in an
			// unknown state.
			if (this.directRpcServer != null)
			{
				try
				{
					this.directRpcServer.shutdown();
				}
				catch (RpcException otherRpcException)
				{
					DirectUcpTransport.log.info("close: Could not shut down directRpcServer.", otherRpcException);
				}
				finally
				{
					this.directRpcServer = null;
				}
			}
		}
		
		private void closeClient()
		{
			if (this.directRpcClient != null)
			{
				// Dropping the reference makes the next createClient build a fresh client.
				this.directRpcClient = null;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(126)]
		private string getCallbackServerName()
		{
			// For example, applicationName "app" and loginId "u1" give "app/u1". This one name
			// serves both as the server's name and in the client's callback token.
			return new StringBuilder().append(this.applicationName).append("/").append(this.loginId).toString();
		}
		
		[LineNumberTable(new byte[]
		{
			42, 136, 127, 17, 109, 107, 141, 147
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void createClient()
		{
			// Repeated open calls keep the existing client, so the tokens and the converter are
			// set up once per client.
			if (this.directRpcClient == null)
			{
				// The credential sent is the MD5 digest of loginId, "*" and password joined;
				// loginId "u1" with password "pw" is digested as "u1*pw". This local variable
				// shadows the password field.
				string password = MD5.toMd5Digest(new StringBuilder().append(this.loginId).append("*").append(this.password).toString());
				DirectTransportToken callbackInformation = new DirectTransportToken(this.getCallbackServerName(), password);
				DirectTransportToken serverInformation = new DirectTransportToken(UCI_DIRECT_SERVER_NAME);
				this.directRpcClient = DirectRpcClient.createWithDefaultAndCallbackServer(serverInformation, callbackInformation);
				// With the converter installed, every failed proxy call notifies the subscribed
				// listeners and reaches the caller converted as ExceptionConverter decides.
				this.directRpcClient.setExceptionConverter((RpcExceptionConverter) this.exceptionConverter);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			57, 136, 113, 144, 141, 253, 71, 226,
			60, 129, 178
		})]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		private void createServer()
		{
			try
			{
				// Creation and startup are checked separately, so a server that exists but is not
				// running is started again without being rebuilt.
				if (this.directRpcServer == null)
				{
					this.directRpcServer = DirectRpcServer.createWithServerName(this.getCallbackServerName());
					this.directRpcServer.setRegistry(new RpcObjectRegistry());
				}
				if (!this.directRpcServer.isRunning())
				{
					this.directRpcServer.startup();
				}
			}
			catch (RpcException cause)
			{
				// Any RPC failure while creating, registering on or starting the server is
				// reported as a TRANSPORT_FAILURE connection error, with the cause attached.
				throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create RPC server", cause);
			}
		}
		
		[LineNumberTable(new byte[]
		{
			9, 102, 104
		})]
		[MethodImpl(MethodImplOptions.Synchronized | 
		            MethodImplOptions.NoInlining)]
		public virtual void close()
		{
			// Runs under the instance lock because of MethodImplOptions.Synchronized. The server
			// is closed before the client reference is dropped.
			this.closeServer();
			this.closeClient();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 190, 232, 61, 203, 103, 103, 103
		})]
		internal DirectUcpTransport(string applicationName, string loginId, string password)
		{
			// The converter exists from construction onward, so listeners can subscribe before
			// open is called.
			this.exceptionConverter = new ExceptionConverter();
			this.applicationName = applicationName;
			this.loginId = loginId;
			this.password = password;
		}
		
		[LineNumberTable(new byte[]
		{
			84, 104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		public virtual void open()
		{
			// Only the request side is prepared here. No server starts until a listener is
			// registered.
			this.createClient();
		}
		
		[LineNumberTable(new byte[]
		{
			92, 110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void subscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			this.exceptionConverter.subscribeEvents(listener);
		}
		
		[LineNumberTable(new byte[]
		{
			100, 110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void unsubscribeUcpTransportEvents(UcpTransportEvents listener)
		{
			this.exceptionConverter.unsubscribeEvents(listener);
		}
		
		[LineNumberTable(new byte[]
		{
			110, 134, 115
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v22.client.UcpConnectionFailedException"
		})]
		[Signature("<Events:Ljava/lang/Object;>(TEvents;Ljava/lang/Class<TEvents;>;)V")]
		public virtual void registerUcpEventListener(object listener, Class eventsInterface)
		{
			// Ensures the callback server exists and is running before the listener is added to
			// its registry. Later registrations reuse the same server.
			this.createServer();
			this.directRpcServer.getRegistry().registerRpcObject(listener, eventsInterface);
		}
		
		[LineNumberTable(new byte[]
		{
			120, 136, 146, 146, 168
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("<Events:Ljava/lang/Object;>(Ljava/lang/Class<TEvents;>;)V")]
		public virtual void unregisterUcpEventListener(Class eventsInterface)
		{
			// Without a server nothing can be registered, so the call does nothing.
			if (this.directRpcServer != null)
			{
				this.directRpcServer.getRegistry().unregisterRpcObject(eventsInterface);
				// Removing the last listener shuts the server down, and a later registration
				// starts a new one.
				if (this.directRpcServer.getRegistry().isEmpty())
				{
					this.closeServer();
				}
			}
		}
		
		[LineNumberTable(new byte[]
		{
			160, 75, 159, 3, 129, 102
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
				// Relies on open having created directRpcClient.
				return this.directRpcClient.createRpcProxy(requestsInterface);
			}
			catch (RpcException cause)
			{
				// A proxy failure closes the whole transport, which also stops any callback
				// server, before TRANSPORT_FAILURE is reported.
				this.close();
				throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Could not create RPC proxy", cause);
			}
		}
	}
}
