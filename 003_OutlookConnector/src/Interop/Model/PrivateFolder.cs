/*
 * Describes an Outlook folder by store id and entry id, with a name, a contact flag and an
 * optional list of child folders. Two instances are equal when both ids match. Only the flat
 * properties take part in XML serialisation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace OutlookConnector.Interop.Model
{
    public class PrivateFolder
    {
        public string StoreId { get; set; }
        public string EntryId { get; set; }
        public string Name { get; set; }
        public bool IsContactFolder { get; set; }
        
        /// <summary>
        /// Starts as null and is created on the first add; ClearSubFolders sets it back to null.
        /// </summary>
        [XmlIgnore]
        public IList<PrivateFolder> SubFolders { get; private set; }
        
        [XmlIgnore]
        public bool HasSubFolders
        {
            get
            {
                return SubFolders != null && SubFolders.Any();
            }
        }

        public void ClearSubFolders()
        {
            SubFolders = null;
        }

        public void AddSubFolder(PrivateFolder folder)
        {
            InitializeSubFolders();
            SubFolders.Add(folder);
        }

        public void AddSubFolders(IList<PrivateFolder> folders)
        {
            InitializeSubFolders();
            foreach (var folder in folders)
            {
                SubFolders.Add(folder);
            }
        }

        private void InitializeSubFolders()
        {
            if (SubFolders == null)
                lock (this)
                    SubFolders = new List<PrivateFolder>();
        }

        public override bool Equals(object obj)
        {
            var folder = obj as PrivateFolder;
            if (folder == null)
                return false;
            // Identity ignores Name and IsContactFolder, so a renamed folder still compares equal
            // to its earlier descriptor.
            return folder.EntryId == EntryId && folder.StoreId == StoreId;
        }

        public override int GetHashCode()
        {
            // Summing the two hashes is consistent with Equals, and an instance with both ids null
            // has hash 0.
            var result = 0;
            if (EntryId != null)
                result += EntryId.GetHashCode();
            if (StoreId != null)
                result += StoreId.GetHashCode();
            return result;
        }
    }
}
