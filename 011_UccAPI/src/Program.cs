using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using de.cyteren.integration.uci.v30.client;
using NLog;
using UccAPI.UccRegistryServiceReference;
using UccNlog;

namespace UccAPI
{
	static class Program
	{
		/// <summary>
		/// The loopback TCP endpoint takes the first free port from TCP_START_PORT on, at most
		/// TCP_PORT_RANGE ports further.
		/// </summary>
		private const int TCP_START_PORT = 9000;
		private const int TCP_PORT_RANGE = 1000;

		private static readonly Type[] m_contracts = { typeof(IUccServerConnection), typeof(IUccSoftPhone), typeof(IUccCallRequests),
			typeof(IUccCallListRequests), typeof(IUccCcbsCallRequests), typeof(IUccRedirectRequests), typeof(IUccFunctionKeyRequests),
			typeof(IUccVoicemailListRequests), typeof(IUccFaxListRequests), typeof(IUccFaxRequests), typeof(IUccMonitorListRequests),
			typeof(IUccConcerenceCallRequests), typeof(IUccChatClient) };

		private static Logger m_logger;

		private static UccServerConnection m_serverConnection;
		private static ServiceHost m_serviceHost;
		private static UccClientInformation m_clientInformation;

		/// <summary>
		/// The back end of the current user. It runs until Ctrl+C or the end of its input.
		/// </summary>
		static void Main()
		{
			NLogConfigurator.Configure("UccAPI", logToUsersTemp: true, maxCountArchiveFiles: 5);

			Start(Path.GetDirectoryName(typeof(Program).Assembly.Location));

			var stop = new ManualResetEvent(false);
			Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
			{
				e.Cancel = true;
				stop.Set();
			};
			new Thread(delegate()
			{
				while (Console.In.ReadLine() != null)
				{
				}
				stop.Set();
			}) { IsBackground = true }.Start();
			stop.WaitOne();

			Stop();
		}

		/// <summary>
		/// Reads UccConnectionSettings.xml (the settings' data contract) and uci-proxy.properties
		/// from the folder, logs in at the UC server, hosts the server connection on the user's
		/// pipe and on a loopback TCP port, and registers the pipe with the registry service.
		/// </summary>
		internal static void Start(string settingsFolder)
		{
			m_logger = LogManager.GetCurrentClassLogger();
			m_logger.Info("UccAPI. User: {0}", Environment.UserName);

			UccConnectionSettings settings;
			using (FileStream stream = File.OpenRead(Path.Combine(settingsFolder, "UccConnectionSettings.xml")))
			{
				settings = (UccConnectionSettings)new DataContractSerializer(typeof(UccConnectionSettings)).ReadObject(stream);
			}
			UciProxyFactory proxyFactory = UciProxyFactory.createFromPropertiesFile(Path.Combine(settingsFolder, "uci-proxy.properties"));

			UccEventQueue.Initialize();
			m_serverConnection = new UccServerConnection(NLogConfigurator.GetLogLevel(), false, false, UccDefines.UCI_APPLICATIONNAME,
				typeof(Program).Assembly.GetName().Version);
			m_serverConnection.Login(proxyFactory, settings);

			string namedPipeUri = UccApiUtils.UccApiUtils.GetNetPipeName4CurrentUser();
			try
			{
				// The contracts share one address, so they share one binding instance.
				NetNamedPipeBinding binding = CreateBinding();
				m_serviceHost = new ServiceHost(m_serverConnection, new Uri(namedPipeUri));
				foreach (Type contract in m_contracts)
				{
					m_serviceHost.AddServiceEndpoint(contract, binding, namedPipeUri);
				}
				int tcpPort = 0;
				string tcpUri = UccApiUtils.UccApiUtils.GetTcpBindingName4CurrentUser(TCP_START_PORT, TCP_PORT_RANGE, ref tcpPort);
				if (tcpUri.Length > 0)
				{
					var tcpBinding = new NetTcpBinding();
					foreach (Type contract in m_contracts)
					{
						m_serviceHost.AddServiceEndpoint(contract, tcpBinding, tcpUri);
					}
				}
				m_serviceHost.Open();
				m_logger.Info("Hosted at {0}", namedPipeUri);
				if (tcpUri.Length > 0)
				{
					m_logger.Info("Hosted at {0}", tcpUri);
				}
			}
			catch (Exception e)
			{
				m_logger.ErrorException("Could not host the server connection", e);
			}

			m_clientInformation = new UccClientInformation { WindowsUserName = Environment.UserName, NamedPipe = namedPipeUri };
			CallRegistrar("RegisterClient", registrar => registrar.RegisterClient(m_clientInformation));
		}

		/// <summary>
		/// Unregisters the pipe, logs out and closes the host, in that order.
		/// </summary>
		internal static void Stop()
		{
			CallRegistrar("UnregisterClient", registrar => registrar.UnregisterClient(m_clientInformation));

			m_logger.Info("Logout");
			m_serverConnection.Logout();

			m_logger.Info("Close host");
			try
			{
				if (m_serviceHost != null)
				{
					m_serviceHost.Close();
				}
			}
			catch (Exception e)
			{
				m_logger.ErrorException("Could not close the host", e);
			}
			UccEventQueue.UnInitialize();
			m_logger.Info("Bye");
		}

		private static NetNamedPipeBinding CreateBinding()
		{
			var binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
			binding.Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign;
			return binding;
		}

		private static void CallRegistrar(string operation, Action<IUccClientRegistar> call)
		{
			m_logger.Info("{0}: {1}, {2}", operation, m_clientInformation.WindowsUserName, m_clientInformation.NamedPipe);
			try
			{
				var factory = new ChannelFactory<IUccClientRegistar>(CreateBinding(),
					new EndpointAddress("net.pipe://localhost/cyteren/UccApiRegistryService"));
				call(factory.CreateChannel());
				factory.Close();
			}
			catch (Exception e)
			{
				m_logger.ErrorException(operation + " at the registry service failed", e);
			}
		}
	}
}
