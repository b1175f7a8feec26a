namespace FaxDriverPlugIn.UccServiceReference {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UccConcerenceCallRequestsClient : System.ServiceModel.ClientBase<UccConcerenceCallRequests>, UccConcerenceCallRequests {
        
        public UccConcerenceCallRequestsClient() {
        }
        
        public UccConcerenceCallRequestsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccConcerenceCallRequestsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccConcerenceCallRequestsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccConcerenceCallRequestsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void TransferToConference(string uciRoomId, string uciCallId) {
            base.Channel.TransferToConference(uciRoomId, uciCallId);
        }
        
        public void JoinToConference(string uciRoomId, string phoneId) {
            base.Channel.JoinToConference(uciRoomId, phoneId);
        }
        
        public void MuteToConference(string uciCallId, bool mute) {
            base.Channel.MuteToConference(uciCallId, mute);
        }
        
        public void ListenToConference(string uciCallId, bool listen) {
            base.Channel.ListenToConference(uciCallId, listen);
        }
        
        public void WantToTalkToConference(string uciCallId) {
            base.Channel.WantToTalkToConference(uciCallId);
        }
        
        public void CallNumberToConference(string uciRoomId, string number) {
            base.Channel.CallNumberToConference(uciRoomId, number);
        }
        
        public void HangupConferenceCall(string uciCallId) {
            base.Channel.HangupConferenceCall(uciCallId);
        }
        
        public void LeaveConference(string uciRoomId) {
            base.Channel.LeaveConference(uciRoomId);
        }
        
        public void QuitConference(string uciRoomId) {
            base.Channel.QuitConference(uciRoomId);
        }
        
        public string[] GetAllConferences() {
            return base.Channel.GetAllConferences();
        }
        
        public UccConferenceCall[] GetAllConferenceCallsInRoom(string uciRoomId) {
            return base.Channel.GetAllConferenceCallsInRoom(uciRoomId);
        }
        
        public void AllHearInRoom(string uciRoomId) {
            base.Channel.AllHearInRoom(uciRoomId);
        }
        
        public void AllCanSpeakInRoom(string uciRoomId) {
            base.Channel.AllCanSpeakInRoom(uciRoomId);
        }
        
        public void OnlyOneCanSpeakInRoom(string uciCallId) {
            base.Channel.OnlyOneCanSpeakInRoom(uciCallId);
        }
        
        public void StartManagedConferenceById(string uciRoomId, string phoneId) {
            base.Channel.StartManagedConferenceById(uciRoomId, phoneId);
        }
    }
}
