/*
 * Converts Outlook MAPI folders into serialisable PrivateFolder descriptors and decides whether a
 * folder holds contacts. When reading the folder's default item type fails with a COM error, the
 * read is retried once; if it still fails, the folder is treated as a non-contact folder.
 */
using System.Runtime.InteropServices;
using NLog;
using OutlookConnector.Interop.Model;
using Microsoft.Office.Interop.Outlook;

namespace OutlookConnector.Interop.Extensions
{
    public static class MAPIFolderExtensions
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Copies only the identity fields and the contact flag; the new PrivateFolder starts with
        /// no subfolders.
        /// </summary>
        public static PrivateFolder ToPrivateFolder(this MAPIFolder mapiFolder)
        {
            return new PrivateFolder
                   {
                       Name = mapiFolder.Name,
                       StoreId = mapiFolder.StoreID,
                       EntryId = mapiFolder.EntryID,
                       IsContactFolder = mapiFolder.DefaultItemTypeIsContactFolder()
                   };
        }

        /// <summary>
        /// Exceptions other than COMException from the first read are not caught here and reach the
        /// caller.
        /// </summary>
        public static bool DefaultItemTypeIsContactFolder(this MAPIFolder mapiFolder)
        {
            try
            {
                if (mapiFolder.DefaultItemType == OlItemType.olContactItem)
                    return true;
            }
            catch (COMException)
            {
                logger.Trace("Could not retrieve DefaultItemType of folder {0}", mapiFolder.Name);

                // don't know why we have to do it twice but we have to...
                try
                {
                    if (mapiFolder.DefaultItemType == OlItemType.olContactItem)
                        return true;
                }
                catch
                {
                    logger.Trace("Could not retrieve DefaultItemType of folder {0} in second try", mapiFolder.Name);
                }
            }

            // Reached both for folders of another item type and when both reads failed.
            return false;
        }
    }
}
