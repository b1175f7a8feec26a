using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using NLog;
using OutlookConnector.Interop.Extensions;
using Contact = OutlookConnector.Model.Contact;
using Exception = System.Exception;

namespace OutlookConnector.Interop
{
    /// <summary>
    /// Knows the contact item's phone number fields (their Outlook names, DASL names and display
    /// names) and reports the contacts selected in the active explorer.
    /// </summary>
    public class ContactController
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The phone number fields of a contact item by Outlook name, with their DASL names and the
        /// resource names of their display names.
        /// </summary>
        private static readonly Dictionary<string, string[]> PhoneNumberFields = new Dictionary<string, string[]>
        {
            { "BusinessTelephoneNumber", new[] { "urn:schemas:contacts:officetelephonenumber", "PhoneNumberTypeBusiness" } },
            { "Business2TelephoneNumber", new[] { "urn:schemas:contacts:office2telephonenumber", "PhoneNumberTypeBusiness2" } },
            { "MobileTelephoneNumber", new[] { "urn:schemas:contacts:mobile", "PhoneNumberTypeMobile" } },
            { "HomeTelephoneNumber", new[] { "urn:schemas:contacts:homePhone", "PhoneNumberTypeHome" } },
            { "Home2TelephoneNumber", new[] { "urn:schemas:contacts:homePhone2", "PhoneNumberTypeHome2" } },
            { "AssistantTelephoneNumber", new[] { "urn:schemas:contacts:secretaryphone", "PhoneNumberTypeAssistant" } },
            { "CallbackTelephoneNumber", new[] { "urn:schemas:contacts:callbackphone", "PhoneNumberTypeCallback" } },
            { "CarTelephoneNumber", new[] { "urn:schemas:contacts:othermobile", "PhoneNumberTypeCarTelephone" } },
            { "CompanyMainTelephoneNumber", new[] { "urn:schemas:contacts:organizationmainphone", "PhoneNumberTypeCompanyMain" } },
            { "OtherTelephoneNumber", new[] { "urn:schemas:contacts:otherTelephone", "PhoneNumberTypeOther" } },
            { "PrimaryTelephoneNumber", new[] { "urn:schemas:contacts:primarytelephonenumber", "PhoneNumberPrimary" } },
            { "RadioTelephoneNumber", new[] { "urn:schemas:contacts:radiophone", "PhoneNumberRadioPhone" } },
            { "TTYTDDTelephoneNumber", new[] { "urn:schemas:contacts:ttytddphone", "PhoneNumberTty" } },
            { "PagerNumber", new[] { "urn:schemas:contacts:pager", "PhoneNumberPager" } },
        };

        private readonly _Application _outlookApp;
        private Explorer _observedExplorer;

        public event Action<List<Contact>> ContactsSelected;

        public ContactController(_Application outlookApp)
        {
            _outlookApp = outlookApp;
        }

        public static List<string> GetDefaultPhoneNumberFields()
        {
            return new List<string> { "BusinessTelephoneNumber", "Business2TelephoneNumber", "MobileTelephoneNumber", "HomeTelephoneNumber" };
        }

        public static IEnumerable<string> GetAllPhoneNumberFields()
        {
            return PhoneNumberFields.Keys;
        }

        /// <summary>
        /// The field's DASL name in quotes, as a filter names it; null for a field that isn't a
        /// phone number field.
        /// </summary>
        public static string MapToDASLName(string fieldName)
        {
            string[] names;
            return fieldName != null && PhoneNumberFields.TryGetValue(fieldName, out names) ? "\"" + names[0] + "\"" : null;
        }

        /// <summary>The field's display name in the current culture; empty for an unknown field.</summary>
        public static string TranslatePhoneNumberField(string fieldName)
        {
            string[] names;
            if (fieldName == null || !PhoneNumberFields.TryGetValue(fieldName, out names))
            {
                return string.Empty;
            }
            return OutlookConnectorStrings.ResourceManager.GetString(names[1], OutlookConnectorStrings.Culture);
        }

        /// <summary>
        /// The contact in the search folders (and their subfolders) whose e-mail address is the
        /// given one, with the numbers of the searched fields; null when there is none.
        /// </summary>
        public Contact FindContactByEmailAddress(string emailAddress)
        {
            if (string.IsNullOrEmpty(emailAddress) || AddinModule.m_mapiFolderCache.CachedFolders == null)
            {
                return null;
            }
            var filter = string.Format("[Email1Address] = '{0}' OR [Email2Address] = '{0}' OR [Email3Address] = '{0}'", emailAddress.Replace("'", "''"));
            var folders = new List<MAPIFolder>(AddinModule.m_mapiFolderCache.CachedFolders);
            for (var i = 0; i < folders.Count; i++)
            {
                var contactItem = folders[i].Items.Find(filter) as ContactItem;
                if (contactItem != null)
                {
                    return contactItem.MapToContact(AddinModule.CurrentInstance.Settings.SearchFields);
                }
                folders.AddRange(folders[i].Folders.Cast<MAPIFolder>().Where(f => !folders.Contains(f)).ToList());
            }
            return null;
        }

        /// <summary>
        /// Listens to the active explorer's selection; false while Outlook has no explorer yet.
        /// </summary>
        public bool StartObserving()
        {
            try
            {
                var explorer = _outlookApp.ActiveExplorer();
                if (explorer == null)
                {
                    return false;
                }
                StopObserving();
                explorer.SelectionChange += Explorer_SelectionChange;
                _observedExplorer = explorer;
                return true;
            }
            catch (Exception e)
            {
                Logger.WarnException("Cannot observe the explorer's selection", e);
                return false;
            }
        }

        public void StopObserving()
        {
            if (_observedExplorer != null)
            {
                _observedExplorer.SelectionChange -= Explorer_SelectionChange;
                _observedExplorer = null;
            }
        }

        /// <summary>
        /// Reports the selected contacts with the numbers of the searched fields; null when no
        /// contact is selected.
        /// </summary>
        private void Explorer_SelectionChange()
        {
            List<Contact> contacts = null;
            try
            {
                var fields = AddinModule.CurrentInstance.Settings.SearchFields;
                contacts = _observedExplorer.Selection.OfType<ContactItem>().Select(c => c.MapToContact(fields)).ToList();
                if (!contacts.Any())
                {
                    contacts = null;
                }
            }
            catch (Exception e)
            {
                Logger.WarnException("Cannot read the selected contacts", e);
            }
            var handler = ContactsSelected;
            if (handler != null) handler(contacts);
        }
    }
}
