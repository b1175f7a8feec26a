using System;
using System.Collections.Generic;
using NLog;
using OutlookConnector.Interop.Model;
using Microsoft.Office.Interop.Outlook;

namespace OutlookConnector.Interop
{
    /// <summary>
    /// Holds live MAPIFolder objects for the chosen private folders so that searches can use them
    /// without resolving them from their ids again. CachedFolders stays null until Initialize runs,
    /// and each call replaces the list with a new one.
    /// </summary>
    public class MapiFolderCache
    {
        private readonly _Application outlookApp;
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        public List<MAPIFolder> CachedFolders { get; private set; }

        public MapiFolderCache(_Application outlookApp)
        {
            this.outlookApp = outlookApp;
        }

        /// <summary>
        /// Only the folders in the given list are resolved, not their SubFolders; a folder whose
        /// ids no longer resolve is logged and left out, so the cache can be shorter than the
        /// input.
        /// </summary>
        public void Initialize(List<PrivateFolder> privateFolders)
        {
            CachedFolders = new List<MAPIFolder>();
            var nameSpace = outlookApp.GetNamespace("MAPI");
            foreach (var privateFolder in privateFolders)
            {
                try
                {
                    var mapifolder = nameSpace.GetFolderFromID(privateFolder.EntryId, privateFolder.StoreId);
                    CachedFolders.Add(mapifolder);
                }
                catch (System.Exception ex)
                {
                    logger.WarnException("Could not get mapi folder for private folder", ex);
                }
            }
        }
    }
}
