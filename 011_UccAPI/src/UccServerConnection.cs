using System;
using System.Collections.Generic;
using System.ServiceModel;
using de.cyteren.integration.uci.v30.client;
using NLog;

namespace UccAPI
{
    /// <summary>
    /// The back end's connection to the UC server: it owns the phone client, logs in through UCI,
    /// reports the UCI and SIP connection states to the event queue, and serves the contracts of
    /// the user's ucclient pipe. One instance serves every session.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class UccServerConnection : IUccServerConnection, IUccSoftPhone
    {
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        private UccPhoneClient m_phoneClient;
        private UccChatClient m_chatClient = new UccChatClient();
        private UciProxy m_proxy;
        private UccServerConnectionState m_connectionState = UccServerConnectionState.ConnectionStateLoggedOut;
        private UccSipConnectionState m_sipConnectionState = UccSipConnectionState.SipConnectionStateLoggedOut;

        /// <summary>
        /// Raised by SendFaxShowDialog with its arguments unchanged.
        /// </summary>
        public event PrintToFaxDialogEventHandler PrintToFaxDialog;

        public UccServerConnection(int logLevel, bool logSipMessages, bool recordAudio, string applicationName, Version applicationVersion)
        {
            m_phoneClient = new UccPhoneClient(this, logLevel, logSipMessages, recordAudio, applicationName, applicationVersion);
            // UccSipClient raises this without a null check, so it is attached before any login.
            m_phoneClient.SipClient.SipRegistrationChanged += OnSipRegistrationChanged;
        }

        internal UccPhoneClient PhoneClient { get { return m_phoneClient; } }

        /// <summary>
        /// Logs in at the UC server, subscribes the phone client's events, caches the initial data
        /// and, when the settings ask for the soft phone, logs in the SIP phone. A failure ends in
        /// ConnectionStateUciConnectionFailed with the UCI client's message.
        /// </summary>
        internal bool Login(UciProxyFactory proxyFactory, UccConnectionSettings settings)
        {
            m_logger.Info("Login {0}", settings.LoginId);
            OnConnectionStateChanged(UccServerConnectionState.ConnectionStateConnectingUci, string.Empty, 0);
            try
            {
                m_proxy = proxyFactory.createUciProxy(settings.LoginId, settings.Password);
                m_proxy.connect();
            }
            catch (UcpConnectionFailedException e)
            {
                m_logger.ErrorException("connect", e);
                OnConnectionStateChanged(UccServerConnectionState.ConnectionStateUciConnectionFailed, e.getMessage(), e.getCode());
                return false;
            }

            if (!m_phoneClient.ConnectToUci(m_proxy) || !m_phoneClient.GetInitialData())
            {
                OnConnectionStateChanged(UccServerConnectionState.ConnectionStateUciConnectionFailed, string.Empty, 0);
                return false;
            }
            OnConnectionStateChanged(UccServerConnectionState.ConnectionStateLoggedIn, string.Empty, 0);

            if (settings.UseSoftPhone)
            {
                OnSipConnectionStateChanged(UccSipConnectionState.SipConnectionStateConnecting, string.Empty, 0);
                if (!m_phoneClient.SipLogin(settings) && m_sipConnectionState == UccSipConnectionState.SipConnectionStateConnecting)
                {
                    OnSipConnectionStateChanged(UccSipConnectionState.SipConnectionStateFailed, string.Empty, 0);
                }
            }
            return true;
        }

        /// <summary>
        /// Logs out the SIP phone, unsubscribes the phone client's events and drops its calls,
        /// then logs out at the UC server.
        /// </summary>
        internal void Logout()
        {
            m_logger.Info("Logout");
            m_phoneClient.SipLogout();
            m_phoneClient.DisconnectFromUci(true);
            if (m_proxy != null)
            {
                try
                {
                    m_proxy.disconnect();
                }
                catch (Exception e)
                {
                    m_logger.ErrorException("disconnect", e);
                }
                m_proxy = null;
            }
            OnSipConnectionStateChanged(UccSipConnectionState.SipConnectionStateLoggedOut, string.Empty, 0);
            OnConnectionStateChanged(UccServerConnectionState.ConnectionStateLoggedOut, string.Empty, 0);
        }

        internal void OnConnectionStateChanged(UccServerConnectionState connectionState, string errorMessage, int errorCode)
        {
            m_logger.Info("Connection state: {0}, message: {1}, code: {2}", connectionState, errorMessage, errorCode);
            m_connectionState = connectionState;
            EnqueueConnectionStateEvent(errorMessage, errorCode);
        }

        internal void OnSipConnectionStateChanged(UccSipConnectionState sipConnectionState, string errorMessage, int errorCode)
        {
            m_logger.Info("SIP connection state: {0}, message: {1}, code: {2}", sipConnectionState, errorMessage, errorCode);
            m_sipConnectionState = sipConnectionState;
            EnqueueConnectionStateEvent(errorMessage, errorCode);
        }

        private void EnqueueConnectionStateEvent(string errorMessage, int errorCode)
        {
            UccEventQueue.Enqueue(new UccServerConnectionStateEvent(m_connectionState, m_sipConnectionState, errorMessage,
                m_connectionState == UccServerConnectionState.ConnectionStateLoggedIn,
                m_sipConnectionState == UccSipConnectionState.SipConnectionStateLoggedIn, errorCode));
        }

        /// <summary>
        /// Status 700 means the SIP client tries the next server address. A successful address
        /// is kept, so the next login tries it before the other provided addresses.
        /// </summary>
        private void OnSipRegistrationChanged(bool registered, int statusCode, string statusMessage, string serverAddress)
        {
            if (registered)
            {
                Properties.Settings.Default.LastSuccessfulSipHostAddress = serverAddress;
                try
                {
                    Properties.Settings.Default.Save();
                }
                catch (Exception e)
                {
                    m_logger.ErrorException("Save LastSuccessfulSipHostAddress", e);
                }
                OnSipConnectionStateChanged(UccSipConnectionState.SipConnectionStateLoggedIn, statusMessage, statusCode);
            }
            else if (statusCode == 700)
            {
                OnSipConnectionStateChanged(UccSipConnectionState.SipConnectionStateConnecting, serverAddress, statusCode);
            }
            else
            {
                OnSipConnectionStateChanged(UccSipConnectionState.SipConnectionStateFailed, statusMessage, statusCode);
            }
        }

        internal void SendCustomUccClientMessage(string jabberId, Dictionary<string, string> propertyBag)
        {
            m_chatClient.SendCustomUccClientMessageAsync(jabberId, propertyBag);
        }

        #region IUccServerConnection

        public void RegisterCallback(int filter)
        {
            UccEventQueue.RegisterCallback(filter);
        }

        public void UnRegisterCallback()
        {
            UccEventQueue.UnRegisterCallback();
        }

        public bool IsCallbackRegistered()
        {
            return UccEventQueue.IsCallbackRegistered();
        }

        public UccServerConnectionState ConnectionState()
        {
            return m_connectionState;
        }

        #endregion

        #region IUccSoftPhone

        public void AcceptCall(string uciCallId)
        {
            m_phoneClient.AcceptCall(uciCallId);
        }

        public bool CanAcceptCalls()
        {
            return m_phoneClient.CanAcceptCalls;
        }

        public void AddVideo(string uciCallId, UccVideoQuality uccVideoQuality)
        {
            m_phoneClient.AddVideo(uciCallId, true, uccVideoQuality);
        }

        public void AcceptVideoRequest(string uciCallId, UccVideoQuality uccVideoQuality)
        {
            throw new NotImplementedException();
        }

        public void RejectVideoRequest(string uciCallId)
        {
            m_phoneClient.RejectVideoRequest(uciCallId, true);
        }

        public void RemoveVideo(string uciCallId)
        {
            m_phoneClient.RemoveVideo(uciCallId, string.Empty, true);
        }

        public int ShowPreviewWindow(int captureDeviceId, ref int width, ref int height)
        {
            return m_phoneClient.ShowPreviewWindow(captureDeviceId, ref width, ref height);
        }

        public void ClosePreviewWindow(int captureDeviceId)
        {
            m_phoneClient.ClosePreviewWindow(captureDeviceId);
        }

        public void CloseAnyPreviewWindow()
        {
            m_phoneClient.ClosePreviewWindow();
        }

        public void SendFaxShowDialog(string calledAddress, string faxId, string textFile, string pdfFile, bool deletePdfAfterSent)
        {
            m_logger.Info("Send fax dialog. Text file: {0}, PDF file: {1}", textFile, pdfFile);
            PrintToFaxDialogEventHandler handler = PrintToFaxDialog;
            if (handler != null)
            {
                handler(calledAddress, faxId, textFile, pdfFile, deletePdfAfterSent);
            }
        }

        public List<UccRedirectSetting> GetCachedRedirectSettings()
        {
            return m_phoneClient.GetCachedRedirectSettings();
        }

        public List<UccRedialInfo> GetRedialList()
        {
            return m_phoneClient.RedialList;
        }

        public List<UccCallListEntry> GetCachedCallList(UccCdrCallDirection direction, UccCdrCallResult result, string groupId, int days, int maxCount)
        {
            return m_phoneClient.GetCachedCallList(direction, result, groupId, days, maxCount, false);
        }

        public List<UccCallListEntry> GetCachedCallListEx(UccCdrCallDirection direction, UccCdrCallResult result, string groupId, int days, int maxCount, bool noDuplicates)
        {
            return m_phoneClient.GetCachedCallList(direction, result, groupId, days, maxCount, noDuplicates);
        }

        public List<UccVoicemailListEntry> GetCachedVoicemailList(UccVoicemailFolder voicemailFolder, string mailboxId, int days, int maxCount)
        {
            return m_phoneClient.GetCachedVoicemailList(voicemailFolder, mailboxId, days, maxCount);
        }

        public List<UccMonitorListEntry> GetCachedMonitorList(int days, int maxCount)
        {
            return m_phoneClient.GetCachedMonitorList(days, maxCount);
        }

        public List<UccFaxListEntry> GetCachedFaxList(UccFaxFolder faxFolder, string groupId, int days, int maxCount)
        {
            return m_phoneClient.GetCachedFaxList(faxFolder, groupId, days, maxCount);
        }

        public List<UccGroupSetting> GetCachedGroupSettings()
        {
            return m_phoneClient.GroupSettings;
        }

        public void ShowFax(string faxId)
        {
            throw new NotImplementedException();
        }

        public List<UccCall> GetActiveCalls()
        {
            return m_phoneClient.GetActiveCalls();
        }

        public List<string> GetPhoneIds()
        {
            return m_phoneClient.GetPhoneIds();
        }

        public void PlayDtmfIntoActiveCall(string dtmfDigits)
        {
            m_phoneClient.PlayDtmfIntoActiveCall(dtmfDigits);
        }

        public string PlaceCallEx(string phoneNumber, UccPhoneNumberSource phoneNumberSource)
        {
            return m_phoneClient.PlaceCallEx(phoneNumber, m_phoneClient.PrimaryPhoneId, phoneNumberSource);
        }

        public int GetLogLevel()
        {
            return UccNlog.NLogConfigurator.GetLogLevel();
        }

        public int GetMaxCountArchiveFiles()
        {
            throw new NotImplementedException();
        }

        public bool RequestSoftPhoneLicense()
        {
            throw new NotImplementedException();
        }

        public string GetPublicAccessPrefix()
        {
            throw new NotImplementedException();
        }

        public string GetCountryCode()
        {
            throw new NotImplementedException();
        }

        public string GetAreaCode()
        {
            throw new NotImplementedException();
        }

        public int GetInternalNumberLength()
        {
            throw new NotImplementedException();
        }

        public string GetUiCulture()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
