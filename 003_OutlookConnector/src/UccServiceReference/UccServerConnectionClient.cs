namespace OutlookConnector.UccServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UccServerConnectionClient : System.ServiceModel.DuplexClientBase<OutlookConnector.UccServiceReference.UccServerConnection>, OutlookConnector.UccServiceReference.UccServerConnection {
        
        public UccServerConnectionClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public UccServerConnectionClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public void RegisterCallback(int filter) {
            base.Channel.RegisterCallback(filter);
        }
        
        public void UnRegisterCallback() {
            base.Channel.UnRegisterCallback();
        }
        
        public bool IsCallbackRegistered() {
            return base.Channel.IsCallbackRegistered();
        }
        
        public OutlookConnector.UccServiceReference.UccServerConnectionState ConnectionState() {
            return base.Channel.ConnectionState();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class UccCallRequestsClient : System.ServiceModel.ClientBase<OutlookConnector.UccServiceReference.UccCallRequests>, OutlookConnector.UccServiceReference.UccCallRequests {
        
        public UccCallRequestsClient() {
        }
        
        public UccCallRequestsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string[] GetCallIds() {
            return base.Channel.GetCallIds();
        }
        
        public OutlookConnector.UccServiceReference.UccCall GetCallState(string uciCallId) {
            return base.Channel.GetCallState(uciCallId);
        }
        
        public string PlaceCallWithPhone(string calledAddress, string phoneId, string callId) {
            return base.Channel.PlaceCallWithPhone(calledAddress, phoneId, callId);
        }
        
        public string PlaceCallWithNumber(string calledAddress, string originatingNumber, string uciCallId) {
            return base.Channel.PlaceCallWithNumber(calledAddress, originatingNumber, uciCallId);
        }
        
        public void HangupCall(string uciCallId) {
            base.Channel.HangupCall(uciCallId);
        }
        
        public void Hold(string uciCallId) {
            base.Channel.Hold(uciCallId);
        }
        
        public void Resume(string uciCallId, string phoneId) {
            base.Channel.Resume(uciCallId, phoneId);
        }
        
        public void Conference(string[] uciCallIds, string phoneId) {
            base.Channel.Conference(uciCallIds, phoneId);
        }
        
        public void Forward(string uciCallId, string destination) {
            base.Channel.Forward(uciCallId, destination);
        }
        
        public void Transfer(string uciCallIdActive, string uciCallIdOnHold) {
            base.Channel.Transfer(uciCallIdActive, uciCallIdOnHold);
        }
        
        public void SwitchPhone(string uciCallId) {
            base.Channel.SwitchPhone(uciCallId);
        }
        
        public void Monitor(string uciCallId) {
            base.Channel.Monitor(uciCallId);
        }
        
        public void ParkAndOrbit(string uciCallId, string parkAndOrbitNumber, string phoneId) {
            base.Channel.ParkAndOrbit(uciCallId, parkAndOrbitNumber, phoneId);
        }
        
        public void CallVoicemailBox(string phoneId) {
            base.Channel.CallVoicemailBox(phoneId);
        }
        
        public void GrabVoicemailBoxCallerWithPhone(string uciCallId, string phoneId) {
            base.Channel.GrabVoicemailBoxCallerWithPhone(uciCallId, phoneId);
        }
        
        public void TransferToVoicemailBox(string uciCallId, string mailboxId) {
            base.Channel.TransferToVoicemailBox(uciCallId, mailboxId);
        }
        
        public void GetCurrentMessageWaitingState() {
            base.Channel.GetCurrentMessageWaitingState();
        }
        
        public void PlayDtmf(string uciCallId, string dtmfDigits) {
            base.Channel.PlayDtmf(uciCallId, dtmfDigits);
        }
        
        public System.Drawing.Image GetImageOfHash(string avatarHash) {
            return base.Channel.GetImageOfHash(avatarHash);
        }
        
        public string PlaceConsultationCallWithPhone(string destination, string phoneId, string requestedCallId, string uciCallId) {
            return base.Channel.PlaceConsultationCallWithPhone(destination, phoneId, requestedCallId, uciCallId);
        }
        
        public void TransferConsultationCall(string str) {
            base.Channel.TransferConsultationCall(str);
        }
        
        public void TransferToConferenceConsultationCall(string str) {
            base.Channel.TransferToConferenceConsultationCall(str);
        }
    }
}
