namespace OutlookConnector.UccServiceReference {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccEventBase", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccSearchFunctionKeyAsyncEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccLineConfigChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccServerConnectionStateEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccOwnPresenceEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccPhoneSelectionChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccTlsStateChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccNewCallEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccCallStateChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccVideoCallRequestedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccVideoCallRejectedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccMonitorListChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccCallIdChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccNewConferenceCallEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccConferenceCallStateChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccConferenceCallRemovedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccCallRemovedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccCdrListChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccVoicemailListChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccFaxListChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccFileTransmitEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccFileReceiveRequestEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccNewFaxEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccFaxStateChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccFaxRemovedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccRedirectionsChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccMessageWaitingIndicationInfoEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccFunctionKeysChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccFunctionKeyStateEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccGetRedirectionsForKeyAsyncEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccGetCallInfoForKeyAsyncEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccChatMessageEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccChatSessionEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccWavePlaybackStateEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccClientSettingsChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccRedialListChangedEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccNewConferenceEvent))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UccConferenceRemovedEvent))]
    public class UccEventBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OutlookConnector.UccServiceReference.UccEventTypeFilter EventFilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OutlookConnector.UccServiceReference.UccEventType EventTypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OutlookConnector.UccServiceReference.UccEventTypeFilter EventFilter {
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OutlookConnector.UccServiceReference.UccEventType EventType {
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
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccSearchFunctionKeyAsyncEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public class UccSearchFunctionKeyAsyncEvent : OutlookConnector.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OutlookConnector.UccServiceReference.UccFunctionKeySearchResult SearchResultField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OutlookConnector.UccServiceReference.UccFunctionKeySearchResult SearchResult {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccLineConfigChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public class UccLineConfigChangedEvent : OutlookConnector.UccServiceReference.UccEventBase {
        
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
        private OutlookConnector.UccServiceReference.UccLineConfigNumberRange[] NumberRangesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PublicAccessPrefixField;
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OutlookConnector.UccServiceReference.UccLineConfigNumberRange[] NumberRanges {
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
        
        /// <remarks/>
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
}
