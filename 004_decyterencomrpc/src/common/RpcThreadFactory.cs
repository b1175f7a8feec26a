/*
 * Creates daemon threads that all belong to one named thread group, and gives each thread a name
 * and an uncaught-exception handler. The handler is the one passed to the constructor or, when
 * that is null, a nested default. The default handler logs the crash at error level through the
 * class logger and then interrupts the failed thread.
 */
using System;
using System.Text;
using java.lang;
using java.util.concurrent;
using org.apache.commons.logging;

namespace de.cyteren.com.rpc.common
{
    public class RpcThreadFactory : java.lang.Object, ThreadFactory
    {
        /// <summary>
        /// The nested default handler uses this logger to report crashed threads.
        /// </summary>
        private static Log log = LogFactory.getLog(typeof(RpcThreadFactory));

        private ThreadGroup group;
        private Thread.UncaughtExceptionHandler exceptionHandler;

        public RpcThreadFactory(string threadGroupName)
            :
            this(threadGroupName, null)
        {
        }

        public RpcThreadFactory(string threadGroupName, Thread.UncaughtExceptionHandler exceptionHandler)
        {
            // Each factory instance builds its own group, so two factories given the same name
            // still get distinct groups.
            group = new ThreadGroup(threadGroupName);
            if (exceptionHandler != null)
            {
                this.exceptionHandler = exceptionHandler;
            }
            else
            {
                this.exceptionHandler = new RpcUncaughtExceptionHandler();
            }
        }

        public virtual Thread newThread(java.lang.Runnable runnable)
        {
            Thread t = new Thread(group, runnable);
            // Example: group "rpc" and thread id 17 give the thread name "rpc-17".
            t.setName(new java.lang.StringBuilder().append(group.getName()).append("-").append(t.getId()).toString());
            // set an uncaught exception handler, so that crashed threads are logged
            t.setUncaughtExceptionHandler(exceptionHandler);
            // Daemon threads do not keep the process from exiting.
            t.setDaemon(true);
            return t;
        }

        internal sealed class RpcUncaughtExceptionHandler : java.lang.Object, Thread.UncaughtExceptionHandler
        {
            internal RpcUncaughtExceptionHandler()
                : base()
            {
            }

            public void uncaughtException(Thread @thread, System.Exception @throwable)
            {
                RpcThreadFactory.log.error(new java.lang.StringBuilder().append("uncaughtException: Uncaught Exception in thread ").append(@thread.getName()).toString(), @throwable);
                try
                {
                    // Any exception from the interrupt is swallowed, so it does not escape the
                    // handler.
                    @thread.interrupt();
                }
                catch (java.lang.Exception)
                {
                }
            }
        }
    }
}
