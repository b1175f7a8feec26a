namespace de.cyteren.com.rpc.server
{
	/// <summary>
	/// Shutdown hook for runAndWait that only releases the waiting thread, which then performs the
	/// shutdown itself.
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
		}
	}
}
