using System;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Office.Interop.Outlook;
using NLog;
using NLog.Config;
using NLog.Targets;
using OutlookConnector;
using OutlookConnector.Infrastructure.Config;
using OutlookConnector.Interop;
using OutlookConnector.Persistence;
using Xunit;

namespace Backend.Tests.Outlook
{
    /// <summary>
    /// The host's part (the example of the add-in's start): Outlook (the stand-in) with two contacts
    /// loads the add-in, whose start-up reads the stored settings, builds the caches and creates the
    /// call controller, which connects to the user's back end. Dispose is the shut-down.
    /// </summary>
    public class OutlookFixture : IDisposable
    {
        public static readonly Uri EwsUrl = new Uri("https://127.0.0.1/EWS/Exchange.asmx");
        private readonly string configHome = Path.Combine(Path.GetTempPath(), "outlook-tests-" + Guid.NewGuid().ToString("N"));

        public Application Outlook { get; private set; }
        public AddinModule Module { get; private set; }
        public MemoryTarget CallControllerLog { get; private set; }
        public ContactItem Erika { get; private set; }

        public OutlookFixture()
        {
            // The add-in keeps its settings in the user's roaming folder: here one of the test's own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            Outlook = new Application();
            var contacts = Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
            Erika = AddContact(contacts, "Erika", "Mustermann", "+49 (30) 1234567", "+49 171 7654321");
            AddContact(contacts, "John", "Smith", "+1 212 5550100", "");
            var directory = ExchangeDirectory.Open(EwsUrl);
            directory.AddLogin("erika", "secret");
            directory.AddContact("Max Mustermann", "max@example.com").PhoneNumbers[PhoneNumberKey.BusinessPhone] = "+49 30 7777777";

            // The stored settings the add-in starts with; being the first run, it chooses the search
            // folders and phone number fields itself.
            new SettingsStore().Store(new Settings
            {
                LogLevel = 5, CountryCode = "49", AreaCode = "30",
                IsCallPopupEnabledForInternalIncomingCalls = false, IsCallPopupEnabledForExternalIncomingCalls = false
            });
            CallControllerLog = new MemoryTarget { Layout = "${message}" };
            var logging = LogManager.Configuration ?? new LoggingConfiguration();
            logging.AddRule(NLog.LogLevel.Trace, NLog.LogLevel.Fatal, CallControllerLog, typeof(CallController).FullName);
            LogManager.Configuration = logging;

            Module = new AddinModule();
            Module.ConnectToHost(Outlook);
            InitializePhoneNumberCache();
        }

        internal static ContactItem AddContact(MAPIFolder folder, string firstName, string lastName, string business, string mobile)
        {
            var contact = (ContactItem)folder.Items.Add(OlItemType.olContactItem);
            contact.FirstName = firstName;
            contact.LastName = lastName;
            contact.ItemProperties["BusinessTelephoneNumber"].Value = business;
            contact.ItemProperties["MobileTelephoneNumber"].Value = mobile;
            contact.Save();
            return contact;
        }

        /// <summary>Builds the phone number cache again and waits until it is filled.</summary>
        public void InitializePhoneNumberCache()
        {
            var done = new ManualResetEventSlim();
            Action<bool> initialized = ok => { if (ok) done.Set(); };
            AddinModule.m_phoneNumberCache.PhoneNumberCacheInitialized += initialized;
            AddinModule.m_phoneNumberCache.Initialize();
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)), "phone number cache not initialized");
            AddinModule.m_phoneNumberCache.PhoneNumberCacheInitialized -= initialized;
        }

        public void Dispose()
        {
            Module.DisconnectFromHost();
            try { Directory.Delete(configHome, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("Outlook")]
    public class OutlookCollection : ICollectionFixture<OutlookFixture>
    {
    }
}
