namespace FaxDriverPlugIn.UccServiceReference {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UccMonitorListRequestsClient : System.ServiceModel.ClientBase<UccMonitorListRequests>, UccMonitorListRequests {
        
        public UccMonitorListRequestsClient() {
        }
        
        public UccMonitorListRequestsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccMonitorListRequestsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccMonitorListRequestsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccMonitorListRequestsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public UccMonitorListEntry[] GetMonitorList(System.DateTime endDate, System.DateTime startDate, UccMonitorListEntryProperties orderBy, UccOrderDirection orderDirection, int startOffset, int requestCount) {
            return base.Channel.GetMonitorList(endDate, startDate, orderBy, orderDirection, startOffset, requestCount);
        }
        
        public void DeleteMonitorListEntry(string entryId) {
            base.Channel.DeleteMonitorListEntry(entryId);
        }
        
        public void DeleteMonitorListEntries(string[] entryIds) {
            base.Channel.DeleteMonitorListEntries(entryIds);
        }
        
        public string GetMonitorFileUrl(string entryId) {
            return base.Channel.GetMonitorFileUrl(entryId);
        }
        
        public System.IO.Stream GetMonitorFile(string voicemailId) {
            return base.Channel.GetMonitorFile(voicemailId);
        }
    }
}
