namespace FaxDriverPlugIn.UccServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallListEntry", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccCallListEntry : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccCdrCallDirection CallDirectionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccCdrCallResult CallResultField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CalledNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallerNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan DurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InboundField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGroupCallField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OwnNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VoicemailIdField;
        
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
        public string CallDescription {
            get {
                return this.CallDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.CallDescriptionField, value) != true)) {
                    this.CallDescriptionField = value;
                    this.RaisePropertyChanged("CallDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccCdrCallDirection CallDirection {
            get {
                return this.CallDirectionField;
            }
            set {
                if ((this.CallDirectionField.Equals(value) != true)) {
                    this.CallDirectionField = value;
                    this.RaisePropertyChanged("CallDirection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccCdrCallResult CallResult {
            get {
                return this.CallResultField;
            }
            set {
                if ((this.CallResultField.Equals(value) != true)) {
                    this.CallResultField = value;
                    this.RaisePropertyChanged("CallResult");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CallerNumber {
            get {
                return this.CallerNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CallerNumberField, value) != true)) {
                    this.CallerNumberField = value;
                    this.RaisePropertyChanged("CallerNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan Duration {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true)) {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Inbound {
            get {
                return this.InboundField;
            }
            set {
                if ((this.InboundField.Equals(value) != true)) {
                    this.InboundField = value;
                    this.RaisePropertyChanged("Inbound");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGroupCall {
            get {
                return this.IsGroupCallField;
            }
            set {
                if ((this.IsGroupCallField.Equals(value) != true)) {
                    this.IsGroupCallField = value;
                    this.RaisePropertyChanged("IsGroupCall");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OwnNumber {
            get {
                return this.OwnNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.OwnNumberField, value) != true)) {
                    this.OwnNumberField = value;
                    this.RaisePropertyChanged("OwnNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber {
            get {
                return this.PhoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneNumberField, value) != true)) {
                    this.PhoneNumberField = value;
                    this.RaisePropertyChanged("PhoneNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VoicemailId {
            get {
                return this.VoicemailIdField;
            }
            set {
                if ((object.ReferenceEquals(this.VoicemailIdField, value) != true)) {
                    this.VoicemailIdField = value;
                    this.RaisePropertyChanged("VoicemailId");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccChatMessageEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccChatMessageEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccChatMessage ChatMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsErrorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMultiUserChatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowChatTabField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccChatMessage ChatMessage {
            get {
                return this.ChatMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ChatMessageField, value) != true)) {
                    this.ChatMessageField = value;
                    this.RaisePropertyChanged("ChatMessage");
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
        public bool IsError {
            get {
                return this.IsErrorField;
            }
            set {
                if ((this.IsErrorField.Equals(value) != true)) {
                    this.IsErrorField = value;
                    this.RaisePropertyChanged("IsError");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMultiUserChat {
            get {
                return this.IsMultiUserChatField;
            }
            set {
                if ((this.IsMultiUserChatField.Equals(value) != true)) {
                    this.IsMultiUserChatField = value;
                    this.RaisePropertyChanged("IsMultiUserChat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowChatTab {
            get {
                return this.ShowChatTabField;
            }
            set {
                if ((this.ShowChatTabField.Equals(value) != true)) {
                    this.ShowChatTabField = value;
                    this.RaisePropertyChanged("ShowChatTab");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccChatSessionEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccChatSessionEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMultiUserChatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JabberIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OutboundField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SessionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccChatSessionInfo SessionInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowChatTabField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMultiUserChat {
            get {
                return this.IsMultiUserChatField;
            }
            set {
                if ((this.IsMultiUserChatField.Equals(value) != true)) {
                    this.IsMultiUserChatField = value;
                    this.RaisePropertyChanged("IsMultiUserChat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JabberId {
            get {
                return this.JabberIdField;
            }
            set {
                if ((object.ReferenceEquals(this.JabberIdField, value) != true)) {
                    this.JabberIdField = value;
                    this.RaisePropertyChanged("JabberId");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccChatSessionInfo SessionInfo {
            get {
                return this.SessionInfoField;
            }
            set {
                if ((this.SessionInfoField.Equals(value) != true)) {
                    this.SessionInfoField = value;
                    this.RaisePropertyChanged("SessionInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowChatTab {
            get {
                return this.ShowChatTabField;
            }
            set {
                if ((this.ShowChatTabField.Equals(value) != true)) {
                    this.ShowChatTabField = value;
                    this.RaisePropertyChanged("ShowChatTab");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccClientSettingsChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccClientSettingsChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccContactInfo", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccContactInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FamilyNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HomePhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InternalPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JabberIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JobTitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MobilePhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Phone2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StreetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ZipCodeField;
        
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
        public string City {
            get {
                return this.CityField;
            }
            set {
                if ((object.ReferenceEquals(this.CityField, value) != true)) {
                    this.CityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Company {
            get {
                return this.CompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyField, value) != true)) {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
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
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FamilyName {
            get {
                return this.FamilyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FamilyNameField, value) != true)) {
                    this.FamilyNameField = value;
                    this.RaisePropertyChanged("FamilyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fax {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true)) {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HomePhone {
            get {
                return this.HomePhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.HomePhoneField, value) != true)) {
                    this.HomePhoneField = value;
                    this.RaisePropertyChanged("HomePhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InternalPhone {
            get {
                return this.InternalPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.InternalPhoneField, value) != true)) {
                    this.InternalPhoneField = value;
                    this.RaisePropertyChanged("InternalPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JabberId {
            get {
                return this.JabberIdField;
            }
            set {
                if ((object.ReferenceEquals(this.JabberIdField, value) != true)) {
                    this.JabberIdField = value;
                    this.RaisePropertyChanged("JabberId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JobTitle {
            get {
                return this.JobTitleField;
            }
            set {
                if ((object.ReferenceEquals(this.JobTitleField, value) != true)) {
                    this.JobTitleField = value;
                    this.RaisePropertyChanged("JobTitle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MobilePhone {
            get {
                return this.MobilePhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.MobilePhoneField, value) != true)) {
                    this.MobilePhoneField = value;
                    this.RaisePropertyChanged("MobilePhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone {
            get {
                return this.PhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneField, value) != true)) {
                    this.PhoneField = value;
                    this.RaisePropertyChanged("Phone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone2 {
            get {
                return this.Phone2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Phone2Field, value) != true)) {
                    this.Phone2Field = value;
                    this.RaisePropertyChanged("Phone2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Street {
            get {
                return this.StreetField;
            }
            set {
                if ((object.ReferenceEquals(this.StreetField, value) != true)) {
                    this.StreetField = value;
                    this.RaisePropertyChanged("Street");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZipCode {
            get {
                return this.ZipCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ZipCodeField, value) != true)) {
                    this.ZipCodeField = value;
                    this.RaisePropertyChanged("ZipCode");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFaxListEntry", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccFaxListEntry : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CalledNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallerNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccFaxFolder FaxFolderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGroupFaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsIncomingFaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsPartialFaxField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ReceptionTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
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
        public string CallDescription {
            get {
                return this.CallDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.CallDescriptionField, value) != true)) {
                    this.CallDescriptionField = value;
                    this.RaisePropertyChanged("CallDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CallerNumber {
            get {
                return this.CallerNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CallerNumberField, value) != true)) {
                    this.CallerNumberField = value;
                    this.RaisePropertyChanged("CallerNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccFaxFolder FaxFolder {
            get {
                return this.FaxFolderField;
            }
            set {
                if ((this.FaxFolderField.Equals(value) != true)) {
                    this.FaxFolderField = value;
                    this.RaisePropertyChanged("FaxFolder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true)) {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGroupFax {
            get {
                return this.IsGroupFaxField;
            }
            set {
                if ((this.IsGroupFaxField.Equals(value) != true)) {
                    this.IsGroupFaxField = value;
                    this.RaisePropertyChanged("IsGroupFax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIncomingFax {
            get {
                return this.IsIncomingFaxField;
            }
            set {
                if ((this.IsIncomingFaxField.Equals(value) != true)) {
                    this.IsIncomingFaxField = value;
                    this.RaisePropertyChanged("IsIncomingFax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPartialFax {
            get {
                return this.IsPartialFaxField;
            }
            set {
                if ((this.IsPartialFaxField.Equals(value) != true)) {
                    this.IsPartialFaxField = value;
                    this.RaisePropertyChanged("IsPartialFax");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber {
            get {
                return this.PhoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneNumberField, value) != true)) {
                    this.PhoneNumberField = value;
                    this.RaisePropertyChanged("PhoneNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ReceptionTime {
            get {
                return this.ReceptionTimeField;
            }
            set {
                if ((this.ReceptionTimeField.Equals(value) != true)) {
                    this.ReceptionTimeField = value;
                    this.RaisePropertyChanged("ReceptionTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFunctionKey", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccFunctionKey : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Drawing.Image AvatarField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HomePhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ImageHashField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InternalPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JabberIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccFunctionKeyType KeyTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MobilePhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Phone2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PositionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccFunctionKeyState StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccUserState UserStateField;
        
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
        public System.Drawing.Image Avatar {
            get {
                return this.AvatarField;
            }
            set {
                if ((object.ReferenceEquals(this.AvatarField, value) != true)) {
                    this.AvatarField = value;
                    this.RaisePropertyChanged("Avatar");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HomePhone {
            get {
                return this.HomePhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.HomePhoneField, value) != true)) {
                    this.HomePhoneField = value;
                    this.RaisePropertyChanged("HomePhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageHash {
            get {
                return this.ImageHashField;
            }
            set {
                if ((object.ReferenceEquals(this.ImageHashField, value) != true)) {
                    this.ImageHashField = value;
                    this.RaisePropertyChanged("ImageHash");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InternalPhone {
            get {
                return this.InternalPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.InternalPhoneField, value) != true)) {
                    this.InternalPhoneField = value;
                    this.RaisePropertyChanged("InternalPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JabberId {
            get {
                return this.JabberIdField;
            }
            set {
                if ((object.ReferenceEquals(this.JabberIdField, value) != true)) {
                    this.JabberIdField = value;
                    this.RaisePropertyChanged("JabberId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccFunctionKeyType KeyType {
            get {
                return this.KeyTypeField;
            }
            set {
                if ((this.KeyTypeField.Equals(value) != true)) {
                    this.KeyTypeField = value;
                    this.RaisePropertyChanged("KeyType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MobilePhone {
            get {
                return this.MobilePhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.MobilePhoneField, value) != true)) {
                    this.MobilePhoneField = value;
                    this.RaisePropertyChanged("MobilePhone");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone {
            get {
                return this.PhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneField, value) != true)) {
                    this.PhoneField = value;
                    this.RaisePropertyChanged("Phone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone2 {
            get {
                return this.Phone2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Phone2Field, value) != true)) {
                    this.Phone2Field = value;
                    this.RaisePropertyChanged("Phone2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Position {
            get {
                return this.PositionField;
            }
            set {
                if ((this.PositionField.Equals(value) != true)) {
                    this.PositionField = value;
                    this.RaisePropertyChanged("Position");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccFunctionKeyState State {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccUserState UserState {
            get {
                return this.UserStateField;
            }
            set {
                if ((object.ReferenceEquals(this.UserStateField, value) != true)) {
                    this.UserStateField = value;
                    this.RaisePropertyChanged("UserState");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFunctionKeySearchResult", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccFunctionKeySearchResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccFunctionKey[] FunctionKeysField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchTermField;
        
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
        public FaxDriverPlugIn.UccServiceReference.UccFunctionKey[] FunctionKeys {
            get {
                return this.FunctionKeysField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionKeysField, value) != true)) {
                    this.FunctionKeysField = value;
                    this.RaisePropertyChanged("FunctionKeys");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchId {
            get {
                return this.SearchIdField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchIdField, value) != true)) {
                    this.SearchIdField = value;
                    this.RaisePropertyChanged("SearchId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchTerm {
            get {
                return this.SearchTermField;
            }
            set {
                if ((object.ReferenceEquals(this.SearchTermField, value) != true)) {
                    this.SearchTermField = value;
                    this.RaisePropertyChanged("SearchTerm");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFunctionKeyStateEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccFunctionKeyStateEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccFunctionKey FunctionKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccFunctionKey FunctionKey {
            get {
                return this.FunctionKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionKeyField, value) != true)) {
                    this.FunctionKeyField = value;
                    this.RaisePropertyChanged("FunctionKey");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccFunctionKeysChangedEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccFunctionKeysChangedEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccFunctionKey[] FunctionKeysField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccFunctionKey[] FunctionKeys {
            get {
                return this.FunctionKeysField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionKeysField, value) != true)) {
                    this.FunctionKeysField = value;
                    this.RaisePropertyChanged("FunctionKeys");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccGetCallInfoForKeyAsyncEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccGetCallInfoForKeyAsyncEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccCallInfo[] CallInfosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FunctionKeyIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccCallInfo[] CallInfos {
            get {
                return this.CallInfosField;
            }
            set {
                if ((object.ReferenceEquals(this.CallInfosField, value) != true)) {
                    this.CallInfosField = value;
                    this.RaisePropertyChanged("CallInfos");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FunctionKeyId {
            get {
                return this.FunctionKeyIdField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionKeyIdField, value) != true)) {
                    this.FunctionKeyIdField = value;
                    this.RaisePropertyChanged("FunctionKeyId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccGetRedirectionsForKeyAsyncEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccGetRedirectionsForKeyAsyncEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FunctionKeyIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccRedirectSetting[] RedirectionsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FunctionKeyId {
            get {
                return this.FunctionKeyIdField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionKeyIdField, value) != true)) {
                    this.FunctionKeyIdField = value;
                    this.RaisePropertyChanged("FunctionKeyId");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="UccGroupSetting", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccGroupSetting : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccMonitorListEntry", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccMonitorListEntry : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallbackNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CalledNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallerNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CdrIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan DurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime EndTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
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
        public string CallbackNumber {
            get {
                return this.CallbackNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CallbackNumberField, value) != true)) {
                    this.CallbackNumberField = value;
                    this.RaisePropertyChanged("CallbackNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CallerNumber {
            get {
                return this.CallerNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CallerNumberField, value) != true)) {
                    this.CallerNumberField = value;
                    this.RaisePropertyChanged("CallerNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CdrId {
            get {
                return this.CdrIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CdrIdField, value) != true)) {
                    this.CdrIdField = value;
                    this.RaisePropertyChanged("CdrId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan Duration {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndTime {
            get {
                return this.EndTimeField;
            }
            set {
                if ((this.EndTimeField.Equals(value) != true)) {
                    this.EndTimeField = value;
                    this.RaisePropertyChanged("EndTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true)) {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber {
            get {
                return this.PhoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneNumberField, value) != true)) {
                    this.PhoneNumberField = value;
                    this.RaisePropertyChanged("PhoneNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccRedialInfo", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccRedialInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneNumberField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber {
            get {
                return this.PhoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneNumberField, value) != true)) {
                    this.PhoneNumberField = value;
                    this.RaisePropertyChanged("PhoneNumber");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccUserState", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccUserState : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AvatarHashField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccXmppPresenceState ChatPresenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ChatPresenceMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DoNotDisturbField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RedirectAlwaysField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccTelephonyUserState TelephonyStateField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccXmppPresenceState ChatPresence {
            get {
                return this.ChatPresenceField;
            }
            set {
                if ((this.ChatPresenceField.Equals(value) != true)) {
                    this.ChatPresenceField = value;
                    this.RaisePropertyChanged("ChatPresence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ChatPresenceMessage {
            get {
                return this.ChatPresenceMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ChatPresenceMessageField, value) != true)) {
                    this.ChatPresenceMessageField = value;
                    this.RaisePropertyChanged("ChatPresenceMessage");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccTelephonyUserState TelephonyState {
            get {
                return this.TelephonyStateField;
            }
            set {
                if ((this.TelephonyStateField.Equals(value) != true)) {
                    this.TelephonyStateField = value;
                    this.RaisePropertyChanged("TelephonyState");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccVoicemailListEntry", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccVoicemailListEntry : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CalledNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallerNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CdrIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan DurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGroupCallField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MailboxIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MailboxNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PhoneNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccVoicemailFolder VoicemailFolderField;
        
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
        public string CallDescription {
            get {
                return this.CallDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.CallDescriptionField, value) != true)) {
                    this.CallDescriptionField = value;
                    this.RaisePropertyChanged("CallDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CallerNumber {
            get {
                return this.CallerNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CallerNumberField, value) != true)) {
                    this.CallerNumberField = value;
                    this.RaisePropertyChanged("CallerNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CdrId {
            get {
                return this.CdrIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CdrIdField, value) != true)) {
                    this.CdrIdField = value;
                    this.RaisePropertyChanged("CdrId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan Duration {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true)) {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGroupCall {
            get {
                return this.IsGroupCallField;
            }
            set {
                if ((this.IsGroupCallField.Equals(value) != true)) {
                    this.IsGroupCallField = value;
                    this.RaisePropertyChanged("IsGroupCall");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber {
            get {
                return this.PhoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneNumberField, value) != true)) {
                    this.PhoneNumberField = value;
                    this.RaisePropertyChanged("PhoneNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccVoicemailFolder VoicemailFolder {
            get {
                return this.VoicemailFolderField;
            }
            set {
                if ((this.VoicemailFolderField.Equals(value) != true)) {
                    this.VoicemailFolderField = value;
                    this.RaisePropertyChanged("VoicemailFolder");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccWavePlaybackStateEvent", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial class UccWavePlaybackStateEvent : FaxDriverPlugIn.UccServiceReference.UccEventBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan CurrentTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EntryIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccRecordingFileType FileTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FaxDriverPlugIn.UccServiceReference.UccWavePlaybackState StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.TimeSpan TotalTimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan CurrentTime {
            get {
                return this.CurrentTimeField;
            }
            set {
                if ((this.CurrentTimeField.Equals(value) != true)) {
                    this.CurrentTimeField = value;
                    this.RaisePropertyChanged("CurrentTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntryId {
            get {
                return this.EntryIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EntryIdField, value) != true)) {
                    this.EntryIdField = value;
                    this.RaisePropertyChanged("EntryId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccRecordingFileType FileType {
            get {
                return this.FileTypeField;
            }
            set {
                if ((this.FileTypeField.Equals(value) != true)) {
                    this.FileTypeField = value;
                    this.RaisePropertyChanged("FileType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FaxDriverPlugIn.UccServiceReference.UccWavePlaybackState State {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan TotalTime {
            get {
                return this.TotalTimeField;
            }
            set {
                if ((this.TotalTimeField.Equals(value) != true)) {
                    this.TotalTimeField = value;
                    this.RaisePropertyChanged("TotalTime");
                }
            }
        }
    }
}
