namespace OutlookConnector.UccServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccServerConnectionStateEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public class UccServerConnectionStateEvent : OutlookConnector.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OutlookConnector.UccServiceReference.UccServerConnectionState ConnectionStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SipConnectedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OutlookConnector.UccServiceReference.UccSipConnectionState SipConnectionStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UciConnectedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OutlookConnector.UccServiceReference.UccServerConnectionState ConnectionState {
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
        public OutlookConnector.UccServiceReference.UccSipConnectionState SipConnectionState {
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
