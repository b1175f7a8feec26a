/*
 * Session-bound contract through which consumers subscribe to registration events over the
 * IRegistryEventListener callback, list the registered clients, look up a user's named pipe
 * address and remove a registration.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace UccApiRegistryService
{
    //The Client Registry interface
    [ServiceContract(Namespace = "http://cyteren/UccApiRegistryService", Name = "IUccClientRegistry",
        SessionMode = SessionMode.Required, CallbackContract = typeof(IRegistryEventListener))]
    public interface IUccClientRegistry
    {
        [OperationContract(IsOneWay = true)]
        void RegisterCallback();

        [OperationContract]
        bool IsCallbackRegistered();

        [OperationContract]
        List<UccClientInformation> GetClients();

        [OperationContract]
        string GetNamedPipeUri(string windowsUserName);


        [OperationContract]
        void RemoveClient(UccClientInformation UccClientInformation);
    }
}
