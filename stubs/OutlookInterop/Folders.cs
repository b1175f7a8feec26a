// Stand-in for Microsoft.Office.Interop.Outlook (see Application.cs): the MAPI namespace, its
// folder tree and the items each folder holds in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public class NameSpace
    {
        private readonly Folders folders = new Folders(null);
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> defaultFolders = new Dictionary<OlDefaultFolders, MAPIFolder>();

        internal NameSpace(string storeName)
        {
            var store = folders.Add(storeName, OlItemType.olMailItem);
            defaultFolders[OlDefaultFolders.olFolderInbox] = store.Folders.Add("Inbox", OlItemType.olMailItem);
            defaultFolders[OlDefaultFolders.olFolderOutbox] = store.Folders.Add("Outbox", OlItemType.olMailItem);
            defaultFolders[OlDefaultFolders.olFolderContacts] = store.Folders.Add("Contacts", OlItemType.olContactItem);
            ExchangeConnectionMode = OlExchangeConnectionMode.olNoExchange;
        }

        public Folders Folders { get { return folders; } }

        /// <summary>
        /// Outlook's NameSpace.ExchangeConnectionMode can only be read; here it can be set, and
        /// setting it does not make GetDefaultFolder find public folders.
        /// </summary>
        public OlExchangeConnectionMode ExchangeConnectionMode { get; set; }

        /// <summary>
        /// There are no public folders without Exchange; asking for them then fails as in Outlook.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            MAPIFolder folder;
            if (!defaultFolders.TryGetValue(FolderType, out folder))
                throw new System.Runtime.InteropServices.COMException("The folder does not exist");
            return folder;
        }

        public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore)
        {
            // The store ID must match here, while Outlook can also find a folder when the store ID
            // is omitted.
            var folder = AllFolders().FirstOrDefault(f => f.EntryID == EntryIDFolder && f.StoreID == (string)EntryIDStore);
            if (folder == null)
                throw new System.Runtime.InteropServices.COMException("The folder could not be found");
            return folder;
        }

        public object GetItemFromID(string EntryIDItem, object EntryIDStore)
        {
            // EntryIDStore is ignored here, and the items of every folder are searched.
            var item = AllFolders().SelectMany(f => f.Items.Cast<object>()).FirstOrDefault(i => EntryIdOf(i) == EntryIDItem);
            if (item == null)
                throw new System.Runtime.InteropServices.COMException("The item could not be found");
            return item;
        }

        internal MAPIFolder FindFolderByPath(string path)
        {
            return AllFolders().FirstOrDefault(f => f.FolderPath == path);
        }

        private IEnumerable<MAPIFolder> AllFolders()
        {
            return folders.Cast<MAPIFolder>().SelectMany(f => new[] { f }.Concat(f.AllSubFolders()));
        }

        private static string EntryIdOf(object item)
        {
            var contact = item as ContactItem;
            return contact != null ? contact.EntryID : ((MailItem)item).EntryID;
        }
    }

    public class Folders : IEnumerable
    {
        private readonly MAPIFolder parent;
        private readonly List<MAPIFolder> folders = new List<MAPIFolder>();

        internal Folders(MAPIFolder parent)
        {
            this.parent = parent;
        }

        public int Count { get { return folders.Count; } }

        public MAPIFolder Add(string Name, object Type)
        {
            // Outlook's Folders.Add takes an OlDefaultFolders value, such as olFolderContacts, and
            // may omit it; this stub casts Type to OlItemType, so olFolderContacts makes no
            // contact folder and an omitted Type fails the cast.
            var folder = new MAPIFolder(parent, Name, (OlItemType)Type);
            folders.Add(folder);
            return folder;
        }

        public IEnumerator GetEnumerator()
        {
            return folders.GetEnumerator();
        }
    }

    public class MAPIFolder
    {
        internal MAPIFolder(MAPIFolder parent, string name, OlItemType defaultItemType)
        {
            Name = name;
            DefaultItemType = defaultItemType;
            EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            StoreID = parent == null ? Guid.NewGuid().ToString("N").ToUpperInvariant() : parent.StoreID;
            FolderPath = (parent == null ? "\\" : parent.FolderPath) + "\\" + name;
            Folders = new Folders(this);
            Items = new Items(this);
        }

        public string Name { get; set; }
        public string EntryID { get; private set; }
        public string StoreID { get; private set; }
        public string FolderPath { get; private set; }
        public OlItemType DefaultItemType { get; private set; }
        public bool IsSharePointFolder { get; set; }
        public Folders Folders { get; private set; }
        public Items Items { get; private set; }

        internal IEnumerable<MAPIFolder> AllSubFolders()
        {
            return Folders.Cast<MAPIFolder>().SelectMany(f => new[] { f }.Concat(f.AllSubFolders()));
        }

        internal IEnumerable<object> AllItems()
        {
            return Items.Cast<object>().Concat(AllSubFolders().SelectMany(f => f.Items.Cast<object>()));
        }
    }

    public delegate void ItemsEvents_ItemAddEventHandler(object Item);
    public delegate void ItemsEvents_ItemChangeEventHandler(object Item);

    /// <summary>
    /// A folder's items. Add creates an item of the given type in the folder; the item's Save puts
    /// it in (ItemAdd) or reports the change (ItemChange).
    /// </summary>
    public class Items : IEnumerable
    {
        private readonly MAPIFolder folder;
        private readonly List<object> items = new List<object>();

        public event ItemsEvents_ItemAddEventHandler ItemAdd;
        public event ItemsEvents_ItemChangeEventHandler ItemChange;

        internal Items(MAPIFolder folder)
        {
            this.folder = folder;
        }

        public int Count { get { lock (items) return items.Count; } }

        public object Add(object Type)
        {
            // Outlook's Items.Add also takes a message class string, which fails this cast, and
            // any type other than olContactItem gives a MailItem here.
            if ((OlItemType)Type == OlItemType.olContactItem)
                return new ContactItem(this);
            return new MailItem(this);
        }

        /// <summary>
        /// The first item that the filter ("[Property] = 'value'", joined with AND, OR, NOT) takes;
        /// null when none does.
        /// </summary>
        public object Find(string Filter)
        {
            var filter = DaslFilter.Parse(Filter);
            return this.Cast<object>().FirstOrDefault(i => filter(Application.PropertiesOf(i)));
        }

        internal void Saved(object item)
        {
            bool isNew;
            lock (items)
            {
                isNew = !items.Contains(item);
                if (isNew)
                    items.Add(item);
            }
            if (isNew)
            {
                var handler = ItemAdd;
                if (handler != null) handler(item);
            }
            else
            {
                var handler = ItemChange;
                if (handler != null) handler(item);
            }
        }

        public IEnumerator GetEnumerator()
        {
            lock (items) return items.ToList().GetEnumerator();
        }
    }
}
