/*
 * Declares a session-based WCF contract for reading a filtered, sorted and paged call list, for
 * deleting entries singly or in bulk, and for calling back an entry from a chosen phone.
 */
namespace UccAPI
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    [ServiceContract(Namespace = "http://cyteren/ucclient", Name = "UccCallListRequests",
     SessionMode = SessionMode.Required)]
    public interface IUccCallListRequests
    {
        /// <summary>
        /// endDate comes before startDate in the parameter list, so positional callers must keep
        /// that order; startOffset and requestCount select one page of the sorted result.
        /// </summary>
        [OperationContract]
        List<UccCallListEntry> GetCallList(
            DateTime endDate,
            DateTime startDate,
            UccCdrCallDirection direction,
            UccCdrCallResult callResult,
            string groupId,
            UccCallListEntryProperties orderBy,
            UccOrderDirection orderDirection,
            int startOffset,
            int requestCount);

        [OperationContract]
        void DeleteCallListEntry(string entryId);

        [OperationContract]
        void DeleteCallListEntries(List<string> entryIds);

        [OperationContract]
        string PlaceCallbackCallWithPhone(string callListEntryId, string phoneId, string callId);
    }
}
