/*
 * Keeps one shared map from server names to request executor factories, so callers can find the
 * factory that a server registered under a name. Registration and removal use the concurrent map's
 * atomic putIfAbsent and two-argument remove. Two threads registering one name therefore cannot
 * both succeed, and lookups need no lock. Each failure is reported as an RpcException carrying its
 * own error code.
 */
namespace de.cyteren.com.rpc.direct
{
	internal sealed class DirectRpcRequestExecutorFactoryRegistry : global::System.Object
	{
		
		/// <summary>
		/// Created once by the static constructor; getInstance hands out this same object to every
		/// caller.
		/// </summary>
		private static de.cyteren.com.rpc.direct.DirectRpcRequestExecutorFactoryRegistry singletonInstance;
		
		private global::java.util.concurrent.ConcurrentMap serverNameToExecutor;
		
		internal static de.cyteren.com.rpc.direct.DirectRpcRequestExecutorFactoryRegistry getInstance()
		{
			return singletonInstance;
		}
		
		internal global::de.cyteren.com.rpc.server.RequestExecutorFactory lookupExecutorFactoryWithName(string name)
		{
			global::de.cyteren.com.rpc.server.RequestExecutorFactory requestExecutorFactory = (global::de.cyteren.com.rpc.server.RequestExecutorFactory)((global::java.util.Map)serverNameToExecutor).get(name);
			// An unknown name throws rather than returning null, so callers never see a missing
			// factory.
			if (requestExecutorFactory == null)
			{
				int errCode = -201;
				string errMessage = new global::java.lang.StringBuilder().append("A server with the name ").append(name).append(" is not available.").toString();
				throw new global::de.cyteren.com.rpc.RpcException(errCode, errMessage);
			}
			return requestExecutorFactory;
		}
		
		internal DirectRpcRequestExecutorFactoryRegistry()
		{
			serverNameToExecutor = new global::java.util.concurrent.ConcurrentHashMap();
		}
		
		internal void registerExecutorFactoryWithName(global::de.cyteren.com.rpc.server.RequestExecutorFactory factory, string name)
		{
			// putIfAbsent leaves the map unchanged and returns the existing factory when the name
			// is taken. If "A" is already registered, a second registration of "A" throws 202 and
			// the first factory stays in place.
			global::de.cyteren.com.rpc.server.RequestExecutorFactory requestExecutorFactory = (global::de.cyteren.com.rpc.server.RequestExecutorFactory)serverNameToExecutor.putIfAbsent(name, factory);
			if (requestExecutorFactory != null)
			{
				int errCode = 202;
				string errMessage = new global::java.lang.StringBuilder().append("A server with the name ").append(name).append(" is already registered.").toString();
				throw new global::de.cyteren.com.rpc.RpcException(errCode, errMessage);
			}
		}
		
		internal void unregisterExecutorFactoryWithName(global::de.cyteren.com.rpc.server.RequestExecutorFactory factory, string name)
		{
			// The two-argument remove succeeds only if the name currently maps to this factory by
			// equals. A different factory under the name, or no entry at all, gives false, leaves
			// the map unchanged and throws 201.
			int flag = serverNameToExecutor.remove(name, factory) ? 1 : 0;
			if (flag == 0)
			{
				int errCode = 201;
				string errMessage = new global::java.lang.StringBuilder().append("A server with the name ").append(name).append(" has not been registered.").toString();
				throw new global::de.cyteren.com.rpc.RpcException(errCode, errMessage);
			}
		}
		
		static DirectRpcRequestExecutorFactoryRegistry()
		{
			singletonInstance = new global::de.cyteren.com.rpc.direct.DirectRpcRequestExecutorFactoryRegistry();
		}
	}
}
