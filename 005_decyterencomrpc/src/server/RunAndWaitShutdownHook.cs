namespace de.cyteren.com.rpc.server
{
	/// <summary>
	/// Shutdown hook for runAndWait that releases the waiting thread and shuts the server down
	/// before it returns, since the runtime may halt before the waiting thread gets to run.
	/// </summary>
	internal sealed class RunAndWaitShutdownHook : global::java.lang.Thread
	{
		internal global::java.util.concurrent.CountDownLatch latch;
		
		internal global::de.cyteren.com.rpc.server.RpcServerBase server;
		
		internal RunAndWaitShutdownHook(global::de.cyteren.com.rpc.server.RpcServerBase server, global::java.util.concurrent.CountDownLatch latch)
		{
			this.server = server;
			this.latch = latch;
		}
		
		public override void run()
		{
			latch.countDown();
			try
			{
				server.shutdown();
			}
			catch (global::de.cyteren.com.rpc.RpcException e)
			{
				global::de.cyteren.com.rpc.server.RpcServerBase.getLog().warn("runAndWait: Could not shutdown() this RpcServer.", e);
			}
		}
	}
}
