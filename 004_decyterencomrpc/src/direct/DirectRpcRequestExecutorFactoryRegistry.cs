/*
 * Holds one process-wide table from server name to executor factory, kept in a concurrent map.
 * Registering, looking up and unregistering each report a conflict or a missing entry as an
 * RpcException with its own code: 202 for a duplicate registration, 201 for unregistering a
 * missing pair, and -201 for looking up an unknown name. Outgoing request processors perform a
 * lookup on every request, so a server becomes reachable as soon as its registration returns.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc.server;


#pragma warning disable 1591

namespace de.cyteren.com.rpc.direct
{
	[Modifiers(Modifiers.Super)]
	internal sealed class DirectRpcRequestExecutorFactoryRegistry : java.lang.Object
	{
		/// <summary>
		/// Created when the class is initialised; getInstance hands out this same object every
		/// time.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static DirectRpcRequestExecutorFactoryRegistry singletonInstance = new DirectRpcRequestExecutorFactoryRegistry();

		[Signature("Ljava/util/concurrent/ConcurrentMap<Ljava/lang/String;Lde/cyteren/com/rpc/server/RequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;>;")]
		private java.util.concurrent.ConcurrentMap serverNameToExecutor;

		internal static DirectRpcRequestExecutorFactoryRegistry getInstance()
		{
			return singletonInstance;
		}

		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 188, 146, 131, 223, 21 })]
		[Signature("(Ljava/lang/String;)Lde/cyteren/com/rpc/server/RequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;")]
		internal RequestExecutorFactory lookupExecutorFactoryWithName(string serverName)
		{
			// ConcurrentHashMap does not accept null keys, so looking up a null server name throws
			// NullPointerException rather than RpcException.
			RequestExecutorFactory requestExecutorFactory = (RequestExecutorFactory)((java.util.Map)serverNameToExecutor).get((object)serverName);
			if (requestExecutorFactory == null)
			{
				int num = -201;
				// For example, the name "calc" gives "A server with the name calc is not
				// available." with code -201.
				string message = new java.lang.StringBuilder().append("A server with the name ").append(serverName).append(" is not available.").toString();
				throw new RpcException(num, message);
			}
			return requestExecutorFactory;
		}

		[LineNumberTable(new byte[] { 159, 158, 232, 76 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DirectRpcRequestExecutorFactoryRegistry()
		{
			serverNameToExecutor = new java.util.concurrent.ConcurrentHashMap();
		}

		[Signature("(Lde/cyteren/com/rpc/server/RequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;Ljava/lang/String;)V")]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[LineNumberTable(new byte[] { 159, 175, 179, 131, 191, 21 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void registerExecutorFactoryWithName(RequestExecutorFactory executorFactory, string serverName)
		{
			// putIfAbsent checks and inserts in one atomic step. If two threads register the same
			// name at once, exactly one succeeds, the other receives the existing factory and
			// throws, and the first registration is kept.
			RequestExecutorFactory requestExecutorFactory = (RequestExecutorFactory)serverNameToExecutor.putIfAbsent((object)serverName, executorFactory);
			if (requestExecutorFactory != null)
			{
				int num = 202;
				string message = new java.lang.StringBuilder().append("A server with the name ").append(serverName).append(" is already registered.").toString();
				throw new RpcException(num, message);
			}
		}

		[LineNumberTable(new byte[] { 10, 142, 131, 191, 21 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.com.rpc.RpcException" })]
		[Signature("(Lde/cyteren/com/rpc/server/RequestExecutorFactory<Lde/cyteren/com/rpc/direct/DirectTransportToken;>;Ljava/lang/String;)V")]
		internal void unregisterExecutorFactoryWithName(RequestExecutorFactory executorFactory, string serverName)
		{
			// The two-argument remove deletes the entry only if the name currently maps to an
			// equal factory. If a different factory holds the name, it stays registered and the
			// call reports code 201.
			int num = serverNameToExecutor.remove((object)serverName, executorFactory) ? 1 : 0;
			if (num == 0)
			{
				int num2 = 201;
				string message = new java.lang.StringBuilder().append("A server with the name ").append(serverName).append(" has not been registered.").toString();
				throw new RpcException(num2, message);
			}
		}
	}
}
