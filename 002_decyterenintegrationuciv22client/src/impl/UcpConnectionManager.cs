/*
 * Keeps a client linked to a UCP server over a UcpTransport: it opens the transport, fetches
 * request proxies, logs in, subscribes to connection events and tells registered listeners when
 * the link goes up, goes down or fails. connect attaches at once, while connectAsync leaves the
 * first attempt to a daemon timer; after either one the timer runs every 30 s, probing with
 * keepAlive while attached and reattaching while not. The attached flag is the shared state: the
 * timer, the transport failure listener, reset and the calls that need the server all read or
 * clear it under the manager's lock. getServiceRequests goes through checkConnectionState, so
 * using the service reconnects on demand.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.com.rpc;
using de.cyteren.integration.uci.v22.client;
using de.cyteren.integration.uci.v22.client.impl;
using de.cyteren.integration.uci.v22.client.transport;
using de.cyteren.integration.uci.java.v22.ucp.messages.events;
using IKVM.Runtime;
using java.util;
using java.util.concurrent;
using org.apache.commons.lang;
using org.apache.commons.logging;

namespace de.cyteren.integration.uci.v22.client.impl
{
    public class UcpConnectionManager : global::java.lang.Object, UciConnectionRequests, UcpConnectionEvents
    {
        /// <summary>
        /// One logger for all instances, set in the static constructor; nested classes reach it
        /// through accessLog.
        /// </summary>
        private static Log log;

        /// <summary>
        /// Milliseconds between timer runs, as java.util.Timer counts them; connect also uses 30000
        /// as the delay before the first run.
        /// </summary>
        private const long PROBE_INTERVAL = 30000;

        private UcpTransport transport;

        /// <summary>
        /// Null while no timer is active; startReconnectTimer only creates one when this is null,
        /// so repeated starts never stack timers.
        /// </summary>
        private Timer reconnectTimer;

        /// <summary>
        /// True only after login and event subscription succeeded; cleared by detach, failed
        /// probes, transport failures and reset.
        /// </summary>
        private bool attached;

        /// <summary>
        /// Set by connect or connectAsync and cleared by disconnect; it decides whether a call
        /// needing the server may start a connection itself.
        /// </summary>
        private bool started;

        /// <summary>
        /// Failures since the last successful attach, wrapped back to 0 at 60 so that error-level
        /// logging comes back now and then.
        /// </summary>
        private int failedAttempts;

        /// <summary>
        /// Request proxies from the transport, set on each open and nulled on close.
        /// </summary>
        private de.cyteren.integration.uci.java.v22.ucp.messages.requests.UcpConnectionRequests connectionRequests;

        private de.cyteren.integration.uci.java.v22.ucp.messages.requests.UcpServiceRequests serviceRequests;

        /// <summary>
        /// A copy-on-write list, so notification loops walk a snapshot and listeners may add or
        /// remove themselves during a callback.
        /// </summary>
        private List connectionEventListeners;

        public UcpConnectionManager(UcpTransport ucpTransport)
        {
            // The list is created before validation, but a null transport still throws before any
            // subscription is made.
            connectionEventListeners = new CopyOnWriteArrayList();
            Validate.notNull(ucpTransport, "ucpTransport=null");
            transport = ucpTransport;
            // Registered once here, so transport failures are heard for the manager's whole life,
            // whether connected or not.
            subscribeUcpTransportEvents();
        }

        public virtual void addConnectionEventListener(UciConnectionEvents listener)
        {
            Validate.notNull(listener, "listener=null");
            connectionEventListeners.add(listener);
        }

        internal virtual de.cyteren.integration.uci.java.v22.ucp.messages.requests.UcpServiceRequests getServiceRequests()
        {
            // May open the connection or throw UcpNotConnectedException, so the returned proxy
            // belongs to an attached session at the moment of return.
            checkConnectionState();
            return this.serviceRequests;
        }

        internal virtual UcpTransport getTransport()
        {
            return this.transport;
        }

        public virtual bool getConnectionState()
        {
            return this.attached;
        }

        /// <summary>
        /// Synchronized locks on this instance, the same monitor as connect, the timer callback and
        /// setConnectionState, so only one connection attempt runs at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void checkConnectionState()
        {
            bool flag = !this.started;
            if (flag)
            {
                // If connect fails, its exception leaves here before the second attempt below; the
                // timer it started keeps retrying.
                this.connect();
            }

            bool flag2 = !this.attached;
            if (flag2)
            {
                // Covers a manager that was started but whose link has since dropped: one
                // immediate retry instead of waiting for the next timer tick.
                this.openTransportAndAttach();
            }

            // Reached when attach returned without error but the subscription was refused, which
            // leaves attached false.
            bool flag3 = !this.attached;
            if (flag3)
            {
                throw new de.cyteren.integration.uci.java.v22.ucp.exceptions.UcpNotConnectedException("UCI Proxy is not connected to UCP server.");
            }
        }

        /// <summary>
        /// Static accessors let the nested timer task and transport listener reach private members.
        /// </summary>
        internal static void accessOnReconnectTimer(UcpConnectionManager manager)
        {
            manager.onReconnectTimer();
        }

        internal static Log accessLog()
        {
            return log;
        }

        internal static void accessSetConnectionState(UcpConnectionManager manager, bool state)
        {
            manager.setConnectionState(state);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void setConnectionState(bool b)
        {
            // Listeners are told only about a change; setting the same value twice sends nothing.
            // They run while this manager's lock is held.
            bool flag = this.attached == b;
            this.attached = b;
            if (!flag)
            {
                this.sendReceiveConnectionState(this.attached);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void onReconnectTimer()
        {
            // A probe may clear attached, so the flag is read again below and a failed keep-alive
            // leads to a reattach within the same tick.
            bool flag = this.attached;
            if (flag)
            {
                this.probe();
            }

            bool flag2 = this.attached;
            if (!flag2)
            {
                // A failed reattach has already been logged and sent to listeners by
                // openTransportAndAttach, so the exception is dropped and the next tick tries
                // again.
                try
                {
                    this.openTransportAndAttach();
                }
                catch (UcpConnectionFailedException)
                {
                }
            }
        }

        private void sendReceiveConnectionState(bool b)
        {
            // The try wraps the whole loop, so a listener that throws ends this round of delivery;
            // the error is logged and not passed to the caller.
            try
            {
                Iterator iterator = this.connectionEventListeners.iterator();
                while (iterator.hasNext())
                {
                    UciConnectionEvents uciConnectionEvents = (UciConnectionEvents)iterator.next();
                    uciConnectionEvents.receiveConnectionState(b);
                }
            }
            catch (System.Exception ex)
            {
                // Only failures that map to a java.lang.Exception are logged here; anything else
                // is rethrown unchanged.
                global::java.lang.Exception ex2 = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (ex2 == null)
                {
                    throw;
                }

                UcpConnectionManager.log.warn("sendReceiveConnectionState: Error while sending event to client.", ex2);
            }
        }

        private void subscribeUcpTransportEvents()
        {
            this.transport.subscribeUcpTransportEvents(new UcpTransportEventsListener(this));
        }

        private void openTransportAndAttach()
        {
            UcpConnectionManager.log.debug("openTransportAndAttach: Connecting to UCP server...");
            try
            {
                // The order matters: proxies are only fetched from an opened transport, and attach
                // needs both proxies to log in and subscribe.
                this.transport.open();
                this.connectionRequests = (de.cyteren.integration.uci.java.v22.ucp.messages.requests.UcpConnectionRequests)this.transport.getUcpRequests(ikvm.@internal.ClassLiteral<de.cyteren.integration.uci.java.v22.ucp.messages.requests.UcpConnectionRequests>.Value);
                this.serviceRequests = (de.cyteren.integration.uci.java.v22.ucp.messages.requests.UcpServiceRequests)this.transport.getUcpRequests(ikvm.@internal.ClassLiteral<de.cyteren.integration.uci.java.v22.ucp.messages.requests.UcpServiceRequests>.Value);
                this.attach();
                // Resets failedAttempts only after a full attach, so the next failure logs at
                // error level again.
                this.onConnectionEstablished();
            }
            catch (UcpConnectionFailedException ex)
            {
                // Listeners and the log hear of the failure before the caller gets the same
                // exception.
                this.onConnectionFailed(ex);
                throw;
            }
        }

        private void startReconnectTimer(bool b)
        {
            bool flag = this.reconnectTimer == null;
            if (flag)
            {
                UcpConnectionManager.log.debug("startReconnectTimer: Activating reconnect timer.");
                // True gives a first run after 30 s, because connect has just tried itself; false
                // runs at once, which is how connectAsync makes its first attempt.
                long delay = b ? 30000L : 0L;
                // The second argument makes the timer thread a daemon, so it does not keep the
                // process alive.
                this.reconnectTimer = new Timer("UciProxyImpl.reconnectTimer", true);
                this.reconnectTimer.schedule(new ReconnectTimerTask(this), delay, PROBE_INTERVAL);
            }
        }

        private void stopReconnectTimer()
        {
            bool flag = this.reconnectTimer != null;
            if (flag)
            {
                UcpConnectionManager.log.debug("stopReconnectTimer: Deactivating reconnect timer.");
                this.reconnectTimer.cancel();
                this.reconnectTimer = null;
            }
        }

        private void closeTransportAndDetach()
        {
            UcpConnectionManager.log.debug("closeTransportAndDetach: Disconnecting from UCP server...");
            // detach reports the disconnect and logs out before the transport closes underneath
            // it.
            this.detach();
            this.transport.close();
            // Nulling the proxies makes a later attach fetch fresh ones from a reopened transport.
            this.connectionRequests = null;
            this.serviceRequests = null;
            UcpConnectionManager.log.info("closeTransportAndDetach: Successfully disconected from UCP server.");
        }

        private void probe()
        {
            bool flag = this.attached;
            if (flag)
            {
                try
                {
                    // keepAlive's result becomes the state, so a false reply marks the link down
                    // without an exception.
                    bool connectionState = this.connectionRequests.keepAlive();
                    this.setConnectionState(connectionState);
                }
                catch (de.cyteren.integration.uci.java.v22.ucp.exceptions.UcpCommunicationException ex)
                {
                    this.setConnectionState(false);
                    bool flag2 = this.getLogConnectionError();
                    if (flag2)
                    {
                        UcpConnectionManager.log.debug("probe: Exception while communicating with UCP sever.", ex);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void connect()
        {
            bool flag = !this.started;
            if (flag)
            {
                try
                {
                    this.openTransportAndAttach();
                }
                finally
                {
                    this.startReconnectTimer(true);
                    this.started = true;
                }
            }
        }

        private void attach()
        {
            // An attached manager is left alone, so a second attach sends no second login.
            bool flag = !this.attached;
            if (!flag)
            {
                return;
            }

            try
            {
                try
                {
                    bool loggedIn = this.connectionRequests.login();
                    if (!loggedIn)
                    {
                        // A refused login without an exception becomes LOGIN_FAILED.
                        throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.LOGIN_FAILED, "Could not login at UCP server.");
                    }

                    bool subscribed;
                    try
                    {
                        subscribed = this.serviceRequests.subscribeEvents(de.cyteren.integration.uci.java.v22.UciServices.getServiceName(ikvm.@internal.ClassLiteral<UcpConnectionEvents>.Value));
                        if (subscribed)
                        {
                            // Unregistering first keeps this manager from being registered twice
                            // after a reattach.
                            this.transport.unregisterUcpEventListener(ikvm.@internal.ClassLiteral<UcpConnectionEvents>.Value);
                            this.transport.registerUcpEventListener(this, ikvm.@internal.ClassLiteral<UcpConnectionEvents>.Value);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any Java exception from subscribeEvents ends here: the session is logged
                        // out and the failure is reported as SUBSCRIBE_EVENTS_FAILED with the
                        // original cause.
                        global::java.lang.Exception cause = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                        if (cause == null)
                        {
                            throw;
                        }

                        this.detach();
                        string message = "Could not subscribe to events " + ikvm.@internal.ClassLiteral<UcpConnectionEvents>.Value.getName() + " at UCP server.";
                        throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.SUBSCRIBE_EVENTS_FAILED, message, cause);
                    }

                    // A false subscription result gives no exception: the link stays unattached
                    // and checkConnectionState reports it as not connected.
                    this.setConnectionState(subscribed);
                }
                catch (de.cyteren.integration.uci.java.v22.exceptions.UciIllegalAccessException ex)
                {
                    throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.LOGIN_FAILED, "The user does not have the right to log in to UCI.", ex);
                }
            }
            catch (de.cyteren.integration.uci.java.v22.ucp.exceptions.UcpCommunicationException ex)
            {
                // The RPC code of the cause picks the failure code: 2 gives NO_UCP_SERVER, 5 gives
                // AUTHENTICATION_FAILED and any other case gives TRANSPORT_FAILURE.
                System.Exception cause = ex.getCause();
                if (cause is RpcException)
                {
                    int code = ((RpcException)cause).getCode();
                    if (code == 2)
                    {
                        throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.NO_UCP_SERVER, "Transport is connected but there is no UCP server responding.", cause);
                    }

                    if (code == 5)
                    {
                        throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED, "Authentication failed at UCP server.", cause);
                    }
                }

                // Without an inner cause, the communication exception itself becomes the cause.
                System.Exception failureCause = (cause == null) ? ex : cause;
                throw new UcpConnectionFailedException(UcpConnectionFailedException.Codes.TRANSPORT_FAILURE, "Failure during xml-rpc call.", failureCause);
            }
        }

        private void onConnectionEstablished()
        {
            this.failedAttempts = 0;
            UcpConnectionManager.log.info("onConnectionEstablished: Connection to UCP server successfully initialized.");
        }

        private void onConnectionFailed(UcpConnectionFailedException ex)
        {
            // Checked before the count goes up, so the first failure after a success is logged as
            // an error and the later ones only at debug level.
            bool logConnectionError = this.getLogConnectionError();
            if (logConnectionError)
            {
                UcpConnectionManager.log.error("onConnectionFailed: Connecting to UCP server failed.", ex);
            }
            else
            {
                UcpConnectionManager.log.debug("onConnectionFailed: Connection to UCP server is not available.");
            }

            this.failedAttempts++;
            // Worked through: failures 1 through 60 raise the count to 60, which resets it to 0,
            // so failure 61 logs as an error again; with only timer ticks, that is about every 30
            // minutes.
            bool flag = this.failedAttempts >= 60;
            if (flag)
            {
                this.failedAttempts = 0;
            }

            this.sendReceiveConnectionError(ex);
        }

        private void detach()
        {
            // Listeners hear of the disconnect first, even if logout fails afterwards.
            this.setConnectionState(false);
            bool flag = this.connectionRequests != null;
            if (flag)
            {
                try
                {
                    // The transport may already be down, so a failed logout is ignored and closing
                    // goes on.
                    this.connectionRequests.logout();
                }
                catch (System.Exception ex)
                {
                    bool flag2 = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null;
                    if (flag2)
                    {
                        throw;
                    }
                }
            }
        }

        private bool getLogConnectionError()
        {
            // True on the first failure after a success and after each wrap of the counter.
            return this.failedAttempts == 0;
        }

        private void sendReceiveConnectionError(UcpConnectionFailedException ex)
        {
            try
            {
                Iterator iterator = this.connectionEventListeners.iterator();
                while (iterator.hasNext())
                {
                    UciConnectionEvents uciConnectionEvents = (UciConnectionEvents)iterator.next();
                    // Delivery and errors work as in sendReceiveConnectionState.
                    uciConnectionEvents.receiveConnectionError(ex);
                }
            }
            catch (System.Exception ex2)
            {
                global::java.lang.Exception ex3 = ByteCodeHelper.MapException<global::java.lang.Exception>(ex2, ByteCodeHelper.MapFlags.None);
                if (ex3 == null)
                {
                    throw;
                }

                UcpConnectionManager.log.warn("sendReceiveConnectionState: Error while sending event to client.", ex3);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void connectAsync()
        {
            bool flag = !this.started;
            if (flag)
            {
                // No attempt is made on the calling thread; results reach the caller only through
                // listener callbacks.
                this.startReconnectTimer(false);
                this.started = true;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void disconnect()
        {
            bool flag = this.started;
            if (flag)
            {
                // Clearing started means the next call through checkConnectionState runs connect
                // again and reopens the link.
                this.started = false;
                // The timer is stopped before the transport closes, so no further ticks are
                // scheduled against the closing link.
                this.stopReconnectTimer();
                this.closeTransportAndDetach();
            }
        }

        public virtual void removeConnectionEventListener(UciConnectionEvents listener)
        {
            Validate.notNull(listener, "listener=null");
            this.connectionEventListeners.remove(listener);
        }

        public virtual void reset()
        {
            // Only marks the link down and tells listeners; a running timer reattaches on its next
            // tick with a new login.
            this.setConnectionState(false);
        }

        static UcpConnectionManager()
        {
            // The logger is keyed on this class.
            UcpConnectionManager.log = LogFactory.getLog(ikvm.@internal.ClassLiteral<UcpConnectionManager>.Value);
        }

        /// <summary>
        /// Runs on the reconnect timer: probes the link and reattaches when it is down.
        /// </summary>
        internal sealed class ReconnectTimerTask : TimerTask
        {
            private UcpConnectionManager manager;

            internal ReconnectTimerTask(UcpConnectionManager manager)
            {
                this.manager = manager;
            }

            public override void run()
            {
                // Goes through the synchronized onReconnectTimer, so a tick waits for any connect
                // or disconnect in progress.
                UcpConnectionManager.accessOnReconnectTimer(this.manager);
            }
        }

        /// <summary>
        /// Hears of every failed request on the transport. A failure that is no UciException
        /// comes from the RPC transport, so the link counts as down until the next probe
        /// reattaches it; UCI errors of a request leave the connection state alone.
        /// </summary>
        internal sealed class UcpTransportEventsListener : global::java.lang.Object, UcpTransportEvents
        {
            private UcpConnectionManager manager;

            internal UcpTransportEventsListener(UcpConnectionManager manager)
            {
                this.manager = manager;
            }

            public void ucpRequestFailed(System.Exception t, global::java.lang.Class c, global::java.lang.reflect.Method m)
            {
                if (!(t is de.cyteren.integration.uci.java.v22.exceptions.UciException))
                {
                    UcpConnectionManager.accessLog().debug("ucpRequestFailed: Request " + m.getName() + " failed in the transport.", t);
                    // Goes through the synchronized setter, so listeners are told only if the link
                    // was attached before this failure.
                    UcpConnectionManager.accessSetConnectionState(this.manager, false);
                }
            }
        }
    }
}
