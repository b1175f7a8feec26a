/*
 * Persists Settings through AppDataStore under the file name settings.xml.
 */
using OutlookConnector.Infrastructure.Config;

namespace OutlookConnector.Persistence
{
    public class SettingsStore : AppDataStore<Settings>
    {
        protected override string FileName
        {
            get { return "settings.xml"; }
        }
    }
}
