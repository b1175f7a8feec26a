namespace OutlookConnector.Infrastructure.Config
{
    using System.Collections.Generic;
    using OutlookConnector.Interop.Model;

    /// <summary>
    /// The add-in's settings, saved by SettingsStore. Country, area code and internal number length
    /// follow the back end's line configuration; log level, archive count and culture are taken
    /// from the back end on connect. IsFirstRun makes the Bootstrapper choose the folders and phone
    /// number fields to search.
    /// </summary>
    public class Settings
    {
        public Settings()
        {
            IsFirstRun = true;
            SearchFolders = new List<PrivateFolder>();
            SearchFields = new List<string>();
            CountryCode = "";
            AreaCode = "";
            InternalNumberLength = 3;
            MaxCallLogEntries = 20;
            UsePhoneNumberNormalization = true;
            IsCallPopupEnabledForInternalIncomingCalls = true;
            IsCallPopupEnabledForExternalIncomingCalls = true;
            LogLevel = 2;
            MaxCountArchiveFiles = 5;
            UiCulture = "";
        }

        public bool IsFirstRun { get; set; }
        public List<PrivateFolder> SearchFolders { get; set; }
        public List<string> SearchFields { get; set; }
        public string CountryCode { get; set; }
        public string AreaCode { get; set; }
        public int InternalNumberLength { get; set; }
        public int MaxCallLogEntries { get; set; }
        public bool UsePhoneNumberNormalization { get; set; }
        public bool IsCallPopupEnabledForInternalIncomingCalls { get; set; }
        public bool IsCallPopupEnabledForExternalIncomingCalls { get; set; }
        public int LogLevel { get; set; }
        public int MaxCountArchiveFiles { get; set; }
        public string UiCulture { get; set; }
    }
}
