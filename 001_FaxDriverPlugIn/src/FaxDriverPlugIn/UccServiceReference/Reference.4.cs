namespace FaxDriverPlugIn.UccServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFaxState", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccFaxState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxWating = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxNoFile = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxProceeding = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxNoAnswer = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxBusy = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxSending = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxNoFaxDevice = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxSent = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxFailed = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFileTransferResult", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccFileTransferResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Initial = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NegotiatingTransfer = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Refused = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NegotiatingStream = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Negotiated = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Complete = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancelled = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccForwardType", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccForwardType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NONE = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFI = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFU = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFB = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFNR = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PICKUP = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BLINDTRANSFER = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TRANSFER = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BL_BACK = 8,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccMonitorListEntryProperties", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccMonitorListEntryProperties : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Id = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Callercallerid = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Calledcallerid = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Callbacknumber = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        File = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monitortimestart = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monitortimeend = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Duration = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccOrderDirection", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccOrderDirection : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OrderAscending = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OrderDescending = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccPhoneNumberSource", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccPhoneNumberSource : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsUciCallerId = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsUciCallList = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsUserInput = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsFromTapi = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsFromOffice = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsFromAddressbook = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsFromCRM = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IsFromUnknownSource = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccRecordingFileType", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccRecordingFileType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VoicemailFile = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MonitoringFile = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccRedirectSettingDestinationType", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccRedirectSettingDestinationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Voicemail = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Phonenumber = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccRedirectSettingType", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccRedirectSettingType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Always = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Busy = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Timeout = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccRedirectSettingsProperties", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccRedirectSettingsProperties : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Type = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CalledNumber = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GroupId = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EWabled = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DestinationType = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Destination = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mailboxes = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Timeout = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastDestinationMailbox = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastDestinationNumber = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccServerConnectionState", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccServerConnectionState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectionStateLoggedOut = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectionStateConnectingUci = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectionStateUciConnectionFailed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectionStateLoggedIn = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccSipConnectionState", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccSipConnectionState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SipConnectionStateLoggedOut = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SipConnectionStateConnecting = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SipConnectionStateFailed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SipConnectionStateLoggedIn = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccFaxRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccFaxRequests {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFaxRequests/SendFax", ReplyAction="http://cyteren/ucclient/UccFaxRequests/SendFaxResponse")]
        string SendFax(string calledAddress, string faxId, string textFile, string pdfFile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFaxRequests/SendFaxAsync", ReplyAction="http://cyteren/ucclient/UccFaxRequests/SendFaxAsyncResponse")]
        void SendFaxAsync(string calledAddress, string faxId, string textFile, string pdfFile);

        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFaxRequests/GetFaxIds", ReplyAction="http://cyteren/ucclient/UccFaxRequests/GetFaxIdsResponse")]
        string[] GetFaxIds();

        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFaxRequests/GetFaxState", ReplyAction="http://cyteren/ucclient/UccFaxRequests/GetFaxStateResponse")]
        FaxDriverPlugIn.UccServiceReference.UccFax GetFaxState(string faxId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccFunctionKeyRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccFunctionKeyRequests {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/GetFunctionKeys", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/GetFunctionKeysResponse")]
        FaxDriverPlugIn.UccServiceReference.UccFunctionKey[] GetFunctionKeys();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeys", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeysResponse")]
        FaxDriverPlugIn.UccServiceReference.UccFunctionKeySearchResult SearchFunctionKeys(string searchTerm, string searchId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeysByJabberId", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeysByJabberIdResponse")]
        FaxDriverPlugIn.UccServiceReference.UccFunctionKeySearchResult SearchFunctionKeysByJabberId(string searchTerm, string searchId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeysByEmail", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeysByEmailResponse")]
        FaxDriverPlugIn.UccServiceReference.UccFunctionKeySearchResult SearchFunctionKeysByEmail(string searchTerm, string searchId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeysAsync", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeysAsyncResponse")]
        void SearchFunctionKeysAsync(string searchTerm, string searchId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeysByJabberIdAsync", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeysByJabberIdAsyncResp" +
            "onse")]
        void SearchFunctionKeysByJabberIdAsync(string searchTerm, string searchId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeysByEmailAsync", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/SearchFunctionKeysByEmailAsyncResponse" +
            "")]
        void SearchFunctionKeysByEmailAsync(string searchTerm, string searchId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/TerminateSearchRequest", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/TerminateSearchRequestResponse")]
        void TerminateSearchRequest(string searchId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/PressKey", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/PressKeyResponse")]
        void PressKey(string functionKeyId, string param);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/GetRedirectionSettingsForKeyAsync", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/GetRedirectionSettingsForKeyAsyncResponse" +
            "")]
        void GetRedirectionSettingsForKeyAsync(string functionKeyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/GetRedirectionSettingsForKey", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/GetRedirectionSettingsForKeyResponse")]
        FaxDriverPlugIn.UccServiceReference.UccRedirectSetting[] GetRedirectionSettingsForKey(string functionKeyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/GetCallInfoForKeyAsync", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/GetCallInfoForKeyAsyncResponse")]
        void GetCallInfoForKeyAsync(string functionKeyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/GetContactInfoForKey", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/GetContactInfoForKeyResponse")]
        FaxDriverPlugIn.UccServiceReference.UccContactInfo GetContactInfoForKey(string functionKeyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/GetCallInfoForKey", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/GetCallInfoForKeyResponse")]
        FaxDriverPlugIn.UccServiceReference.UccCallInfo[] GetCallInfoForKey(string functionKeyId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccFunctionKeyRequests/GetImageForKey", ReplyAction="http://cyteren/ucclient/UccFunctionKeyRequests/GetImageForKeyResponse")]
        System.Drawing.Image GetImageForKey(string functionKeyId);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFunctionKeyState", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccFunctionKeyState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FunctionKeyStateInvalid = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FunctionKeyStateUnavailable = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FunctionKeyStateInactive = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FunctionKeyStateFlashy = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FunctionKeyStateActive = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FunctionKeyStateQueuePause = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFunctionKeyType", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccFunctionKeyType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeBusyLampField = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeQuickDial = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeGroupLogin = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeSignalNumber = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeModuleActivation = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeDoNotDisturb = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeCompletionOfCallsToBusySubscriber = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeParkAndOrbit = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeForwardCallUnconditional = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeForwardCallBusy = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeForwardCallNoResponse = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeForwardNumberUnconditional = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeSeparator = 12,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccMonitorListRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccMonitorListRequests {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccMonitorListRequests/GetMonitorList", ReplyAction="http://cyteren/ucclient/UccMonitorListRequests/GetMonitorListResponse")]
        FaxDriverPlugIn.UccServiceReference.UccMonitorListEntry[] GetMonitorList(System.DateTime endDate, System.DateTime startDate, FaxDriverPlugIn.UccServiceReference.UccMonitorListEntryProperties orderBy, UccOrderDirection orderDirection, int startOffset, int requestCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccMonitorListRequests/DeleteMonitorListEntry", ReplyAction="http://cyteren/ucclient/UccMonitorListRequests/DeleteMonitorListEntryResponse")]
        void DeleteMonitorListEntry(string entryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccMonitorListRequests/DeleteMonitorListEntries", ReplyAction="http://cyteren/ucclient/UccMonitorListRequests/DeleteMonitorListEntriesResponse")]
        void DeleteMonitorListEntries(string[] entryIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccMonitorListRequests/GetMonitorFileUrl", ReplyAction="http://cyteren/ucclient/UccMonitorListRequests/GetMonitorFileUrlResponse")]
        string GetMonitorFileUrl(string entryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccMonitorListRequests/GetMonitorFile", ReplyAction="http://cyteren/ucclient/UccMonitorListRequests/GetMonitorFileResponse")]
        System.IO.Stream GetMonitorFile(string voicemailId);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccRedirectRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccRedirectRequests {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccRedirectRequests/GetRedirectSettings", ReplyAction="http://cyteren/ucclient/UccRedirectRequests/GetRedirectSettingsResponse")]
        FaxDriverPlugIn.UccServiceReference.UccRedirectSetting[] GetRedirectSettings(FaxDriverPlugIn.UccServiceReference.UccRedirectSettingType redirType, string groupId, FaxDriverPlugIn.UccServiceReference.UccRedirectSettingsProperties sortBy, bool sortAscending);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccRedirectRequests/SetRedirectSetting", ReplyAction="http://cyteren/ucclient/UccRedirectRequests/SetRedirectSettingResponse")]
        void SetRedirectSetting(FaxDriverPlugIn.UccServiceReference.UccRedirectSetting redirSetting);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccRedirectRequests/SetRedirectSettings", ReplyAction="http://cyteren/ucclient/UccRedirectRequests/SetRedirectSettingsResponse")]
        void SetRedirectSettings(FaxDriverPlugIn.UccServiceReference.UccRedirectSetting[] redirSettings);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccServerConnection", CallbackContract=typeof(UccServerConnectionCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccServerConnection {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://cyteren/ucclient/UccServerConnection/RegisterCallback")]
        void RegisterCallback(int filter);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://cyteren/ucclient/UccServerConnection/UnRegisterCallback")]
        void UnRegisterCallback();

        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccServerConnection/IsCallbackRegistered", ReplyAction="http://cyteren/ucclient/UccServerConnection/IsCallbackRegisteredResponse")]
        bool IsCallbackRegistered();

        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccServerConnection/ConnectionState", ReplyAction="http://cyteren/ucclient/UccServerConnection/ConnectionStateResponse")]
        FaxDriverPlugIn.UccServiceReference.UccServerConnectionState ConnectionState();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface UccServerConnectionCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://cyteren/ucclient/UccServerConnection/OnUccEvent")]
        void OnUccEvent(FaxDriverPlugIn.UccServiceReference.UccEventBase uccEvent);
    }
}
