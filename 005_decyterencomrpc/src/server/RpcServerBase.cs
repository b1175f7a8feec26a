/*
 * Base for RPC servers that keeps a running flag around the subclass hooks startupImpl and
 * shutdownImpl. It also holds the object registry and an optional token converter for subclasses.
 * startup, shutdown and isRunning are synchronized on the instance, so start and stop cannot
 * interleave, and repeating either call does nothing. runAndWait blocks its thread until a process
 * shutdown hook releases it. runAndReturn starts the server and returns, leaving a hook to stop it
 * at exit.
 */
namespace de.cyteren.com.rpc.server
{
	public abstract class RpcServerBase : global::System.Object, global::de.cyteren.com.rpc.server.RpcServer
	{
		
		private static global::org.apache.commons.logging.Log log;
		
		protected internal global::de.cyteren.com.rpc.server.RpcObjectRegistry processorRegistry;
		
		protected internal global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter;
		
		protected internal bool running;
		
		protected internal abstract void startupImpl();
		
		protected internal abstract void shutdownImpl();
		
		public abstract global::de.cyteren.com.rpc.common.RpcTransportToken getServerAddress();
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void startup()
		{
			// running is set only after startupImpl returns. If startupImpl throws, the flag stays
			// false and a later startup tries again.
			if (!running)
			{
				startupImpl();
				running = true;
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void shutdown()
		{
			if (running)
			{
				global::de.cyteren.com.rpc.server.RpcServerBase.log.debug("shutdown: Shutting down RPC server...");
				// If shutdownImpl throws, running stays true, so the server still reports itself
				// as running.
				shutdownImpl();
				running = false;
				global::de.cyteren.com.rpc.server.RpcServerBase.log.debug("shutdown: RPC server shut down.");
			}
			else
			{
				global::de.cyteren.com.rpc.server.RpcServerBase.log.info("shutdown: RPC server is currently not running.");
			}
		}
		
		public RpcServerBase()
		{
		}
		
		public virtual global::de.cyteren.com.rpc.server.RpcObjectRegistry getRegistry()
		{
			return processorRegistry;
		}
		
		public virtual void setRegistry(global::de.cyteren.com.rpc.server.RpcObjectRegistry registry)
		{
			processorRegistry = registry;
		}
		
		public virtual void enableAuthentication(global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter)
		{
			this.authTokenConverter = authTokenConverter;
		}
		
		public virtual bool isAuthenticationEnabled()
		{
			// Authentication counts as enabled exactly when a converter is set;
			// disableAuthentication clears it back to null.
			return authTokenConverter != null;
		}
		
		public virtual void disableAuthentication()
		{
			authTokenConverter = null;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual bool isRunning()
		{
			return running;
		}
		
		public virtual void runAndWait()
		{
			startup();
			// A count of one means the hook's single countDown is enough to release the await
			// below.
			global::java.util.concurrent.CountDownLatch countDownLatch = new global::java.util.concurrent.CountDownLatch(1);
			// The hook is added only after startup returns, so a failed startup leaves no hook
			// behind.
			global::java.lang.Runtime.getRuntime().addShutdownHook(new global::de.cyteren.com.rpc.server.RunAndWaitShutdownHook(this, countDownLatch));
			countDownLatch.@await();
			// Runs only if the latch is released before the process halts. The hook shuts the
			// server down as well; whichever call comes second only logs that it is not running.
			shutdown();
		}
		
		public virtual void runAndReturn()
		{
			startup();
			// Returns at once; the server keeps running until shutdown is called or the process
			// exits and the hook stops it.
			global::java.lang.Runtime.getRuntime().addShutdownHook(new global::de.cyteren.com.rpc.server.RunAndReturnShutdownHook(this));
		}
		
		internal static global::org.apache.commons.logging.Log getLog()
		{
			return log;
		}
		
		// Called by subclasses' static initializers so this class is initialized first.
		internal static void du()
		{
		}
		
		static RpcServerBase()
		{
			// The one logger for the class, which the shutdown hooks reach through getLog.
			log = global::org.apache.commons.logging.LogFactory.getLog(ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.server.RpcServerBase>.Value);
		}
	}
}
