// The client side of the registry service's (012) IUccClientRegistry contract, as the telephony
// provider calls it: the members that RsTspClient and LineManager use. 011's
// UccRegistryServiceReference is the registrar side of the same service.
namespace UccWrapper.UccRegistryServiceReference
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>
    /// A back end that the registry knows: its Windows user, its pipe and its permanent line id.
    /// </summary>
    [DataContract(Name = "UccClientInformation", Namespace = "http://schemas.datacontract.org/2004/07/UccApiRegistryService")]
    public class UccClientInformation
    {
        [DataMember]
        public string NamedPipe { get; set; }

        [DataMember]
        public int PermanentLineId { get; set; }

        [DataMember]
        public string WindowsUserName { get; set; }

        public override string ToString()
        {
            return string.Format("{0} ({1})", WindowsUserName, NamedPipe);
        }
    }

    [ServiceContract(Namespace = "http://cyteren/UccApiRegistryService", ConfigurationName = "UccRegistryServiceReference.IUccClientRegistry", CallbackContract = typeof(IUccClientRegistryCallback), SessionMode = SessionMode.Required)]
    public interface IUccClientRegistry
    {
        [OperationContract(IsOneWay = true)]
        void RegisterCallback();

        [OperationContract]
        bool IsCallbackRegistered();

        [OperationContract]
        UccClientInformation[] GetClients();
    }

    /// <summary>
    /// The registry calls these when a back end registers, changes or goes away.
    /// </summary>
    public interface IUccClientRegistryCallback
    {
        [OperationContract(IsOneWay = true)]
        void ClientRegistered(UccClientInformation UccClientInformation);

        [OperationContract(IsOneWay = true)]
        void ClientChanged(UccClientInformation UccClientInformation);

        [OperationContract(IsOneWay = true)]
        void ClientUnregistered(UccClientInformation UccClientInformation);
    }

    public class UccClientRegistryClient : DuplexClientBase<IUccClientRegistry>, IUccClientRegistry
    {
        public UccClientRegistryClient(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress)
            : base(callbackInstance, binding, remoteAddress)
        {
        }

        public void RegisterCallback()
        {
            Channel.RegisterCallback();
        }

        public bool IsCallbackRegistered()
        {
            return Channel.IsCallbackRegistered();
        }

        public UccClientInformation[] GetClients()
        {
            return Channel.GetClients();
        }
    }
}
