/*
 * Keeps a Smack XMPP connection connected and logged in, and tells registered listeners about
 * connection events and failures. Callers either connect right away through connect or
 * startConnects, or leave the first attempt to a background daemon timer through
 * startAsyncConnects. Every path ends in doConnect, which opens the socket if needed and then logs
 * in. While the link is down, the timer task retries every sixty seconds. Once the link is up, the
 * task cancels the timer unless auto-reconnect is set. Failures are wrapped in
 * XmppConnectionException with one of three codes, reported to listeners and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using org.apache.commons.lang;
using org.apache.commons.logging;
using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smack.util;

namespace de.cyteren.com.xmpp.smack
{
    public class XmppConnector : java.lang.Object
    {
        private static Log log;
        /// <summary>
        /// Interval in seconds; it is multiplied by 1000 because java.util.Timer takes
        /// milliseconds, giving 60000 ms.
        /// </summary>
        private const int RECONNECT_INTERVAL = 60;
        private Connection connection;
        private string xmppUserName;
        private string xmppResource;
        private string xmppPassword;
        private bool xmppAutoReconnect;
        /// <summary>
        /// Null whenever no timer is active. startReconnectTimer creates a timer only while this is
        /// null, so at most one exists per connector.
        /// </summary>
        private java.util.Timer reconnectTimer;
        /// <summary>
        /// Created on the first added listener. While it is null, both notification methods skip
        /// notifying anyone.
        /// </summary>
        private java.util.List listenerList;

        static XmppConnector()
        {
            log = LogFactory.getLog(ikvm.runtime.Util.getClassFromTypeHandle(typeof(XmppConnector).TypeHandle));
        }

        public XmppConnector(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
        {
            this.init(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
        }
        /// <summary>
        /// Returns the underlying connection whether or not it is connected or authenticated.
        /// </summary>
        public virtual Connection getConnection()
        {
            return this.connection;
        }
        /// <summary>
        /// Returns without blocking: the first attempt runs at once on the timer thread. The call
        /// has no effect if a timer is already running.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void startAsyncConnects()
        {
            this.startReconnectTimer(false);
        }
        /// <summary>
        /// Tries once on the caller's thread. The finally block starts a timer whose first run is
        /// 60000 ms later even when connect throws, so retries continue while the exception still
        /// reaches the caller. If connect already started a timer, this call does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void startConnects()
        {
            try
            {
                this.connect();
            }
            finally
            {
                this.startReconnectTimer(true);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void disconnect()
        {
            // The timer is stopped first so that its task cannot log straight back in after the
            // disconnect.
            this.stopReconnectTimer();
            if (this.connection.isConnected())
            {
                log.debug((object)"disconnect: Disconnect from XMPP server.");
                this.connection.disconnect();
                // Event type 2 is sent only when the socket was actually connected.
                this.onConnectionEvent(2);
            }
        }
        /// <summary>
        /// Does nothing when the connection is already connected and authenticated. The socket and
        /// the login are separate steps, so a connected but unauthenticated session only repeats
        /// the login.
        /// </summary>
        private void doConnect()
        {
            if (!this.isConnected())
            {
                // This is a static Roster default, set again before each attempt, so incoming
                // subscription requests are rejected.
                Roster.setDefaultSubscriptionMode(Roster.SubscriptionMode.reject_all);
                if (!this.connection.isConnected())
                {
                    log.debug((object)"doConnect: Trying to connect with XMPP server...");
                    try
                    {
                        this.connection.connect();
                    }
                    catch (XMPPException ex)
                    {
                        // The failure is classified by its cause; when there is none, the
                        // XMPPException itself is used.
                        System.Exception ex3 = ex.getCause();
                        if (ex3 == null)
                        {
                            ex3 = ex;
                        }
                        int code;
                        // UnknownHostException maps to UNKNOWN_HOST (2); every other cause maps to
                        // IO_ERROR (1).
                        if (ex3 is java.net.UnknownHostException)
                        {
                            code = 2;
                        }
                        else
                        {
                            code = 1;
                        }
                        XmppConnectionException ex4 = new XmppConnectionException(code, "Could not connect to XMPP server for user " + this.xmppUserName, ex3);
                        // Listeners hear about the failure before the exception propagates.
                        this.onConnectionFailure(ex4);
                        throw ex4;
                    }
                }
                if (!this.connection.isAuthenticated())
                {
                    log.debug((object)"doConnect: Trying to authenticate with XMPP server...");
                    try
                    {
                        // StringUtils.isEmpty is true for null and for "", so both cases use the
                        // login without a resource.
                        if (StringUtils.isEmpty(this.xmppResource))
                        {
                            this.connection.login(this.xmppUserName, this.xmppPassword);
                        }
                        else
                        {
                            this.connection.login(this.xmppUserName, this.xmppPassword, this.xmppResource);
                        }
                    }
                    catch (XMPPException ex6)
                    {
                        System.Exception ex3 = ex6.getCause();
                        if (ex3 == null)
                        {
                            ex3 = ex6;
                        }
                        // Every login XMPPException becomes AUTHENTICATION_FAILED (3), whatever
                        // its cause.
                        XmppConnectionException ex7 = new XmppConnectionException(3, "Could not authenticate at XMPP server user " + this.xmppUserName, ex3);
                        this.onConnectionFailure(ex7);
                        throw ex7;
                    }
                    catch (java.lang.IllegalStateException)
                    {
                        // Treated as IO_ERROR, and the exception is created without a cause.
                        XmppConnectionException ex8 = new XmppConnectionException(1, "Could not connect to XMPP server for user " + this.xmppUserName + ". Connection has been lost straight after beeing established.");
                        this.onConnectionFailure(ex8);
                        throw ex8;
                    }
                    // Event type 1 is sent only after a successful login in this call, not when
                    // the session was already authenticated.
                    this.onConnectionEvent(1);
                    log.debug((object)"doConnect: Successfully connected to XMPP server.");
                }
            }
        }
        /// <summary>
        /// The user name must be non-empty and the password non-null; an empty password is
        /// accepted. The connection argument itself is not validated.
        /// </summary>
        private void init(Connection connection, string xmppUserName, string xmppResource, string xmppPassword, bool xmppAutoReconnect)
        {
            Validate.notEmpty(xmppUserName, "xmppUserName=empty");
            Validate.notNull((object)xmppPassword, "xmppPassowrd=null");
            this.xmppUserName = xmppUserName;
            this.xmppResource = xmppResource;
            this.xmppPassword = xmppPassword;
            this.xmppAutoReconnect = xmppAutoReconnect;
            this.connection = connection;
        }
        private void init(string xmppUserName, string xmppResource, string xmppPassword, string xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
        {
            Validate.notEmpty(xmppServerHostName, "xmppServerHostName=empty");
            // Only the sign of the port is checked, so a port of 0 or below is rejected.
            Validate.isTrue(xmppServerPort > 0, "xmppServerPort<=0");
            ConnectionConfiguration connectionConfiguration = 
                new ConnectionConfiguration(xmppServerHostName, xmppServerPort);
            if (xmppUseSSL)
            {
                // With SSL a secure link is required; without it, security and SASL authentication
                // are both switched off.
                connectionConfiguration.setSecurityMode(ConnectionConfiguration.SecurityMode.required);
            }
            else
            {
                connectionConfiguration.setSecurityMode(ConnectionConfiguration.SecurityMode.disabled);
                connectionConfiguration.setSASLAuthenticationEnabled(false);
            }
            // Smack's own reconnection is disabled, so retries come only from the timer here. The
            // roster is not loaded at login.
            connectionConfiguration.setReconnectionAllowed(false);
            connectionConfiguration.setRosterLoadedAtLogin(false);
            connectionConfiguration.setSendPresence(xmppSendPresence);
            XMPPConnection connection = new XMPPConnection(connectionConfiguration);
            this.init(connection, xmppUserName, xmppResource, xmppPassword, xmppAutoReconnect);
        }
        public virtual bool isConnected()
        {
            // Both conditions must hold: a socket that is open but not logged in counts as not
            // connected.
            return this.connection.isConnected() && this.connection.isAuthenticated();
        }
        /// <summary>
        /// Listeners are called in the order they were added, while this connector's lock is held.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void onConnectionFailure(XmppConnectionException ex)
        {
            if (this.listenerList != null)
            {
                for (java.util.Iterator iterator = this.listenerList.iterator(); iterator
                    .hasNext(); )
                {
                    XmppConnectorListener value = (XmppConnectorListener)((java.util.Iterator)
                        iterator).next();
                    value.onConnectionFailure(this, ex);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void onConnectionEvent(int type)
        {
            if (this.listenerList != null)
            {
                // A single event object is shared by all listeners for this notification.
                XmppConnectionEvent evt = new XmppConnectionEvent(type);
                for (java.util.Iterator iterator = this.listenerList.iterator(); iterator.hasNext
                    (); )
                {
                    XmppConnectorListener value = (XmppConnectorListener)iterator
                        .next();
                    value.onConnectionEvent(this, evt);
                }
            }
        }
        /// <summary>
        /// Does nothing if a timer already exists. The second Timer argument makes its thread a
        /// daemon. When delayed is true, the first run comes after 60000 ms; otherwise it comes at
        /// once. Either way the task then repeats every 60000 ms.
        /// </summary>
        private void startReconnectTimer(bool delayed)
        {
            if (this.reconnectTimer == null)
            {
                log.debug((object)"startReconnectTimer: Activating reconnect timer.");
                java.util.TimerTask task = new ReconnectTimerTask(this);
                this.reconnectTimer = 
                    new java.util.Timer("XmppConnector.reconnectTimer", true);
                long delay = 0;
                if (delayed)
                {
                    delay = RECONNECT_INTERVAL * 1000;
                }
                this.reconnectTimer.schedule(task, delay, RECONNECT_INTERVAL * 1000);
            }
        }

        /// <summary>
        /// Runs on the timer's own thread, outside the connector's lock, and calls doConnect
        /// directly.
        /// </summary>
        private sealed class ReconnectTimerTask : java.util.TimerTask
        {
            public ReconnectTimerTask(XmppConnector _enclosing)
            {
                this._enclosing = _enclosing;
            }
            public override void run()
            {
                // Once connected, the task cancels its own timer unless auto-reconnect is on, so
                // retries stop after the first success; otherwise it keeps watching the link.
                if (!this._enclosing.isConnected())
                {
                    XmppConnector.log.debug((object)"ReconnectTimerTask: Timer triggered a connection attempt.");
                    try
                    {
                        this._enclosing.doConnect();
                    }
                    catch (XmppConnectionException)
                    {
                        // The failure was already reported to listeners inside doConnect, so it is
                        // only logged here; the next attempt follows one interval later.
                        XmppConnector.log.debug((object)"ReconnectTimerTask: Reconnect attempt failed.");
                    }
                }
                else if (!this._enclosing.xmppAutoReconnect)
                {
                    // The timer is cancelled from inside its own task. java.util.Timer lets the
                    // current run finish and schedules no further runs.
                    this._enclosing.stopReconnectTimer();
                }
            }

            private readonly XmppConnector _enclosing;
        }

        /// <summary>
        /// Does nothing when no timer exists. The field is reset to null because a cancelled
        /// java.util.Timer cannot schedule again, so a later start needs a new one.
        /// </summary>
        private void stopReconnectTimer()
        {
            if (this.reconnectTimer != null)
            {
                log.debug((object)"stopReconnectTimer: Deactivating reconnect timer.");
                this.reconnectTimer.cancel();
                this.reconnectTimer = null;
            }
        }
        /// <summary>
        /// Connects on the caller's thread and throws XmppConnectionException on failure, in which
        /// case no timer is started. After a success with auto-reconnect, a timer starts with a
        /// 60000 ms delay to watch the link.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void connect()
        {
            this.doConnect();
            if (this.xmppAutoReconnect)
            {
                this.startReconnectTimer(true);
            }
        }
        /// <summary>
        /// Uses a connection the caller has already configured; only the credentials and the
        /// reconnect flag are validated and stored.
        /// </summary>
        public XmppConnector(Connection connection, string xmppUserName, string
             xmppResource, string xmppPassword, bool xmppAutoReconnect)
        {
            this.init(connection, xmppUserName, xmppResource, xmppPassword, xmppAutoReconnect
                );
        }
        /// <summary>
        /// Stops retries only; an open connection stays open.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void abortConnects()
        {
            this.stopReconnectTimer();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void addXmppConnectorListener(XmppConnectorListener listener)
        {
            Validate.notNull((object)listener, "listener=null");
            if (this.listenerList == null)
            {
                this.listenerList = new java.util.LinkedList();
            }
            // Duplicates are not checked, so a listener added twice is notified twice per event.
            this.listenerList.add((object)listener);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void removeXmppConnectorListener(XmppConnectorListener listener)
        {
            Validate.notNull((object)listener, "listener=null");
            if (this.listenerList != null)
            {
                // List.remove(Object) removes only the first occurrence of a listener that was
                // added more than once.
                this.listenerList.remove((object)listener);
            }
        }
    }

    [System.Serializable]
    public class XmppConnectionException : java.lang.Exception
    {

        public class Codes : java.lang.Object
        {

            public const int IO_ERROR = 1;
            public const int UNKNOWN_HOST = 2;
            public const int AUTHENTICATION_FAILED = 3;
        }

        private const long serialVersionUID = -7682171923657469286L;
        private int _code;
        /// <summary>
        /// The constructors are internal, so only code in this assembly creates these exceptions.
        /// </summary>
        internal XmppConnectionException(int code)
        {
            this._code = code;
        }
        internal XmppConnectionException(int code, string msg) : base(msg)
        {
            this._code = code;
        }
        internal XmppConnectionException(int code, string msg, System.Exception
             cause) : base(msg, cause)
        {
            this._code = code;
        }
        public virtual int getCode()
        {
            return this._code;
        }

    }

}
