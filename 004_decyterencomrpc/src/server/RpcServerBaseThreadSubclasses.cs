/*
 * Provides two small threads bound to an RpcServerBase. StartupSignalThread counts down its latch
 * once when run, releasing anyone awaiting that latch. ShutdownThread calls the server's
 * shutdown(). It logs an RpcException from that call as a warning instead of letting it escape the
 * thread.
 */
using org.apache.commons.logging;

using java.util.concurrent;

using de.cyteren.com.rpc.services;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.util;
using de.cyteren.com.rpc.api;
using de.cyteren.com.rpc.annotation;

using java.util;


namespace de.cyteren.com.rpc.server
{
	internal sealed class StartupSignalThread : java.lang.Thread
	{
		internal java.util.concurrent.CountDownLatch __unnamedCountDownLatch;
		internal RpcServerBase __serverBase;

		internal StartupSignalThread(RpcServerBase b, CountDownLatch c)
		{
			this.__serverBase = b;
			this.__unnamedCountDownLatch = c;
		}

		public override void run()
		{
			this.__unnamedCountDownLatch.countDown();
		}
	}

	internal sealed class ShutdownThread : java.lang.Thread
	{
		internal RpcServerBase __serverBase;

		internal ShutdownThread(RpcServerBase b)
		{
			this.__serverBase = b;
		}

		public override void run()
		{
			try
			{
				this.__serverBase.shutdown();
			}
			catch (RpcException ex)
			{
				// The exception is logged rather than rethrown, so the thread ends normally.
				RpcServerBase.log.warn("runAndReturn: Could not shutdown() this RpcServer.", ex);
			}
		}
	}
}
