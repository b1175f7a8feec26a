using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using NLog;
using OutlookConnector.Infrastructure;
using OutlookConnector.Model;
using Exception = System.Exception;

namespace OutlookConnector.Interop.Extensions
{
    public static class ContactItemExtensions
    {
        static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Maps outlook contactitem to a contact.
        /// </summary>
        /// <param name="item">Item to map</param>
        /// <param name="searchFieldNames">Name of the fields which shound be searched for phonenumbers</param>
        /// <param name="shouldLookForPicture">should contact be searched for picture</param>
        /// <returns>Contact (could contain numbers from different fields)</returns>
        public static Contact MapToContact(this ContactItem item, IEnumerable<string> searchFieldNames, bool shouldLookForPicture = false)
        {
            // The display name falls back from FullName to FileAs to an empty string.
            var fullName = item.FullName;
            var companyName = item.CompanyName;
            var fileAs = item.FileAs; // Named "Listet als" sometimes (Appointment requests) in German Outlook

            var name = fullName;
            if (string.IsNullOrEmpty(name))
            {
                name = fileAs;
            }
            if (string.IsNullOrEmpty(name))
            {
                name = "";
            }
            if (string.IsNullOrEmpty(companyName))
            {
                companyName = "";
            }
            // The company name is blanked when it equals or is contained in the name, so it is not
            // shown twice.
            if (name == companyName) 
            {
                companyName = ""; 
            }
            // Safe only because companyName was set to at least an empty string above; an empty
            // companyName always matches, which is harmless since it is already empty.
            if (name.Contains(companyName)) 
            {
                companyName = ""; 
            }

            var contact = new Contact
            {
                FullName = name,
                CompanyName = companyName,
                MapiEntryId = CleanEntryId(item.EntryID),
            };

            if (shouldLookForPicture)
            {
                contact.PicturePath = SavePicture(item);
            }

            // Each field name becomes the key of its number, so the contact may hold numbers from
            // several fields.
            foreach (var numberType in searchFieldNames)
            {
                // Read number e.g. from Mail-property because we want to access the value which is shown in HTML window
                var itemProperty = item.ItemProperties[numberType]; // Returns an object in every case
                var value = itemProperty.Value.ToString();
                
                if (!string.IsNullOrEmpty(value))
                {
                    contact.Numbers.Add(new KeyValuePair<string, string>(numberType, itemProperty.Value.ToString()));
                    // Re-sorted after every addition, so the numbers stay ordered at each step.
                    contact.SortNumbers();
                }
            }
            return contact;
        }

        private static string CleanEntryId(string entryId)
        {
            // Keeps only the text after the first '?'; with no '?', IndexOf is -1 and the whole ID
            // is kept.
            if (!string.IsNullOrEmpty(entryId))
            {
                entryId = entryId.Substring(entryId.IndexOf('?') + 1);
                entryId = entryId.Trim();
            }
            return entryId;
        }

       

        /// <summary>
        /// Returns null only when the contact has no picture; otherwise it returns the path even if
        /// saving failed.
        /// </summary>
        public static string SavePicture(this ContactItem item)
        {
            if (!item.HasPicture) {
                logger.Trace("Contact has no picture.");
                return null;
            }
            var attachment = item.Attachments["ContactPicture.jpg"];
            var dir = Path.Combine(Constants.AppDataPath, "temp");
            if (!Directory.Exists(dir))
            {
                logger.Trace("Create temp dir for contact pictures: {0}", dir);
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch(Exception ex)
                {
                    logger.ErrorException("Could not create app data temp directory", ex);
                }
            }
            // File names come from the cleaned entry ID, so each contact has one picture file.
            var path = Path.Combine(dir, CleanEntryId(item.EntryID) + ".jpg");
            logger.Trace("Save contact picture as {0}", path);
            // An existing file is reused and never overwritten, so a changed picture is not saved
            // again.
            if (File.Exists(path))
            {
                logger.Trace("File already exists: {0}", path);
                return path;
            }
            try
            {
                logger.Trace("Save attachment as {0}", path);
                attachment.SaveAsFile(path);
            }
            catch (Exception ex) // NotAllowedException occurred for some contacts when Outlook is running in non admin mode
            {
                logger.InfoException("Cannot save contact picture attachment", ex);
            }
            return path;
        }
    }
}
