/*
 * Builds RPC clients that call servers in the same process, addressed by name through
 * DirectTransportToken. Each static factory creates an instance and sets a default server token on
 * the base class, a callback server token kept in this class, or both. The string overloads wrap
 * the name in a new token, whose constructor rejects a null or empty name. When the base class
 * asks for an outgoing request processor, this client passes its callback token to a new
 * DirectRpcOutgoingRequestProcessor. If no callback token was ever set, the processor constructor
 * substitutes a token without a server name.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc.client;


#pragma warning disable 1591

namespace de.cyteren.com.rpc.direct
{
	[Signature("Lde/cyteren/com/rpc/client/RpcClientBase<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
	public class DirectRpcClient : RpcClientBase
	{
		/// <summary>
		/// Stays null unless a callback factory sets it. It is read each time a processor is
		/// created, so later changes only affect processors created afterwards.
		/// </summary>
		private DirectTransportToken callbackServerToken;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(14)]
		public DirectRpcClient()
		{
		}

		[LineNumberTable(new byte[] { 35, 103, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void setDefaultServerName(string serverName)
		{
			// The token constructor checks the name first, so an empty name throws before anything
			// is stored on the base client.
			DirectTransportToken cfr_temp_0 = new DirectTransportToken(serverName);
			setDefaultServerTransportToken(cfr_temp_0);
		}

		[LineNumberTable(new byte[] { 16, 108 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void setCallbackServerName(string serverName)
		{
			// Validated the same way as the default server name: an empty name throws, and the
			// field is left unchanged.
			callbackServerToken = new DirectTransportToken(serverName);
		}

		private void setCallbackServerToken(DirectTransportToken token)
		{
			// Stored as given, without validation. A null token is allowed here and gets replaced
			// by the processor's default token.
			callbackServerToken = token;
		}

		[Signature("(Ljava/lang/String;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		[LineNumberTable(new byte[] { 159, 162, 102, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RpcClient createWithDefaultServer(string defaultServerName)
		{
			DirectRpcClient directRpcClient = new DirectRpcClient();
			// The client is created first and the name set second, so a failing name check means
			// no client is returned.
			directRpcClient.setDefaultServerName(defaultServerName);
			return directRpcClient;
		}

		[LineNumberTable(new byte[] { 159, 169, 102, 103 })]
		[Signature("(Lde/cyteren/com/rpc/direct/DirectTransportToken;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RpcClient createWithDefaultServer(DirectTransportToken defaultServerToken)
		{
			DirectRpcClient directRpcClient = new DirectRpcClient();
			directRpcClient.setDefaultServerTransportToken(defaultServerToken);
			return directRpcClient;
		}

		[Signature("(Ljava/lang/String;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		[LineNumberTable(new byte[] { 159, 176, 102, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RpcClient createWithCallbackServer(string callbackServerName)
		{
			DirectRpcClient directRpcClient = new DirectRpcClient();
			directRpcClient.setCallbackServerName(callbackServerName);
			return directRpcClient;
		}

		[Signature("(Lde/cyteren/com/rpc/direct/DirectTransportToken;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		[LineNumberTable(new byte[] { 159, 183, 102, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RpcClient createWithCallbackServer(DirectTransportToken callbackServerToken)
		{
			DirectRpcClient directRpcClient = new DirectRpcClient();
			directRpcClient.setCallbackServerToken(callbackServerToken);
			return directRpcClient;
		}

		[Signature("(Ljava/lang/String;Ljava/lang/String;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		[LineNumberTable(new byte[] { 159, 191, 102, 103, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RpcClient createWithDefaultAndCallbackServer(string defaultServerName, string callbackServerName)
		{
			DirectRpcClient directRpcClient = new DirectRpcClient();
			// The default server is set before the callback server. If the callback name is
			// invalid, the exception discards the partly set up client.
			directRpcClient.setDefaultServerName(defaultServerName);
			directRpcClient.setCallbackServerName(callbackServerName);
			return directRpcClient;
		}

		[LineNumberTable(new byte[] { 8, 102, 103, 103 })]
		[Signature("(Lde/cyteren/com/rpc/direct/DirectTransportToken;Lde/cyteren/com/rpc/direct/DirectTransportToken;)Lde/cyteren/com/rpc/client/RpcClient<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RpcClient createWithDefaultAndCallbackServer(DirectTransportToken defaultServerToken, DirectTransportToken callbackServerToken)
		{
			DirectRpcClient directRpcClient = new DirectRpcClient();
			directRpcClient.setDefaultServerTransportToken(defaultServerToken);
			directRpcClient.setCallbackServerToken(callbackServerToken);
			return directRpcClient;
		}

		[Signature("()Lde/cyteren/com/rpc/client/OutgoingRequestProcessor<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(95)]
		protected internal override OutgoingRequestProcessor createOutgoingRequestProcessor()
		{
			// Each call builds a separate processor that shares this client's callback token. A
			// null token is passed through and replaced in the processor constructor.
			return new DirectRpcOutgoingRequestProcessor(callbackServerToken);
		}
	}
}
