/*
 * Runs submitted tasks off the caller's thread and keeps one lazily created executor per transport
 * token. Tasks for the same token therefore run one at a time in submission order, while tasks for
 * different tokens can run in parallel. execute() looks up or creates the token's executor and
 * hands it the task, and a full queue surfaces as an RpcException with ASYNC_CALL_BUFFER_OVERFLOW.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace de.cyteren.com.rpc.client
{
    /// <summary>
    /// <para>Provides an executor to allow for asynchronous accesses.</para>
    /// </summary>
    public class AsynchronousExecutor : 
        java.lang.Object
    {
        /// <summary>
        /// Keyed by transport token through the token's equals and hashCode. Entries are added on
        /// first use and are not removed anywhere in this class.
        /// </summary>
        [Signature("Ljava/util/Map<Lde/cyteren/com/rpc/common/RpcTransportToken;Ljava/util/concurrent/Executor;>;")]
        private java.util.Map executors;

        // <summary>
        // Returns a new ThreadPoolExecutor object.
        // </summary>
        // <returns>a new ThreadPoolExecutor object.</returns>
        [LineNumberTable((ushort) 34)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private java.util.concurrent.Executor createExecutor()
        {
            // Zero core threads, one maximum thread and a 30-second keep-alive: a single worker
            // starts when work arrives and exits after 30 idle seconds. The queue holds 100
            // waiting tasks, so with one task running and 100 queued, the next submission is
            // rejected.
            return (java.util.concurrent.Executor) new java.util.concurrent.ThreadPoolExecutor(0, 1, 30L, java.util.concurrent.TimeUnit.SECONDS, (java.util.concurrent.BlockingQueue) new java.util.concurrent.LinkedBlockingQueue(100), (java.util.concurrent.ThreadFactory) new de.cyteren.com.rpc.common.RpcThreadFactory("AsynchronousExecutor"));
        }

        [LineNumberTable(new byte[] {
            159, 163, 114, 131, 103, 142
        })]
        [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
        private java.util.concurrent.Executor getExecutor(de.cyteren.com.rpc.common.RpcTransportToken transportToken)
        {
            // The method is synchronized, so two threads asking for the same new token cannot each
            // create and store an executor; that would let one token's tasks run on two threads
            // out of order.
            java.util.concurrent.Executor executor = (java.util.concurrent.Executor) this.executors.get((object) transportToken);
            if (executor == null)
            {
                executor = this.createExecutor();
                this.executors.put((object) transportToken, (object) executor);
            }
            return executor;
        }

        [LineNumberTable(new byte[] {
            159, 157, 136
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AsynchronousExecutor()
        {
            this.executors = (java.util.Map) new java.util.HashMap();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ThrowsAttribute(new string[] {
            "de.cyteren.com.rpc.RpcException"
        })]
        [LineNumberTable(new byte[] {
            159, 184, 255, 0, 70, 226, 60, 129, 179
        })]
        public virtual void execute(global::java.lang.Runnable runnable, de.cyteren.com.rpc.common.RpcTransportToken transportToken)
        {
            try
            {
                this.getExecutor(transportToken).execute(runnable);
            }
            catch (java.util.concurrent.RejectedExecutionException rejectedExecutionException)
            {
                // Turns the pool's rejection into the library's checked exception and keeps the
                // original as the cause.
                throw new de.cyteren.com.rpc.RpcException(de.cyteren.com.rpc.RpcException.Codes.Client.ASYNC_CALL_BUFFER_OVERFLOW, "Too many asynchronous calls awaiting execution for this RPC client.", rejectedExecutionException);
            }
        }
    }
}
