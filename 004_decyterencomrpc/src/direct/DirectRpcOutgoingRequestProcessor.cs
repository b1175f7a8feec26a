/*
 * Carries out one outgoing request within the process. The server name on the request's target
 * token selects an executor factory from the process-wide registry. A new executor from that
 * factory runs the named method with the parameters and the callback token, and the result is
 * stored back on the request. processRequest depends on prepareRequestExecutor running first,
 * because requestExecutor starts as null and is only filled by that step.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc.client;
using de.cyteren.com.rpc.server;


#pragma warning disable 1591

namespace de.cyteren.com.rpc.direct
{
	[Signature("Lde/cyteren/com/rpc/client/OutgoingRequestProcessorBase<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
	public class DirectRpcOutgoingRequestProcessor : OutgoingRequestProcessorBase
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private DirectTransportToken callbackServerToken;

		[Signature("Lde/cyteren/com/rpc/server/RequestExecutor<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		private RequestExecutor requestExecutor;

		[LineNumberTable(new byte[] { 159, 174, 232, 54, 231, 75, 131, 205, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DirectRpcOutgoingRequestProcessor(DirectTransportToken callbackServerToken)
		{
			requestExecutor = null;
			// A null token is swapped for a token without a name, so execute always receives a
			// non-null callback token.
			if ((object)callbackServerToken == null)
			{
				this.callbackServerToken = new DirectTransportToken();
			}
			else
			{
				this.callbackServerToken = callbackServerToken;
			}
		}

		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 9, 113, 135, 102, 136, 108 })]
		private void prepareRequestExecutor()
		{
			// The cast requires the target token to be a DirectTransportToken; any other token
			// type fails here with a cast exception.
			DirectTransportToken directTransportToken = (DirectTransportToken)(object)request.getTargetTransportToken();
			string serverName = directTransportToken.getServerName();
			DirectRpcRequestExecutorFactoryRegistry instance = DirectRpcRequestExecutorFactoryRegistry.getInstance();
			// Throws RpcException when no factory is registered under the name, so processRequest
			// stops before executing anything.
			RequestExecutorFactory requestExecutorFactory = instance.lookupExecutorFactoryWithName(serverName);
			// A new executor replaces the previous one for every request; executors are not reused
			// across calls.
			requestExecutor = requestExecutorFactory.createRpcRequestExecutor();
		}

		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 191, 134, 191, 9, 110 })]
		protected internal override void processRequest()
		{
			prepareRequestExecutor();
			object templateReturnValue = requestExecutor.execute(request.getRpcMethodName(), request.getParameters(), callbackServerToken);
			request.setReturnValue(templateReturnValue);
		}
	}
}
