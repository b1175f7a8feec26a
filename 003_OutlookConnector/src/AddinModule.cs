/*
 * Builds the add-in's working state once Outlook reports start-up complete and releases part of it
 * at shut-down. The steps run in a fixed order: settings load first, the Bootstrapper's first-run
 * choices are saved next, and the folder cache is filled before the phone number cache is built
 * over it. The caches and the call controller sit in internal static fields that the rest of the
 * assembly reads. They stay null until start-up finishes.
 */
namespace OutlookConnector
{
    using System;
    using System.ComponentModel;
    using AddinExpress.MSO;
    using AddinExpress.OL;
    using Microsoft.Office.Interop.Outlook;
    using NLog;
    using OutlookConnector.Infrastructure;
    using OutlookConnector.Infrastructure.Config;
    using OutlookConnector.Interop;
    using OutlookConnector.Persistence;
    using OutlookConnector.ViewModels;
    using UccAPI;
    using UccNlog;

    /// <summary>
    /// The add-in module that Add-in Express creates when Outlook loads the add-in. At start-up it
    /// loads the settings, starts logging, picks the search folders on the first run, builds the
    /// folder and phone number caches and the call controller, which connects to the user's back
    /// end. The forms manager shows CyterenForm (the main panel) beside the mail and contact
    /// folders and MailInspectorForm in each open mail. At shut-down it closes the call controller.
    /// </summary>
    public class AddinModule : ADXAddinModule
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static and internal so other classes can reach it without the module instance; null
        /// before start-up and after shut-down.
        /// </summary>
        internal static CallController m_callController;
        internal static PhoneNumberCache m_phoneNumberCache;
        internal static MapiFolderCache m_mapiFolderCache;

        private readonly IContainer components = new Container();
        private readonly ADXOlFormsManager formsManager;

        public AddinModule()
        {
            // Passing components ties the forms manager to the container that Dispose(bool)
            // releases.
            formsManager = new ADXOlFormsManager(components);
            formsManager.Items.Add(new ADXOlFormsCollectionItem
            {
                FormClassName = typeof(CyterenForm).FullName,
                ExplorerLayout = ADXOlExplorerLayout.RightSubpane,
                ExplorerItemTypes = ADXOlExplorerItemTypes.olMailItem | ADXOlExplorerItemTypes.olContactItem,
                AlwaysShowHeader = true
            });
            formsManager.Items.Add(new ADXOlFormsCollectionItem
            {
                FormClassName = typeof(MailInspectorForm).FullName,
                InspectorLayout = ADXOlInspectorLayout.BottomSubpane,
                InspectorItemTypes = ADXOlInspectorItemTypes.olMail
            });
            // The constructor only wires handlers; all state is built later in the start-up
            // handler.
            AddinStartupComplete += AddinModule_AddinStartupComplete;
            AddinBeginShutdown += AddinModule_AddinBeginShutdown;
        }

        public static new AddinModule CurrentInstance
        {
            // The as cast gives null rather than throwing when the current instance is not an
            // AddinModule.
            get { return ADXAddinModule.CurrentInstance as AddinModule; }
        }

        public _Application OutlookApp
        {
            get { return HostApplication as _Application; }
        }

        public Settings Settings { get; set; }

        public EwsSettings EwsSettings { get; set; }

        public UccPhoneNumberConverter PhoneNumberConverter { get; private set; }

        public MainControlViewModel MainControlViewModel { get; set; }

        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            // Loaded before anything else because logging, culture, the Bootstrapper and the
            // converter all read it.
            Settings = new SettingsStore().Load();
            EwsSettings = new EwsSettingsStore().Load();
            NLogConfigurator.Configure(Constants.ProjectName, true, Settings.MaxCountArchiveFiles);
            NLogConfigurator.SetLogLevel(Settings.LogLevel);
            logger.Info("Add-in start-up");
            if (!string.IsNullOrEmpty(Settings.UiCulture))
            {
                OutlookConnectorStrings.Culture = new System.Globalization.CultureInfo(Settings.UiCulture);
            }

            // Read before Initialize runs, so whether to save below depends on the value at load
            // time, whatever Initialize does to Settings.
            var wasFirstRun = Settings.IsFirstRun;
            new Bootstrapper(OutlookApp) { Settings = Settings, FolderManager = new FolderManager(OutlookApp) }.Initialize();
            if (wasFirstRun)
            {
                // Saves the folders and fields chosen on the first run so later start-ups reuse
                // them.
                new SettingsStore().Store(Settings);
            }

            // The back end's default dial parameters (UccPhoneClient) until the settings or the back
            // end's line configuration give a country code.
            PhoneNumberConverter = new UccPhoneNumberConverter(string.Empty, "721", "DE", 3);
            // All three values are overridden only when a country code is set; with an empty
            // country code the area code "721" and length 3 stay, even if AreaCode is set.
            if (!string.IsNullOrEmpty(Settings.CountryCode))
            {
                PhoneNumberConverter.CountryCode = Settings.CountryCode;
                PhoneNumberConverter.AreaCode = Settings.AreaCode;
                PhoneNumberConverter.InternalNumberLength = Settings.InternalNumberLength;
            }

            m_mapiFolderCache = new MapiFolderCache(OutlookApp);
            // Must come before PhoneNumberCache, which is built over this folder cache.
            m_mapiFolderCache.Initialize(Settings.SearchFolders);
            m_phoneNumberCache = new PhoneNumberCache(m_mapiFolderCache);
            m_phoneNumberCache.Initialize();

            m_callController = new CallController();
        }

        private void AddinModule_AddinBeginShutdown(object sender, EventArgs e)
        {
            logger.Info("Add-in shut-down");
            // The null checks cover a shut-down that begins before start-up finished.
            if (m_phoneNumberCache != null)
            {
                // Stops a cache build that may still be running.
                m_phoneNumberCache.CancelInitialization();
            }
            if (m_callController != null)
            {
                m_callController.Dispose();
                // Cleared so later readers of the static field don't get a disposed controller.
                m_callController = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container, and with it the forms manager, is released only on an explicit
            // dispose.
            if (disposing)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
