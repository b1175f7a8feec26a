// Stand-in for Microsoft.Office.Interop.Outlook (see Application.cs): contact and mail items,
// their named properties and attachments.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class ContactItem
    {
        private readonly Items items;

        internal ContactItem(Items items)
        {
            this.items = items;
            ItemProperties = new ItemProperties();
            EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            Attachments = new Attachments();
        }

        public string EntryID { get; private set; }
        public ItemProperties ItemProperties { get; private set; }
        public Attachments Attachments { get; private set; }
        public bool HasPicture { get { return Attachments.Contains("ContactPicture.jpg"); } }

        public string FullName { get { return Get("FullName"); } set { Set("FullName", value); } }
        public string FirstName { get { return Get("FirstName"); } set { Set("FirstName", value); } }
        public string LastName { get { return Get("LastName"); } set { Set("LastName", value); } }
        public string CompanyName { get { return Get("CompanyName"); } set { Set("CompanyName", value); } }
        public string FileAs { get { return Get("FileAs"); } set { Set("FileAs", value); } }
        public string Email1Address { get { return Get("Email1Address"); } set { Set("Email1Address", value); } }

        /// <summary>
        /// A full name of first and last name is made when none was given, as Outlook does.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(FullName))
                FullName = (FirstName + " " + LastName).Trim();
            items.Saved(this);
        }

        /// <summary>Outlook opens the contact's window; the stand-in has no windows.</summary>
        public void Display(object Modal)
        {
        }

        private string Get(string name)
        {
            return (string)ItemProperties[name].Value;
        }

        private void Set(string name, string value)
        {
            ItemProperties[name].Value = value;
        }
    }

    public class MailItem
    {
        private readonly Items items;

        internal MailItem(Items items)
        {
            this.items = items;
            // Subject, SenderName and SenderEmailAddress stay null until set here, whereas Outlook
            // reads unset text properties as empty strings.
            EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            Body = "";
            ReceivedByName = "";
        }

        public string EntryID { get; private set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string ReceivedByName { get; set; }

        /// <summary>The size Outlook reports: the body's bytes plus a fixed header part.</summary>
        public int Size { get { return 1024 + 2 * (Body ?? "").Length; } }

        public void Save()
        {
            items.Saved(this);
        }

        /// <summary>The window that shows the mail when it is opened.</summary>
        public Inspector GetInspector
        {
            get { return new Inspector(this); }
        }
    }

    /// <summary>The window that shows one item.</summary>
    public class Inspector
    {
        internal Inspector(object item)
        {
            CurrentItem = item;
        }

        public object CurrentItem { get; private set; }
    }

    /// <summary>
    /// An item's properties by name; a property that was never set reads as an empty string.
    /// DASL names (urn:schemas:contacts:…) reach the same properties as the Outlook names.
    /// </summary>
    public class ItemProperties
    {
        private static readonly Dictionary<string, string> DaslNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "urn:schemas:contacts:givenName", "FirstName" }, { "urn:schemas:contacts:sn", "LastName" },
            { "urn:schemas:contacts:cn", "FullName" }, { "urn:schemas:contacts:o", "CompanyName" },
            { "urn:schemas:contacts:officetelephonenumber", "BusinessTelephoneNumber" },
            { "urn:schemas:contacts:office2telephonenumber", "Business2TelephoneNumber" },
            { "urn:schemas:contacts:mobile", "MobileTelephoneNumber" },
            { "urn:schemas:contacts:homePhone", "HomeTelephoneNumber" },
            { "urn:schemas:contacts:homePhone2", "Home2TelephoneNumber" },
            { "urn:schemas:contacts:secretaryphone", "AssistantTelephoneNumber" },
            { "urn:schemas:contacts:callbackphone", "CallbackTelephoneNumber" },
            { "urn:schemas:contacts:othermobile", "CarTelephoneNumber" },
            { "urn:schemas:contacts:organizationmainphone", "CompanyMainTelephoneNumber" },
            { "urn:schemas:contacts:otherTelephone", "OtherTelephoneNumber" },
            { "urn:schemas:contacts:primarytelephonenumber", "PrimaryTelephoneNumber" },
            { "urn:schemas:contacts:radiophone", "RadioTelephoneNumber" },
            { "urn:schemas:contacts:ttytddphone", "TTYTDDTelephoneNumber" },
            { "urn:schemas:contacts:pager", "PagerNumber" },
        };

        private readonly Dictionary<string, ItemProperty> properties = new Dictionary<string, ItemProperty>();

        public ItemProperty this[object Index]
        {
            get
            {
                var name = (string)Index;
                string outlookName;
                // Outlook's ItemProperties takes Outlook property names or a position number; this
                // stub maps DASL names as well, and a number fails the cast above.
                if (DaslNames.TryGetValue(name, out outlookName))
                    name = outlookName;
                ItemProperty property;
                lock (properties)
                {
                    if (!properties.TryGetValue(name, out property))
                        properties[name] = property = new ItemProperty(name);
                }
                return property;
            }
        }
    }

    public class ItemProperty
    {
        internal ItemProperty(string name)
        {
            Name = name;
            Value = "";
        }

        public string Name { get; private set; }
        public object Value { get; set; }
    }

    /// <summary>An item's attachments by file name, held as bytes.</summary>
    public class Attachments
    {
        private readonly Dictionary<string, Attachment> attachments = new Dictionary<string, Attachment>();

        public int Count { get { return attachments.Count; } }

        /// <summary>
        /// Outlook indexes attachments by a number from 1; this stub takes only a file name, and a
        /// number fails the cast.
        /// </summary>
        public Attachment this[object Index] { get { return attachments[(string)Index]; } }

        /// <summary>
        /// Outlook keeps two attachments of the same file name side by side; here a second one
        /// replaces the first, and only a file path is taken as Source.
        /// </summary>
        public Attachment Add(object Source)
        {
            var path = (string)Source;
            var attachment = new Attachment(Path.GetFileName(path), File.ReadAllBytes(path));
            attachments[attachment.FileName] = attachment;
            return attachment;
        }

        internal bool Contains(string fileName)
        {
            return attachments.ContainsKey(fileName);
        }
    }

    public class Attachment
    {
        private readonly byte[] content;

        internal Attachment(string fileName, byte[] content)
        {
            FileName = fileName;
            this.content = content;
        }

        public string FileName { get; private set; }

        public void SaveAsFile(string Path)
        {
            File.WriteAllBytes(Path, content);
        }
    }
}
