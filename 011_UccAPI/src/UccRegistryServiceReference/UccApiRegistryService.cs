namespace UccAPI.UccRegistryServiceReference
{
	using System;
	using System.CodeDom.Compiler;
	using System.ServiceModel;

	/// <summary>
	/// Service contract for registering clients.
	/// </summary>
	[GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[ServiceContract(Namespace = "http://cyteren/UccApiRegistryService", ConfigurationName = "UccRegistryServiceReference.IUccClientRegistar", SessionMode = SessionMode.Required)]
	public interface IUccClientRegistar
	{
		/// <summary>
		/// Registeres a client
		/// </summary>
		/// <param name="UccClientInformation">A UccClientInformation object</param>
		[OperationContractAttribute(Action = "http://cyteren/UccApiRegistryService/IUccClientRegistar/RegisterClient", ReplyAction = "http://cyteren/UccApiRegistryService/IUccClientRegistar/RegisterClientResponse")]
		void RegisterClient(UccClientInformation UccClientInformation);

		/// <param name="UccClientInformation">A UccClientInformation object</param>
		[OperationContractAttribute(Action = "http://cyteren/UccApiRegistryService/IUccClientRegistar/RefreshClientRegistration", ReplyAction = "http://cyteren/UccApiRegistryService/IUccClientRegistar/RefreshClientRegistrationRespo" +
			"nse")]
		void RefreshClientRegistration(UccClientInformation UccClientInformation);

		/// <summary>
		/// Unregisterece a client
		/// </summary>
		/// <param name="UccClientInformation">A UccClientInformation object</param>
		[OperationContractAttribute(Action = "http://cyteren/UccApiRegistryService/IUccClientRegistar/UnregisterClient", ReplyAction = "http://cyteren/UccApiRegistryService/IUccClientRegistar/UnregisterClientResponse")]
		void UnregisterClient(UccClientInformation UccClientInformation);
	}

	/// <summary>
	/// This interface can be used to get client information from the registry.
	/// </summary>
	[GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[ServiceContract(Namespace = "http://cyteren/UccApiRegistryService", ConfigurationName = "UccRegistryServiceReference.IUccClientRegistry", CallbackContract = typeof(IUccClientRegistryCallback), SessionMode = SessionMode.Required)]
	public interface IUccClientRegistry
	{   
		[OperationContractAttribute(IsOneWay = true, Action = "http://cyteren/UccApiRegistryService/IUccClientRegistry/RegisterCallback")]
		void RegisterCallback();

		/// <summary>
		/// True, if the callback has been succesfully registered
		/// </summary>
		[OperationContractAttribute(Action = "http://cyteren/UccApiRegistryService/IUccClientRegistry/IsCallbackRegistered", ReplyAction = "http://cyteren/UccApiRegistryService/IUccClientRegistry/IsCallbackRegisteredRespons" +
			"e")]
		bool IsCallbackRegistered();

		[OperationContractAttribute(Action = "http://cyteren/UccApiRegistryService/IUccClientRegistry/GetClients", ReplyAction = "http://cyteren/UccApiRegistryService/IUccClientRegistry/GetClientsResponse")]
		UccClientInformation[] GetClients();

		[OperationContractAttribute(Action = "http://cyteren/UccApiRegistryService/IUccClientRegistry/GetNamedPipeUri", ReplyAction = "http://cyteren/UccApiRegistryService/IUccClientRegistry/GetNamedPipeUriResponse")]
		string GetNamedPipeUri(string windowsUserName);

		/// <summary>
		/// Removes a client
		/// </summary>
		/// <param name="UccClientInformation">A UccClientInformation object</param>
		[OperationContractAttribute(Action = "http://cyteren/UccApiRegistryService/IUccClientRegistry/RemoveClient", ReplyAction = "http://cyteren/UccApiRegistryService/IUccClientRegistry/RemoveClientResponse")]
		void RemoveClient(UccClientInformation UccClientInformation);
	}

	/// <summary>
	/// Callback contract for the UccClientRegistry
	/// </summary>
	[GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public interface IUccClientRegistryCallback
	{
		[OperationContractAttribute(IsOneWay = true, Action = "http://cyteren/UccApiRegistryService/IUccClientRegistry/ClientRegistered")]
		void ClientRegistered(UccClientInformation UccClientInformation);
		
		[OperationContractAttribute(IsOneWay = true, Action = "http://cyteren/UccApiRegistryService/IUccClientRegistry/ClientChanged")]
		void ClientChanged(UccClientInformation UccClientInformation);

		[OperationContractAttribute(IsOneWay = true, Action = "http://cyteren/UccApiRegistryService/IUccClientRegistry/ClientUnregistered")]
		void ClientUnregistered(UccClientInformation UccClientInformation);
	}
}
