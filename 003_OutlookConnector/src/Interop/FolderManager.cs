/*
 * Builds a tree of PrivateFolder descriptors for the contact folders in the user's own stores,
 * starting from the root folders of the MAPI namespace. Public-folder and SharePoint folders are
 * skipped at every level. A non-contact folder is kept only as the parent of contact folders found
 * beneath it. A COM error on a single folder is logged and only that folder's branch is skipped.
 * Any other error during the walk is logged and produces an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NLog;
using OutlookConnector.Interop.Extensions;
using OutlookConnector.Interop.Model;
using Microsoft.Office.Interop.Outlook;

namespace OutlookConnector.Interop
{
    // ReSharper disable once InconsistentNaming
    public class FolderManager
    {
        private readonly _Application outlookApp;
        // ReSharper disable once InconsistentNaming
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public FolderManager(_Application outlookApp)
        {
            this.outlookApp = outlookApp;
        }

        public List<PrivateFolder> GetPrivateContactsFolders()
        {
            try
            {
                var mapinamespace = outlookApp.GetNamespace("MAPI");
                return GetPrivateContactsFoldersRecursively(mapinamespace.Folders);
            }
            catch (System.Exception ex)
            {
                logger.ErrorException("Error accessing MAPI folder tree", ex);
                return new List<PrivateFolder>();
            }
        }

        /// <summary>
        /// Returns the contact folders and their needed ancestors at this level, with each entry's
        /// descendants attached as SubFolders.
        /// </summary>
        private List<PrivateFolder> GetPrivateContactsFoldersRecursively(Folders foldersToSearchIn)
        {
            // Re-queried on each recursive call; when it returns null, no folder is excluded on
            // the grounds of its store.
            var publicFolderStoreId = GetPublicFolderStoreId();
            var privateFolders = new List<PrivateFolder>();
            foreach (MAPIFolder currentFolderToSearchIn in foldersToSearchIn)
            {
                try
                {
                    if (currentFolderToSearchIn.StoreID != publicFolderStoreId
                        && currentFolderToSearchIn.IsSharePointFolder == false)
                    {
                        var privateFolder = currentFolderToSearchIn.ToPrivateFolder();

                        if (privateFolder.IsContactFolder)
                        {
                            logger.Trace("RetrievePrivateContactsFoldersTree: Found contact folder {0}", privateFolder.Name);
                            privateFolders.Add(privateFolder);
                        }

                        // recursively traverse subfolders if they exist
                        if (currentFolderToSearchIn.Folders != null && currentFolderToSearchIn.Folders.Count > 0)
                        {
                            // Example: a mailbox root that is not a contact folder and contains
                            // Contacts is added with Contacts as its child, while a Tasks folder
                            // with no contact folders beneath it is left out.
                            var subFolders = GetPrivateContactsFoldersRecursively(currentFolderToSearchIn.Folders);
                            // However, we don't add empty folders
                            if (subFolders.Any())
                            {
                                // we don't want to add empty root folders for exchange servers
                                if (privateFolder.IsContactFolder == false)
                                    privateFolders.Add(privateFolder);
                                // A contact folder was already added above, so here it only
                                // receives its children.
                                privateFolder.AddSubFolders(subFolders);
                            }
                        }
                    }
                }
                catch (COMException ex)
                {
                    // The name is read again in its own try block because the failing folder may
                    // also fail to report its name; in that case the log shows an empty name.
                    var folderName = "";
                    try
                    {
                        folderName = currentFolderToSearchIn.Name;
                    }
                    catch
                    {
                        // when this happens, there probably is an invalid folder somewhere in the hierarchy
                    }
                    logger.WarnException(string.Format("RetrievePrivateContactsFoldersTree: Error accessing folder {0}", folderName), ex);
                }
            }
            return privateFolders;
        }

        /// <summary>
        /// Returns the store id of the public folders, or null when Outlook is offline, not
        /// connected to Exchange, has no public folder, or raises a COM error.
        /// </summary>
        private string GetPublicFolderStoreId()
        {
            // according to article 187998	, we need to make sure we are connected to and exchange server before we try getting the public folder store id
            var mapinamespace = outlookApp.GetNamespace("MAPI");
            try
            {
                if (mapinamespace.ExchangeConnectionMode == OlExchangeConnectionMode.olCachedDisconnected ||
                    mapinamespace.ExchangeConnectionMode == OlExchangeConnectionMode.olCachedOffline ||
                    mapinamespace.ExchangeConnectionMode == OlExchangeConnectionMode.olDisconnected ||
                    mapinamespace.ExchangeConnectionMode == OlExchangeConnectionMode.olNoExchange ||
                    mapinamespace.ExchangeConnectionMode == OlExchangeConnectionMode.olOffline)
                    return null;
                // in this case  we might want to retrieve the public folders
                var publicFolder = mapinamespace.GetDefaultFolder(OlDefaultFolders.olPublicFoldersAllPublicFolders);
                //Return the storeId of the public Folder
                if (publicFolder != null)
                    return publicFolder.StoreID;
                return null;
            }
            catch (COMException)
            {
                return null;
            }
        }
    }
}
