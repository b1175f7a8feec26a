// Stand-in for Microsoft.Office.Interop.Outlook, the object model of the host program Outlook,
// which is not rebuilt: one application with one MAPI namespace whose folders hold contact and
// mail items in memory, an explorer with a selection, and AdvancedSearch over DASL filters.
// Only the members that the add-in calls (and that a host or a test needs to fill it) are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olContactItem = 2 }

    public enum OlDefaultFolders { olFolderOutbox = 4, olFolderInbox = 6, olFolderContacts = 10, olPublicFoldersAllPublicFolders = 18 }

    public enum OlExchangeConnectionMode
    {
        olNoExchange = 0, olOffline = 100, olCachedOffline = 200, olDisconnected = 300,
        olCachedDisconnected = 400, olCachedConnectedHeaders = 500, olCachedConnectedDrizzle = 600,
        olCachedConnectedFull = 700, olOnline = 800
    }

    public delegate void ApplicationEvents_11_AdvancedSearchCompleteEventHandler(Search SearchObject);

    public interface ApplicationEvents_11_Event
    {
        event ApplicationEvents_11_AdvancedSearchCompleteEventHandler AdvancedSearchComplete;
    }

    public interface _Application
    {
        NameSpace Session { get; }
        NameSpace GetNamespace(string Type);
        Explorer ActiveExplorer();
        Search AdvancedSearch(string Scope, object Filter, object SearchSubFolders, object Tag);
    }

    /// <summary>
    /// The running Outlook. A new one has a store with an Inbox, an Outbox and a Contacts folder and
    /// one explorer showing the Inbox.
    /// </summary>
    public class Application : _Application, ApplicationEvents_11_Event
    {
        private readonly NameSpace session;
        private readonly Explorer explorer;

        public event ApplicationEvents_11_AdvancedSearchCompleteEventHandler AdvancedSearchComplete;

        public Application()
        {
            session = new NameSpace("Personal Folders");
            explorer = new Explorer(session.GetDefaultFolder(OlDefaultFolders.olFolderInbox));
        }

        public NameSpace Session { get { return session; } }

        public NameSpace GetNamespace(string Type)
        {
            if (Type != "MAPI")
                throw new ArgumentException("Only the MAPI namespace exists", "Type");
            return session;
        }

        public Explorer ActiveExplorer()
        {
            return explorer;
        }

        /// <summary>
        /// Searches the folder named by Scope ('\\store\folder', quoted) and, if asked, its
        /// subfolders, then raises AdvancedSearchComplete with the search, as Outlook does once the
        /// search has run.
        /// </summary>
        public Search AdvancedSearch(string Scope, object Filter, object SearchSubFolders, object Tag)
        {
            var folder = session.FindFolderByPath(Scope.Trim().Trim('\''));
            if (folder == null)
                throw new ArgumentException("No folder " + Scope, "Scope");
            var filter = DaslFilter.Parse((string)Filter);
            var items = (SearchSubFolders is bool && (bool)SearchSubFolders) ? folder.AllItems() : folder.Items.Cast<object>();
            var search = new Search((string)Tag, new Results(items.Where(i => filter(PropertiesOf(i))).ToList()));
            var handler = AdvancedSearchComplete;
            if (handler != null)
                handler(search);
            return search;
        }

        internal static Func<string, string> PropertiesOf(object item)
        {
            var contact = item as ContactItem;
            if (contact != null)
                return name => contact.ItemProperties[name].Value as string;
            var mail = (MailItem)item;
            return name => name == "urn:schemas:httpmail:textdescription" ? mail.Body : null;
        }
    }

    public class Search
    {
        internal Search(string tag, Results results)
        {
            Tag = tag;
            Results = results;
        }

        public string Tag { get; private set; }
        public Results Results { get; private set; }
    }

    /// <summary>The items a search found.</summary>
    public class Results : ItemList
    {
        internal Results(List<object> items) : base(items)
        {
        }
    }

    /// <summary>A list of items that Outlook hands out and that the caller only reads.</summary>
    public abstract class ItemList : IEnumerable
    {
        private readonly List<object> items;

        protected ItemList(List<object> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();

    /// <summary>
    /// The window showing one folder; Select and ClearSelection stand for the user's clicks.
    /// </summary>
    public class Explorer
    {
        private readonly List<object> selection = new List<object>();

        public event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;

        internal Explorer(MAPIFolder folder)
        {
            CurrentFolder = folder;
        }

        public MAPIFolder CurrentFolder { get; set; }

        public Selection Selection { get { return new Selection(selection.ToList()); } }

        public void ClearSelection()
        {
            selection.Clear();
            OnSelectionChange();
        }

        public void AddToSelection(object Item)
        {
            selection.Add(Item);
            OnSelectionChange();
        }

        private void OnSelectionChange()
        {
            var handler = SelectionChange;
            if (handler != null)
                handler();
        }
    }

    /// <summary>The items selected in an explorer.</summary>
    public class Selection : ItemList
    {
        internal Selection(List<object> items) : base(items)
        {
        }
    }
}
