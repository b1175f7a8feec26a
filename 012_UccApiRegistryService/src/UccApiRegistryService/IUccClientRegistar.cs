/*
 * Session-bound contract through which a running client announces, refreshes and withdraws its own
 * registration, each call carrying the client's Windows user name and named pipe address.
 */
using System.ServiceModel;

namespace UccApiRegistryService
{
    //Just for the event Signalling
    //The Client interface
    [ServiceContract(Namespace = "http://cyteren/UccApiRegistryService", Name = "IUccClientRegistar", SessionMode = SessionMode.Required)]
    public interface IUccClientRegistar
    {
        [OperationContract]
        void RegisterClient(UccClientInformation UccClientInformation);

        [OperationContract]
        void RefreshClientRegistration(UccClientInformation UccClientInformation);

        [OperationContract]
        void UnregisterClient(UccClientInformation UccClientInformation);

    }
}
