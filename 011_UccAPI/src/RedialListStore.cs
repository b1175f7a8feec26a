using System.Collections.Generic;

namespace UccAPI
{
    /// <summary>
    /// Xml serializable redial list, saved to and loaded from redialList.xml.
    /// </summary>
    public class RedialListStore
    {
        public List<RedialListStoreEntry> RedialListEntries;
    }

    /// <summary>
    /// One saved redial entry.
    /// </summary>
    public class RedialListStoreEntry
    {
        public string PhoneNumber;

        public string Name;

        public RedialListStoreEntry()
        {
        }

        internal RedialListStoreEntry(UccRedialInfo redialInfo)
        {
            PhoneNumber = redialInfo.PhoneNumber;
            Name = redialInfo.Name;
        }
    }
}
