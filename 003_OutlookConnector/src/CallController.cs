/*
 * Connects this add-in to the local UC client over an encrypted named pipe and passes the client's
 * server events on as .NET events. Connect builds three WCF proxies that share one binding and
 * endpoint, registers this object as the duplex callback, and copies phone number settings, log
 * level, archive count and UI culture into the add-in settings, which it then stores. The
 * constructor runs Connect once, and a 10-second timer runs it again whenever the pipe is down or
 * the keep-alive check fails. PlaceCall, EndCall, GetCallList and the client settings refresh
 * retry three times: first the current proxy, then a rebuilt proxy, then a full Connect.
 * IsConnected needs both a live pipe and the logged-in state last reported by the server.
 */
namespace OutlookConnector {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Net.Security;
    using UccNlog;
    using UccApiUtils;
    using System.Collections.Generic;
    using System.Linq;
    using NLog;
    using OutlookConnector.Persistence;

    public class CallController: OutlookConnector.UccServiceReference.UccServerConnectionCallback, IDisposable {
        #region Event handlers

        public event Action<OutlookConnector.UccServiceReference.UccCall> NewCall;
        public event Action<OutlookConnector.UccServiceReference.UccCall> CallStateChanged;
        public event Action<string> CallRemoved;
        public event Action<string, string> CallIdChanged;
        public event Action<bool> ConnectionStateChanged;
        public event Action NewCdrEntry;
        public event Action LineConfigChanged;
        public event Action ClientSettingsChanged;

        #endregion

        private readonly static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Connect creates these, and the retry loops reuse them to rebuild a single proxy. They
        /// stay null if the very first Connect fails before reaching them.
        /// </summary>
        private System.ServiceModel.NetNamedPipeBinding m_binding = null;
        private System.ServiceModel.EndpointAddress m_endpointAddress = null;

        /// <summary>
        /// These are the defaults until Connect reads values from the soft phone client or a line
        /// config changed event replaces them. A failed Connect leaves whatever values were there
        /// before.
        /// </summary>
        private string m_countryCode = string.Empty;
        private string m_areaCode = string.Empty;
        private int m_internalNumberLength = 3;

        private OutlookConnector.UccServiceReference.UccServerConnectionClient m_uccServerConnection = null;
        private OutlookConnector.UccServiceReference.UccCallRequestsClient m_uccCallRequestsClient = null;
        private OutlookConnector.UccServiceReference.UccSoftPhoneClient m_uccSoftPhoneClient = null;
        /// <summary>
        /// Connect sets this to true only after RegisterCallback succeeds. A KeepAlive failure sets
        /// it back to false, and so does any exception in Connect, including one thrown after the
        /// callback was registered.
        /// </summary>
        private bool m_connectedToUcClient = false;

        /// <summary>
        /// This stays null until the first line config changed event arrives, so NumberRanges
        /// returns null before then.
        /// </summary>
        private List<OutlookConnector.UccServiceReference.UccLineConfigNumberRange> m_lineConfigNumberRanges;
        private bool m_isGlobalLineConfig;

        /// <summary>
        /// This holds the last state the server reported. It starts logged out, so IsConnected is
        /// false until Connect or a connection state event reports logged in.
        /// </summary>
        private OutlookConnector.UccServiceReference.UccServerConnectionState m_connectionState = OutlookConnector.UccServiceReference.UccServerConnectionState.ConnectionStateLoggedOut;

        private System.Timers.Timer connectToUcClientTimer = new System.Timers.Timer();

        /// <summary>
        /// Connect runs synchronously before the timer starts, so a failed first attempt is retried
        /// after the 10 000 ms interval. System.Timers raises Elapsed on a thread pool thread.
        /// </summary>
        public CallController() {
            logger.Info("CallController()");
            Connect();

            connectToUcClientTimer.Interval = 10*1000;
            connectToUcClientTimer.Elapsed += new System.Timers.ElapsedEventHandler(connectToUcClientTimer_Elapsed);
            connectToUcClientTimer.Start();

        }

        /// <summary>
        /// When the last known state is connected, only a keep-alive check runs, and the method
        /// returns early if it succeeds. When the check fails, or the pipe was never up, a full
        /// Connect follows.
        /// </summary>
        private void connectToUcClientTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // keep alive
            if(m_connectedToUcClient) {
                // KeepAlive already writes the flag itself, and this assignment stores the same
                // result.
                m_connectedToUcClient = KeepAlive();
                if(!m_connectedToUcClient) {
                    logger.Info("Connection to UC Client lost");
                } else {
                    return;
                }
            }
            Connect();
        }

        /// <summary>
        /// Connect to UC client
        /// </summary>
        public void Connect()
        {
            // Each call replaces the binding, endpoint and all three proxy fields with new
            // instances. Number settings are read before RegisterCallback. Any exception stops the
            // remaining steps, is logged, and leaves the connected flag false.
            try
            {
                logger.Info("Connect()");

                System.Uri baseAddress = new System.Uri(global::UccApiUtils.UccApiUtils.GetNetPipeName4CurrentUser());
                logger.Info("URI: {0}", baseAddress.AbsoluteUri);                
                // Wrapping this object in an InstanceContext lets the server's duplex callbacks
                // reach OnUccEvent.
                System.ServiceModel.InstanceContext instance = new System.ServiceModel.InstanceContext(this);
                
                // create binding
                m_binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
                // The pipe uses transport security with messages both encrypted and signed.
                m_binding.Security.Transport.ProtectionLevel = ProtectionLevel.EncryptAndSign;

                m_endpointAddress = new EndpointAddress(baseAddress);
                // pass binding to constructor
                logger.Info("Create UccServerConnectionClient");
                // Only the server connection proxy is duplex. The call requests and soft phone
                // proxies are plain request clients on the same binding and endpoint.
                m_uccServerConnection = new OutlookConnector.UccServiceReference.UccServerConnectionClient(instance, m_binding, m_endpointAddress);
                logger.Info("Create UccCallRequestsClient");
                m_uccCallRequestsClient = new OutlookConnector.UccServiceReference.UccCallRequestsClient(m_binding, m_endpointAddress);
                logger.Info("Create UccSoftPhoneClient");
                m_uccSoftPhoneClient = new OutlookConnector.UccServiceReference.UccSoftPhoneClient(m_binding, m_endpointAddress);
                
                // If any of these reads throws, the callback is not registered and the connected
                // flag stays false. Values read before the failing call are kept.
                m_countryCode = m_uccSoftPhoneClient.GetCountryCode();
                m_areaCode = m_uccSoftPhoneClient.GetAreaCode();
                m_internalNumberLength = m_uccSoftPhoneClient.GetInternalNumberLength();

                logger.Info("Register callback");
                // register interface
                m_uccServerConnection.RegisterCallback(30);
                
                // The flag is set before the culture and settings steps. If one of those throws,
                // the outer catch clears the flag again.
                m_connectedToUcClient = true;

                var uiCulture = m_uccSoftPhoneClient.GetUiCulture();
                logger.Trace("Client culture: {0}", uiCulture);
                // A null or empty culture leaves both the stored setting and the string resources'
                // culture unchanged.
                if(!string.IsNullOrEmpty(uiCulture))
                {
                    AddinModule.CurrentInstance.Settings.UiCulture = uiCulture;
                    // The CultureInfo constructor throws for an unknown name. That exception is
                    // caught here so the remaining Connect steps still run, but Settings.UiCulture
                    // already holds the rejected name.
                    try
                    {
                        OutlookConnectorStrings.Culture = new System.Globalization.CultureInfo(uiCulture);
                        logger.Info("Change Culture: {0}", OutlookConnectorStrings.Culture.TwoLetterISOLanguageName);
                    }
                    catch(Exception ex)
                    {
                        logger.ErrorException("", ex);
                    }

                }

                // get current connection state
                OutlookConnector.UccServiceReference.UccServerConnectionState state = m_uccServerConnection.ConnectionState();
                // ReceiveConnectionState always raises ConnectionStateChanged, so each successful
                // Connect notifies subscribers even when the state has not changed.
                ReceiveConnectionState(state);

                var logLevel = m_uccSoftPhoneClient.GetLogLevel();
                logger.Trace("Set log level {0}", logLevel);
                NLogConfigurator.SetLogLevel(logLevel);

                var maxCountArchiveFiles = m_uccSoftPhoneClient.GetMaxCountArchiveFiles();
                AddinModule.CurrentInstance.Settings.MaxCountArchiveFiles = maxCountArchiveFiles;
                AddinModule.CurrentInstance.Settings.LogLevel = logLevel;
                // The log level and archive count are written into the shared settings object
                // first and then persisted together with the culture.
                var settingsStore = new SettingsStore();
                settingsStore.Store(AddinModule.CurrentInstance.Settings);
            }
            catch (Exception e)
            {
                logger.ErrorException("Connect failed", e);
                m_connectedToUcClient = false;
            }
        }

        internal string CountryCode
        {
            get
            {
                return m_countryCode;
            }
        }

        internal string AreaCode {
            get {
                return m_areaCode;
            }
        }

        internal int InternalNumberLength {
            get {
                return m_internalNumberLength;
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy. ReceiveLineConfigChanged swaps in a new list
        /// rather than editing this one, so a list a caller already holds is not changed.
        /// </summary>
        internal List<OutlookConnector.UccServiceReference.UccLineConfigNumberRange> NumberRanges {
            get {
                return m_lineConfigNumberRanges;
            }
        }

        /// <summary>
        /// check that connection is alive.
        /// </summary>
        /// <returns></returns>
        public bool KeepAlive()
        {
            // If Connect never created the server proxy, or Close has cleared it, the call throws
            // a NullReferenceException. That exception is caught, and the method returns false.
            try
            {
                m_connectedToUcClient = m_uccServerConnection.IsCallbackRegistered();
            }
            catch (Exception e)
            {
                logger.ErrorException("Keep alive failed", e);
                m_connectedToUcClient = false;
            }

            return m_connectedToUcClient;
        }

        /// <summary>
        /// has to conditions to be fullfilled: 
        /// * communication with client established, see KeepAlive()
        /// * Line to Uc-Client established (already logged in)
        /// </summary>
        /// <returns></returns>
        public bool IsConnected()
        {
            // The pipe flag can be true while the server line is logged out, or the reverse.
            // Either case alone gives false.
            return m_connectedToUcClient && m_connectionState == OutlookConnector.UccServiceReference.UccServerConnectionState.ConnectionStateLoggedIn;
        }

        /// <summary>
        /// Returns the string from PlaceCallEx. It returns an empty string when not connected or
        /// when all three attempts fail. Every exception type leads to another attempt, not just
        /// communication errors.
        /// </summary>
        public string PlaceCall(string number, string callId)
        {
            logger.Info("Place call to {0}", number);

            if (!IsConnected())
            {
                logger.Error("PlaceCall failed - not connected");
                return "";
            }

            // The attempt index chooses the recovery step. Attempt 0 uses the current proxy,
            // attempt 1 builds a new soft phone proxy, and attempt 2 runs a full Connect, which
            // also re-registers the callback and re-reads settings.
            for (int i = 0; i < 3; i++) // retry
            {
                try
                {
                    if (i == 1)
                    {
                        // the first time doesn't work then the second time it could work.
                        logger.Info("Create UccSoftPhoneClient");
                        m_uccSoftPhoneClient = new OutlookConnector.UccServiceReference.UccSoftPhoneClient(m_binding, m_endpointAddress);
                    }
                    else if (i == 2)
                    {
                        logger.Warn("Communication error. Try reconnect");
                        // Connect catches its own exceptions, so the call below still runs after a
                        // failed reconnect. The loop then catches whatever that call throws.
                        Connect();
                    }
                    string retString = m_uccSoftPhoneClient.PlaceCallEx(number, OutlookConnector.UccServiceReference.UccPhoneNumberSource.IsFromOffice);
                    return retString;
                }
                catch (CommunicationException ce)
                {
                    // A communication error on the first attempt is logged only at trace level.
                    // Later failures are logged as errors.
                    if (i == 0)
                    {
                        logger.Trace("WCF connection timed out. Reconnect interface.");
                    }
                    else
                    {
                        logger.ErrorException("AcceptCall threw an exception.", ce);
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorException("AcceptCall threw an exception.", ex);
                }
            }

            return "";
        }

        /// <summary>
        /// Uses the same three-step retry on the call requests proxy. The method returns nothing,
        /// so the caller cannot tell success from failure, and break ends the loop after the first
        /// hangup that does not throw.
        /// </summary>
        public void EndCall(String callId)
        {
            logger.Info("EndCall {0} ", callId);

            if (!IsConnected())
            {
                logger.Error("HangUpCall failed - not connected");
                return;
            }

            for (int i = 0; i < 3; i++) // retry
            {
                try
                {
                    if (i == 1)
                    {
                        // the first time doesn't work then the second time it could work.
                        logger.Info("Create UccCallRequestsClient");
                        // Only the call requests proxy is rebuilt here, because it is the one this
                        // method uses.
                        m_uccCallRequestsClient = new OutlookConnector.UccServiceReference.UccCallRequestsClient(m_binding, m_endpointAddress);
                    }
                    else if (i == 2)
                    {
                        logger.Warn("Communication error. Try reconnect");
                        Connect();
                    }
                    m_uccCallRequestsClient.HangupCall(callId);
                    break;
                }
                catch (CommunicationException ce)
                {
                    if (i == 0)
                    {
                        logger.Trace("WCF connection timed out. Reconnect interface.");
                    }
                    else
                    {
                        logger.ErrorException("HangupCall threw an exception.", ce);
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorException("HangupCall threw an exception.", ex);
                }
            }
        }
        
        /// <summary>
        /// Returns a new empty list, never null, when not connected or after three failed attempts.
        /// maxCount is passed straight to the service.
        /// </summary>
        public List<OutlookConnector.UccServiceReference.UccCallListEntry> GetCallList(int maxCount)
        {
            logger.Info("GetCallList");

            if (!IsConnected())
            {
                logger.Trace("GetCallList failed - not connected");
                return new List<OutlookConnector.UccServiceReference.UccCallListEntry>();
            }

            for (int i = 0; i < 3; i++) // retry
            {
                try
                {
                    logger.Trace("Try {0}", i);
                    if (i == 1)
                    {
                        // the first time doesn't work then the second time it could work.
                        logger.Info("Create UccSoftPhoneClient");
                        m_uccSoftPhoneClient = new OutlookConnector.UccServiceReference.UccSoftPhoneClient(m_binding, m_endpointAddress);
                    }
                    else if (i == 2)
                    {
                        logger.Warn("Communication error. Try reconnect");
                        Connect();
                    }
                    // This asks for calls in both directions and with both results, with an empty
                    // string filter.
                    var callList = m_uccSoftPhoneClient.GetCachedCallListEx(
                        OutlookConnector.UccServiceReference.UccCdrCallDirection.CdrDirectionBoth,
                        OutlookConnector.UccServiceReference.UccCdrCallResult.CdrResultBoth,
                        string.Empty, 30, maxCount, true);
                    // If the service returns null, ToList throws ArgumentNullException. The
                    // general catch handles it, and the next attempt runs.
                    return callList.ToList();

                }
                catch (CommunicationException ce)
                {
                    if (i == 0)
                    {
                        logger.Trace("WCF connection timed out. Reconnect interface.");
                    }
                    else
                    {
                        logger.ErrorException("GetCachedCallList threw an exception.", ce);
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorException("GetCachedCallList threw an exception.", ex);
                }
            }

            return new List<OutlookConnector.UccServiceReference.UccCallListEntry>();
        }

        /// <summary>
        /// The server calls this through the InstanceContext registered in Connect. Each event type
        /// is cast to its concrete class and routed to the matching handler. Event types without a
        /// case are ignored.
        /// </summary>
        public void OnUccEvent(OutlookConnector.UccServiceReference.UccEventBase uccEvent) {
            switch (uccEvent.EventType)
            {
                case OutlookConnector.UccServiceReference.UccEventType.UccServerConnectionStateEvent:
                    OutlookConnector.UccServiceReference.UccServerConnectionStateEvent connevent = (OutlookConnector.UccServiceReference.UccServerConnectionStateEvent)uccEvent;
                    ReceiveConnectionState(connevent.ConnectionState);
                    break;

                case OutlookConnector.UccServiceReference.UccEventType.UccNewCallEvent:
                    OutlookConnector.UccServiceReference.UccNewCallEvent callevent = (OutlookConnector.UccServiceReference.UccNewCallEvent)uccEvent;
                    OnNewCall(callevent.CallEventParams);
                    break;

                case OutlookConnector.UccServiceReference.UccEventType.UccCallRemovedEvent:
                    OutlookConnector.UccServiceReference.UccCallRemovedEvent callremovedevent = (OutlookConnector.UccServiceReference.UccCallRemovedEvent)uccEvent;
                    OnCallRemoved(callremovedevent.CallId);
                    break;

                case OutlookConnector.UccServiceReference.UccEventType.UccCallStateChangedEvent:
                    OutlookConnector.UccServiceReference.UccCallStateChangedEvent callstatechevent = (OutlookConnector.UccServiceReference.UccCallStateChangedEvent)uccEvent;
                    OnCallStateChanged(callstatechevent.CallEventParams);
                    break;

                case OutlookConnector.UccServiceReference.UccEventType.UccCallIdChangedEvent:
                    OutlookConnector.UccServiceReference.UccCallIdChangedEvent callIdChangedEvent = (OutlookConnector.UccServiceReference.UccCallIdChangedEvent)uccEvent;
                    OnCallIdChanged(callIdChangedEvent.OldCallId, callIdChangedEvent.NewCallId);
                    break;

#pragma warning disable 618
                case OutlookConnector.UccServiceReference.UccEventType.UccCdrListChangedEvent:
                    OnNewCdr();
                    break;
#pragma warning restore 618
                case OutlookConnector.UccServiceReference.UccEventType.UccClientSettingsChangedEvent:
                    OnClientSettingsChanged();
                    break;

                case OutlookConnector.UccServiceReference.UccEventType.UccLineConfigChangedEvent:
                    // The as-cast gives null on a type mismatch. ReceiveLineConfigChanged reads
                    // the event's properties without a null check.
                    ReceiveLineConfigChanged(uccEvent as OutlookConnector.UccServiceReference.UccLineConfigChangedEvent);
                    break;
            }
        }
        
        /// <summary>
        /// The state is logged only when it changes, but it is always stored and
        /// ConnectionStateChanged is always raised. The event carries true only for the logged-in
        /// state.
        /// </summary>
        public void ReceiveConnectionState(OutlookConnector.UccServiceReference.UccServerConnectionState connectionState)
        {
            if (m_connectionState != connectionState)
            {
                logger.Info("Connection state changed: {0}", connectionState);
            }

            m_connectionState = connectionState;
            OnConnectionStateChanged(connectionState == OutlookConnector.UccServiceReference.UccServerConnectionState.ConnectionStateLoggedIn);
        }

        internal virtual void OnConnectionStateChanged(bool isConnected)
        {
            if (ConnectionStateChanged != null)
            {
                ConnectionStateChanged(isConnected);
            }
        }

        /// <summary>
        /// All number settings are replaced at once. Ranges are copied only when the event is a
        /// global line config and has ranges. Otherwise the list becomes empty: for example, a
        /// non-global config that carries two ranges leaves NumberRanges with zero entries.
        /// </summary>
        public void ReceiveLineConfigChanged(OutlookConnector.UccServiceReference.UccLineConfigChangedEvent lineConfigChangedEvent)
        {
            this.m_countryCode = lineConfigChangedEvent.CountryCode;
            this.m_areaCode = lineConfigChangedEvent.AreaCode;
            this.m_internalNumberLength = lineConfigChangedEvent.InternalNumberLength;

            var newNumberRanges = new List<OutlookConnector.UccServiceReference.UccLineConfigNumberRange>();

            if (lineConfigChangedEvent.IsGlobalLineConfig && lineConfigChangedEvent.NumberRanges != null)
            {
                foreach (var range in lineConfigChangedEvent.NumberRanges)
                {
                    newNumberRanges.Add(range);
                }
            }


            // A fresh list is assigned, so a list a caller got earlier from NumberRanges is not
            // modified.
            this.m_lineConfigNumberRanges = newNumberRanges;

            OnLineConfigChanged();
        }

        internal virtual void OnLineConfigChanged()
        {
            if (LineConfigChanged != null)
            {
                LineConfigChanged();
            }
        }

        /// <summary>
        /// This and the following On methods raise their event only when a handler is subscribed,
        /// passing the event arguments through unchanged.
        /// </summary>
        internal void OnNewCall(OutlookConnector.UccServiceReference.UccCall args)
        {
            logger.Info("");
            if (NewCall != null)
            {
                NewCall(args);
            }
        }

        public void OnCallStateChanged(OutlookConnector.UccServiceReference.UccCall args)
        {
            logger.Info("");
            if (CallStateChanged != null)
            {
                CallStateChanged(args);
            }
        }       

        public void OnCallRemoved(string args)
        {
            logger.Info("");
            if (CallRemoved != null)
            {
                CallRemoved(args);
            }
        }

        public void OnCallIdChanged(string oldId, string newId)
        {
            logger.Info("");
            if(CallIdChanged != null)
            {
                CallIdChanged(oldId, newId);
            }
        }

        public void OnNewCdr()
        {
            logger.Info("");
            if (NewCdrEntry != null)
            {
                NewCdrEntry();
            }
        }
        
        /// <summary>
        /// The finalizer runs Close only when Dispose was never called, because Dispose suppresses
        /// finalization.
        /// </summary>
        ~CallController()
        {
            logger.Info("~CallController");
            Close(false);
        }

        public void Dispose()
        {
            logger.Info("");
            Close(true);
            // Suppressing finalization keeps the finalizer from running Close a second time after
            // an explicit Dispose.
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// Close stops the reconnect timer and drops the proxy references. The disposing argument
        /// does not change what happens. The connected flag is not reset, so a later call operation
        /// can pass IsConnected, hit a null proxy, and recover through the retry steps.
        /// </summary>
        public void Close(bool disposing)
        {
            connectToUcClientTimer.Stop();
            m_uccCallRequestsClient = null;
            m_uccSoftPhoneClient = null;
            m_uccServerConnection = null;
            logger.Info("UciProxy closed.");
        }

        /// <summary>
        /// Triggered by the client settings changed event. It re-reads the log level, archive count
        /// and UI culture, stores the settings, and raises ClientSettingsChanged, all using the
        /// same three-step retry as the call methods.
        /// </summary>
        private void OnClientSettingsChanged()
        {
            logger.Trace("");
            for (int i = 0; i < 3; i++) // retry
            {
                try
                {
                    if (i == 1)
                    {
                        // the first time doesn't work then the second time it could work.
                        logger.Info("Create UccSoftPhoneClient");
                        m_uccSoftPhoneClient = new OutlookConnector.UccServiceReference.UccSoftPhoneClient(m_binding, m_endpointAddress);
                    }
                    else if (i == 2)
                    {
                        logger.Warn("Communication error. Try reconnect");
                        Connect();
                    }

                    // The log level is applied to NLog at once, before it is saved to the
                    // settings.
                    var logLevel = m_uccSoftPhoneClient.GetLogLevel();
                    NLogConfigurator.SetLogLevel(logLevel);
                    AddinModule.CurrentInstance.Settings.LogLevel = logLevel;
                    var maxCountArchiveFiles = m_uccSoftPhoneClient.GetMaxCountArchiveFiles();
                    AddinModule.CurrentInstance.Settings.MaxCountArchiveFiles = maxCountArchiveFiles;

                    var uiCulture = m_uccSoftPhoneClient.GetUiCulture();
                    logger.Trace("Client culture: {0}", uiCulture);
                    if (!string.IsNullOrEmpty(uiCulture))
                    {
                        AddinModule.CurrentInstance.Settings.UiCulture = uiCulture;
                        try
                        {
                            OutlookConnectorStrings.Culture = new System.Globalization.CultureInfo(uiCulture);
                            logger.Info("Change Culture: {0}", OutlookConnectorStrings.Culture.TwoLetterISOLanguageName);
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorException("", ex);
                        }

                    }
                    var settingsStore = new SettingsStore();
                    settingsStore.Store(AddinModule.CurrentInstance.Settings);
                    // Subscribers run inside the try. If a handler throws, the whole refresh is
                    // repeated with a rebuilt proxy and the handler is raised again.
                    if (ClientSettingsChanged != null)
                    {
                        ClientSettingsChanged();
                    }
                    break;
                }
                catch (CommunicationException ce)
                {
                    if (i == 0)
                    {
                        logger.Trace("WCF connection timed out. Reconnect interface.");
                    }
                    else
                    {
                        logger.ErrorException("GetLogLevel threw an exception.", ce);
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorException("GetLogLevel threw an exception.", ex);
                }
            }

        }

    }

}
