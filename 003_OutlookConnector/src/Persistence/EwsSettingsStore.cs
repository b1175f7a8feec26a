using OutlookConnector.Infrastructure.Config;

namespace OutlookConnector.Persistence
{
    public class EwsSettingsStore : AppDataStore<EwsSettings>
    {
        protected override string FileName
        {
            get { return "ews-settings.xml"; }
        }
    }
}
