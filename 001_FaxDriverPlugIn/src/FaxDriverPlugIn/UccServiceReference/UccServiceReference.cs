namespace FaxDriverPlugIn.UccServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccTelephonyUserState", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccTelephonyUserState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unavailable = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Available = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ringing = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QueuePause = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccTlsState", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccTlsState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_ESUCCESS = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_EISSUER_NOT_FOUND = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_EUNTRUSTED = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_EVALIDITY_PERIOD = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_EINVALID_FORMAT = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_EINVALID_PURPOSE = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_EISSUER_MISMATCH = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_ECRL_FAILURE = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_EREVOKED = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_ECHAIN_TOO_LONG = 256,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_EIDENTITY_NOT_MATCH = 512,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PJ_SSL_CERT_EUNKNOWN = 1024,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccVideoQuality", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccVideoQuality : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccVideo240P10FPS = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccVideo480P10FPS = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccVideo576P10FPS = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccVideo720P15FPS = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccVoicemailFolder", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccVoicemailFolder : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VoicemailInbox = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VoicemailPrivate = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VoicemailOld = 2,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UccVoicemailListEntryProperties", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum UccVoicemailListEntryProperties : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VoicemailId = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MailboxId = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MailboxName = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VoicemailFolder = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CalledNumber = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallerNumber = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallDescription = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StartTime = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Duration = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GroupId = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccWavePlaybackState", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccWavePlaybackState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PlaybackStopped = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Playing = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Paused = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccXmppPresenceState", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccXmppPresenceState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unavailable = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Available = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FreeForChat = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Away = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExtendedAway = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoNotDisturb = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccSoftPhone", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccSoftPhone {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/AcceptCall", ReplyAction="http://cyteren/ucclient/UccSoftPhone/AcceptCallResponse")]
        void AcceptCall(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/CanAcceptCalls", ReplyAction="http://cyteren/ucclient/UccSoftPhone/CanAcceptCallsResponse")]
        bool CanAcceptCalls();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/AddVideo", ReplyAction="http://cyteren/ucclient/UccSoftPhone/AddVideoResponse")]
        void AddVideo(string uciCallId, UccVideoQuality uccVideoQuality);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/AcceptVideoRequest", ReplyAction="http://cyteren/ucclient/UccSoftPhone/AcceptVideoRequestResponse")]
        void AcceptVideoRequest(string uciCallId, UccVideoQuality uccVideoQuality);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/RejectVideoRequest", ReplyAction="http://cyteren/ucclient/UccSoftPhone/RejectVideoRequestResponse")]
        void RejectVideoRequest(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/RemoveVideo", ReplyAction="http://cyteren/ucclient/UccSoftPhone/RemoveVideoResponse")]
        void RemoveVideo(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/ShowPreviewWindow", ReplyAction="http://cyteren/ucclient/UccSoftPhone/ShowPreviewWindowResponse")]
        int ShowPreviewWindow(int captureDeviceId, ref int width, ref int height);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/ClosePreviewWindow", ReplyAction="http://cyteren/ucclient/UccSoftPhone/ClosePreviewWindowResponse")]
        void ClosePreviewWindow(int captureDeviceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/CloseAnyPreviewWindow", ReplyAction="http://cyteren/ucclient/UccSoftPhone/CloseAnyPreviewWindowResponse")]
        void CloseAnyPreviewWindow();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/SendFaxShowDialog", ReplyAction="http://cyteren/ucclient/UccSoftPhone/SendFaxShowDialogResponse")]
        void SendFaxShowDialog(string calledAddress, string faxId, string textFile, string pdfFile, bool deletePdfAfterSent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetCachedRedirectSettings", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetCachedRedirectSettingsResponse")]
        UccRedirectSetting[] GetCachedRedirectSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetRedialList", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetRedialListResponse")]
        UccRedialInfo[] GetRedialList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetCachedCallList", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetCachedCallListResponse")]
        UccCallListEntry[] GetCachedCallList(UccCdrCallDirection direction, UccCdrCallResult result, string groupId, int days, int maxCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetCachedCallListEx", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetCachedCallListExResponse")]
        UccCallListEntry[] GetCachedCallListEx(UccCdrCallDirection direction, UccCdrCallResult result, string groupId, int days, int maxCount, bool noDuplicates);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetCachedVoicemailList", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetCachedVoicemailListResponse")]
        UccVoicemailListEntry[] GetCachedVoicemailList(UccVoicemailFolder voicemailFolder, string mailboxId, int days, int maxCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetCachedMonitorList", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetCachedMonitorListResponse")]
        UccMonitorListEntry[] GetCachedMonitorList(int days, int maxCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetCachedFaxList", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetCachedFaxListResponse")]
        UccFaxListEntry[] GetCachedFaxList(UccFaxFolder faxFolder, string groupId, int days, int maxCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetCachedGroupSettings", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetCachedGroupSettingsResponse")]
        UccGroupSetting[] GetCachedGroupSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/ShowFax", ReplyAction="http://cyteren/ucclient/UccSoftPhone/ShowFaxResponse")]
        void ShowFax(string faxId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetActiveCalls", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetActiveCallsResponse")]
        UccCall[] GetActiveCalls();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetPhoneIds", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetPhoneIdsResponse")]
        string[] GetPhoneIds();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/PlayDtmfIntoActiveCall", ReplyAction="http://cyteren/ucclient/UccSoftPhone/PlayDtmfIntoActiveCallResponse")]
        void PlayDtmfIntoActiveCall(string dtmfDigits);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/PlaceCallEx", ReplyAction="http://cyteren/ucclient/UccSoftPhone/PlaceCallExResponse")]
        string PlaceCallEx(string phoneNumber, UccPhoneNumberSource phoneNumberSource);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetLogLevel", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetLogLevelResponse")]
        int GetLogLevel();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetMaxCountArchiveFiles", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetMaxCountArchiveFilesResponse")]
        int GetMaxCountArchiveFiles();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/RequestSoftPhoneLicense", ReplyAction="http://cyteren/ucclient/UccSoftPhone/RequestSoftPhoneLicenseResponse")]
        bool RequestSoftPhoneLicense();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetPublicAccessPrefix", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetPublicAccessPrefixResponse")]
        string GetPublicAccessPrefix();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetCountryCode", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetCountryCodeResponse")]
        string GetCountryCode();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetAreaCode", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetAreaCodeResponse")]
        string GetAreaCode();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetInternalNumberLength", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetInternalNumberLengthResponse")]
        int GetInternalNumberLength();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccSoftPhone/GetUiCulture", ReplyAction="http://cyteren/ucclient/UccSoftPhone/GetUiCultureResponse")]
        string GetUiCulture();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccVoicemailListRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccVoicemailListRequests {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/GetVoicemailList", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/GetVoicemailListResponse")]
        UccVoicemailListEntry[] GetVoicemailList(System.DateTime endDate, System.DateTime startDate, string mailboxFilter, UccVoicemailFolder folder, UccVoicemailListEntryProperties orderBy, UccOrderDirection orderDirection, int startOffset, int requestCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/DeleteVoicemailListEntry", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/DeleteVoicemailListEntryResponse")]
        void DeleteVoicemailListEntry(string entryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/DeleteVoicemailListEntries", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/DeleteVoicemailListEntriesResponse")]
        void DeleteVoicemailListEntries(string[] entryIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/MoveVoicemailListEntries", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/MoveVoicemailListEntriesResponse")]
        void MoveVoicemailListEntries(string[] entryIds, UccVoicemailFolder folder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/MoveVoicemailListEntry", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/MoveVoicemailListEntryResponse")]
        void MoveVoicemailListEntry(string entryId, UccVoicemailFolder folder);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/GetVoicemailFileUrl", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/GetVoicemailFileUrlResponse")]
        string GetVoicemailFileUrl(string entryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/GetVoicemailFile", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/GetVoicemailFileResponse")]
        System.IO.Stream GetVoicemailFile(string voicemailId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/CallMailboxWithNumber", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/CallMailboxWithNumberResponse")]
        void CallMailboxWithNumber(string mailboxId, string originatingNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/CallMailboxWithPhone", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/CallMailboxWithPhoneResponse")]
        void CallMailboxWithPhone(string mailboxId, string phoneId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/CallVoicemailWithNumber", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/CallVoicemailWithNumberResponse")]
        void CallVoicemailWithNumber(string voicemailId, string originatingNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/CallVoicemailWithPhone", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/CallVoicemailWithPhoneResponse")]
        void CallVoicemailWithPhone(string voicemailId, string phoneId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccVoicemailListRequests/GetMailboxes", ReplyAction="http://cyteren/ucclient/UccVoicemailListRequests/GetMailboxesResponse")]
        UccMailbox[] GetMailboxes();
    }
}
