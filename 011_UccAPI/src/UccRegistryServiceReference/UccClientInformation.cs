namespace UccAPI.UccRegistryServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccClientInformation", Namespace="http://schemas.datacontract.org/2004/07/UccApiRegistryService")]
    [System.SerializableAttribute()]
    public class UccClientInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NamedPipeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PermanentLineIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimeStampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WindowsUserNameField;
        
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
        public int Index {
            get {
                return this.IndexField;
            }
            set {
                if ((this.IndexField.Equals(value) != true)) {
                    this.IndexField = value;
                    this.RaisePropertyChanged("Index");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NamedPipe {
            get {
                return this.NamedPipeField;
            }
            set {
                if ((object.ReferenceEquals(this.NamedPipeField, value) != true)) {
                    this.NamedPipeField = value;
                    this.RaisePropertyChanged("NamedPipe");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PermanentLineId {
            get {
                return this.PermanentLineIdField;
            }
            set {
                if ((this.PermanentLineIdField.Equals(value) != true)) {
                    this.PermanentLineIdField = value;
                    this.RaisePropertyChanged("PermanentLineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TimeStamp {
            get {
                return this.TimeStampField;
            }
            set {
                if ((this.TimeStampField.Equals(value) != true)) {
                    this.TimeStampField = value;
                    this.RaisePropertyChanged("TimeStamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WindowsUserName {
            get {
                return this.WindowsUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.WindowsUserNameField, value) != true)) {
                    this.WindowsUserNameField = value;
                    this.RaisePropertyChanged("WindowsUserName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
