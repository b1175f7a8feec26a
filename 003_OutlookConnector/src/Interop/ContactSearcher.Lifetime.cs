using System.Collections.Concurrent;
using Microsoft.Office.Interop.Outlook;

namespace OutlookConnector.Interop
{
    public partial class ContactSearcher
    {
        /// <summary>
        /// Outlook reports each finished AdvancedSearch through the application's
        /// AdvancedSearchComplete event; the searcher handles it until it is disposed.
        /// </summary>
        public ContactSearcher(_Application outlookApp, PhoneNumberCache phoneNumberCache)
        {
            this.outlookApp = outlookApp;
            _phoneNumberCache = phoneNumberCache;
            nameCallbackDictionary = new ConcurrentDictionary<string, SearchInfo>();
            numberCallbackDictionary = new ConcurrentDictionary<string, SearchInfo>();
            ((ApplicationEvents_11_Event)outlookApp).AdvancedSearchComplete += HandleSearchComplete;
        }

        public void Dispose()
        {
            ((ApplicationEvents_11_Event)outlookApp).AdvancedSearchComplete -= HandleSearchComplete;
        }
    }
}
