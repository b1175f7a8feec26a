namespace FaxDriverPlugIn.UccServiceReference {
    using System;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccEventBase", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccChatSessionEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccNewCallEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccVideoCallRequestedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccVideoCallRejectedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccCallRemovedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccCallIdChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccNewConferenceEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccConferenceRemovedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccNewConferenceCallEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccConferenceCallStateChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccConferenceCallRemovedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccRedialListChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccCdrListChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccVoicemailListChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccTlsStateChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccMonitorListChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccFileTransmitEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccFileReceiveRequestEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccNewFaxEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccFaxStateChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccFaxRemovedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccRedirectionsChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccMessageWaitingIndicationInfoEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccFunctionKeysChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccPhoneSelectionChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccGetRedirectionsForKeyAsyncEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccGetCallInfoForKeyAsyncEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccChatMessageEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccWavePlaybackStateEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccClientSettingsChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccFaxListChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccCallStateChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccFunctionKeyStateEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccSearchFunctionKeyAsyncEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccLineConfigChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccServerConnectionStateEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FaxDriverPlugIn.UccServiceReference.UccOwnPresenceEvent))]
    public class UccEventBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UccEventTypeFilter EventFilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UccEventType EventTypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UccEventTypeFilter EventFilter {
            get {
                return this.EventFilterField;
            }
            set {
                if ((this.EventFilterField.Equals(value) != true)) {
                    this.EventFilterField = value;
                    this.RaisePropertyChanged("EventFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UccEventType EventType {
            get {
                return this.EventTypeField;
            }
            set {
                if ((this.EventTypeField.Equals(value) != true)) {
                    this.EventTypeField = value;
                    this.RaisePropertyChanged("EventType");
                }
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccSearchFunctionKeyAsyncEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public class UccSearchFunctionKeyAsyncEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccFunctionKeySearchResult SearchResultField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccFunctionKeySearchResult SearchResult {
            get {
                return this.SearchResultField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchResultField, value) != true)) {
                    this.SearchResultField = value;
                    this.RaisePropertyChanged("SearchResult");
                }
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccLineConfigChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public class UccLineConfigChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AreaCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int InternalNumberLengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGlobalLineConfigField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccLineConfigNumberRange[] NumberRangesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PublicAccessPrefixField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AreaCode {
            get {
                return this.AreaCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AreaCodeField, value) != true)) {
                    this.AreaCodeField = value;
                    this.RaisePropertyChanged("AreaCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryField, value) != true)) {
                    this.CountryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CountryCode {
            get {
                return this.CountryCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryCodeField, value) != true)) {
                    this.CountryCodeField = value;
                    this.RaisePropertyChanged("CountryCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InternalNumberLength {
            get {
                return this.InternalNumberLengthField;
            }
            set {
                if ((this.InternalNumberLengthField.Equals(value) != true)) {
                    this.InternalNumberLengthField = value;
                    this.RaisePropertyChanged("InternalNumberLength");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGlobalLineConfig {
            get {
                return this.IsGlobalLineConfigField;
            }
            set {
                if ((this.IsGlobalLineConfigField.Equals(value) != true)) {
                    this.IsGlobalLineConfigField = value;
                    this.RaisePropertyChanged("IsGlobalLineConfig");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccLineConfigNumberRange[] NumberRanges {
            get {
                return this.NumberRangesField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberRangesField, value) != true)) {
                    this.NumberRangesField = value;
                    this.RaisePropertyChanged("NumberRanges");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PublicAccessPrefix {
            get {
                return this.PublicAccessPrefixField;
            }
            set {
                if ((object.ReferenceEquals(this.PublicAccessPrefixField, value) != true)) {
                    this.PublicAccessPrefixField = value;
                    this.RaisePropertyChanged("PublicAccessPrefix");
                }
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccServerConnectionStateEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public class UccServerConnectionStateEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccServerConnectionState ConnectionStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SipConnectedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccSipConnectionState SipConnectionStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UciConnectedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccServerConnectionState ConnectionState {
            get {
                return this.ConnectionStateField;
            }
            set {
                if ((this.ConnectionStateField.Equals(value) != true)) {
                    this.ConnectionStateField = value;
                    this.RaisePropertyChanged("ConnectionState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                if ((this.ErrorCodeField.Equals(value) != true)) {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SipConnected {
            get {
                return this.SipConnectedField;
            }
            set {
                if ((this.SipConnectedField.Equals(value) != true)) {
                    this.SipConnectedField = value;
                    this.RaisePropertyChanged("SipConnected");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccSipConnectionState SipConnectionState {
            get {
                return this.SipConnectionStateField;
            }
            set {
                if ((this.SipConnectionStateField.Equals(value) != true)) {
                    this.SipConnectionStateField = value;
                    this.RaisePropertyChanged("SipConnectionState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UciConnected {
            get {
                return this.UciConnectedField;
            }
            set {
                if ((this.UciConnectedField.Equals(value) != true)) {
                    this.UciConnectedField = value;
                    this.RaisePropertyChanged("UciConnected");
                }
            }
        }
    }
}
