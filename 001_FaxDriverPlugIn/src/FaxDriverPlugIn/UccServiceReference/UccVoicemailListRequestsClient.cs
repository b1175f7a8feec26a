namespace FaxDriverPlugIn.UccServiceReference {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UccVoicemailListRequestsClient : System.ServiceModel.ClientBase<UccVoicemailListRequests>, UccVoicemailListRequests {
        
        public UccVoicemailListRequestsClient() {
        }
        
        public UccVoicemailListRequestsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccVoicemailListRequestsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccVoicemailListRequestsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccVoicemailListRequestsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public UccVoicemailListEntry[] GetVoicemailList(System.DateTime endDate, System.DateTime startDate, string mailboxFilter, UccVoicemailFolder folder, UccVoicemailListEntryProperties orderBy, UccOrderDirection orderDirection, int startOffset, int requestCount) {
            return base.Channel.GetVoicemailList(endDate, startDate, mailboxFilter, folder, orderBy, orderDirection, startOffset, requestCount);
        }
        
        public void DeleteVoicemailListEntry(string entryId) {
            base.Channel.DeleteVoicemailListEntry(entryId);
        }
        
        public void DeleteVoicemailListEntries(string[] entryIds) {
            base.Channel.DeleteVoicemailListEntries(entryIds);
        }
        
        public void MoveVoicemailListEntries(string[] entryIds, UccVoicemailFolder folder) {
            base.Channel.MoveVoicemailListEntries(entryIds, folder);
        }
        
        public void MoveVoicemailListEntry(string entryId, UccVoicemailFolder folder) {
            base.Channel.MoveVoicemailListEntry(entryId, folder);
        }
        
        public string GetVoicemailFileUrl(string entryId) {
            return base.Channel.GetVoicemailFileUrl(entryId);
        }
        
        public System.IO.Stream GetVoicemailFile(string voicemailId) {
            return base.Channel.GetVoicemailFile(voicemailId);
        }
        
        public void CallMailboxWithNumber(string mailboxId, string originatingNumber) {
            base.Channel.CallMailboxWithNumber(mailboxId, originatingNumber);
        }
        
        public void CallMailboxWithPhone(string mailboxId, string phoneId) {
            base.Channel.CallMailboxWithPhone(mailboxId, phoneId);
        }
        
        public void CallVoicemailWithNumber(string voicemailId, string originatingNumber) {
            base.Channel.CallVoicemailWithNumber(voicemailId, originatingNumber);
        }
        
        public void CallVoicemailWithPhone(string voicemailId, string phoneId) {
            base.Channel.CallVoicemailWithPhone(voicemailId, phoneId);
        }
        
        public UccMailbox[] GetMailboxes() {
            return base.Channel.GetMailboxes();
        }
    }
}
