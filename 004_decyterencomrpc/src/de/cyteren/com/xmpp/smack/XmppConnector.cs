/*
 * Keeps one Smack connection logged in for a single user and tells registered listeners when it
 * connects, disconnects or fails. doConnect connects, then logs in; each failure goes through
 * onConnectionFailed, which logs, notifies listeners and throws XmppConnectionException, and
 * success sends event 1. A daemon java.util.Timer runs the nested TimerTask every 60000 ms to call
 * doConnect again; the timer field is non-null exactly while retries are scheduled. Public methods
 * lock this instance, so connection attempts from callers and from the timer do not overlap.
 */
using System;
using System.Runtime.CompilerServices;

namespace de.cyteren.com.xmpp.smack
{
	/// <summary> A XMPP connector for connecting to a XMPP server.
	/// 
	/// </summary>
	/// <since>  1.0
	/// 
	/// </since>

	public class XmppConnector
	{
		// --- Internal states ---

		private static org.apache.commons.logging.Log log;

		// --- Constants ---

		private const int RECONNECT_INTERVAL = 60;

		// --- XMPP ---

		private org.jivesoftware.smack.Connection connection;
		/// <summary>
		/// Read by doConnect on every login attempt; a null or empty resource means logging in
		/// without one.
		/// </summary>
		private System.String xmppUserName;
		private System.String xmppResource;
		private System.String xmppPassword;
		/// <summary>
		/// When true, the timer keeps running after a successful login, so a dropped connection is
		/// re-established on the next tick; when false it stops after the first success.
		/// </summary>
		private bool xmppAutoReconnect;

		// --- Reconect timer ---

		private java.util.Timer reconnectTimer;

		// --- Connection event support ---
		
		private java.util.List listenerList;

		static XmppConnector()
		{
			log = org.apache.commons.logging.LogFactory.getLog(ikvm.@internal.ClassLiteral<XmppConnector>.Value);
		}
		
		public XmppConnector(System.String xmppUserName, System.String xmppResource, System.String xmppPassword, System.String xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			this.init(xmppUserName, xmppResource, xmppPassword, xmppServerHostName, xmppServerPort, xmppUseSSL, xmppAutoReconnect, xmppSendPresence);
		}

		/// <summary>
		/// The given connection is used as is, so its security and reconnection settings are the
		/// caller's; only the user name and password are validated.
		/// </summary>
		public XmppConnector(org.jivesoftware.smack.Connection connection, System.String xmppUserName, System.String xmppResource, System.String xmppPassword, bool xmppAutoReconnect)
		{
			this.init(connection, xmppUserName, xmppResource, xmppPassword, xmppAutoReconnect);
		}

		public virtual org.jivesoftware.smack.Connection getConnection()
		{
			return this.connection;
		}

		/// <summary>
		/// Schedules the timer with no delay, so the first attempt runs at once on the timer thread
		/// and failures reach only listeners and the log.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void startAsyncConnects()
		{
			this.startReconnectTimer(false);
		}

		/// <summary>
		/// Tries once on the caller's thread, so a failure is thrown to the caller.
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
				// Runs on success and failure alike; startReconnectTimer does nothing if connect
				// already started the timer.
				this.startReconnectTimer(true);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void disconnect()
		{
			// The timer is stopped first so it cannot log in again right after the disconnect;
			// event 2 is sent only if the connection was open.
			this.stopReconnectTimer();
			if (!this.connection.isConnected())
				return;
            if(log.isDebugEnabled()) {
			    log.debug((object) "disconnect: Disconnect from XMPP server.");
            }
			this.connection.disconnect();
			this.sendConnectionEvent(2);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void doConnect()
		{
			if (this.isConnected())
				return;
			// A static Roster call, so it sets the default for the Roster class rather than for
			// this connection only.
			org.jivesoftware.smack.Roster.setDefaultSubscriptionMode(org.jivesoftware.smack.Roster.SubscriptionMode.manual);
			if (!this.connection.isConnected())
			{
                if(log.isDebugEnabled()) {
				    log.debug((object) "doConnect: Trying to connect with XMPP server...");
                }
				try
				{
					this.connection.connect();
				}
				catch (org.jivesoftware.smack.XMPPException ex)
				{
					System.Exception cause = ex.getCause();
					if (cause == null)
						cause = ex;
					// Code 2 (UNKNOWN_HOST) only when the root cause is an UnknownHostException,
					// otherwise 1 (IO_ERROR); the empty message leaves only the generic prefix.
					int num = (cause is java.net.UnknownHostException) ? 2 : 1;
					this.onConnectionFailed(cause, "", num);
				}
			}
			// An already authenticated connection ends the attempt here without sending event 1
			// again.
			if (this.connection.isAuthenticated())
				return;
            if(log.isDebugEnabled()) {
			    log.debug((object) "doConnect: Trying to authenticate with XMPP server...");
            }
			try
			{
				try
				{
					if (string.IsNullOrEmpty(this.xmppResource))
						this.connection.login(this.xmppUserName, this.xmppPassword);
					else
						this.connection.login(this.xmppUserName, this.xmppPassword, this.xmppResource);
				}
				catch (org.jivesoftware.smack.XMPPException ex)
				{
					System.Exception cause = ex.getCause();
					if (cause == null)
						cause = ex;
					this.onConnectionFailed(cause, "Authentication failed.", 3);
				}
			}
			catch (java.lang.IllegalStateException)
			{
				// onConnectionFailed throws, so the XmppConnectionException thrown for a failed
				// login passes this catch, and the success event below is reached only after a
				// login that did not fail.
				this.onConnectionFailed(null, "Connection has been lost straight after beeing established.", 1);
			}
			this.onConnectionSucceeded();
		}

		private void init(org.jivesoftware.smack.Connection connection, System.String xmppUserName, System.String xmppResource, System.String xmppPassword, bool xmppAutoReconnect)
		{
			org.apache.commons.lang.Validate.notEmpty(xmppUserName, "xmppUserName=empty");
			// Only null is rejected, so an empty password is accepted.
			org.apache.commons.lang.Validate.notNull((object) xmppPassword, "xmppPassowrd=null");
			this.xmppUserName = xmppUserName;
			this.xmppResource = xmppResource;
			this.xmppPassword = xmppPassword;
			this.xmppAutoReconnect = xmppAutoReconnect;
			this.connection = connection;
		}

		private void init(System.String xmppUserName, System.String xmppResource, System.String xmppPassword, System.String xmppServerHostName, int xmppServerPort, bool xmppUseSSL, bool xmppAutoReconnect, bool xmppSendPresence)
		{
			org.apache.commons.lang.Validate.notEmpty(xmppServerHostName, "xmppServerHostName=empty");
			org.apache.commons.lang.Validate.isTrue(xmppServerPort > 0, "xmppServerPort<=0");
			org.jivesoftware.smack.ConnectionConfiguration connectionConfiguration = new org.jivesoftware.smack.ConnectionConfiguration(xmppServerHostName, xmppServerPort);

			// Without SSL, SASL is switched off as well.
			if (xmppUseSSL)
            {
				connectionConfiguration.setSecurityMode(org.jivesoftware.smack.ConnectionConfiguration.SecurityMode.enabled);
            }
			else
			{
				connectionConfiguration.setSecurityMode(org.jivesoftware.smack.ConnectionConfiguration.SecurityMode.disabled);
				connectionConfiguration.setSASLAuthenticationEnabled(false);
			}
			// Smack's own reconnection is off; retries come only from this class's timer.
			connectionConfiguration.setReconnectionAllowed(false);
			connectionConfiguration.setRosterLoadedAtLogin(false);
			connectionConfiguration.setSendPresence(xmppSendPresence);

			org.jivesoftware.smack.XMPPConnection connection = new org.jivesoftware.smack.XMPPConnection(connectionConfiguration);
			this.init(connection, xmppUserName, xmppResource, xmppPassword, xmppAutoReconnect);
		}

		public virtual bool isConnected()
		{
			// True only when the socket is open and the login has succeeded.
			return this.connection.isConnected() && this.connection.isAuthenticated();
		}

		/// <summary>
		/// Never returns normally: after logging at warn level and calling every listener's
		/// onConnectionFailure, it throws the same exception. With user "bob" and message
		/// "Authentication failed." the text is "Could not connect to XMPP server for user bob.
		/// Authentication failed."
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
        private void onConnectionFailed(System.Exception cause, System.String message, int code)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder().append("Could not connect to XMPP server for user ").append(this.xmppUserName).append(". ").append(message);
			message = stringBuilder.toString();
			log.warn((object) message, cause);

			XmppConnectionException e = new XmppConnectionException(code, message, cause);
			this.sendConnectionFailure(e);
			throw e;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void onConnectionSucceeded()
		{
            if(log.isDebugEnabled()) {
                log.debug((object) new java.lang.StringBuilder().append("doConnect: Successfully connected to XMPP server for user ").append(this.xmppUserName).toString());
            }
			this.sendConnectionEvent(1);
		}

		/// <summary>
		/// Listeners are called in the order they were added, while this instance is locked;
		/// without listeners nothing happens.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void sendConnectionEvent(int eventType)
		{
			if (this.listenerList != null)
			{
				XmppConnectionEvent e = new XmppConnectionEvent(eventType);
				java.util.Iterator iterator = this.listenerList.iterator();
				while (true)
				{
					if (!iterator.hasNext())
						break;
					XmppConnectorListener xmppConnectorListener = (XmppConnectorListener) iterator.next();
					xmppConnectorListener.onConnectionEvent(this, e);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void sendConnectionFailure(XmppConnectionException e)
		{
			if (this.listenerList != null)
			{
				java.util.Iterator iterator = this.listenerList.iterator();
				while (true)
				{
					if (!iterator.hasNext())
						break;
					XmppConnectorListener xmppConnectorListener = (XmppConnectorListener) iterator.next();
					xmppConnectorListener.onConnectionFailure(this, e);
				}
			}
		}

		/// <summary>
		/// Does nothing if a timer is already scheduled. With delayed true the first attempt comes
		/// after 60000 ms and then every 60000 ms; with false it comes at once.
		/// </summary>
		private void startReconnectTimer(bool delayed)
		{
			if (this.reconnectTimer == null)
			{
                if(log.isDebugEnabled()) {
				    log.debug((object) "startReconnectTimer: Activating reconnect timer.");
                }
                XmppConnector.TimerTask reconnector = new XmppConnector.TimerTask(this);
				// A daemon timer thread does not keep the process alive.
				this.reconnectTimer = new java.util.Timer("XmppConnector.reconnectTimer", true);
                long delay = 0L;
				if (delayed)
					delay = 60000L;
                this.reconnectTimer.schedule(reconnector, delay, 60000L);
            }
		}

		/// <summary>
		/// After a successful attempt the timer is started only when auto-reconnect is on; a
		/// failure throws before that.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void connect()
		{
			this.doConnect();
			if (!this.xmppAutoReconnect)
				return;
			this.startReconnectTimer(true);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void abortConnects()
		{
			this.stopReconnectTimer();
		}

		private void stopReconnectTimer()
		{
			if (this.reconnectTimer == null)
				return;
            if(log.isDebugEnabled()) {
                log.debug((object) "stopReconnectTimer: Deactivating reconnect timer.");
            }
			this.reconnectTimer.cancel();
			// Clearing the field lets startReconnectTimer create a new timer later.
			this.reconnectTimer = null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void addXmppConnectorListener(XmppConnectorListener listener)
		{
			org.apache.commons.lang.Validate.notNull((object) listener, "listener=null");
			// The list is created on first use and allows the same listener twice, which then gets
			// each event twice.
			if (this.listenerList == null)
				this.listenerList = new java.util.LinkedList();
			this.listenerList.add((object) listener);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void removeXmppConnectorListener(XmppConnectorListener listener)
		{
			org.apache.commons.lang.Validate.notNull((object) listener, "listener=null");
			if (this.listenerList == null)
				return;
			// java.util.List.remove removes only the first occurrence of the listener.
			this.listenerList.remove((object) listener);
		}

        /// <summary>
        /// Timer task that periodically tries to connect to the XMPP server.
        /// </summary>
        private class TimerTask : java.util.TimerTask {
            private readonly XmppConnector connector;

            internal TimerTask(XmppConnector connector)
            {
                this.connector = connector;
            }

            /// <summary>
            /// A thrown exception would end a java.util.Timer thread, so failures are caught here
            /// and the schedule keeps running.
            /// </summary>
            public override void run()
            {
                try
                {
                    this.connector.doConnect();
                    // Reached only when doConnect did not throw; without auto-reconnect retrying
                    // ends at the first success.
                    if (!this.connector.xmppAutoReconnect)
                    {
                        this.connector.stopReconnectTimer();
                    }
                }
                catch (XmppConnectionException)
                {
                }
                catch (System.Exception ex)
                {
                    // Other exceptions are mapped to their Java form and logged; if IKVM yields no
                    // mapping the original is rethrown.
                    java.lang.Exception mapped = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }
                    log.error((object) "TimerTask.run: Error in reconnect timer.", mapped);
                }
            }
        }
	}
}
