/*
 * Process shutdown hook registered by runAndReturn that stops the server at exit. An RpcException
 * from shutdown is logged as a warning rather than thrown.
 */
namespace de.cyteren.com.rpc.server
{
	internal sealed class RunAndReturnShutdownHook : global::java.lang.Thread
	{
		internal global::de.cyteren.com.rpc.server.RpcServerBase server;
		
		internal RunAndReturnShutdownHook(global::de.cyteren.com.rpc.server.RpcServerBase server)
		{
			this.server = server;
		}
		
		public override void run()
		{
			try
			{
				server.shutdown();
			}
			catch (global::de.cyteren.com.rpc.RpcException e)
			{
				global::de.cyteren.com.rpc.server.RpcServerBase.getLog().warn("runAndReturn: Could not shutdown() this RpcServer.", e);
			}
		}
	}
}
