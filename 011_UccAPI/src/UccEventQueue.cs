/*
 * Delivers events asynchronously: internal code enqueues UccEventBase objects, and a single
 * background task drains them, handing each first to an optional in-process handler and then to
 * every registered WCF callback channel whose bit filter matches. All state is static: one lock
 * guards the queue, another guards the callback dictionary and the removal list, and an auto-reset
 * handle wakes the worker. Initialize must run for delivery to happen; UnInitialize queues a
 * termination event behind pending ones and waits for the worker. Unregistration and channel
 * closing only mark callbacks, which the worker removes around sends.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    public class UccEventQueue
    {
        #region Members

        /// <summary>
        /// In-process handler, called on the worker thread for every event that is not dropped by
        /// pausing, before the remote clients; null means none.
        /// </summary>
        public static UccEventHandler m_uccEventHandler;
        /// <summary>
        /// Pending events in arrival order; touched only under m_eventQueueLock.
        /// </summary>
        private static Queue<UccEventBase> m_eventQueue = new Queue<UccEventBase>();
        private static object m_eventQueueLock = new object();
        /// <summary>
        /// Guards m_wcfCallbacks and m_faultedOrClosedCallbacks; the worker holds it for a whole
        /// send pass, so registration calls wait while an event is being delivered.
        /// </summary>
        private static object m_wcfCallbacksLock = new object();
        /// <summary>
        /// Non-null while a worker runs; Initialize checks it under the queue lock so that at most
        /// one worker is started.
        /// </summary>
        private static Task m_processEventTask = null;
        /// <summary>
        /// A process-local auto-reset event. The worker waits on this same instance.
        /// </summary>
        private static EventWaitHandle m_newEventSync = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Registered client channels mapped to their event filter bit mask, where 0 means every
        /// event.
        /// </summary>
        private static Dictionary<IUccServerConnectionCallback, int> m_wcfCallbacks = new Dictionary<IUccServerConnectionCallback,int>();
        /// <summary>
        /// Callbacks marked for removal by channel events or unregistration; only the worker
        /// removes them from m_wcfCallbacks, so the dictionary is never changed while it is being
        /// enumerated.
        /// </summary>
        private static List<IUccServerConnectionCallback> m_faultedOrClosedCallbacks = new List<IUccServerConnectionCallback>();
        /// <summary>
        /// When true, the worker dequeues and discards events instead of delivering them.
        /// </summary>
        private static bool m_paused = false;

        #endregion // Members

        #region Logger

        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        #endregion // Logger

        #region Event queue management

        /// <summary>
        /// A running worker makes this return at once. Otherwise, under the queue lock, it signals
        /// when events are already waiting, because events left behind a previous termination event
        /// may have no pending signal, and then starts ProcessEvents on the thread pool.
        /// </summary>
        internal static void Initialize()
        {
            m_logger.Info("()");

            lock (m_eventQueueLock)
            {
                if (m_processEventTask != null)
                {
                    return;
                }

                m_logger.Info("Start new event processing task");
                if (m_eventQueue.Count > 0)
                {
                    m_newEventSync.Set();
                }
                m_processEventTask = Task.Factory.StartNew(ProcessEvents);
            }
        }

        /// <summary>
        /// The termination event is queued behind any waiting events, so those are handled first.
        /// Wait then blocks until the worker returns, so this must not be called on the worker
        /// thread, for instance from m_uccEventHandler, or it never returns.
        /// </summary>
        internal static void UnInitialize()
        {
            m_logger.Info("()");

            if (m_processEventTask == null)
            {
                return;
            }

            m_logger.Info("Send termination event");
            UccEventQueue.Enqueue(new UccEventQueueTerminationEvent());
            m_logger.Info("Wait for termination of worker thread");
            m_processEventTask.Wait();
            lock (m_eventQueueLock)
            {
                // Cleared only after the worker ended, so a following Initialize starts a fresh
                // worker.
                m_processEventTask = null;
            }
            m_logger.Info("Worker thread completed.");
        }

        #endregion // Event queue management

        #region Event filter

        /// <summary>
        /// Tests whether the event's class bit lies in the client's mask. For example, if an
        /// event's flag were 4, a filter of 6 gives 4 &amp; 6 = 4 and matches, while a filter of 3
        /// gives 0 and the event is skipped for that client.
        /// </summary>
        private static bool MatchEventTypeFilter(UccEventTypeFilter curEvent, int filter)
        {
            // No filter specified, ignore. Even though no filter is no valid UccEventTypeFilter value,
            // this function is called with filter==0 from API client and must return true then!
            if (filter == (int)0)
            {
                return true;
            }

            // Check if current event type matches the filter specified in API callback list
            if (((int)curEvent & filter) == 0)
            {
                return false;
            }

            return true;
        }

        #endregion // Event filter

        #region Callback registration

        /// <summary>
        /// Must run inside a WCF operation: the channel comes from OperationContext.Current, which
        /// is null elsewhere, and the resulting exception is only logged. The channel's Closing and
        /// Faulted events are hooked so that a departing client gets marked for removal.
        /// Registering a channel that is already known keeps its first filter.
        /// </summary>
        internal static void RegisterCallback(int filter)
        {
            try
            {
                m_logger.Info( "" );

                // WCF callback 
                IUccServerConnectionCallback callback = OperationContext.Current.GetCallbackChannel<IUccServerConnectionCallback>();
                if (callback == null)
                {
                    return;
                }

                OperationContext.Current.Channel.Closing += new EventHandler(Channel_Closing);
                OperationContext.Current.Channel.Faulted += new EventHandler(Channel_Faulted);

                lock(m_wcfCallbacksLock)
                {
                    if (m_wcfCallbacks.ContainsKey(callback))
                    {
                        m_logger.Trace("is duplicate");
                    }
                    else
                    {
                        m_logger.Info("Add to callback list. Filter: {0}", filter);
                        m_wcfCallbacks.Add(callback, filter);
                    }
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("", e);
            }
        }

        /// <summary>
        /// Detaches the channel handlers, which works because delegates to the same static method
        /// compare equal, then only marks the callback; it stays in m_wcfCallbacks until the worker
        /// handles the next event.
        /// </summary>
        internal static void UnRegisterCallback()
        {            
            try
            {
                m_logger.Info( "" );

                // WCF callback 
                IUccServerConnectionCallback callback = OperationContext.Current.GetCallbackChannel<IUccServerConnectionCallback>();
                if (callback == null)
                {
                    return;
                }

                OperationContext.Current.Channel.Closing -= new EventHandler(Channel_Closing);
                OperationContext.Current.Channel.Faulted -= new EventHandler(Channel_Faulted);

                UnRegisterCallback(callback);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("", e);
            }
        }

        /// <summary>
        /// Checks presence in m_wcfCallbacks, so a callback that is marked but not yet purged by
        /// the worker still counts as registered; any exception yields false.
        /// </summary>
        internal static bool IsCallbackRegistered()
        {
            try
            {
                IUccServerConnectionCallback callback = OperationContext.Current.GetCallbackChannel<IUccServerConnectionCallback>();
                if (callback == null)
                {
                    return false;
                }

                lock (m_wcfCallbacksLock)
                {
                    if (m_wcfCallbacks.ContainsKey(callback))
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("", e);
            }

            return false;
        }

        /// <summary>
        /// Marks the faulting channel for removal; exceptions are logged so that none escapes into
        /// WCF's event invocation.
        /// </summary>
        private static void Channel_Faulted(object sender, EventArgs e)
        {
            try
            {
                m_logger.Warn("Callback channel faulted, UCC API client is gone");

                UnRegisterCallback((IUccServerConnectionCallback)sender);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        private static void Channel_Closing(object sender, EventArgs e)
        {
            try
            {
                m_logger.Info("Callback channel closing, UCC API client is closing the connection");

                UnRegisterCallback((IUccServerConnectionCallback)sender);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("", ex);
            }
        }

        /// <summary>
        /// Only marks: a callback enters the removal list once, and only while it is still
        /// registered, so repeated Closing and Faulted notifications for one channel give a single
        /// entry.
        /// </summary>
        private static void UnRegisterCallback(IUccServerConnectionCallback callback)
        {
            if (callback == null)
            {
                return;
            }

            try
            {
                lock (m_wcfCallbacksLock)
                {
                    if (m_wcfCallbacks.ContainsKey(callback))
                    {
                        if (m_faultedOrClosedCallbacks.Contains(callback))
                        {
                            m_logger.Trace("Already in 'removal' list");
                        }
                        else
                        {
                            m_logger.Info("Add to 'removal' list");
                            m_faultedOrClosedCallbacks.Add(callback);
                        }
                    }
                    else
                    {
                        m_logger.Trace("Not in registered list anymore, ignore");
                    }
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("", e);
            }
        }

        #endregion // Callback registration

        #region Event queue

        /// <summary>
        /// Signals only on the change from empty to one event, because after each wake the worker
        /// drains until the queue is empty. A signal set while the worker is still draining causes
        /// one extra wake that finds the queue empty and simply waits again.
        /// </summary>
        internal static void Enqueue(UccEventBase uccEvent)
        {
            lock (m_eventQueueLock)
            {
                m_eventQueue.Enqueue(uccEvent);
                if (m_eventQueue.Count == 1)
                {
                    m_newEventSync.Set();
                }
            }
        }

        /// <summary>
        /// Events handled while paused are dequeued and dropped, not held back for later.
        /// </summary>
        internal static void PauseEventQueue(bool pause)
        {
            m_logger.Trace("Pause: {0}", pause);
            m_paused = pause;
        }

        /// <summary>
        /// Returns null on an empty queue, which ends the worker's inner drain loop.
        /// </summary>
        private static UccEventBase Dequeue()
        {
            UccEventBase uccEvent = null;

            lock (m_eventQueueLock)
            {
                if (m_eventQueue.Count > 0)
                {
                    uccEvent = m_eventQueue.Dequeue();
                }
            }

            return uccEvent;
        }

        /// <summary>
        /// The worker waits for a signal, then handles events one at a time until the queue is
        /// empty. Each event goes to the local handler and then, under m_wcfCallbacksLock, to each
        /// matching remote callback. Only the termination event ends the loop.
        /// </summary>
        private static void ProcessEvents()
        {
            while (true)
            {
                m_newEventSync.WaitOne();

                // Process all queued events
                while (true)
                {
                    // Dequeue next event
                    UccEventBase uccEvent = Dequeue();
                    if (uccEvent == null)
                    {
                        break;
                    }

                    // "Termination" event? 
                    if (uccEvent.EventType == UccEventType.UccEventQueueTerminationEvent)
                    {
                        // Yes, proceed termination of this task
                        m_logger.Info("Received termination event, exit worker thread loop");
                        return;
                    }

                    if (m_paused)
                    {
                        m_logger.Trace("Paused. Ignore event {0}", uccEvent.EventType);
                        continue;
                    }

                    // Forward event to local UCC API, if set
                    UccEventHandler uccEventHandler = m_uccEventHandler;
                    if (uccEventHandler != null)
                    {
                        // Runs on the worker thread; an exception here is logged and the worker
                        // continues with the next steps.
                        try
                        {
                            uccEventHandler(uccEvent);
                        }
                        catch (Exception ex)
                        {
                            m_logger.ErrorException("Local UCC event handler failed", ex);
                        }
                    }

                    // Forward event to all registered remote applications
                    List<IUccServerConnectionCallback> brokenCallbacks = null;

                    lock (m_wcfCallbacksLock)
                    {
                        // First: remove all closed or faulted channels from list that where
                        // added by channel event handlers
                        if (m_faultedOrClosedCallbacks.Count > 0)
                        {
                            m_logger.Warn("Remove all closed or faulted UCC API callbacks");
                            foreach (IUccServerConnectionCallback callback in m_faultedOrClosedCallbacks)
                            {
                                if (m_wcfCallbacks.ContainsKey(callback))
                                {
                                    m_wcfCallbacks.Remove(callback);
                                }
                            }
                            m_faultedOrClosedCallbacks.Clear();
                        }

                        if (m_wcfCallbacks.Count == 0)
                        {
                            // Continues the inner drain loop and leaves the lock; the event has
                            // already reached the local handler.
                            continue;
                        }

                        try
                        {
                            foreach (KeyValuePair<IUccServerConnectionCallback, int> callbackFilterPair in m_wcfCallbacks)
                            {
                                // Second: warn about closed / faulted channels
                                if (m_faultedOrClosedCallbacks.Count > 0)
                                {
                                    if (m_faultedOrClosedCallbacks.Contains(callbackFilterPair.Key))
                                    {
                                        m_logger.Warn("Do not send event to closed / faulted callback");
                                    }
                                }
                                
                                try
                                {
                                    // If there is a event filter specified: are there match bits?
                                    if (!MatchEventTypeFilter(uccEvent.EventFilter, callbackFilterPair.Value))
                                    {
                                        continue;
                                    }

                                    // Clients are called one after another on the worker thread,
                                    // so the next event waits until every matching client has
                                    // returned or thrown.
                                    callbackFilterPair.Key.OnUccEvent(uccEvent);
                                }
                                catch (Exception ex)
                                {
                                    // Any send failure marks this client for removal after the
                                    // loop, while the remaining clients still receive the event.
                                    m_logger.WarnException("Sending UCC event to API client failed", ex);
                                    if (brokenCallbacks == null)
                                    {
                                        brokenCallbacks = new List<IUccServerConnectionCallback>();
                                    }
                                    brokenCallbacks.Add(callbackFilterPair.Key);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            m_logger.ErrorException("Enumerating through callbacks", e);
                        }

                        // Remove broken callbacks: exceptions have been caught while sending event to callback
                        if (brokenCallbacks != null)
                        {
                            m_logger.Warn("Remove all broken UCC API callbacks");
                            foreach (IUccServerConnectionCallback callback in brokenCallbacks)
                            {
                                if (m_wcfCallbacks.ContainsKey(callback))
                                {
                                    m_wcfCallbacks.Remove(callback);
                                }
                            }
                        }

                        // Third: remove all closed or faulted channels from list that where
                        // added by channel event handlers
                        if (m_faultedOrClosedCallbacks.Count > 0)
                        {
                            m_logger.Warn("Remove all closed or faulted UCC API callbacks");
                            foreach (IUccServerConnectionCallback callback in m_faultedOrClosedCallbacks)
                            {
                                if (m_wcfCallbacks.ContainsKey(callback))
                                {
                                    m_wcfCallbacks.Remove(callback);
                                }
                            }
                            m_faultedOrClosedCallbacks.Clear();
                        }
                    }
                }
            }
        }

        #endregion // Event queue
    }
}
