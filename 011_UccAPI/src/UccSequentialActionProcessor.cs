/*
 * Runs queued actions one after another on a single background task started by the constructor, so
 * derived classes can issue calls from any thread without them overlapping. Producers add to a
 * queue guarded by a lock on that queue and signal an auto-reset event; the worker wakes and
 * drains the queue until it is empty. Shutdown sets m_isTerminating, queues a final action and
 * waits for the task; from then on only essential actions run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace UccAPI
{
    /// <summary>
    /// Provides methods to execute UccActions sequentialy in their own tasks
    /// </summary>
    class UccSequentialActionProcessor : IDisposable
    {
        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();

        private Queue<UccAction> m_actionQueue = new Queue<UccAction>();
        /// <summary>
        /// Auto-reset, so each Set wakes the worker for one drain pass; a Set made while the worker
        /// is busy stays signaled until its next WaitOne.
        /// </summary>
        private EventWaitHandle m_newTaskSync = new EventWaitHandle(false, EventResetMode.AutoReset);
        private Task m_processActionsTask;
        private bool m_isTerminating;

        internal UccSequentialActionProcessor()
        {
            InitializeActionProcessor();
        }

        public void Dispose()
        {
            UnInitializeActionProcessor();
        }

        #region Actionprocessor

        private void InitializeActionProcessor()
        {
            m_logger.Info("()");

            lock (m_actionQueue)
            {
                if (m_processActionsTask != null)
                    return;

                m_logger.Info("Start new worker thread");
                m_processActionsTask = Task.Factory.StartNew(
                    () => { ProcessTasks(); }
                );
            }
        }

        protected bool IsTerminating
        {
            get { return m_isTerminating; }
        }

        protected void UnInitializeActionProcessor()
        {
            m_logger.Info("()");

            Task processActionTask = null;

            // Set first, so every non-essential action the worker dequeues from now on is skipped,
            // including ones already waiting.
            m_isTerminating = true;

            lock (m_actionQueue)
            {
                // A second call finds the task cleared and returns, which lets both a derived
                // Dispose and the base Dispose call this.
                if (m_processActionsTask == null)
                    return;

                //Enqueue termination order
                m_logger.Info("Enqueue termination event");
                // The worker exits only after running an action whose LastOrder is set; because
                // m_isTerminating is already true, this action must also be essential or the
                // worker skips it.
                EnqueueSequentialAction(new UccAction(true));

                processActionTask = m_processActionsTask; //local copy
                m_processActionsTask = null;
            }

            // The wait happens outside the lock because the worker's Dequeue needs that lock;
            // holding it here would keep the worker from reaching the final action.
            m_logger.Info("Wait for termination of worker thread");

            // Wait for the process actions thread to finish before closing objects
            processActionTask.Wait();

            m_logger.Info("Worker thread completed.");
        }

        /// <summary>
        /// Adds an action to the end of the work queue. 
        /// Actions are executed seqentialy but asynchronously in their own task context.
        /// </summary>
        protected void EnqueueSequentialAction(Action action, string info, bool isEssential)
        {
            // isEssential decides whether the action still runs after UnInitializeActionProcessor
            // has begun.
            if (action == null)
                return;

            EnqueueSequentialAction(new UccAction(action, info, isEssential));
        }

        private void EnqueueSequentialAction(UccAction uccAction)
        {
            if (uccAction == null)
                return;

            lock (m_actionQueue)
            {
                m_logger.Trace("Enqueue action: {0}", uccAction.Info);

                // Actions queued after the worker has returned stay in the queue and never run.
                m_actionQueue.Enqueue(uccAction);

                // Signals only when the queue grows from empty to one item; a longer queue means
                // the worker is already draining or a signal is pending. An extra wake-up on an
                // empty queue just ends at the next WaitOne.
                if (m_actionQueue.Count == 1)
                {
                    m_logger.Trace("Trigger worker thread");
                    m_newTaskSync.Set();
                }
            }
        }

        private UccAction Dequeue()
        {
            UccAction uccAction = null;

            lock (m_actionQueue)
            {
                if (m_actionQueue.Count > 0)
                {                                        
                    uccAction = m_actionQueue.Dequeue();                    
                }
            }

            return uccAction;
        }

        private void ProcessTasks()
        {
            if (m_newTaskSync == null)
                return;

            while (true)
            {
                //No exception handling on thread level, because exceptions are handled on action level
                m_logger.Trace("Wait");
                m_newTaskSync.WaitOne();

                m_logger.Trace("Proceed");

                // Execute all pending tasks
                while (true)
                {
                    UccAction nextUccAction = Dequeue();
                    if (nextUccAction == null)
                    {
                        //No more tasks
                        m_logger.Trace("No more actions");
                        break;
                    }

                    m_logger.Trace("Dequeued action: {0}", nextUccAction.Info);

                    if (m_isTerminating && !nextUccAction.IsEssential)
                    {
                        m_logger.Trace("Terminating, ignore unessential action {0}", nextUccAction.Info);
                        continue;
                    }

                    m_logger.Trace("Run action");
                    nextUccAction.Run();
                    m_logger.Trace("Done");

                    // Checked after Run, so the final action itself executes before the loop
                    // exits; anything queued behind it is left unprocessed.
                    if (nextUccAction.LastOrder)
                    {
                        m_logger.Info("Received last order, exit worker thread loop");
                        return;
                    }
                }
            }
        }
        #endregion
    }
}
