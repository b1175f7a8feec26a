using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Outlook;

namespace OutlookConnector.Interop
{
    public partial class PhoneNumberCache
    {
        /// <summary>
        /// Fills the cache from the contacts of the cached search folders and their subfolders (as
        /// the name search covers them) and follows their later additions and changes; the folders'
        /// Items are kept so that their events stay attached. Reports false when a newer
        /// initialization cancelled this one.
        /// </summary>
        private void InitializeInternal()
        {
            foreach (var items in keepInMemory)
            {
                items.ItemAdd -= AddOrChangeItem;
                items.ItemChange -= AddOrChangeItem;
            }
            keepInMemory = new List<Items>();
            _phoneNumberCache.Clear();

            var folders = new List<MAPIFolder>(_mapiFolderCache.CachedFolders ?? new List<MAPIFolder>());
            for (var i = 0; i < folders.Count; i++)
            {
                var folder = folders[i];
                folders.AddRange(folder.Folders.Cast<MAPIFolder>().Where(f => !folders.Contains(f)).ToList());
                var items = folder.Items;
                foreach (var item in items.Cast<object>())
                {
                    if (_shouldCancelInitialization)
                    {
                        Logger.Info("Phone number cache initialization cancelled");
                        OnCacheInitialized(false);
                        return;
                    }
                    AddOrChangeItem(item);
                }
                items.ItemAdd += AddOrChangeItem;
                items.ItemChange += AddOrChangeItem;
                keepInMemory.Add(items);
            }
            Logger.Info("Phone number cache holds {0} numbers", _phoneNumberCache.Count);
            OnCacheInitialized(true);
        }
    }
}
