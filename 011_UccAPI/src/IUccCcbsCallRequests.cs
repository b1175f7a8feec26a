/*
 * Declares a session-based WCF contract that requests CCBS for a call, reports success as a bool,
 * and removes an available CCBS entry.
 */
using System.ServiceModel;


namespace UccAPI
{
    [ServiceContract(Namespace = "http://cyteren/ucclient", Name = "UccCcbsCallRequests",
        SessionMode = SessionMode.Required)]
    public interface IUccCcbsCallRequests
    {
        [OperationContract]
        bool CCBS(string callId);

        [OperationContract]
        void RemoveAvailableCcbs(string callId);
    }
}
