/*
 * One-way callback operations that the registry service calls on subscribed listeners when a
 * client registers, changes its pipe address or unregisters.
 */
using System.ServiceModel;

namespace UccApiRegistryService
{
    public interface IRegistryEventListener
    {
        [OperationContract(IsOneWay = true)]
        void ClientRegistered(UccClientInformation UccClientInformation);
        [OperationContract(IsOneWay = true)]
        void ClientChanged(UccClientInformation UccClientInformation);
        [OperationContract(IsOneWay = true)]
        void ClientUnregistered(UccClientInformation UccClientInformation);
    }
}
