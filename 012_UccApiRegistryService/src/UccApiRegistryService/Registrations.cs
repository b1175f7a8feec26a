/*
 * Runs as a Windows service that keeps client registrations and exposes them over a local WCF
 * named-pipe host. Main sets up file logging, then hands a RegistryService to the service control
 * manager. OnStart loads cached registrations into one UccClientRegistrar on a background task,
 * then opens the host around that same object. OnStop closes the host first and then saves the
 * cache. ProjectInstaller sets the account and start mode used when the service is installed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO.Pipes;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Xml.Serialization;

using UccAPI;

using UccNlog;

using NLog;

namespace UccApiRegistryService
{
	/// <summary>
	/// RunInstaller(true) lets install tools find this installer. Its ServiceName must equal the
	/// one set in RegistryService.InitializeComponent, or the installed service and the running one
	/// will not match.
	/// </summary>
	[RunInstaller(true)]
	public class ProjectInstaller : Installer
	{
		private System.ComponentModel.IContainer components;
		private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
		private System.ServiceProcess.ServiceInstaller serviceInstaller;

		public ProjectInstaller()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
			this.serviceInstaller = new System.ServiceProcess.ServiceInstaller();
			// 
			// serviceProcessInstaller
			// 
			this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.NetworkService;
			this.serviceProcessInstaller.Password = null;
			this.serviceProcessInstaller.Username = null;
			// 
			// serviceInstaller
			// 
			this.serviceInstaller.DisplayName = "CYTEREN UCC API Registry Service";
			this.serviceInstaller.ServiceName = "CyterenUccApiRegistryService";
			this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
			// 
			// ProjectInstaller
			// 
			this.Installers.AddRange(
			new Installer[] {
					this.serviceProcessInstaller,
					this.serviceInstaller});

		}
	}

	public class RegistryService : ServiceBase
	{
		private static Logger m_logger = LogManager.GetCurrentClassLogger();

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// One registrar lives for the whole service lifetime. The same object becomes the WCF
		/// singleton instance, is loaded in OnStart and is saved in OnStop.
		/// </summary>
		UccClientRegistrar m_winClientRegistrar = new UccClientRegistrar();
		WcfServiceHost m_wcfServiceHost = new WcfServiceHost();

		public RegistryService()
		{
			m_logger.Trace("");

			InitializeComponent();
		}

		/// <summary>
		/// Start this service.
		/// </summary>
		protected override void OnStart(string[] args)
		{
			m_logger.Info("OnStart()");

			// Initialization runs on a task, so OnStart returns at once. Exceptions are only
			// logged, so the service stays running even without a host.
			Task.Factory.StartNew(delegate
			{
				try
				{
					m_logger.Info("Async initialization");

					// If any registrations were cached from last successfull run the registration is reloaded
					m_winClientRegistrar.LoadCachedRegistrations();

					// If LoadCachedRegistrations throws, this call is skipped and no host is
					// created. CreateWcfServiceHost logs its own errors and does not rethrow them.
					m_wcfServiceHost.CreateWcfServiceHost(m_winClientRegistrar);

					m_logger.Info("Async initialization done");

				}
				catch (Exception ex)
				{
					m_logger.ErrorException("Could not create WCF service host", ex);
				}
			});

			m_logger.Info("OnStart done");
		}

		/// <summary>
		/// Stop this service.
		/// </summary>
		protected override void OnStop()
		{
			m_logger.Info("OnStop()");

			try
			{
				// Closing the host first stops further calls from changing the registrar before
				// its cache is written.
				m_wcfServiceHost.CloseWcfServiceHost();
			}
			catch (Exception ex)
			{
				m_logger.ErrorException("Could not close WCF service host", ex);
			}

			try
			{
				// Save errors are dropped without logging, so OnStop always reaches its final log
				// line.
				m_winClientRegistrar.SaveCachedRegistrations();
			}
			catch (Exception)
			{
			}

			m_logger.Info("OnStop done");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			// 
			// RegistryService
			// 
			this.ServiceName = "CyterenUccApiRegistryService";
		}
	}

	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main()
		{
			// With logToUsersTemp false, logs go under the common application data folder and at
			// most five archives are kept. Nothing changes if NLog is already configured.
			NLogConfigurator.Configure("UccApiRegistryService", logToUsersTemp: false, maxCountArchiveFiles: 5);

			ServiceBase[] servicesToRun = null;

			Logger logger = LogManager.GetCurrentClassLogger();

			logger.Trace("Create RegistryService object");
			try
			{
				servicesToRun = new ServiceBase[]
				{
					new RegistryService()
				};
			}
			catch (Exception ex)
			{
				logger.FatalException("Could not create service object", ex);
			}

			logger.Trace("Run service");
			try
			{
				// Run blocks until the service stops. Exceptions from it are logged rather than
				// ending Main abruptly.
				ServiceBase.Run(servicesToRun);
			}
			catch (Exception ex)
			{
				logger.FatalException("Could not run service object", ex);
			}

			logger.Trace("Terminate");
		}
	}

	/// <summary>
	/// WCF service host.
	/// </summary>
	class WcfServiceHost
	{
		private static Logger m_logger = LogManager.GetCurrentClassLogger();

		private ServiceHost serviceHost;
		/// <summary>
		/// m_lock serializes create, open and close on the single serviceHost field.
		/// </summary>
		private object m_lock = new object();

		/// <summary>
		/// Create a new instance of this type.
		/// </summary>
		public WcfServiceHost()
		{
		}

		/// <summary>
		/// Create and open the WCF service host.
		/// </summary>
		/// <param name="winClientRegistrar"></param>
		public void CreateWcfServiceHost(UccClientRegistrar winClientRegistrar)
		{
			// The net.pipe scheme only accepts connections from the local machine. Metadata is
			// published at the same address with "/mex" appended.
			Uri tcpUri = new Uri(@"net.pipe://localhost/cyteren/UccApiRegistryService");
			string mexUri = tcpUri + @"/mex";

			m_logger.Trace("Service URI: " + tcpUri);
			m_logger.Trace("Meta data URI: " + mexUri);

			m_logger.Trace("Create service host");
			try
			{
				lock (this.m_lock)
				{
					// Passing an object instance makes WCF send every call to this one registrar.
					this.serviceHost = new ServiceHost(winClientRegistrar, tcpUri);

					m_logger.Trace("Create named binding");
					var binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport);
					// Both contract endpoints share this binding and address. Transport security
					// with EncryptAndSign protects messages on the pipe.
					binding.Security.Transport.ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign;

					// WCF end points
					m_logger.Trace("Add service endpoints");
					serviceHost.AddServiceEndpoint(typeof(IUccClientRegistar), binding, tcpUri);
					serviceHost.AddServiceEndpoint(typeof(IUccClientRegistry), binding, tcpUri);

					// Enable metadata publishing
					m_logger.Trace("Enable metadata publishing");
					ServiceMetadataBehavior smb = new ServiceMetadataBehavior();
					smb.MetadataExporter.PolicyVersion = PolicyVersion.Policy15;
					serviceHost.Description.Behaviors.Add(smb);

					m_logger.Trace("Add service endpoint");
					// The metadata exchange endpoint uses its own named-pipe binding from
					// MetadataExchangeBindings.
					serviceHost.AddServiceEndpoint(ServiceMetadataBehavior.MexContractName,
								MetadataExchangeBindings.CreateMexNamedPipeBinding(),
								mexUri);

					m_logger.Trace("Open service");
					serviceHost.Open();
				}
			}
			catch (Exception ex)
			{
				// On failure, serviceHost may still hold an unopened host.
				m_logger.ErrorException("Could not create or open WCF service host.", ex);
			}
		}

		/// <summary>
		/// Close the WCF service host.
		/// </summary>
		public void CloseWcfServiceHost()
		{
			m_logger.Trace("");
			try
			{
				lock (this.m_lock)
				{
					// Any exception is logged, not thrown. This includes the case where
					// serviceHost was never assigned.
					serviceHost.Close();
				}
			}
			catch (Exception ex)
			{
				m_logger.ErrorException("Could not close WCF service host.", ex);
			}
		}

		/// <summary>
		/// Open the WCF service host if it is closed for some reasons.
		/// </summary>
		public void OpenWcfServiceHost()
		{
			m_logger.Trace("");

			try
			{
				lock (this.m_lock)
				{
					// Reopens the existing host instance. Failures are only logged.
					serviceHost.Open();
				}
			}
			catch (Exception ex)
			{
				m_logger.ErrorException("Could not open WCF service host.", ex);
			}
		}
	}
}
