namespace FaxDriverPlugIn.UccServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallReason", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccCallReason : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUnknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonTrying = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRinging = 180,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBeingForwarded = 181,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonQueued = 182,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonProgress = 183,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonOK = 200,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonMultipleChoices = 300,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonMovedPermanently = 301,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonMovedTemporarily = 302,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUseProxy = 305,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonAlternativeService = 380,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBadRequest = 400,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUnauthorized = 401,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonPaymentRequired = 402,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonForbidden = 403,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonNotFound = 404,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonMethodNotAllowed = 405,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonNotAcceptable = 406,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonProxyAuthenticationRequired = 407,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestTimeout = 408,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonGone = 410,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestEntity = 413,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestUriTooLong = 414,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUnsupportedMediaType = 415,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUnsupportedUriScheme = 416,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBadExtension = 420,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonExtensionRequired = 421,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonSessionTimerTooSmall = 422,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonInternalTooBrief = 423,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonTemporarilyUnavailable = 480,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonTsxDoesNotExist = 481,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonLoopDetected = 482,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonTooManyHops = 483,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonAddressIncomplete = 484,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonAmbiguous = 485,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBusyHere = 486,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestTerminated = 487,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonNotAcceptableHere = 488,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBadEvent = 489,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestUpdated = 490,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestPending = 491,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUndecipherable = 493,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonInternalServerError = 500,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonNotImplemented = 501,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBadGateway = 502,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonServiceUnavailable = 503,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonServerTimeout = 504,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonVersionNotSupported = 505,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonMessageTooLarge = 513,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonPreconditionFailure = 580,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBusyEverywhere = 600,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonDecline = 603,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonDoesNotExistAnywhere = 604,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonNotAcceptableAnywhere = 606,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccCallRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccCallRequests {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/GetCallIds", ReplyAction="http://cyteren/ucclient/UccCallRequests/GetCallIdsResponse")]
        string[] GetCallIds();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/GetCallState", ReplyAction="http://cyteren/ucclient/UccCallRequests/GetCallStateResponse")]
        UccCall GetCallState(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/PlaceCallWithPhone", ReplyAction="http://cyteren/ucclient/UccCallRequests/PlaceCallWithPhoneResponse")]
        string PlaceCallWithPhone(string calledAddress, string phoneId, string callId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/PlaceCallWithNumber", ReplyAction="http://cyteren/ucclient/UccCallRequests/PlaceCallWithNumberResponse")]
        string PlaceCallWithNumber(string calledAddress, string originatingNumber, string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/HangupCall", ReplyAction="http://cyteren/ucclient/UccCallRequests/HangupCallResponse")]
        void HangupCall(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/Hold", ReplyAction="http://cyteren/ucclient/UccCallRequests/HoldResponse")]
        void Hold(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/Resume", ReplyAction="http://cyteren/ucclient/UccCallRequests/ResumeResponse")]
        void Resume(string uciCallId, string phoneId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/Conference", ReplyAction="http://cyteren/ucclient/UccCallRequests/ConferenceResponse")]
        void Conference(string[] uciCallIds, string phoneId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/Forward", ReplyAction="http://cyteren/ucclient/UccCallRequests/ForwardResponse")]
        void Forward(string uciCallId, string destination);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/Transfer", ReplyAction="http://cyteren/ucclient/UccCallRequests/TransferResponse")]
        void Transfer(string uciCallIdActive, string uciCallIdOnHold);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/SwitchPhone", ReplyAction="http://cyteren/ucclient/UccCallRequests/SwitchPhoneResponse")]
        void SwitchPhone(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/Monitor", ReplyAction="http://cyteren/ucclient/UccCallRequests/MonitorResponse")]
        void Monitor(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/ParkAndOrbit", ReplyAction="http://cyteren/ucclient/UccCallRequests/ParkAndOrbitResponse")]
        void ParkAndOrbit(string uciCallId, string parkAndOrbitNumber, string phoneId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/CallVoicemailBox", ReplyAction="http://cyteren/ucclient/UccCallRequests/CallVoicemailBoxResponse")]
        void CallVoicemailBox(string phoneId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/GrabVoicemailBoxCallerWithPhone", ReplyAction="http://cyteren/ucclient/UccCallRequests/GrabVoicemailBoxCallerWithPhoneResponse")]
        void GrabVoicemailBoxCallerWithPhone(string uciCallId, string phoneId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/TransferToVoicemailBox", ReplyAction="http://cyteren/ucclient/UccCallRequests/TransferToVoicemailBoxResponse")]
        void TransferToVoicemailBox(string uciCallId, string mailboxId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/GetCurrentMessageWaitingState", ReplyAction="http://cyteren/ucclient/UccCallRequests/GetCurrentMessageWaitingStateResponse")]
        void GetCurrentMessageWaitingState();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/PlayDtmf", ReplyAction="http://cyteren/ucclient/UccCallRequests/PlayDtmfResponse")]
        void PlayDtmf(string uciCallId, string dtmfDigits);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/GetImageOfHash", ReplyAction="http://cyteren/ucclient/UccCallRequests/GetImageOfHashResponse")]
        System.Drawing.Image GetImageOfHash(string avatarHash);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/PlaceConsultationCallWithPhone", ReplyAction="http://cyteren/ucclient/UccCallRequests/PlaceConsultationCallWithPhoneResponse")]
        string PlaceConsultationCallWithPhone(string destination, string phoneId, string requestedCallId, string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/TransferConsultationCall", ReplyAction="http://cyteren/ucclient/UccCallRequests/TransferConsultationCallResponse")]
        void TransferConsultationCall(string str);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallRequests/TransferToConferenceConsultationCall", ReplyAction="http://cyteren/ucclient/UccCallRequests/TransferToConferenceConsultationCallResponse")]
        void TransferToConferenceConsultationCall(string str);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallState", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccCallState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateNone = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateIncoming = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateOutgoing = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateRinging = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateRingback = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateConnected = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateParked = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateConferenceActive = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateLoginLogout = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateMusicOnHoldTest = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateVoicemailLinked = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateVoicemailMain = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateConsult = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateConferenceConsult = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateConferenceInactive = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateCCBS = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateHangup = 15,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccCcbsCallRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccCcbsCallRequests {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCcbsCallRequests/CCBS", ReplyAction="http://cyteren/ucclient/UccCcbsCallRequests/CCBSResponse")]
        bool CCBS(string callId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCcbsCallRequests/RemoveAvailableCcbs", ReplyAction="http://cyteren/ucclient/UccCcbsCallRequests/RemoveAvailableCcbsResponse")]
        void RemoveAvailableCcbs(string callId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCdrCallDirection", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccCdrCallDirection : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrInbound = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrOutbound = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrDirectionBoth = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCdrCallResult", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccCdrCallResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrAnswered = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrMissed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrResultBoth = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccChatClient", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccChatClient {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/CreateChatSession", ReplyAction="http://cyteren/ucclient/UccChatClient/CreateChatSessionResponse")]
        string CreateChatSession(string jabberId, bool showChatTab);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/CreateMultiUserChatSession", ReplyAction="http://cyteren/ucclient/UccChatClient/CreateMultiUserChatSessionResponse")]
        string CreateMultiUserChatSession();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/LeaveChatSession", ReplyAction="http://cyteren/ucclient/UccChatClient/LeaveChatSessionResponse")]
        void LeaveChatSession(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/InviteToMultiUserChat", ReplyAction="http://cyteren/ucclient/UccChatClient/InviteToMultiUserChatResponse")]
        void InviteToMultiUserChat(string sessionId, string jabberId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/SendMessage", ReplyAction="http://cyteren/ucclient/UccChatClient/SendMessageResponse")]
        string SendMessage(string sessionId, string messageText, bool showChatTab);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/SendTypingNotification", ReplyAction="http://cyteren/ucclient/UccChatClient/SendTypingNotificationResponse")]
        void SendTypingNotification(string sessionId, bool typing);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/GetMessages", ReplyAction="http://cyteren/ucclient/UccChatClient/GetMessagesResponse")]
        UccChatMessage[] GetMessages(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/GeSessionName", ReplyAction="http://cyteren/ucclient/UccChatClient/GeSessionNameResponse")]
        string GeSessionName(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/GetJabberIdForSession", ReplyAction="http://cyteren/ucclient/UccChatClient/GetJabberIdForSessionResponse")]
        string GetJabberIdForSession(string sessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/SendFile", ReplyAction="http://cyteren/ucclient/UccChatClient/SendFileResponse")]
        void SendFile(string jabberId, string filePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/AcceptFile", ReplyAction="http://cyteren/ucclient/UccChatClient/AcceptFileResponse")]
        void AcceptFile(string streamID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccChatClient/RejectFile", ReplyAction="http://cyteren/ucclient/UccChatClient/RejectFileResponse")]
        void RejectFile(string streamID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccChatSessionInfo", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccChatSessionInfo : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionCreated = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionClosed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PeerStartedTyping = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PeerStoppedTyping = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PeerWentOffline = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionReOpened = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PeerJoinedMultiUserChat = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PeerLeftMultiUserChat = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeratorClosedMultiUserChat = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccConcerenceCallRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccConcerenceCallRequests {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/TransferToConference", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/TransferToConferenceResponse")]
        void TransferToConference(string uciRoomId, string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/JoinToConference", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/JoinToConferenceResponse")]
        void JoinToConference(string uciRoomId, string phoneId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/MuteToConference", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/MuteToConferenceResponse")]
        void MuteToConference(string uciCallId, bool mute);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/ListenToConference", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/ListenToConferenceResponse")]
        void ListenToConference(string uciCallId, bool listen);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/WantToTalkToConference", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/WantToTalkToConferenceResponse")]
        void WantToTalkToConference(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/CallNumberToConference", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/CallNumberToConferenceResponse")]
        void CallNumberToConference(string uciRoomId, string number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/HangupConferenceCall", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/HangupConferenceCallResponse")]
        void HangupConferenceCall(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/LeaveConference", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/LeaveConferenceResponse")]
        void LeaveConference(string uciRoomId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/QuitConference", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/QuitConferenceResponse")]
        void QuitConference(string uciRoomId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/GetAllConferences", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/GetAllConferencesResponse")]
        string[] GetAllConferences();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/GetAllConferenceCallsInRoom", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/GetAllConferenceCallsInRoomResponse")]
        UccConferenceCall[] GetAllConferenceCallsInRoom(string uciRoomId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/AllHearInRoom", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/AllHearInRoomResponse")]
        void AllHearInRoom(string uciRoomId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/AllCanSpeakInRoom", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/AllCanSpeakInRoomResponse")]
        void AllCanSpeakInRoom(string uciRoomId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/OnlyOneCanSpeakInRoom", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/OnlyOneCanSpeakInRoomResponse")]
        void OnlyOneCanSpeakInRoom(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccConcerenceCallRequests/StartManagedConferenceById", ReplyAction="http://cyteren/ucclient/UccConcerenceCallRequests/StartManagedConferenceByIdResponse")]
        void StartManagedConferenceById(string uciRoomId, string phoneId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccEventType", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccEventType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccServerConnectionStateEvent = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccOwnPresenceEvent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccPhoneSelectionChangedEvent = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccNewCallEvent = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccCallStateChangedEvent = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccCallRemovedEvent = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccCallIdChangedEvent = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccRedialListChangedEvent = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccCdrListChangedEvent = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccVoicemailListChangedEvent = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccMonitorListChangedEvent = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccFaxListChangedEvent = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccFileTransmitEvent = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccFileReceiveRequestEvent = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccNewFaxEvent = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccFaxStateChangedEvent = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccFaxRemovedEvent = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccRedirectionsChangedEvent = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccMessageWaitingIndicationInfoEvent = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccFunctionKeysChangedEvent = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccFunctionKeyStateEvent = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccGetRedirectionsForKeyAsyncEvent = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccGetCallInfoForKeyAsyncEvent = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccSearchFunctionKeyAsyncEvent = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccChatSessionEvent = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccChatMessageEvent = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccNewConferenceEvent = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccConferenceRemovedEvent = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccNewConferenceCallEvent = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccConferenceCallStateChangedEvent = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccConferenceCallRemovedEvent = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccWavePlaybackStateEvent = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccTlsStateChangedEvent = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccClientSettingsChangedEvent = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccVideoCallRequestedEvent = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccVideoCallRejectedEvent = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccLineConfigChangedEvent = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccEventQueueTerminationEvent = 37,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccEventTypeFilter", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccEventTypeFilter : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccEventsInternal = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccServerConnectionEvents = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccOwnStateAndSettingsEvents = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccCallEvents = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccListEvents = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccFileTransferEvents = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccFaxEvents = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccRedirectionsEvents = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccFunctionKeyEvents = 256,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccChatEvents = 512,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccConferenceEvents = 1024,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UccWavePlayerEvents = 2048,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFaxFolder", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccFaxFolder : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxNew = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxOld = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxPrivate = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FaxSent = 3,
    }
}
