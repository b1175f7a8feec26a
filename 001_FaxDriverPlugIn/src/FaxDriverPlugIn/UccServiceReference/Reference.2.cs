namespace FaxDriverPlugIn.UccServiceReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccConferenceCall", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public struct UccConferenceCall : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AvatarHashField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccCallState CallStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EnteredTimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAdminField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ListeningField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MutedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PeerJabberIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoomIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartedTimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TalkingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UciCallIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WantToSpeakField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <remarks/>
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
        public string AvatarHash {
            get {
                return this.AvatarHashField;
            }
            set {
                if ((object.ReferenceEquals(this.AvatarHashField, value) != true)) {
                    this.AvatarHashField = value;
                    this.RaisePropertyChanged("AvatarHash");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccCallState CallState {
            get {
                return this.CallStateField;
            }
            set {
                if ((this.CallStateField.Equals(value) != true)) {
                    this.CallStateField = value;
                    this.RaisePropertyChanged("CallState");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EnteredTimestamp {
            get {
                return this.EnteredTimestampField;
            }
            set {
                if ((this.EnteredTimestampField.Equals(value) != true)) {
                    this.EnteredTimestampField = value;
                    this.RaisePropertyChanged("EnteredTimestamp");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAdmin {
            get {
                return this.IsAdminField;
            }
            set {
                if ((this.IsAdminField.Equals(value) != true)) {
                    this.IsAdminField = value;
                    this.RaisePropertyChanged("IsAdmin");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Listening {
            get {
                return this.ListeningField;
            }
            set {
                if ((this.ListeningField.Equals(value) != true)) {
                    this.ListeningField = value;
                    this.RaisePropertyChanged("Listening");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Muted {
            get {
                return this.MutedField;
            }
            set {
                if ((this.MutedField.Equals(value) != true)) {
                    this.MutedField = value;
                    this.RaisePropertyChanged("Muted");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberField, value) != true)) {
                    this.NumberField = value;
                    this.RaisePropertyChanged("Number");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PeerJabberId {
            get {
                return this.PeerJabberIdField;
            }
            set {
                if ((object.ReferenceEquals(this.PeerJabberIdField, value) != true)) {
                    this.PeerJabberIdField = value;
                    this.RaisePropertyChanged("PeerJabberId");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartedTimestamp {
            get {
                return this.StartedTimestampField;
            }
            set {
                if ((this.StartedTimestampField.Equals(value) != true)) {
                    this.StartedTimestampField = value;
                    this.RaisePropertyChanged("StartedTimestamp");
                }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Talking {
            get {
                return this.TalkingField;
            }
            set {
                if ((this.TalkingField.Equals(value) != true)) {
                    this.TalkingField = value;
                    this.RaisePropertyChanged("Talking");
                }
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WantToSpeak {
            get {
                return this.WantToSpeakField;
            }
            set {
                if ((this.WantToSpeakField.Equals(value) != true)) {
                    this.WantToSpeakField = value;
                    this.RaisePropertyChanged("WantToSpeak");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="UccFax", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [global::System.SerializableAttribute()]
    public class UccFax : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CalledNumberField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SentPagesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccFaxState StateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.DateTime TimestampField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TotalPagesField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CalledNumber {
            get {
                return this.CalledNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CalledNumberField, value) != true)) {
                    this.CalledNumberField = value;
                    this.RaisePropertyChanged("CalledNumber");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int SentPages {
            get {
                return this.SentPagesField;
            }
            set {
                if ((this.SentPagesField.Equals(value) != true)) {
                    this.SentPagesField = value;
                    this.RaisePropertyChanged("SentPages");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccFaxState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                if ((this.TimestampField.Equals(value) != true)) {
                    this.TimestampField = value;
                    this.RaisePropertyChanged("Timestamp");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalPages {
            get {
                return this.TotalPagesField;
            }
            set {
                if ((this.TotalPagesField.Equals(value) != true)) {
                    this.TotalPagesField = value;
                    this.RaisePropertyChanged("TotalPages");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="UccRedirectSetting", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [global::System.SerializableAttribute()]
    public class UccRedirectSetting : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CalledNumberField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CalledNumberIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinationField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccRedirectSettingDestinationType DestinationTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsEnabledField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGroupRedirectField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastDestinationMailboxField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastDestinationNumberField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccMailbox[] MailboxesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccRedirectSettingType RedirectTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TimeoutField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CalledNumber {
            get {
                return this.CalledNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CalledNumberField, value) != true)) {
                    this.CalledNumberField = value;
                    this.RaisePropertyChanged("CalledNumber");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CalledNumberId {
            get {
                return this.CalledNumberIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CalledNumberIdField, value) != true)) {
                    this.CalledNumberIdField = value;
                    this.RaisePropertyChanged("CalledNumberId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Destination {
            get {
                return this.DestinationField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinationField, value) != true)) {
                    this.DestinationField = value;
                    this.RaisePropertyChanged("Destination");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccRedirectSettingDestinationType DestinationType {
            get {
                return this.DestinationTypeField;
            }
            set {
                if ((this.DestinationTypeField.Equals(value) != true)) {
                    this.DestinationTypeField = value;
                    this.RaisePropertyChanged("DestinationType");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupIdField, value) != true)) {
                    this.GroupIdField = value;
                    this.RaisePropertyChanged("GroupId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                if ((this.IsEnabledField.Equals(value) != true)) {
                    this.IsEnabledField = value;
                    this.RaisePropertyChanged("IsEnabled");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGroupRedirect {
            get {
                return this.IsGroupRedirectField;
            }
            set {
                if ((this.IsGroupRedirectField.Equals(value) != true)) {
                    this.IsGroupRedirectField = value;
                    this.RaisePropertyChanged("IsGroupRedirect");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastDestinationMailbox {
            get {
                return this.LastDestinationMailboxField;
            }
            set {
                if ((object.ReferenceEquals(this.LastDestinationMailboxField, value) != true)) {
                    this.LastDestinationMailboxField = value;
                    this.RaisePropertyChanged("LastDestinationMailbox");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastDestinationNumber {
            get {
                return this.LastDestinationNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.LastDestinationNumberField, value) != true)) {
                    this.LastDestinationNumberField = value;
                    this.RaisePropertyChanged("LastDestinationNumber");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccMailbox[] Mailboxes {
            get {
                return this.MailboxesField;
            }
            set {
                if ((object.ReferenceEquals(this.MailboxesField, value) != true)) {
                    this.MailboxesField = value;
                    this.RaisePropertyChanged("Mailboxes");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccRedirectSettingType RedirectType {
            get {
                return this.RedirectTypeField;
            }
            set {
                if ((this.RedirectTypeField.Equals(value) != true)) {
                    this.RedirectTypeField = value;
                    this.RaisePropertyChanged("RedirectType");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Timeout {
            get {
                return this.TimeoutField;
            }
            set {
                if ((this.TimeoutField.Equals(value) != true)) {
                    this.TimeoutField = value;
                    this.RaisePropertyChanged("Timeout");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="UccMailbox", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [global::System.SerializableAttribute()]
    public struct UccMailbox : global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MailboxIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MailboxNameField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MailboxId {
            get {
                return this.MailboxIdField;
            }
            set {
                if ((object.ReferenceEquals(this.MailboxIdField, value) != true)) {
                    this.MailboxIdField = value;
                    this.RaisePropertyChanged("MailboxId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MailboxName {
            get {
                return this.MailboxNameField;
            }
            set {
                if ((object.ReferenceEquals(this.MailboxNameField, value) != true)) {
                    this.MailboxNameField = value;
                    this.RaisePropertyChanged("MailboxName");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
        }
        
        private void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="UccCallInfo", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [global::System.SerializableAttribute()]
    public class UccCallInfo : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DurationField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.DateTime StartTimeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccCallInfoState StateField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Duration {
            get {
                return this.DurationField;
            }
            set {
                if ((this.DurationField.Equals(value) != true)) {
                    this.DurationField = value;
                    this.RaisePropertyChanged("Duration");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Number {
            get {
                return this.NumberField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberField, value) != true)) {
                    this.NumberField = value;
                    this.RaisePropertyChanged("Number");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                if ((this.StartTimeField.Equals(value) != true)) {
                    this.StartTimeField = value;
                    this.RaisePropertyChanged("StartTime");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccCallInfoState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="UccChatMessage", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [global::System.SerializableAttribute()]
    public class UccChatMessage : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JabberIdPeerField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageTextField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OutboundField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PacketIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SessionIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.DateTime TimestampField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string JabberIdPeer {
            get {
                return this.JabberIdPeerField;
            }
            set {
                if ((object.ReferenceEquals(this.JabberIdPeerField, value) != true)) {
                    this.JabberIdPeerField = value;
                    this.RaisePropertyChanged("JabberIdPeer");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MessageText {
            get {
                return this.MessageTextField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageTextField, value) != true)) {
                    this.MessageTextField = value;
                    this.RaisePropertyChanged("MessageText");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PacketId {
            get {
                return this.PacketIdField;
            }
            set {
                if ((object.ReferenceEquals(this.PacketIdField, value) != true)) {
                    this.PacketIdField = value;
                    this.RaisePropertyChanged("PacketId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SessionId {
            get {
                return this.SessionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.SessionIdField, value) != true)) {
                    this.SessionIdField = value;
                    this.RaisePropertyChanged("SessionId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime Timestamp {
            get {
                return this.TimestampField;
            }
            set {
                if ((this.TimestampField.Equals(value) != true)) {
                    this.TimestampField = value;
                    this.RaisePropertyChanged("Timestamp");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Combine(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
            remove {
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent2 = PropertyChangedEvent;
                    global::System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3 = ((global::System.ComponentModel.PropertyChangedEventHandler)(global::System.Delegate.Remove(PropertyChangedEvent2, value)));
                    PropertyChangedEvent = global::System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent3, PropertyChangedEvent2);
                } while (((object)PropertyChangedEvent != (object)PropertyChangedEvent2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
