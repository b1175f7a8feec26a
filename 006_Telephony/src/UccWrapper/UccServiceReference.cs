// The client side of the back end's (011) UccServerConnection, UccCallRequests and UccSoftPhone
// contracts, as CyterenConnector and the line and call classes call them: only the members they
// use. 001's and 003's UccServiceReference are generated proxies of the same contracts.
namespace UccWrapper.UccServiceReference
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>
    /// The call states under the names the telephony provider uses. Each back-end state (the
    /// EnumMember value) is carried by the name that means the same here; the back end's states
    /// that have no such name keep their own and reach the provider as unexpected states. The
    /// names without an EnumMember never come from the back end.
    /// </summary>
    [DataContract(Name = "UccCallState", Namespace = "http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccCallState : int
    {
        [EnumMember(Value = "CallStateNone")]
        CallStateNone = -1,

        /// <summary>An incoming call rings.</summary>
        [EnumMember(Value = "CallStateIncoming")]
        RINGING_CONTINUE = 0,

        /// <summary>The call goes out to its destination.</summary>
        [EnumMember(Value = "CallStateOutgoing")]
        DIALING = 1,

        /// <summary>The user's own phone rings before it is picked up.</summary>
        [EnumMember(Value = "CallStateRinging")]
        PRE_PICKED_UP = 2,

        [EnumMember(Value = "CallStateRingback")]
        RING_BACK = 3,

        [EnumMember(Value = "CallStateConnected")]
        CONNECTED = 4,

        /// <summary>
        /// Only the name travels: a wire value "CallStateParked" deserializes to HELD, whose number
        /// here is 5.
        /// </summary>
        [EnumMember(Value = "CallStateParked")]
        HELD = 5,

        [EnumMember(Value = "CallStateConferenceActive")]
        CONFERENCE = 6,

        /// <summary>
        /// A bare EnumMember puts the member's own name on the wire, so these seven back-end
        /// states, values 7 to 13, arrive under their own names.
        /// </summary>
        [EnumMember]
        CallStateLoginLogout = 7,

        [EnumMember]
        CallStateMusicOnHoldTest = 8,

        [EnumMember]
        CallStateVoicemailLinked = 9,

        [EnumMember]
        CallStateVoicemailMain = 10,

        [EnumMember]
        CallStateConsult = 11,

        [EnumMember]
        CallStateConferenceConsult = 12,

        [EnumMember]
        CallStateConferenceInactive = 13,

        /// <summary>The destination was busy; the call waits for it (CCBS).</summary>
        [EnumMember(Value = "CallStateCCBS")]
        UCC_CS_BUSY = 14,

        [EnumMember(Value = "CallStateHangup")]
        HUNG_UP = 15,

        /// <summary>
        /// Without EnumMember, these eight values, 16 to 23, are outside the data contract, so the
        /// serializer neither reads them from the back end nor sends them.
        /// </summary>
        PICKED_UP = 16,
        CALL_TRANSFERED = 17,
        CALL_FORWARDED = 18,
        PARTNER_HELD = 19,
        RESUMED = 20,
        UNATTENDED_CALL_TRANSFER = 21,
        PARTIAL_CONNECTED = 22,
        CONNECTED_COLD = 23,
    }

    /// <summary>
    /// Every member has a bare EnumMember, so forward types travel by name, and the numbers 0 to 8
    /// matter only inside this process.
    /// </summary>
    [DataContract(Name = "UccForwardType", Namespace = "http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccForwardType : int
    {
        [EnumMember]
        NONE = 0,

        [EnumMember]
        CFI = 1,

        [EnumMember]
        CFU = 2,

        [EnumMember]
        CFB = 3,

        [EnumMember]
        CFNR = 4,

        [EnumMember]
        PICKUP = 5,

        [EnumMember]
        BLINDTRANSFER = 6,

        [EnumMember]
        TRANSFER = 7,

        [EnumMember]
        BL_BACK = 8,
    }

    [DataContract(Name = "UccServerConnectionState", Namespace = "http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccServerConnectionState : int
    {
        [EnumMember]
        ConnectionStateLoggedOut = 0,

        [EnumMember]
        ConnectionStateConnectingUci = 1,

        [EnumMember]
        ConnectionStateUciConnectionFailed = 2,

        [EnumMember]
        ConnectionStateLoggedIn = 3,
    }

    /// <summary>
    /// A call as the back end reports it.
    /// </summary>
    [DataContract(Name = "UccCall", Namespace = "http://schemas.datacontract.org/2004/07/UccAPI")]
    public struct UccCall
    {
        /// <summary>
        /// UccCall is a struct, so an event's CallEventParams property returns a copy, and fields
        /// set on that copy do not change the event. The fields are alphabetical, the order the
        /// data contract serializer uses when no Order is given.
        /// </summary>
        [DataMember] public int AsteriskCause;
        [DataMember] public int CallReason;
        [DataMember] public UccCallState CallState;
        [DataMember] public string CalledName;
        [DataMember] public string CalledNumber;
        [DataMember] public string CallerName;
        [DataMember] public string CallerNumber;
        [DataMember] public UccForwardType ForwardType;
        [DataMember] public string ForwarderName;
        [DataMember] public string ForwarderNumber;
        [DataMember] public string ForwarderNumberTapi;
        [DataMember] public bool IsBusyAndCcbsPossible;
        [DataMember] public bool IsCaller;
        [DataMember] public string PeerNumberTapi;
        /// <summary>
        /// This is the string that UccCallRequests and UccSoftPhone take as uciCallId.
        /// UccCallIdChangedEvent can replace it during a call, so anything keyed by it must follow
        /// OldCallId to NewCallId.
        /// </summary>
        [DataMember] public string UciCallId;
    }

    /// <summary>
    /// KnownType lists the five event types so that OnUccEvent, declared with the base type, can
    /// receive any of them. A receiver tells them apart by runtime type, and an event type missing
    /// from this list fails to deserialize.
    /// </summary>
    [DataContract(Name = "UccEventBase", Namespace = "http://schemas.datacontract.org/2004/07/UccAPI")]
    [KnownType(typeof(UccServerConnectionStateEvent))]
    [KnownType(typeof(UccNewCallEvent))]
    [KnownType(typeof(UccCallStateChangedEvent))]
    [KnownType(typeof(UccCallRemovedEvent))]
    [KnownType(typeof(UccCallIdChangedEvent))]
    public class UccEventBase
    {
    }

    [DataContract(Name = "UccServerConnectionStateEvent", Namespace = "http://schemas.datacontract.org/2004/07/UccAPI")]
    public class UccServerConnectionStateEvent : UccEventBase
    {
        [DataMember]
        public UccServerConnectionState ConnectionState { get; set; }
    }

    [DataContract(Name = "UccNewCallEvent", Namespace = "http://schemas.datacontract.org/2004/07/UccAPI")]
    public class UccNewCallEvent : UccEventBase
    {
        [DataMember]
        public UccCall CallEventParams { get; set; }
    }

    [DataContract(Name = "UccCallStateChangedEvent", Namespace = "http://schemas.datacontract.org/2004/07/UccAPI")]
    public class UccCallStateChangedEvent : UccEventBase
    {
        [DataMember]
        public UccCall CallEventParams { get; set; }
    }

    /// <summary>
    /// This event carries only the call's id, not a UccCall, so the receiver must find the call by
    /// that id.
    /// </summary>
    [DataContract(Name = "UccCallRemovedEvent", Namespace = "http://schemas.datacontract.org/2004/07/UccAPI")]
    public class UccCallRemovedEvent : UccEventBase
    {
        [DataMember]
        public string CallId { get; set; }
    }

    [DataContract(Name = "UccCallIdChangedEvent", Namespace = "http://schemas.datacontract.org/2004/07/UccAPI")]
    public class UccCallIdChangedEvent : UccEventBase
    {
        [DataMember]
        public string NewCallId { get; set; }

        [DataMember]
        public string OldCallId { get; set; }
    }

    /// <summary>
    /// This is a duplex contract with a required session: OnUccEvent calls come back over the same
    /// session, which must stay open for them to arrive.
    /// </summary>
    [ServiceContract(Namespace = "http://cyteren/ucclient", ConfigurationName = "UccServiceReference.UccServerConnection", CallbackContract = typeof(UccServerConnectionCallback), SessionMode = SessionMode.Required)]
    public interface UccServerConnection
    {
        /// <summary>
        /// The call is one-way, so it returns once the message is sent, and a failure inside the
        /// service does not surface here; only transport errors do.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RegisterCallback(int filter);

        [OperationContract(IsOneWay = true)]
        void UnRegisterCallback();

        [OperationContract]
        UccServerConnectionState ConnectionState();
    }

    /// <summary>
    /// OnUccEvent is one-way too, so the back end gets no reply and no exception from the handler.
    /// </summary>
    public interface UccServerConnectionCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnUccEvent(UccEventBase uccEvent);
    }

    /// <summary>
    /// These operations are request-reply, so a service fault comes back to the caller as an
    /// exception. The contract has no callback.
    /// </summary>
    [ServiceContract(Namespace = "http://cyteren/ucclient", ConfigurationName = "UccServiceReference.UccCallRequests", SessionMode = SessionMode.Required)]
    public interface UccCallRequests
    {
        [OperationContract]
        string PlaceCallWithPhone(string calledAddress, string phoneId, string callId);

        [OperationContract]
        void HangupCall(string uciCallId);

        [OperationContract]
        void Hold(string uciCallId);

        [OperationContract]
        void Resume(string uciCallId, string phoneId);

        [OperationContract]
        void Forward(string uciCallId, string destination);

        /// <summary>
        /// The active call comes first and the held call second, so swapping the arguments sends
        /// them in the wrong roles.
        /// </summary>
        [OperationContract]
        void Transfer(string uciCallIdActive, string uciCallIdOnHold);

        [OperationContract]
        void PlayDtmf(string uciCallId, string dtmfDigits);
    }

    [ServiceContract(Namespace = "http://cyteren/ucclient", ConfigurationName = "UccServiceReference.UccSoftPhone", SessionMode = SessionMode.Required)]
    public interface UccSoftPhone
    {
        [OperationContract]
        void AcceptCall(string uciCallId);

        [OperationContract]
        bool CanAcceptCalls();
    }

    /// <summary>
    /// DuplexClientBase routes OnUccEvent calls to the object in the InstanceContext given to the
    /// constructor.
    /// </summary>
    public class UccServerConnectionClient : DuplexClientBase<UccServerConnection>, UccServerConnection
    {
        /// <summary>
        /// The caller supplies the binding and address, so this constructor reads no config section
        /// under the contract's ConfigurationName.
        /// </summary>
        public UccServerConnectionClient(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress)
            : base(callbackInstance, binding, remoteAddress)
        {
        }

        public void RegisterCallback(int filter)
        {
            // Every method forwards to ClientBase's Channel. After the channel faults, further
            // calls throw until a new client is made.
            Channel.RegisterCallback(filter);
        }

        public void UnRegisterCallback()
        {
            Channel.UnRegisterCallback();
        }

        public UccServerConnectionState ConnectionState()
        {
            return Channel.ConnectionState();
        }
    }

    /// <summary>
    /// This is a plain ClientBase without a callback, and its calls share one session because the
    /// contract requires a session.
    /// </summary>
    public class UccCallRequestsClient : ClientBase<UccCallRequests>, UccCallRequests
    {
        public UccCallRequestsClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public string PlaceCallWithPhone(string calledAddress, string phoneId, string callId)
        {
            return Channel.PlaceCallWithPhone(calledAddress, phoneId, callId);
        }

        public void HangupCall(string uciCallId)
        {
            Channel.HangupCall(uciCallId);
        }

        public void Hold(string uciCallId)
        {
            Channel.Hold(uciCallId);
        }

        public void Resume(string uciCallId, string phoneId)
        {
            Channel.Resume(uciCallId, phoneId);
        }

        public void Forward(string uciCallId, string destination)
        {
            Channel.Forward(uciCallId, destination);
        }

        public void Transfer(string uciCallIdActive, string uciCallIdOnHold)
        {
            Channel.Transfer(uciCallIdActive, uciCallIdOnHold);
        }

        public void PlayDtmf(string uciCallId, string dtmfDigits)
        {
            Channel.PlayDtmf(uciCallId, dtmfDigits);
        }
    }

    /// <summary>
    /// This client works like UccCallRequestsClient, for the soft-phone contract.
    /// </summary>
    public class UccSoftPhoneClient : ClientBase<UccSoftPhone>, UccSoftPhone
    {
        public UccSoftPhoneClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public void AcceptCall(string uciCallId)
        {
            Channel.AcceptCall(uciCallId);
        }

        /// <summary>
        /// The call is request-reply: it returns the back end's answer or throws on a fault or
        /// transport error.
        /// </summary>
        public bool CanAcceptCalls()
        {
            return Channel.CanAcceptCalls();
        }
    }
}
