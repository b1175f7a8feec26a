/*
 * Runs the lifecycle of an RPC server. Subclasses supply the transport-specific startupImpl,
 * shutdownImpl and getServerAddress, and this base guards the first two with a running flag so
 * that each runs only when the state actually changes. startup, shutdown and isRunning lock on the
 * instance, so concurrent callers see one transition at a time. The registry and the auth token
 * converter are plain fields that this class only stores for subclasses to read. runAndWait and
 * runAndReturn both start the server and register a JVM shutdown hook; runAndWait then blocks on a
 * latch and shuts down afterwards.
 */
namespace de.cyteren.com.rpc.server
{
	[global::IKVM.Attributes.SignatureAttribute("<TransportToken::Lde/cyteren/com/rpc/common/RpcTransportToken;>Ljava/lang/Object;Lde/cyteren/com/rpc/server/RpcServer<TTransportToken;>;")]
	[global::IKVM.Attributes.ImplementsAttribute(new[] {
		"de.cyteren.com.rpc.server.RpcServer"
	})]
	public abstract class RpcServerBase : global::java.lang.Object, global::de.cyteren.com.rpc.server.RpcServer
	{
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::org.apache.commons.logging.Log log;

		// Stays null until setRegistry is called; this class only stores and returns it, so
		// subclasses decide what a null registry means.
		protected internal global::de.cyteren.com.rpc.server.RpcObjectRegistry processorRegistry;

		[global::IKVM.Attributes.SignatureAttribute("Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<-TTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;")]
		protected internal global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter;

		// Written only by startup and shutdown while they hold the instance lock.
		protected internal bool running;

		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		protected internal abstract void startupImpl();

		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		protected internal abstract void shutdownImpl();

		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		public abstract global::de.cyteren.com.rpc.common.RpcTransportToken getServerAddress();

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 38, 136, 102, 135 })]
		public virtual void startup()
		{
			// A second startup while running does nothing. The flag is set only after startupImpl
			// returns, so if startupImpl throws the flag stays false and a later call tries again.
			if (!running)
			{
				startupImpl();
				running = true;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 52, 136, 111, 102, 103, 209, 145 })]
		public virtual void shutdown()
		{
			// shutdownImpl is skipped when the server is not running. If shutdownImpl throws,
			// running stays true and the second debug line is not logged.
			if (running)
			{
				log.debug((object)"shutdown: Shutting down RPC server...");
				shutdownImpl();
				running = false;
				log.debug((object)"shutdown: RPC server shut down.");
			}
			else
			{
				log.info((object)"shutdown: RPC server is currently not running.");
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(22)]
		public RpcServerBase() : base()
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

		[global::IKVM.Attributes.SignatureAttribute("(Lde/cyteren/com/rpc/common/authentication/RpcAuthTokenConverter<-TTransportToken;+Lde/cyteren/com/rpc/common/authentication/RpcAuthToken;>;)V")]
		public virtual void enableAuthentication(global::de.cyteren.com.rpc.common.authentication.RpcAuthTokenConverter authTokenConverter)
		{
			this.authTokenConverter = authTokenConverter;
		}

		public virtual bool isAuthenticationEnabled()
		{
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

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException",
			"java.lang.InterruptedException"
		})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 87, 102, 103, 241, 72, 102, 104 })]
		public virtual void runAndWait()
		{
			startup();
			// A count of one, so a single countDown releases the await below.
			global::java.util.concurrent.CountDownLatch countDownLatch = new global::java.util.concurrent.CountDownLatch(1);
			// The hook gets both this server and the latch. The JVM starts it when it begins
			// shutting down, and it is the only other holder of the latch in this method.
			global::java.lang.Runtime.getRuntime().addShutdownHook((global::java.lang.Thread)new global::de.cyteren.com.rpc.server.LatchReleasingShutdownHook(this, countDownLatch));
			// Blocks this thread, possibly for the life of the process. An interrupt ends the wait
			// with InterruptedException, and then the shutdown below is not reached.
			countDownLatch.@await();
			// Reached only after the latch opens. If the server has already stopped, shutdown only
			// logs at info level.
			shutdown();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.ThrowsAttribute(new[] {
			"de.cyteren.com.rpc.RpcException"
		})]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 106, 102, 242, 79 })]
		public virtual void runAndReturn()
		{
			startup();
			// Returns at once. Each call registers a new hook object, so calling this twice
			// registers two hooks for this server.
			global::java.lang.Runtime.getRuntime().addShutdownHook((global::java.lang.Thread)new global::de.cyteren.com.rpc.server.ServerShutdownHook(this));
		}

		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Static)]
		internal static global::org.apache.commons.logging.Log getLog()
		{
			return log;
		}

		[global::IKVM.Attributes.LineNumberTableAttribute(24)]
		static RpcServerBase()
		{
			log = global::org.apache.commons.logging.LogFactory.getLog(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.server.RpcServerBase>.Value);
		}
	}
}
