namespace FaxDriverPlugIn.UccServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCall", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    [System.SerializableAttribute()]
    public partial struct UccCall : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AsteriskCauseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AvatarHashField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CallReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UccCallState CallStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CalledNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CalledNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallerNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConferenceRoomIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ConnectedTimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DoorlineCamUrlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DoorlineDtmfCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DoorlineImageProviderIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UccForwardType ForwardTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForwarderNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForwarderNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForwarderNumberCanonicalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForwarderNumberTapiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForwarderNumberWithoutOwnCountryCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForwarderNumberWithoutPublicAccessPrefixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FriendlyCallStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int HWndPeerVideoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasLocalChannelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsBusyAndCcbsPossibleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCallerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCcbsCallField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsConferenceAdminField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsConsultationCallField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGroupCallField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsOrWasConferenceCallField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReceivingVideoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRecordOwnerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRecordedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRecorderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRingingOnLocalSipPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTransmittingVideoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PeerJabberIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PeerNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PeerNumberCanonicalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PeerNumberTapiField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PeerNumberWithoutOwnCountryCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PeerNumberWithoutPublicAccessPrefixField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PeerVideoHeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PeerVideoWidthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenceCallForConsultationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UciCallIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VideoCaptureDeviceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool WasConnectedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AsteriskCause {
            get {
                return this.AsteriskCauseField;
            }
            set {
                if ((this.AsteriskCauseField.Equals(value) != true)) {
                    this.AsteriskCauseField = value;
                    this.RaisePropertyChanged("AsteriskCause");
                }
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
        public int CallReason {
            get {
                return this.CallReasonField;
            }
            set {
                if ((this.CallReasonField.Equals(value) != true)) {
                    this.CallReasonField = value;
                    this.RaisePropertyChanged("CallReason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UccCallState CallState {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CalledName {
            get {
                return this.CalledNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CalledNameField, value) != true)) {
                    this.CalledNameField = value;
                    this.RaisePropertyChanged("CalledName");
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
        public string CallerName {
            get {
                return this.CallerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CallerNameField, value) != true)) {
                    this.CallerNameField = value;
                    this.RaisePropertyChanged("CallerName");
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
        public string ConferenceRoomId {
            get {
                return this.ConferenceRoomIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ConferenceRoomIdField, value) != true)) {
                    this.ConferenceRoomIdField = value;
                    this.RaisePropertyChanged("ConferenceRoomId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ConnectedTimestamp {
            get {
                return this.ConnectedTimestampField;
            }
            set {
                if ((this.ConnectedTimestampField.Equals(value) != true)) {
                    this.ConnectedTimestampField = value;
                    this.RaisePropertyChanged("ConnectedTimestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DoorlineCamUrl {
            get {
                return this.DoorlineCamUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.DoorlineCamUrlField, value) != true)) {
                    this.DoorlineCamUrlField = value;
                    this.RaisePropertyChanged("DoorlineCamUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DoorlineDtmfCode {
            get {
                return this.DoorlineDtmfCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.DoorlineDtmfCodeField, value) != true)) {
                    this.DoorlineDtmfCodeField = value;
                    this.RaisePropertyChanged("DoorlineDtmfCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DoorlineImageProviderId {
            get {
                return this.DoorlineImageProviderIdField;
            }
            set {
                if ((this.DoorlineImageProviderIdField.Equals(value) != true)) {
                    this.DoorlineImageProviderIdField = value;
                    this.RaisePropertyChanged("DoorlineImageProviderId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UccForwardType ForwardType {
            get {
                return this.ForwardTypeField;
            }
            set {
                if ((this.ForwardTypeField.Equals(value) != true)) {
                    this.ForwardTypeField = value;
                    this.RaisePropertyChanged("ForwardType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForwarderName {
            get {
                return this.ForwarderNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ForwarderNameField, value) != true)) {
                    this.ForwarderNameField = value;
                    this.RaisePropertyChanged("ForwarderName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForwarderNumber {
            get {
                return this.ForwarderNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ForwarderNumberField, value) != true)) {
                    this.ForwarderNumberField = value;
                    this.RaisePropertyChanged("ForwarderNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForwarderNumberCanonical {
            get {
                return this.ForwarderNumberCanonicalField;
            }
            set {
                if ((object.ReferenceEquals(this.ForwarderNumberCanonicalField, value) != true)) {
                    this.ForwarderNumberCanonicalField = value;
                    this.RaisePropertyChanged("ForwarderNumberCanonical");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForwarderNumberTapi {
            get {
                return this.ForwarderNumberTapiField;
            }
            set {
                if ((object.ReferenceEquals(this.ForwarderNumberTapiField, value) != true)) {
                    this.ForwarderNumberTapiField = value;
                    this.RaisePropertyChanged("ForwarderNumberTapi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForwarderNumberWithoutOwnCountryCode {
            get {
                return this.ForwarderNumberWithoutOwnCountryCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ForwarderNumberWithoutOwnCountryCodeField, value) != true)) {
                    this.ForwarderNumberWithoutOwnCountryCodeField = value;
                    this.RaisePropertyChanged("ForwarderNumberWithoutOwnCountryCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForwarderNumberWithoutPublicAccessPrefix {
            get {
                return this.ForwarderNumberWithoutPublicAccessPrefixField;
            }
            set {
                if ((object.ReferenceEquals(this.ForwarderNumberWithoutPublicAccessPrefixField, value) != true)) {
                    this.ForwarderNumberWithoutPublicAccessPrefixField = value;
                    this.RaisePropertyChanged("ForwarderNumberWithoutPublicAccessPrefix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FriendlyCallState {
            get {
                return this.FriendlyCallStateField;
            }
            set {
                if ((object.ReferenceEquals(this.FriendlyCallStateField, value) != true)) {
                    this.FriendlyCallStateField = value;
                    this.RaisePropertyChanged("FriendlyCallState");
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
        public int HWndPeerVideo {
            get {
                return this.HWndPeerVideoField;
            }
            set {
                if ((this.HWndPeerVideoField.Equals(value) != true)) {
                    this.HWndPeerVideoField = value;
                    this.RaisePropertyChanged("HWndPeerVideo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasLocalChannel {
            get {
                return this.HasLocalChannelField;
            }
            set {
                if ((this.HasLocalChannelField.Equals(value) != true)) {
                    this.HasLocalChannelField = value;
                    this.RaisePropertyChanged("HasLocalChannel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsBusyAndCcbsPossible {
            get {
                return this.IsBusyAndCcbsPossibleField;
            }
            set {
                if ((this.IsBusyAndCcbsPossibleField.Equals(value) != true)) {
                    this.IsBusyAndCcbsPossibleField = value;
                    this.RaisePropertyChanged("IsBusyAndCcbsPossible");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCaller {
            get {
                return this.IsCallerField;
            }
            set {
                if ((this.IsCallerField.Equals(value) != true)) {
                    this.IsCallerField = value;
                    this.RaisePropertyChanged("IsCaller");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCcbsCall {
            get {
                return this.IsCcbsCallField;
            }
            set {
                if ((this.IsCcbsCallField.Equals(value) != true)) {
                    this.IsCcbsCallField = value;
                    this.RaisePropertyChanged("IsCcbsCall");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsConferenceAdmin {
            get {
                return this.IsConferenceAdminField;
            }
            set {
                if ((this.IsConferenceAdminField.Equals(value) != true)) {
                    this.IsConferenceAdminField = value;
                    this.RaisePropertyChanged("IsConferenceAdmin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsConsultationCall {
            get {
                return this.IsConsultationCallField;
            }
            set {
                if ((this.IsConsultationCallField.Equals(value) != true)) {
                    this.IsConsultationCallField = value;
                    this.RaisePropertyChanged("IsConsultationCall");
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
        public bool IsOrWasConferenceCall {
            get {
                return this.IsOrWasConferenceCallField;
            }
            set {
                if ((this.IsOrWasConferenceCallField.Equals(value) != true)) {
                    this.IsOrWasConferenceCallField = value;
                    this.RaisePropertyChanged("IsOrWasConferenceCall");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReceivingVideo {
            get {
                return this.IsReceivingVideoField;
            }
            set {
                if ((this.IsReceivingVideoField.Equals(value) != true)) {
                    this.IsReceivingVideoField = value;
                    this.RaisePropertyChanged("IsReceivingVideo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRecordOwner {
            get {
                return this.IsRecordOwnerField;
            }
            set {
                if ((this.IsRecordOwnerField.Equals(value) != true)) {
                    this.IsRecordOwnerField = value;
                    this.RaisePropertyChanged("IsRecordOwner");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRecorded {
            get {
                return this.IsRecordedField;
            }
            set {
                if ((this.IsRecordedField.Equals(value) != true)) {
                    this.IsRecordedField = value;
                    this.RaisePropertyChanged("IsRecorded");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRecorder {
            get {
                return this.IsRecorderField;
            }
            set {
                if ((this.IsRecorderField.Equals(value) != true)) {
                    this.IsRecorderField = value;
                    this.RaisePropertyChanged("IsRecorder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRingingOnLocalSipPhone {
            get {
                return this.IsRingingOnLocalSipPhoneField;
            }
            set {
                if ((this.IsRingingOnLocalSipPhoneField.Equals(value) != true)) {
                    this.IsRingingOnLocalSipPhoneField = value;
                    this.RaisePropertyChanged("IsRingingOnLocalSipPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTransmittingVideo {
            get {
                return this.IsTransmittingVideoField;
            }
            set {
                if ((this.IsTransmittingVideoField.Equals(value) != true)) {
                    this.IsTransmittingVideoField = value;
                    this.RaisePropertyChanged("IsTransmittingVideo");
                }
            }
        }
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PeerNumber {
            get {
                return this.PeerNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PeerNumberField, value) != true)) {
                    this.PeerNumberField = value;
                    this.RaisePropertyChanged("PeerNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PeerNumberCanonical {
            get {
                return this.PeerNumberCanonicalField;
            }
            set {
                if ((object.ReferenceEquals(this.PeerNumberCanonicalField, value) != true)) {
                    this.PeerNumberCanonicalField = value;
                    this.RaisePropertyChanged("PeerNumberCanonical");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PeerNumberTapi {
            get {
                return this.PeerNumberTapiField;
            }
            set {
                if ((object.ReferenceEquals(this.PeerNumberTapiField, value) != true)) {
                    this.PeerNumberTapiField = value;
                    this.RaisePropertyChanged("PeerNumberTapi");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PeerNumberWithoutOwnCountryCode {
            get {
                return this.PeerNumberWithoutOwnCountryCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PeerNumberWithoutOwnCountryCodeField, value) != true)) {
                    this.PeerNumberWithoutOwnCountryCodeField = value;
                    this.RaisePropertyChanged("PeerNumberWithoutOwnCountryCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PeerNumberWithoutPublicAccessPrefix {
            get {
                return this.PeerNumberWithoutPublicAccessPrefixField;
            }
            set {
                if ((object.ReferenceEquals(this.PeerNumberWithoutPublicAccessPrefixField, value) != true)) {
                    this.PeerNumberWithoutPublicAccessPrefixField = value;
                    this.RaisePropertyChanged("PeerNumberWithoutPublicAccessPrefix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PeerVideoHeight {
            get {
                return this.PeerVideoHeightField;
            }
            set {
                if ((this.PeerVideoHeightField.Equals(value) != true)) {
                    this.PeerVideoHeightField = value;
                    this.RaisePropertyChanged("PeerVideoHeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PeerVideoWidth {
            get {
                return this.PeerVideoWidthField;
            }
            set {
                if ((this.PeerVideoWidthField.Equals(value) != true)) {
                    this.PeerVideoWidthField = value;
                    this.RaisePropertyChanged("PeerVideoWidth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferenceCallForConsultation {
            get {
                return this.ReferenceCallForConsultationField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferenceCallForConsultationField, value) != true)) {
                    this.ReferenceCallForConsultationField = value;
                    this.RaisePropertyChanged("ReferenceCallForConsultation");
                }
            }
        }
        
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
        public int VideoCaptureDevice {
            get {
                return this.VideoCaptureDeviceField;
            }
            set {
                if ((this.VideoCaptureDeviceField.Equals(value) != true)) {
                    this.VideoCaptureDeviceField = value;
                    this.RaisePropertyChanged("VideoCaptureDevice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WasConnected {
            get {
                return this.WasConnectedField;
            }
            set {
                if ((this.WasConnectedField.Equals(value) != true)) {
                    this.WasConnectedField = value;
                    this.RaisePropertyChanged("WasConnected");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        private void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
