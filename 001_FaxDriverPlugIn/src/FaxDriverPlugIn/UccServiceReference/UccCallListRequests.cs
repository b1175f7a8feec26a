namespace FaxDriverPlugIn.UccServiceReference {
    using System.ServiceModel;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", ConfigurationName="UccServiceReference.UccCallListRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface UccCallListRequests {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallListRequests/GetCallList", ReplyAction="http://cyteren/ucclient/UccCallListRequests/GetCallListResponse")]
        UccCallListEntry[] GetCallList(System.DateTime endDate, System.DateTime startDate, UccCdrCallDirection direction, UccCdrCallResult callResult, string groupId, UccCallListEntryProperties orderBy, UccOrderDirection orderDirection, int startOffset, int requestCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallListRequests/DeleteCallListEntry", ReplyAction="http://cyteren/ucclient/UccCallListRequests/DeleteCallListEntryResponse")]
        void DeleteCallListEntry(string entryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallListRequests/DeleteCallListEntries", ReplyAction="http://cyteren/ucclient/UccCallListRequests/DeleteCallListEntriesResponse")]
        void DeleteCallListEntries(string[] entryIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cyteren/ucclient/UccCallListRequests/PlaceCallbackCallWithPhone", ReplyAction="http://cyteren/ucclient/UccCallListRequests/PlaceCallbackCallWithPhoneResponse")]
        string PlaceCallbackCallWithPhone(string callListEntryId, string phoneId, string callId);
    }
}
