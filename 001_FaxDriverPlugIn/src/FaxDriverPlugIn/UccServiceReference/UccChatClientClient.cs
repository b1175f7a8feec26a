namespace FaxDriverPlugIn.UccServiceReference {
    using System.ServiceModel;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UccChatClientClient : System.ServiceModel.ClientBase<UccChatClient>, UccChatClient {
        
        public UccChatClientClient() {
        }
        
        public UccChatClientClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccChatClientClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccChatClientClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccChatClientClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string CreateChatSession(string jabberId, bool showChatTab) {
            return base.Channel.CreateChatSession(jabberId, showChatTab);
        }
        
        public string CreateMultiUserChatSession() {
            return base.Channel.CreateMultiUserChatSession();
        }
        
        public void LeaveChatSession(string sessionId) {
            base.Channel.LeaveChatSession(sessionId);
        }
        
        public void InviteToMultiUserChat(string sessionId, string jabberId) {
            base.Channel.InviteToMultiUserChat(sessionId, jabberId);
        }
        
        public string SendMessage(string sessionId, string messageText, bool showChatTab) {
            return base.Channel.SendMessage(sessionId, messageText, showChatTab);
        }
        
        public void SendTypingNotification(string sessionId, bool typing) {
            base.Channel.SendTypingNotification(sessionId, typing);
        }
        
        public UccChatMessage[] GetMessages(string sessionId) {
            return base.Channel.GetMessages(sessionId);
        }
        
        public string GeSessionName(string sessionId) {
            return base.Channel.GeSessionName(sessionId);
        }
        
        public string GetJabberIdForSession(string sessionId) {
            return base.Channel.GetJabberIdForSession(sessionId);
        }
        
        public void SendFile(string jabberId, string filePath) {
            base.Channel.SendFile(jabberId, filePath);
        }
        
        public void AcceptFile(string streamID) {
            base.Channel.AcceptFile(streamID);
        }
        
        public void RejectFile(string streamID) {
            base.Channel.RejectFile(streamID);
        }
    }
}
