/*
 * Serves every request that arrives on a client pipe by handing it to one of three helpers. The
 * phone client takes calls, lists, faxes, video and conferences. The function key helper takes
 * keys and key searches, and the chat client takes messages. Login and Logout drive the shared
 * connection state: each step changes either the UCI field or the SIP field and pushes a snapshot
 * of both onto the static event queue, which is also where clients register their callbacks. SIP
 * registration results come in through a handler attached in the constructor, so they can change
 * the SIP state while Login is still waiting on the SIP login. Both helpers receive the UCI proxy
 * only inside Login.
 */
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
    public partial class UccServerConnection : IUccServerConnection, IUccSoftPhone, IUccCallRequests, IUccCallListRequests, IUccCcbsCallRequests,
        IUccRedirectRequests, IUccFunctionKeyRequests, IUccVoicemailListRequests, IUccFaxListRequests, IUccFaxRequests, IUccMonitorListRequests,
        IUccConcerenceCallRequests
    {
        /// <summary>
        /// One static logger is shared by every instance; the state changes and both logins write
        /// their progress to it.
        /// </summary>
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// This file assigns the phone client only in the constructor, so the same helper serves
        /// each Login and Logout cycle.
        /// </summary>
        private UccPhoneClient m_phoneClient;
        /// <summary>
        /// Like the phone client, this file assigns it only in the constructor; it receives the UCI
        /// proxy in Login after the phone client has succeeded.
        /// </summary>
        private UccFunctionKeys m_functionKeys;
        /// <summary>
        /// Created together with the field, so it exists before any Login; Login uses it only when
        /// the settings enable chat, but Logout always asks it to log out.
        /// </summary>
        private UccChatClient m_chatClient = new UccChatClient();
        /// <summary>
        /// Set by Login and handed to both helpers; Logout disconnects it and clears it, so a
        /// second Logout finds null and skips the disconnect.
        /// </summary>
        private UciProxy m_proxy;
        /// <summary>
        /// Both states start logged out, so ConnectionState() reports logged out before any Login.
        /// The service behavior lets calls run concurrently on the one instance, so the threads
        /// serving the pipe and the SIP client's events all read and write these two fields.
        /// </summary>
        private UccServerConnectionState m_connectionState = UccServerConnectionState.ConnectionStateLoggedOut;
        private UccSipConnectionState m_sipConnectionState = UccSipConnectionState.SipConnectionStateLoggedOut;

        /// <summary>
        /// Raised by SendFaxShowDialog with its arguments unchanged.
        /// </summary>
        public event PrintToFaxDialogEventHandler PrintToFaxDialog;

        /// <summary>
        /// Both helpers receive this instance. The phone client also gets the log level, SIP
        /// logging, audio recording and the application's name and version, none of which this
        /// class keeps.
        /// </summary>
        public UccServerConnection(int logLevel, bool logSipMessages, bool recordAudio, string applicationName, Version applicationVersion)
        {
            m_phoneClient = new UccPhoneClient(this, logLevel, logSipMessages, recordAudio, applicationName, applicationVersion);
            m_functionKeys = new UccFunctionKeys(this);
            // UccSipClient raises this without a null check, so it is attached before any login.
            m_phoneClient.SipClient.SipRegistrationChanged += OnSipRegistrationChanged;
        }

        /// <summary>
        /// Gives other classes in the assembly direct access to the helper that most contract
        /// methods below delegate to.
        /// </summary>
        internal UccPhoneClient PhoneClient { get { return m_phoneClient; } }

        /// <summary>
        /// Logs in at the UC server, subscribes the phone client's events, caches the initial data
        /// and, when the settings ask for the soft phone, logs in the SIP phone. A failure ends in
        /// ConnectionStateUciConnectionFailed with the UCI client's message.
        /// </summary>
        internal bool Login(UciProxyFactory proxyFactory, UccConnectionSettings settings)
        {
            m_logger.Info("Login {0}", settings.LoginId);
            // The connecting event is queued before the proxy is created, so a client sees
            // ConnectingUci even when the factory or connect fails right away.
            OnConnectionStateChanged(UccServerConnectionState.ConnectionStateConnectingUci, string.Empty, 0);
            try
            {
                // Only UcpConnectionFailedException from creating or connecting the proxy becomes
                // the failed state, carrying the server's message and code. Any other exception
                // propagates to the caller, and the state stays ConnectingUci.
                m_proxy = proxyFactory.createUciProxy(settings.LoginId, settings.Password);
                m_proxy.connect();
            }
            catch (UcpConnectionFailedException e)
            {
                m_logger.ErrorException("connect", e);
                OnConnectionStateChanged(UccServerConnectionState.ConnectionStateUciConnectionFailed, e.getMessage(), e.getCode());
                return false;
            }

            // The || short-circuits, so GetInitialData runs only when ConnectToUci succeeded.
            // Either failure reports the failed state with an empty message and code 0, because no
            // error text is available here.
            if (!m_phoneClient.ConnectToUci(m_proxy) || !m_phoneClient.GetInitialData())
            {
                OnConnectionStateChanged(UccServerConnectionState.ConnectionStateUciConnectionFailed, string.Empty, 0);
                return false;
            }
            // The function keys connect only after the phone client succeeded. Their initial data
            // loads asynchronously, so Login does not wait for it, and LoggedIn can be reported
            // before the keys arrive.
            m_functionKeys.ConnectToUci(m_proxy);
            m_functionKeys.GetInitialDataAsync();
            // LoggedIn is queued before the chat and soft phone logins, so a SIP failure
            // afterwards does not undo it.
            OnConnectionStateChanged(UccServerConnectionState.ConnectionStateLoggedIn, string.Empty, 0);

            if (settings.UseChatClient)
            {
                // Logs in with presence Available, an empty status text and the login id as the
                // last argument. The call is asynchronous and its outcome is not checked here.
                m_chatClient.LoginAsync(settings, UccXmppPresenceState.Available, string.Empty, settings.LoginId);
            }

            if (settings.UseSoftPhone)
            {
                // Connecting is set before SipLogin because the registration handler can change
                // the SIP state while SipLogin runs. Failed is written only if the state is still
                // Connecting. Example: the handler already reported Failed with status 403, so the
                // state is no longer Connecting and that message and code stay. If instead the
                // handler last reported Connecting after a 700, the state becomes Failed with an
                // empty message.
                OnSipConnectionStateChanged(UccSipConnectionState.SipConnectionStateConnecting, string.Empty, 0);
                if (!m_phoneClient.SipLogin(settings) && m_sipConnectionState == UccSipConnectionState.SipConnectionStateConnecting)
                {
                    OnSipConnectionStateChanged(UccSipConnectionState.SipConnectionStateFailed, string.Empty, 0);
                }
            }
            // True means the UCI login succeeded; the SIP outcome is visible only in the SIP state
            // and its events.
            return true;
        }

        /// <summary>
        /// Logs out the SIP phone, unsubscribes the phone client's events and drops its calls,
        /// then logs out at the UC server.
        /// </summary>
        internal void Logout()
        {
            // Chat, SIP, phone client and function keys are shut down before the proxy
            // disconnects, so no helper is still attached to a disconnected proxy. The phone
            // client is told true, as Logout's summary notes its calls are dropped.
            m_logger.Info("Logout");
            m_chatClient.LogoutAsync();
            m_phoneClient.SipLogout();
            m_phoneClient.DisconnectFromUci(true);
            m_functionKeys.DisconnectFromUci();
            // Null when Login never created a proxy, when the factory threw, or when an earlier
            // Logout already cleared it.
            if (m_proxy != null)
            {
                // A failing disconnect is only logged, so the proxy is still cleared and both
                // states below still reach LoggedOut.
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
            // Both states are set explicitly, whatever the SIP client reported while logging out.
            // SIP goes first, so the last event carries both states logged out with both flags
            // false.
            OnSipConnectionStateChanged(UccSipConnectionState.SipConnectionStateLoggedOut, string.Empty, 0);
            OnConnectionStateChanged(UccServerConnectionState.ConnectionStateLoggedOut, string.Empty, 0);
        }

        /// <summary>
        /// Changes only the UCI state and keeps the SIP state, then queues a snapshot of both.
        /// </summary>
        internal void OnConnectionStateChanged(UccServerConnectionState connectionState, string errorMessage, int errorCode)
        {
            m_logger.Info("Connection state: {0}, message: {1}, code: {2}", connectionState, errorMessage, errorCode);
            m_connectionState = connectionState;
            EnqueueConnectionStateEvent(errorMessage, errorCode);
        }

        /// <summary>
        /// Mirrors the UCI method: it changes only the SIP state and queues the same kind of
        /// snapshot.
        /// </summary>
        internal void OnSipConnectionStateChanged(UccSipConnectionState sipConnectionState, string errorMessage, int errorCode)
        {
            m_logger.Info("SIP connection state: {0}, message: {1}, code: {2}", sipConnectionState, errorMessage, errorCode);
            m_sipConnectionState = sipConnectionState;
            EnqueueConnectionStateEvent(errorMessage, errorCode);
        }

        /// <summary>
        /// Each event carries both states, the message and code of the step that caused it, and two
        /// flags that are true only for the exact logged-in values. Example: ConnectingUci with
        /// SipLoggedOut gives false and false; LoggedIn with SipLoggedIn gives true and true.
        /// </summary>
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
            // On success the address is stored in the user settings. A failing Save is only
            // logged, and the state still becomes LoggedIn with the server's status text and code.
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
                // Here the message argument carries the server address instead of the status text,
                // so the client can show which address is tried next.
                OnSipConnectionStateChanged(UccSipConnectionState.SipConnectionStateConnecting, serverAddress, statusCode);
            }
            else
            {
                // Any other status without registration ends in Failed with the server's status
                // text and code.
                OnSipConnectionStateChanged(UccSipConnectionState.SipConnectionStateFailed, statusMessage, statusCode);
            }
        }

        internal void SendCustomUccClientMessage(string jabberId, Dictionary<string, string> propertyBag)
        {
            // Asynchronous, with no result returned, so a caller cannot tell whether the message
            // was delivered.
            m_chatClient.SendCustomUccClientMessageAsync(jabberId, propertyBag);
        }

        #region IUccServerConnection

        public void RegisterCallback(int filter)
        {
            // Callback registration goes to the static UccEventQueue, the same queue that receives
            // every state event queued above.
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
            // Returns only the UCI state; the SIP state reaches clients only through the queued
            // events.
            return m_connectionState;
        }

        #endregion

        #region IUccSoftPhone

        public void AcceptCall(string uciCallId)
        {
            // The soft phone methods below pass their arguments to the phone client unchanged
            // unless a comment says otherwise.
            m_phoneClient.AcceptCall(uciCallId);
        }

        public bool CanAcceptCalls()
        {
            return m_phoneClient.CanAcceptCalls;
        }

        public void AddVideo(string uciCallId, UccVideoQuality uccVideoQuality)
        {
            // This and AcceptVideoRequest differ only in the true here and the false there.
            m_phoneClient.AddVideo(uciCallId, true, uccVideoQuality);
        }

        /// <summary>
        /// The peer asked for the video, so it is not told again.
        /// </summary>
        public void AcceptVideoRequest(string uciCallId, UccVideoQuality uccVideoQuality)
        {
            m_phoneClient.AddVideo(uciCallId, false, uccVideoQuality);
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
            // Width and height are passed by reference, so the values the phone client writes come
            // back to the caller along with its return value.
            return m_phoneClient.ShowPreviewWindow(captureDeviceId, ref width, ref height);
        }

        public void ClosePreviewWindow(int captureDeviceId)
        {
            m_phoneClient.ClosePreviewWindow(captureDeviceId);
        }

        public void CloseAnyPreviewWindow()
        {
            // The overload without a device id covers whichever preview window is open.
            m_phoneClient.ClosePreviewWindow();
        }

        public void SendFaxShowDialog(string calledAddress, string faxId, string textFile, string pdfFile, bool deletePdfAfterSent)
        {
            m_logger.Info("Send fax dialog. Text file: {0}, PDF file: {1}", textFile, pdfFile);
            // Copying the delegate into a local keeps a concurrent unsubscribe between the check
            // and the call from making it null. With no subscriber, the request only leaves the
            // log entry.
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
            // Same as GetCachedCallListEx with noDuplicates fixed to false.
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
            m_phoneClient.ShowFax(faxId);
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
            // Always places the call from the phone client's primary phone; PlaceCallWithPhone
            // takes an explicit phone id instead.
            return m_phoneClient.PlaceCallEx(phoneNumber, m_phoneClient.PrimaryPhoneId, phoneNumberSource);
        }

        public int GetLogLevel()
        {
            // Reads the level from the NLog configuration, not the log level the constructor
            // passed to the phone client.
            return UccNlog.NLogConfigurator.GetLogLevel();
        }

        public int GetMaxCountArchiveFiles()
        {
            return UccNlog.NLogConfigurator.GetMaxCountArchiveFiles();
        }

        public bool RequestSoftPhoneLicense()
        {
            throw new NotImplementedException();
        }

        public string GetPublicAccessPrefix()
        {
            // These four getters read the phone client's number converter at each call, so they
            // reflect its current values.
            return m_phoneClient.PhoneNumberConverter.PublicAccessPrefix;
        }

        public string GetCountryCode()
        {
            return m_phoneClient.PhoneNumberConverter.CountryCode;
        }

        public string GetAreaCode()
        {
            return m_phoneClient.PhoneNumberConverter.AreaCode;
        }

        public int GetInternalNumberLength()
        {
            return m_phoneClient.PhoneNumberConverter.InternalNumberLength;
        }

        /// <summary>
        /// The culture that the back end's own strings (UccStrings) are looked up in.
        /// </summary>
        public string GetUiCulture()
        {
            // Reads the UI culture of the thread serving this call and returns its Name, such as
            // "de-DE"; the invariant culture gives an empty string.
            return System.Globalization.CultureInfo.CurrentUICulture.Name;
        }

        #endregion

        #region IUccCallRequests

        public List<string> GetCallIds()
        {
            // The call requests below are plain pass-throughs to the phone client, with every id
            // and phone id unchanged.
            return m_phoneClient.GetCallIds();
        }

        public UccCall GetCallState(string uciCallId)
        {
            return m_phoneClient.GetCallState(uciCallId);
        }

        public string PlaceCallWithPhone(string calledAddress, string phoneId, string callId)
        {
            return m_phoneClient.PlaceCallWithPhone(calledAddress, phoneId, callId);
        }

        public string PlaceCallWithNumber(string calledAddress, string originatingNumber, string uciCallId)
        {
            return m_phoneClient.PlaceCallWithNumber(calledAddress, originatingNumber, uciCallId);
        }

        public void HangupCall(string uciCallId)
        {
            m_phoneClient.HangupCall(uciCallId);
        }

        public void Hold(string uciCallId)
        {
            m_phoneClient.Hold(uciCallId);
        }

        public void Resume(string uciCallId, string phoneId)
        {
            m_phoneClient.Resume(uciCallId, phoneId);
        }

        public void Conference(List<string> uciCallIds, string phoneId)
        {
            m_phoneClient.Conference(uciCallIds, phoneId);
        }

        public void Forward(string uciCallId, string destination)
        {
            m_phoneClient.Forward(uciCallId, destination);
        }

        public void Transfer(string uciCallIdActive, string uciCallIdOnHold)
        {
            m_phoneClient.Transfer(uciCallIdActive, uciCallIdOnHold);
        }

        public void SwitchPhone(string uciCallId)
        {
            m_phoneClient.SwitchPhone(uciCallId);
        }

        public void Monitor(string uciCallId)
        {
            m_phoneClient.Monitor(uciCallId);
        }

        public void ParkAndOrbit(string uciCallId, string parkAndOrbitNumber, string phoneId)
        {
            m_phoneClient.ParkAndOrbit(uciCallId, parkAndOrbitNumber, phoneId);
        }

        public void CallVoicemailBox(string phoneId)
        {
            m_phoneClient.CallVoicemailBox(phoneId);
        }

        public void GrabVoicemailBoxCallerWithPhone(string uciCallId, string phoneId)
        {
            // The contract name ends in WithPhone while the phone client's method does not; the
            // arguments pass through unchanged.
            m_phoneClient.GrabVoicemailBoxCaller(uciCallId, phoneId);
        }

        public void TransferToVoicemailBox(string uciCallId, string mailboxId)
        {
            m_phoneClient.TransferToVoicemailBox(uciCallId, mailboxId);
        }

        public void GetCurrentMessageWaitingState()
        {
            m_phoneClient.GetCurrentMessageWaitingState();
        }

        public void PlayDtmf(string uciCallId, string dtmfDigits)
        {
            m_phoneClient.PlayDtmf(uciCallId, dtmfDigits);
        }

        public System.Drawing.Image GetImageOfHash(string avatarHash)
        {
            return m_phoneClient.GetImageOfHash(avatarHash);
        }

        public string PlaceConsultationCallWithPhone(string destination, string phoneId, string requestedCallId, string uciCallId)
        {
            return m_phoneClient.PlaceConsultationCallWithPhone(destination, phoneId, requestedCallId, uciCallId);
        }

        public void TransferConsultationCall(string uciCallId)
        {
            m_phoneClient.TransferConsultationCall(uciCallId);
        }

        public void TransferToConferenceConsultationCall(string uciCallId)
        {
            m_phoneClient.TransferToConferenceConsultationCall(uciCallId);
        }

        #endregion

        #region IUccCallListRequests

        public List<UccCallListEntry> GetCallList(DateTime endDate, DateTime startDate, UccCdrCallDirection direction, UccCdrCallResult callResult, string groupId,
            UccCallListEntryProperties orderBy, UccOrderDirection orderDirection, int startOffset, int requestCount)
        {
            // The arguments keep the contract's order, with endDate before startDate; startOffset
            // and requestCount select the page of entries.
            return m_phoneClient.GetCallList(endDate, startDate, direction, callResult, groupId, orderBy, orderDirection, startOffset, requestCount);
        }

        public void DeleteCallListEntry(string entryId)
        {
            m_phoneClient.DeleteCallListEntry(entryId);
        }

        public void DeleteCallListEntries(List<string> entryIds)
        {
            m_phoneClient.DeleteCallListEntries(entryIds);
        }

        public string PlaceCallbackCallWithPhone(string callListEntryId, string phoneId, string callId)
        {
            return m_phoneClient.PlaceCallbackCallWithPhone(callListEntryId, phoneId, callId);
        }

        #endregion

        #region IUccCcbsCallRequests

        public bool CCBS(string callId)
        {
            // Returns the phone client's result unchanged.
            return m_phoneClient.CCBS(callId);
        }

        public void RemoveAvailableCcbs(string callId)
        {
            m_phoneClient.RemoveAvailableCcbs(callId);
        }

        #endregion

        #region IUccRedirectRequests

        public List<UccRedirectSetting> GetRedirectSettings(UccRedirectSettingType redirType, string groupId, UccRedirectSettingsProperties sortBy, bool sortAscending)
        {
            return m_phoneClient.GetRedirectSettings(redirType, groupId, sortBy, sortAscending);
        }

        public void SetRedirectSetting(UccRedirectSetting redirSetting)
        {
            m_phoneClient.SetRedirectSetting(redirSetting);
        }

        public void SetRedirectSettings(List<UccRedirectSetting> redirSettings)
        {
            m_phoneClient.SetRedirectSettings(redirSettings);
        }

        #endregion

        #region IUccFunctionKeyRequests

        public List<UccFunctionKey> GetFunctionKeys()
        {
            // The function key requests go to the function key helper, not to the phone client.
            return m_functionKeys.GetFunctionKeys();
        }

        public UccFunctionKeySearchResult SearchFunctionKeys(string searchTerm, string searchId)
        {
            // The three synchronous searches differ only in the search type passed; each returns
            // its result directly.
            return m_functionKeys.SearchFunctionKeys(searchTerm, searchId, UccFunctionKeySearchType.SearchByName);
        }

        public UccFunctionKeySearchResult SearchFunctionKeysByJabberId(string searchTerm, string searchId)
        {
            return m_functionKeys.SearchFunctionKeys(searchTerm, searchId, UccFunctionKeySearchType.SearchByJabberId);
        }

        public UccFunctionKeySearchResult SearchFunctionKeysByEmail(string searchTerm, string searchId)
        {
            return m_functionKeys.SearchFunctionKeys(searchTerm, searchId, UccFunctionKeySearchType.SearchByEMail);
        }

        public void SearchFunctionKeysAsync(string searchTerm, string searchId)
        {
            // The asynchronous searches pass the same search types but return nothing to the
            // caller.
            m_functionKeys.SearchFunctionKeysAsync(searchTerm, searchId, UccFunctionKeySearchType.SearchByName);
        }

        public void SearchFunctionKeysByJabberIdAsync(string searchTerm, string searchId)
        {
            m_functionKeys.SearchFunctionKeysAsync(searchTerm, searchId, UccFunctionKeySearchType.SearchByJabberId);
        }

        public void SearchFunctionKeysByEmailAsync(string searchTerm, string searchId)
        {
            m_functionKeys.SearchFunctionKeysAsync(searchTerm, searchId, UccFunctionKeySearchType.SearchByEMail);
        }

        public void TerminateSearchRequest(string searchId)
        {
            m_functionKeys.TerminateSearchRequest(searchId);
        }

        public void PressKey(string functionKeyId, string param)
        {
            m_functionKeys.PressKey(functionKeyId, param);
        }

        public void GetRedirectionSettingsForKeyAsync(string functionKeyId)
        {
            m_functionKeys.GetRedirectionSettingsForKeyAsync(functionKeyId);
        }

        public List<UccRedirectSetting> GetRedirectionSettingsForKey(string functionKeyId)
        {
            return m_functionKeys.GetRedirectionSettingsForKey(functionKeyId);
        }

        public void GetCallInfoForKeyAsync(string functionKeyId)
        {
            m_functionKeys.GetCallInfoForKeyAsync(functionKeyId);
        }

        public UccContactInfo GetContactInfoForKey(string functionKeyId)
        {
            return m_functionKeys.GetContactInfoForKey(functionKeyId);
        }

        public List<UccCallInfo> GetCallInfoForKey(string functionKeyId)
        {
            return m_functionKeys.GetCallInfoForKey(functionKeyId);
        }

        public System.Drawing.Image GetImageForKey(string functionKeyId)
        {
            return m_functionKeys.GetImageForKey(functionKeyId);
        }

        #endregion

        #region IUccVoicemailListRequests

        public List<UccVoicemailListEntry> GetVoicemailList(DateTime endDate, DateTime startDate, string mailboxFilter, UccVoicemailFolder folder,
            UccVoicemailListEntryProperties orderBy, UccOrderDirection orderDirection, int startOffset, int requestCount)
        {
            return m_phoneClient.GetVoicemailList(endDate, startDate, mailboxFilter, folder, orderBy, orderDirection, startOffset, requestCount);
        }

        public void DeleteVoicemailListEntry(string entryId)
        {
            // The single entry is wrapped in a one-element list, so deleting one entry and
            // deleting many share the phone client's list method. The single-entry moves and
            // deletes for voicemail, fax and monitor lists do the same.
            m_phoneClient.DeleteVoicemailListEntries(new List<string> { entryId });
        }

        public void DeleteVoicemailListEntries(List<string> entryIds)
        {
            m_phoneClient.DeleteVoicemailListEntries(entryIds);
        }

        public void MoveVoicemailListEntries(List<string> entryIds, UccVoicemailFolder folder)
        {
            m_phoneClient.MoveVoicemailListEntries(entryIds, folder);
        }

        public void MoveVoicemailListEntry(string entryId, UccVoicemailFolder folder)
        {
            m_phoneClient.MoveVoicemailListEntries(new List<string> { entryId }, folder);
        }

        public string GetVoicemailFileUrl(string entryId)
        {
            return m_phoneClient.GetVoicemailFileUrl(entryId);
        }

        public System.IO.Stream GetVoicemailFile(string voicemailId)
        {
            return m_phoneClient.GetVoicemailFile(voicemailId);
        }

        public void CallMailboxWithNumber(string mailboxId, string originatingNumber)
        {
            // The mailbox and voicemail calls come in two forms: from an originating number or
            // from one of the user's phones.
            m_phoneClient.CallMailboxWithNumber(mailboxId, originatingNumber);
        }

        public void CallMailboxWithPhone(string mailboxId, string phoneId)
        {
            m_phoneClient.CallMailboxWithPhone(mailboxId, phoneId);
        }

        public void CallVoicemailWithNumber(string voicemailId, string originatingNumber)
        {
            m_phoneClient.CallVoicemailWithNumber(voicemailId, originatingNumber);
        }

        public void CallVoicemailWithPhone(string voicemailId, string phoneId)
        {
            m_phoneClient.CallVoicemailWithPhone(voicemailId, phoneId);
        }

        public List<UccMailbox> GetMailboxes()
        {
            return m_phoneClient.GetMailboxes();
        }

        #endregion

        #region IUccFaxListRequests

        public List<UccFaxListEntry> GetFaxList(DateTime endDate, DateTime startDate, UccFaxFolder folder, string groupRestriction,
            UccFaxListEntryProperties orderBy, UccOrderDirection orderDirection, int startOffset, int requestCount)
        {
            return m_phoneClient.GetFaxList(endDate, startDate, folder, groupRestriction, orderBy, orderDirection, startOffset, requestCount);
        }

        public void DeleteFaxListEntry(string entryId)
        {
            m_phoneClient.DeleteFaxListEntries(new List<string> { entryId });
        }

        public void DeleteFaxListEntries(List<string> entryIds)
        {
            m_phoneClient.DeleteFaxListEntries(entryIds);
        }

        public void MoveFaxListEntries(List<string> entryIds, UccFaxFolder folder)
        {
            m_phoneClient.MoveFaxListEntries(entryIds, folder);
        }

        public void MoveFaxListEntry(string entryId, UccFaxFolder folder)
        {
            m_phoneClient.MoveFaxListEntries(new List<string> { entryId }, folder);
        }

        public string GetFaxFileUrl(string entryId)
        {
            return m_phoneClient.GetFaxFileUrl(entryId);
        }

        public System.IO.Stream GetFaxFile(string voicemailId)
        {
            return m_phoneClient.GetFaxFile(voicemailId);
        }

        #endregion

        #region IUccFaxRequests

        public string SendFax(string calledAddress, string faxId, string textFile, string pdfFile)
        {
            return m_phoneClient.SendFax(calledAddress, faxId, textFile, pdfFile);
        }

        public void SendFaxAsync(string calledAddress, string faxId, string textFile, string pdfFile)
        {
            m_phoneClient.SendFaxAsync(calledAddress, faxId, textFile, pdfFile);
        }

        public List<string> GetFaxIds()
        {
            return m_phoneClient.GetFaxIds();
        }

        public UccFax GetFaxState(string faxId)
        {
            return m_phoneClient.GetFaxState(faxId);
        }

        #endregion

        #region IUccMonitorListRequests

        public List<UccMonitorListEntry> GetMonitorList(DateTime endDate, DateTime startDate, UccMonitorListEntryProperties orderBy, UccOrderDirection orderDirection,
            int startOffset, int requestCount)
        {
            return m_phoneClient.GetMonitorList(endDate, startDate, orderBy, orderDirection, startOffset, requestCount);
        }

        public void DeleteMonitorListEntry(string entryId)
        {
            m_phoneClient.DeleteMonitorListEntries(new List<string> { entryId });
        }

        public void DeleteMonitorListEntries(List<string> entryIds)
        {
            m_phoneClient.DeleteMonitorListEntries(entryIds);
        }

        public string GetMonitorFileUrl(string entryId)
        {
            return m_phoneClient.GetMonitorFileUrl(entryId);
        }

        public System.IO.Stream GetMonitorFile(string voicemailId)
        {
            return m_phoneClient.GetMonitorFile(voicemailId);
        }

        #endregion

        #region IUccConcerenceCallRequests

        public void TransferToConference(string uciRoomId, string uciCallId)
        {
            // The conference requests pass room ids or call ids to the phone client as given.
            m_phoneClient.TransferToConference(uciRoomId, uciCallId);
        }

        public void JoinToConference(string uciRoomId, string phoneId)
        {
            m_phoneClient.JoinToConference(uciRoomId, phoneId);
        }

        public void MuteToConference(string uciCallId, bool mute)
        {
            m_phoneClient.MuteToConference(uciCallId, mute);
        }

        public void ListenToConference(string uciCallId, bool listen)
        {
            m_phoneClient.ListenToConference(uciCallId, listen);
        }

        public void WantToTalkToConference(string uciCallId)
        {
            m_phoneClient.WantToTalkToConference(uciCallId);
        }

        public void CallNumberToConference(string uciRoomId, string number)
        {
            m_phoneClient.CallNumberToConference(uciRoomId, number);
        }

        public void HangupConferenceCall(string uciCallId)
        {
            m_phoneClient.HangupConferenceCall(uciCallId);
        }

        public void LeaveConference(string uciRoomId)
        {
            m_phoneClient.LeaveConference(uciRoomId);
        }

        public void QuitConference(string uciRoomId)
        {
            m_phoneClient.QuitConference(uciRoomId);
        }

        public List<string> GetAllConferences()
        {
            return m_phoneClient.GetAllConferences();
        }

        public List<UccConferenceCall> GetAllConferenceCallsInRoom(string uciRoomId)
        {
            return m_phoneClient.GetAllConferenceCallsInRoom(uciRoomId);
        }

        public void AllHearInRoom(string uciRoomId)
        {
            m_phoneClient.AllHearInRoom(uciRoomId);
        }

        public void AllCanSpeakInRoom(string uciRoomId)
        {
            m_phoneClient.AllCanSpeakInRoom(uciRoomId);
        }

        public void OnlyOneCanSpeakInRoom(string uciCallId)
        {
            m_phoneClient.OnlyOneCanSpeakInRoom(uciCallId);
        }

        public void StartManagedConferenceById(string uciRoomId, string phoneId)
        {
            m_phoneClient.StartManagedConferenceById(uciRoomId, phoneId);
        }

        #endregion
    }
}
