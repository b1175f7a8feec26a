/*
 * Runs one-time setup of the user settings. On the first run it clears the first-run flag and
 * fills the search folders and phone number search fields with defaults from the Outlook interop
 * helpers. It then returns the same instance so calls can be chained. Settings and FolderManager
 * must be assigned before Initialize is called.
 */
namespace OutlookConnector;

using System;
using NLog;
using OutlookConnector.Infrastructure.Config;

using Microsoft.Office.Interop.Outlook;
using Settings = OutlookConnector.Infrastructure.Config.Settings;
using FolderManager = OutlookConnector.Interop.FolderManager;

public class Bootstrapper
{
    #region Member & Constants

    private static readonly Logger logger = LogManager.GetCurrentClassLogger();

    private readonly _Application outlookApp;

    #endregion

    #region Properties

    public Settings Settings { get; set; }

    public FolderManager FolderManager { get; set; }

    #endregion

    #region Constructors & Destructors

    public Bootstrapper(_Application outlookApp)
    {
        this.outlookApp = outlookApp;
    }

    #endregion

    #region Public Functions

    #region Startup

    public Bootstrapper Initialize()
    {
        try
        {
            logger.Trace("Bootstrapper:Initialize");

            // Only the first run writes defaults; later runs keep whatever SearchFolders and
            // SearchFields already hold.
            if (Settings.IsFirstRun)
            {
                logger.Trace("First run");
                // The flag is cleared before the two lookups below, so it is already false if
                // either lookup throws.
                Settings.IsFirstRun = false;
                Settings.SearchFolders = FolderManager.GetPrivateContactsFolders();
                Settings.SearchFields = Interop.ContactController.GetDefaultPhoneNumberFields();
            }
        }
        catch (System.Exception)
        {

        }

        return this;
    }

    #endregion

    #endregion
}
