namespace FaxDriverPlugIn.UccServiceReference {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UccCallListRequestsClient : System.ServiceModel.ClientBase<UccCallListRequests>, UccCallListRequests {
        
        public UccCallListRequestsClient() {
        }
        
        public UccCallListRequestsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UccCallListRequestsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccCallListRequestsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UccCallListRequestsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public UccCallListEntry[] GetCallList(System.DateTime endDate, System.DateTime startDate, UccCdrCallDirection direction, UccCdrCallResult callResult, string groupId, UccCallListEntryProperties orderBy, UccOrderDirection orderDirection, int startOffset, int requestCount) {
            return base.Channel.GetCallList(endDate, startDate, direction, callResult, groupId, orderBy, orderDirection, startOffset, requestCount);
        }
        
        public void DeleteCallListEntry(string entryId) {
            base.Channel.DeleteCallListEntry(entryId);
        }
        
        public void DeleteCallListEntries(string[] entryIds) {
            base.Channel.DeleteCallListEntries(entryIds);
        }
        
        public string PlaceCallbackCallWithPhone(string callListEntryId, string phoneId, string callId) {
            return base.Channel.PlaceCallbackCallWithPhone(callListEntryId, phoneId, callId);
        }
    }
}
