namespace OutlookConnector.Infrastructure
{
    using UccNlog;

    /// <summary>
    /// Fixed values of the add-in. AppDataPath is the user's roaming folder of the add-in, where the
    /// settings stores and the contact pictures are kept.
    /// </summary>
    public static class Constants
    {
        public const string ProjectName = "OutlookConnector";

        public static readonly string AppDataPath = NLogConfigurator.GetApplicationRoamingAppDataBase(ProjectName);
    }
}
