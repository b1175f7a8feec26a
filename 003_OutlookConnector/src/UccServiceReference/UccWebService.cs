namespace OutlookConnector.UccServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UccSoftPhoneClient : System.ServiceModel.ClientBase<OutlookConnector.UccServiceReference.UccSoftPhone>, OutlookConnector.UccServiceReference.UccSoftPhone {
        public UccSoftPhoneClient() {
        }
        
        public UccSoftPhoneClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccSoftPhoneClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccSoftPhoneClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccSoftPhoneClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void AcceptCall(string uciCallId) {
            base.Channel.AcceptCall(uciCallId);
        }
        
        public bool CanAcceptCalls() {
            return base.Channel.CanAcceptCalls();
        }
        
        public void AddVideo(string uciCallId, OutlookConnector.UccServiceReference.UccVideoQuality uccVideoQuality) {
            base.Channel.AddVideo(uciCallId, uccVideoQuality);
        }
        
        public void AcceptVideoRequest(string uciCallId, OutlookConnector.UccServiceReference.UccVideoQuality uccVideoQuality) {
            base.Channel.AcceptVideoRequest(uciCallId, uccVideoQuality);
        }
        
        public void RejectVideoRequest(string uciCallId) {
            base.Channel.RejectVideoRequest(uciCallId);
        }
        
        public void RemoveVideo(string uciCallId) {
            base.Channel.RemoveVideo(uciCallId);
        }
        
        public int ShowPreviewWindow(int captureDeviceId, ref int width, ref int height) {
            return base.Channel.ShowPreviewWindow(captureDeviceId, ref width, ref height);
        }
        
        public void ClosePreviewWindow(int captureDeviceId) {
            base.Channel.ClosePreviewWindow(captureDeviceId);
        }
        
        public void CloseAnyPreviewWindow() {
            base.Channel.CloseAnyPreviewWindow();
        }
        
        public void SendFaxShowDialog(string calledAddress, string faxId, string textFile, string pdfFile, bool deletePdfAfterSent) {
            base.Channel.SendFaxShowDialog(calledAddress, faxId, textFile, pdfFile, deletePdfAfterSent);
        }

        public OutlookConnector.UccServiceReference.UccRedirectSetting[] GetCachedRedirectSettings() {
            return base.Channel.GetCachedRedirectSettings();
        }

        public OutlookConnector.UccServiceReference.UccRedialInfo[] GetRedialList() {
            return base.Channel.GetRedialList();
        }
        
        public OutlookConnector.UccServiceReference.UccCallListEntry[] GetCachedCallList(OutlookConnector.UccServiceReference.UccCdrCallDirection direction, OutlookConnector.UccServiceReference.UccCdrCallResult result, string groupId, int days, int maxCount) {
            return base.Channel.GetCachedCallList(direction, result, groupId, days, maxCount);
        }
        
        public OutlookConnector.UccServiceReference.UccCallListEntry[] GetCachedCallListEx(OutlookConnector.UccServiceReference.UccCdrCallDirection direction, OutlookConnector.UccServiceReference.UccCdrCallResult result, string groupId, int days, int maxCount, bool noDuplicates) {
            return base.Channel.GetCachedCallListEx(direction, result, groupId, days, maxCount, noDuplicates);
        }
        
        public OutlookConnector.UccServiceReference.UccVoicemailListEntry[] GetCachedVoicemailList(OutlookConnector.UccServiceReference.UccVoicemailFolder voicemailFolder, string mailboxId, int days, int maxCount) {
            return base.Channel.GetCachedVoicemailList(voicemailFolder, mailboxId, days, maxCount);
        }
        
        public OutlookConnector.UccServiceReference.UccMonitorListEntry[] GetCachedMonitorList(int days, int maxCount) {
            return base.Channel.GetCachedMonitorList(days, maxCount);
        }
        
        public OutlookConnector.UccServiceReference.UccFaxListEntry[] GetCachedFaxList(OutlookConnector.UccServiceReference.UccFaxFolder faxFolder, string groupId, int days, int maxCount) {
            return base.Channel.GetCachedFaxList(faxFolder, groupId, days, maxCount);
        }
        
        public OutlookConnector.UccServiceReference.UccGroupSetting[] GetCachedGroupSettings() {
            return base.Channel.GetCachedGroupSettings();
        }
        
        public void ShowFax(string faxId) {
            base.Channel.ShowFax(faxId);
        }
        
        public OutlookConnector.UccServiceReference.UccCall[] GetActiveCalls() {
            return base.Channel.GetActiveCalls();
        }
        
        public string[] GetPhoneIds() {
            return base.Channel.GetPhoneIds();
        }
        
        public void PlayDtmfIntoActiveCall(string dtmfDigits) {
            base.Channel.PlayDtmfIntoActiveCall(dtmfDigits);
        }
        
        public string PlaceCallEx(string phoneNumber, OutlookConnector.UccServiceReference.UccPhoneNumberSource phoneNumberSource) {
            return base.Channel.PlaceCallEx(phoneNumber, phoneNumberSource);
        }

        public int GetLogLevel() {
            return base.Channel.GetLogLevel();
        }
        
        public int GetMaxCountArchiveFiles() {
            return base.Channel.GetMaxCountArchiveFiles();
        }
        
        public bool RequestSoftPhoneLicense() {
            return base.Channel.RequestSoftPhoneLicense();
        }
        
        public string GetPublicAccessPrefix() {
            return base.Channel.GetPublicAccessPrefix();
        }
        
        public string GetCountryCode() {
            return base.Channel.GetCountryCode();
        }
        
        public string GetAreaCode() {
            return base.Channel.GetAreaCode();
        }
        
        public int GetInternalNumberLength() {
            return base.Channel.GetInternalNumberLength();
        }
        
        public string GetUiCulture() {
            return base.Channel.GetUiCulture();
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UccFunctionKeyRequestsClient : System.ServiceModel.ClientBase<OutlookConnector.UccServiceReference.UccFunctionKeyRequests>, OutlookConnector.UccServiceReference.UccFunctionKeyRequests {
        public UccFunctionKeyRequestsClient() {
        }
        
        public UccFunctionKeyRequestsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccFunctionKeyRequestsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccFunctionKeyRequestsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccFunctionKeyRequestsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public OutlookConnector.UccServiceReference.UccFunctionKey[] GetFunctionKeys() {
            return base.Channel.GetFunctionKeys();
        }
        
        public OutlookConnector.UccServiceReference.UccFunctionKeySearchResult SearchFunctionKeys(string searchTerm, string searchId) {
            return base.Channel.SearchFunctionKeys(searchTerm, searchId);
        }
        
        public OutlookConnector.UccServiceReference.UccFunctionKeySearchResult SearchFunctionKeysByJabberId(string searchTerm, string searchId) {
            return base.Channel.SearchFunctionKeysByJabberId(searchTerm, searchId);
        }
        
        public OutlookConnector.UccServiceReference.UccFunctionKeySearchResult SearchFunctionKeysByEmail(string searchTerm, string searchId) {
            return base.Channel.SearchFunctionKeysByEmail(searchTerm, searchId);
        }
        
        public void SearchFunctionKeysAsync(string searchTerm, string searchId) {
            base.Channel.SearchFunctionKeysAsync(searchTerm, searchId);
        }
        
        public void SearchFunctionKeysByJabberIdAsync(string searchTerm, string searchId) {
            base.Channel.SearchFunctionKeysByJabberIdAsync(searchTerm, searchId);
        }
        
        public void SearchFunctionKeysByEmailAsync(string searchTerm, string searchId) {
            base.Channel.SearchFunctionKeysByEmailAsync(searchTerm, searchId);
        }
        
        public void TerminateSearchRequest(string searchId) {
            base.Channel.TerminateSearchRequest(searchId);
        }
        
        public void PressKey(string functionKeyId, string param) {
            base.Channel.PressKey(functionKeyId, param);
        }
        
        public void GetRedirectionSettingsForKeyAsync(string functionKeyId) {
            base.Channel.GetRedirectionSettingsForKeyAsync(functionKeyId);
        }
        
        public OutlookConnector.UccServiceReference.UccRedirectSetting[] GetRedirectionSettingsForKey(string functionKeyId) {
            return base.Channel.GetRedirectionSettingsForKey(functionKeyId);
        }
        
        public void GetCallInfoForKeyAsync(string functionKeyId) {
            base.Channel.GetCallInfoForKeyAsync(functionKeyId);
        }
        
        public OutlookConnector.UccServiceReference.UccContactInfo GetContactInfoForKey(string functionKeyId) {
            return base.Channel.GetContactInfoForKey(functionKeyId);
        }
        
        public OutlookConnector.UccServiceReference.UccCallInfo[] GetCallInfoForKey(string functionKeyId) {
            return base.Channel.GetCallInfoForKey(functionKeyId);
        }
        
        public System.Drawing.Image GetImageForKey(string functionKeyId) {
            return base.Channel.GetImageForKey(functionKeyId);
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UccChatClientClient : System.ServiceModel.ClientBase<OutlookConnector.UccServiceReference.UccChatClient>, OutlookConnector.UccServiceReference.UccChatClient {
        public UccChatClientClient() {
        }
        
        public UccChatClientClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccChatClientClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccChatClientClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccChatClientClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string CreateChatSession(string jabberId, bool showChatTab) {
            return base.Channel.CreateChatSession(jabberId, showChatTab);
        }
        
        public string CreateMultiUserChatSession() {
            return base.Channel.CreateMultiUserChatSession();
        }
        
        public void LeaveChatSession(string sessionId) {
            base.Channel.LeaveChatSession(sessionId);
        }
        
        public void InviteToMultiUserChat(string sessionId, string jabberId) {
            base.Channel.InviteToMultiUserChat(sessionId, jabberId);
        }
        
        public string SendMessage(string sessionId, string messageText, bool showChatTab) {
            return base.Channel.SendMessage(sessionId, messageText, showChatTab);
        }
        
        public void SendTypingNotification(string sessionId, bool typing) {
            base.Channel.SendTypingNotification(sessionId, typing);
        }
        
        public OutlookConnector.UccServiceReference.UccChatMessage[] GetMessages(string sessionId) {
            return base.Channel.GetMessages(sessionId);
        }
        
        public string GeSessionName(string sessionId) {
            return base.Channel.GeSessionName(sessionId);
        }
        
        public string GetJabberIdForSession(string sessionId) {
            return base.Channel.GetJabberIdForSession(sessionId);
        }
        
        public void SendFile(string jabberId, string filePath) {
            base.Channel.SendFile(jabberId, filePath);
        }
        
        public void AcceptFile(string streamID) {
            base.Channel.AcceptFile(streamID);
        }
        
        public void RejectFile(string streamID) {
            base.Channel.RejectFile(streamID);
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UccConcerenceCallRequestsClient : System.ServiceModel.ClientBase<OutlookConnector.UccServiceReference.UccConcerenceCallRequests>, OutlookConnector.UccServiceReference.UccConcerenceCallRequests {
        public UccConcerenceCallRequestsClient() {
        }
        
        public UccConcerenceCallRequestsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccConcerenceCallRequestsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccConcerenceCallRequestsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccConcerenceCallRequestsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void TransferToConference(string uciRoomId, string uciCallId) {
            base.Channel.TransferToConference(uciRoomId, uciCallId);
        }
        
        public void JoinToConference(string uciRoomId, string phoneId) {
            base.Channel.JoinToConference(uciRoomId, phoneId);
        }
        
        public void MuteToConference(string uciCallId, bool mute) {
            base.Channel.MuteToConference(uciCallId, mute);
        }
        
        public void ListenToConference(string uciCallId, bool listen) {
            base.Channel.ListenToConference(uciCallId, listen);
        }
        
        public void WantToTalkToConference(string uciCallId) {
            base.Channel.WantToTalkToConference(uciCallId);
        }
        
        public void CallNumberToConference(string uciRoomId, string number) {
            base.Channel.CallNumberToConference(uciRoomId, number);
        }
        
        public void HangupConferenceCall(string uciCallId) {
            base.Channel.HangupConferenceCall(uciCallId);
        }
        
        public void LeaveConference(string uciRoomId) {
            base.Channel.LeaveConference(uciRoomId);
        }
        
        public void QuitConference(string uciRoomId) {
            base.Channel.QuitConference(uciRoomId);
        }
        
        public string[] GetAllConferences() {
            return base.Channel.GetAllConferences();
        }
        
        public OutlookConnector.UccServiceReference.UccConferenceCall[] GetAllConferenceCallsInRoom(string uciRoomId) {
            return base.Channel.GetAllConferenceCallsInRoom(uciRoomId);
        }
        
        public void AllHearInRoom(string uciRoomId) {
            base.Channel.AllHearInRoom(uciRoomId);
        }
        
        public void AllCanSpeakInRoom(string uciRoomId) {
            base.Channel.AllCanSpeakInRoom(uciRoomId);
        }
        
        public void OnlyOneCanSpeakInRoom(string uciCallId) {
            base.Channel.OnlyOneCanSpeakInRoom(uciCallId);
        }
        
        public void StartManagedConferenceById(string uciRoomId, string phoneId) {
            base.Channel.StartManagedConferenceById(uciRoomId, phoneId);
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UccCallListRequestsClient : System.ServiceModel.ClientBase<OutlookConnector.UccServiceReference.UccCallListRequests>, OutlookConnector.UccServiceReference.UccCallListRequests {
        public UccCallListRequestsClient() {
        }
        
        public UccCallListRequestsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccCallListRequestsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccCallListRequestsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccCallListRequestsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public OutlookConnector.UccServiceReference.UccCallListEntry[] GetCallList(System.DateTime endDate, System.DateTime startDate, OutlookConnector.UccServiceReference.UccCdrCallDirection direction, OutlookConnector.UccServiceReference.UccCdrCallResult callResult, string groupId, OutlookConnector.UccServiceReference.UccCallListEntryProperties orderBy, OutlookConnector.UccServiceReference.UccOrderDirection orderDirection, int startOffset, int requestCount) {
            return base.Channel.GetCallList(endDate, startDate, direction, callResult, groupId, orderBy, orderDirection, startOffset, requestCount);
        }
        
        public void DeleteCallListEntry(string entryId) {
            base.Channel.DeleteCallListEntry(entryId);
        }
        
        public void DeleteCallListEntries(string[] entryIds) {
            base.Channel.DeleteCallListEntries(entryIds);
        }
        
        public string PlaceCallbackCallWithPhone(string callListEntryId, string phoneId, string callId) {
            return base.Channel.PlaceCallbackCallWithPhone(callListEntryId, phoneId, callId);
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UccVoicemailListRequestsClient : System.ServiceModel.ClientBase<OutlookConnector.UccServiceReference.UccVoicemailListRequests>, OutlookConnector.UccServiceReference.UccVoicemailListRequests {
        public UccVoicemailListRequestsClient() {
        }
        
        public UccVoicemailListRequestsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccVoicemailListRequestsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccVoicemailListRequestsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccVoicemailListRequestsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public OutlookConnector.UccServiceReference.UccVoicemailListEntry[] GetVoicemailList(System.DateTime endDate, System.DateTime startDate, string mailboxFilter, OutlookConnector.UccServiceReference.UccVoicemailFolder folder, OutlookConnector.UccServiceReference.UccVoicemailListEntryProperties orderBy, OutlookConnector.UccServiceReference.UccOrderDirection orderDirection, int startOffset, int requestCount) {
            return base.Channel.GetVoicemailList(endDate, startDate, mailboxFilter, folder, orderBy, orderDirection, startOffset, requestCount);
        }
        
        public void DeleteVoicemailListEntry(string entryId) {
            base.Channel.DeleteVoicemailListEntry(entryId);
        }
        
        public void DeleteVoicemailListEntries(string[] entryIds) {
            base.Channel.DeleteVoicemailListEntries(entryIds);
        }
        
        public void MoveVoicemailListEntries(string[] entryIds, OutlookConnector.UccServiceReference.UccVoicemailFolder folder) {
            base.Channel.MoveVoicemailListEntries(entryIds, folder);
        }
        
        public void MoveVoicemailListEntry(string entryId, OutlookConnector.UccServiceReference.UccVoicemailFolder folder) {
            base.Channel.MoveVoicemailListEntry(entryId, folder);
        }

        public string GetVoicemailFileUrl(string entryId) {
            return base.Channel.GetVoicemailFileUrl(entryId);
        }

        public System.IO.Stream GetVoicemailFile(string voicemailId) {
            return base.Channel.GetVoicemailFile(voicemailId);
        }
        
        public void CallMailboxWithNumber(string mailboxId, string originatingNumber) {
            base.Channel.CallMailboxWithNumber(mailboxId, originatingNumber);
        }
        
        public void CallMailboxWithPhone(string mailboxId, string phoneId) {
            base.Channel.CallMailboxWithPhone(mailboxId, phoneId);
        }
        
        public void CallVoicemailWithNumber(string voicemailId, string originatingNumber) {
            base.Channel.CallVoicemailWithNumber(voicemailId, originatingNumber);
        }
        
        public void CallVoicemailWithPhone(string voicemailId, string phoneId) {
            base.Channel.CallVoicemailWithPhone(voicemailId, phoneId);
        }
        
        public OutlookConnector.UccServiceReference.UccMailbox[] GetMailboxes() {
            return base.Channel.GetMailboxes();
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UccMonitorListRequestsClient : System.ServiceModel.ClientBase<OutlookConnector.UccServiceReference.UccMonitorListRequests>, OutlookConnector.UccServiceReference.UccMonitorListRequests {
        public UccMonitorListRequestsClient() {
        }
        
        public UccMonitorListRequestsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccMonitorListRequestsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccMonitorListRequestsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccMonitorListRequestsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public OutlookConnector.UccServiceReference.UccMonitorListEntry[] GetMonitorList(System.DateTime endDate, System.DateTime startDate, OutlookConnector.UccServiceReference.UccMonitorListEntryProperties orderBy, OutlookConnector.UccServiceReference.UccOrderDirection orderDirection, int startOffset, int requestCount) {
            return base.Channel.GetMonitorList(endDate, startDate, orderBy, orderDirection, startOffset, requestCount);
        }
        
        public void DeleteMonitorListEntry(string entryId) {
            base.Channel.DeleteMonitorListEntry(entryId);
        }
        
        public void DeleteMonitorListEntries(string[] entryIds) {
            base.Channel.DeleteMonitorListEntries(entryIds);
        }
        
        public string GetMonitorFileUrl(string entryId) {
            return base.Channel.GetMonitorFileUrl(entryId);
        }
        
        public System.IO.Stream GetMonitorFile(string voicemailId) {
            return base.Channel.GetMonitorFile(voicemailId);
        }
    }
}
