namespace FaxDriverPlugIn.UccServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccOwnPresenceEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccOwnPresenceEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DoNotDisturbField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnAvatarHashField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccXmppPresenceState OwnPresenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnPresenceMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccTelephonyUserState OwnTelephonyStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RedirectAlwaysField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DoNotDisturb {
            get {
                return this.DoNotDisturbField;
            }
            set {
                if ((this.DoNotDisturbField.Equals(value) != true)) {
                    this.DoNotDisturbField = value;
                    this.RaisePropertyChanged("DoNotDisturb");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnAvatarHash {
            get {
                return this.OwnAvatarHashField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnAvatarHashField, value) != true)) {
                    this.OwnAvatarHashField = value;
                    this.RaisePropertyChanged("OwnAvatarHash");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnName {
            get {
                return this.OwnNameField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnNameField, value) != true)) {
                    this.OwnNameField = value;
                    this.RaisePropertyChanged("OwnName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccXmppPresenceState OwnPresence {
            get {
                return this.OwnPresenceField;
            }
            set {
                if ((this.OwnPresenceField.Equals(value) != true)) {
                    this.OwnPresenceField = value;
                    this.RaisePropertyChanged("OwnPresence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnPresenceMessage {
            get {
                return this.OwnPresenceMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnPresenceMessageField, value) != true)) {
                    this.OwnPresenceMessageField = value;
                    this.RaisePropertyChanged("OwnPresenceMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccTelephonyUserState OwnTelephonyState {
            get {
                return this.OwnTelephonyStateField;
            }
            set {
                if ((this.OwnTelephonyStateField.Equals(value) != true)) {
                    this.OwnTelephonyStateField = value;
                    this.RaisePropertyChanged("OwnTelephonyState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RedirectAlways {
            get {
                return this.RedirectAlwaysField;
            }
            set {
                if ((this.RedirectAlwaysField.Equals(value) != true)) {
                    this.RedirectAlwaysField = value;
                    this.RaisePropertyChanged("RedirectAlways");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccPhoneSelectionChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccPhoneSelectionChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] PhoneIdsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PrimaryPhoneIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] PhoneIds {
            get {
                return this.PhoneIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneIdsField, value) != true)) {
                    this.PhoneIdsField = value;
                    this.RaisePropertyChanged("PhoneIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimaryPhoneId {
            get {
                return this.PrimaryPhoneIdField;
            }
            set {
                if ((object.ReferenceEquals(this.PrimaryPhoneIdField, value) != true)) {
                    this.PrimaryPhoneIdField = value;
                    this.RaisePropertyChanged("PrimaryPhoneId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccTlsStateChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccTlsStateChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CertificateInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HostInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] TlsErrorMessagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint TlsStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccTlsState[] TlsStateFlagsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CertificateInfo {
            get {
                return this.CertificateInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.CertificateInfoField, value) != true)) {
                    this.CertificateInfoField = value;
                    this.RaisePropertyChanged("CertificateInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HostInfo {
            get {
                return this.HostInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.HostInfoField, value) != true)) {
                    this.HostInfoField = value;
                    this.RaisePropertyChanged("HostInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] TlsErrorMessages {
            get {
                return this.TlsErrorMessagesField;
            }
            set {
                if ((object.ReferenceEquals(this.TlsErrorMessagesField, value) != true)) {
                    this.TlsErrorMessagesField = value;
                    this.RaisePropertyChanged("TlsErrorMessages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint TlsState {
            get {
                return this.TlsStateField;
            }
            set {
                if ((this.TlsStateField.Equals(value) != true)) {
                    this.TlsStateField = value;
                    this.RaisePropertyChanged("TlsState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccTlsState[] TlsStateFlags {
            get {
                return this.TlsStateFlagsField;
            }
            set {
                if ((object.ReferenceEquals(this.TlsStateFlagsField, value) != true)) {
                    this.TlsStateFlagsField = value;
                    this.RaisePropertyChanged("TlsStateFlags");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccNewCallEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccNewCallEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccCall CallEventParamsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccCall CallEventParams {
            get {
                return this.CallEventParamsField;
            }
            set {
                if ((this.CallEventParamsField.Equals(value) != true)) {
                    this.CallEventParamsField = value;
                    this.RaisePropertyChanged("CallEventParams");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallStateChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccCallStateChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccCall CallEventParamsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccCall CallEventParams {
            get {
                return this.CallEventParamsField;
            }
            set {
                if ((this.CallEventParamsField.Equals(value) != true)) {
                    this.CallEventParamsField = value;
                    this.RaisePropertyChanged("CallEventParams");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccVideoCallRequestedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccVideoCallRequestedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UciCallIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccVideoQuality VideoQualityField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UciCallId {
            get {
                return this.UciCallIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UciCallIdField, value) != true)) {
                    this.UciCallIdField = value;
                    this.RaisePropertyChanged("UciCallId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccVideoQuality VideoQuality {
            get {
                return this.VideoQualityField;
            }
            set {
                if ((this.VideoQualityField.Equals(value) != true)) {
                    this.VideoQualityField = value;
                    this.RaisePropertyChanged("VideoQuality");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccVideoCallRejectedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccVideoCallRejectedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UciCallIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UciCallId {
            get {
                return this.UciCallIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UciCallIdField, value) != true)) {
                    this.UciCallIdField = value;
                    this.RaisePropertyChanged("UciCallId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallRemovedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccCallRemovedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CallId {
            get {
                return this.CallIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CallIdField, value) != true)) {
                    this.CallIdField = value;
                    this.RaisePropertyChanged("CallId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallIdChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccCallIdChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NewCallIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OldCallIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NewCallId {
            get {
                return this.NewCallIdField;
            }
            set {
                if ((object.ReferenceEquals(this.NewCallIdField, value) != true)) {
                    this.NewCallIdField = value;
                    this.RaisePropertyChanged("NewCallId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OldCallId {
            get {
                return this.OldCallIdField;
            }
            set {
                if ((object.ReferenceEquals(this.OldCallIdField, value) != true)) {
                    this.OldCallIdField = value;
                    this.RaisePropertyChanged("OldCallId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccNewConferenceEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccNewConferenceEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccConferenceCall ConferenceEventParamsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccConferenceCall ConferenceEventParams {
            get {
                return this.ConferenceEventParamsField;
            }
            set {
                if ((this.ConferenceEventParamsField.Equals(value) != true)) {
                    this.ConferenceEventParamsField = value;
                    this.RaisePropertyChanged("ConferenceEventParams");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccConferenceRemovedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccConferenceRemovedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoomIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoomId {
            get {
                return this.RoomIdField;
            }
            set {
                if ((object.ReferenceEquals(this.RoomIdField, value) != true)) {
                    this.RoomIdField = value;
                    this.RaisePropertyChanged("RoomId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccNewConferenceCallEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccNewConferenceCallEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccConferenceCall ConferenceEventParamsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccConferenceCall ConferenceEventParams {
            get {
                return this.ConferenceEventParamsField;
            }
            set {
                if ((this.ConferenceEventParamsField.Equals(value) != true)) {
                    this.ConferenceEventParamsField = value;
                    this.RaisePropertyChanged("ConferenceEventParams");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccConferenceCallStateChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccConferenceCallStateChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccConferenceCall ConferenceEventParamsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccConferenceCall ConferenceEventParams {
            get {
                return this.ConferenceEventParamsField;
            }
            set {
                if ((this.ConferenceEventParamsField.Equals(value) != true)) {
                    this.ConferenceEventParamsField = value;
                    this.RaisePropertyChanged("ConferenceEventParams");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccConferenceCallRemovedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccConferenceCallRemovedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoomIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CallId {
            get {
                return this.CallIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CallIdField, value) != true)) {
                    this.CallIdField = value;
                    this.RaisePropertyChanged("CallId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoomId {
            get {
                return this.RoomIdField;
            }
            set {
                if ((object.ReferenceEquals(this.RoomIdField, value) != true)) {
                    this.RoomIdField = value;
                    this.RaisePropertyChanged("RoomId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccRedialListChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccRedialListChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCdrListChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccCdrListChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccVoicemailListChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccVoicemailListChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFaxListChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccFaxListChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasNewFaxField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasNewFax {
            get {
                return this.HasNewFaxField;
            }
            set {
                if ((this.HasNewFaxField.Equals(value) != true)) {
                    this.HasNewFaxField = value;
                    this.RaisePropertyChanged("HasNewFax");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccMonitorListChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccMonitorListChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFileTransmitEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccFileTransmitEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FilePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OutboundField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PeerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccFileTransferResult ResultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FilePath {
            get {
                return this.FilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.FilePathField, value) != true)) {
                    this.FilePathField = value;
                    this.RaisePropertyChanged("FilePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Outbound {
            get {
                return this.OutboundField;
            }
            set {
                if ((this.OutboundField.Equals(value) != true)) {
                    this.OutboundField = value;
                    this.RaisePropertyChanged("Outbound");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Peer {
            get {
                return this.PeerField;
            }
            set {
                if ((object.ReferenceEquals(this.PeerField, value) != true)) {
                    this.PeerField = value;
                    this.RaisePropertyChanged("Peer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccFileTransferResult Result {
            get {
                return this.ResultField;
            }
            set {
                if ((this.ResultField.Equals(value) != true)) {
                    this.ResultField = value;
                    this.RaisePropertyChanged("Result");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFileReceiveRequestEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccFileReceiveRequestEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FilePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SenderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreamIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FilePath {
            get {
                return this.FilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.FilePathField, value) != true)) {
                    this.FilePathField = value;
                    this.RaisePropertyChanged("FilePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sender {
            get {
                return this.SenderField;
            }
            set {
                if ((object.ReferenceEquals(this.SenderField, value) != true)) {
                    this.SenderField = value;
                    this.RaisePropertyChanged("Sender");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StreamID {
            get {
                return this.StreamIDField;
            }
            set {
                if ((object.ReferenceEquals(this.StreamIDField, value) != true)) {
                    this.StreamIDField = value;
                    this.RaisePropertyChanged("StreamID");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccNewFaxEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccNewFaxEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccFax FaxField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccFax Fax {
            get {
                return this.FaxField;
            }
            set {
                if ((object.ReferenceEquals(this.FaxField, value) != true)) {
                    this.FaxField = value;
                    this.RaisePropertyChanged("Fax");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFaxStateChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccFaxStateChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccFax FaxField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccFax Fax {
            get {
                return this.FaxField;
            }
            set {
                if ((object.ReferenceEquals(this.FaxField, value) != true)) {
                    this.FaxField = value;
                    this.RaisePropertyChanged("Fax");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFaxRemovedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccFaxRemovedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FaxIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FaxId {
            get {
                return this.FaxIdField;
            }
            set {
                if ((object.ReferenceEquals(this.FaxIdField, value) != true)) {
                    this.FaxIdField = value;
                    this.RaisePropertyChanged("FaxId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccRedirectionsChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccRedirectionsChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsUpdateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccRedirectSetting[] RedirectionsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUpdate {
            get {
                return this.IsUpdateField;
            }
            set {
                if ((this.IsUpdateField.Equals(value) != true)) {
                    this.IsUpdateField = value;
                    this.RaisePropertyChanged("IsUpdate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccRedirectSetting[] Redirections {
            get {
                return this.RedirectionsField;
            }
            set {
                if ((object.ReferenceEquals(this.RedirectionsField, value) != true)) {
                    this.RedirectionsField = value;
                    this.RaisePropertyChanged("Redirections");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccMessageWaitingIndicationInfoEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccMessageWaitingIndicationInfoEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageWaitingIndicationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NewMessagesCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VoiceMailboxIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VoiceMailboxNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MessageWaitingIndication {
            get {
                return this.MessageWaitingIndicationField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageWaitingIndicationField, value) != true)) {
                    this.MessageWaitingIndicationField = value;
                    this.RaisePropertyChanged("MessageWaitingIndication");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NewMessagesCount {
            get {
                return this.NewMessagesCountField;
            }
            set {
                if ((this.NewMessagesCountField.Equals(value) != true)) {
                    this.NewMessagesCountField = value;
                    this.RaisePropertyChanged("NewMessagesCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VoiceMailboxId {
            get {
                return this.VoiceMailboxIdField;
            }
            set {
                if ((object.ReferenceEquals(this.VoiceMailboxIdField, value) != true)) {
                    this.VoiceMailboxIdField = value;
                    this.RaisePropertyChanged("VoiceMailboxId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VoiceMailboxName {
            get {
                return this.VoiceMailboxNameField;
            }
            set {
                if ((object.ReferenceEquals(this.VoiceMailboxNameField, value) != true)) {
                    this.VoiceMailboxNameField = value;
                    this.RaisePropertyChanged("VoiceMailboxName");
                }
            }
        }
    }
}
