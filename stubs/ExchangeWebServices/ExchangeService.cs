// Stand-in for the EWS managed API (Microsoft.Exchange.WebServices.Data), which is not served.
// An Exchange server is not rebuilt: the directory that ResolveName searches is held in memory
// per server URL (ExchangeDirectory), filled by the host or a test. A URL with no directory
// behind it, or credentials the directory doesn't accept, fail with ServiceRequestException as a
// server that can't be reached or refuses the login would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion { Exchange2007_SP1, Exchange2010, Exchange2010_SP1, Exchange2010_SP2, Exchange2013, Exchange2013_SP1 }

    public enum ResolveNameSearchLocation { DirectoryOnly, DirectoryThenContacts, ContactsOnly, ContactsThenDirectory }

    public enum PhoneNumberKey
    {
        AssistantPhone, BusinessFax, BusinessPhone, BusinessPhone2, Callback, CarPhone, CompanyMainPhone,
        HomeFax, HomePhone, HomePhone2, Isdn, MobilePhone, OtherFax, OtherTelephone, Pager, PrimaryPhone,
        RadioPhone, Telex, TtyTddPhone
    }

    public abstract class ExchangeCredentials
    {
    }

    public class WebCredentials : ExchangeCredentials
    {
        public WebCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; private set; }
        public string Password { get; private set; }
    }

    public class ServiceRequestException : Exception
    {
        public ServiceRequestException(string message) : base(message)
        {
        }
    }

    public class ExchangeService
    {
        public ExchangeService(ExchangeVersion requestedServerVersion)
        {
            RequestedServerVersion = requestedServerVersion;
        }

        public ExchangeVersion RequestedServerVersion { get; private set; }
        public ExchangeCredentials Credentials { get; set; }
        public Uri Url { get; set; }

        /// <summary>
        /// Finds the directory's contacts whose display name, or a word of it, or whose e-mail
        /// address starts with the text ("smtp:" selects by address). Contacts only come back with
        /// returnContactDetails.
        /// </summary>
        public NameResolutionCollection ResolveName(string nameToResolve, ResolveNameSearchLocation searchScope, bool returnContactDetails)
        {
            if (Url == null)
                throw new ServiceRequestException("The Url property on the ExchangeService object must be set.");
            var directory = ExchangeDirectory.At(Url);
            // Only WebCredentials whose user name and password were registered with AddLogin get
            // through. Any other credential type, or none, fails here with the 401 message. The
            // real library sends such credentials on to the server to judge.
            var credentials = Credentials as WebCredentials;
            if (directory == null)
                throw new ServiceRequestException("The request failed. Unable to connect to the remote server " + Url);
            if (credentials == null || !directory.Accepts(credentials.Username, credentials.Password))
                throw new ServiceRequestException("The request failed. The remote server returned an error: (401) Unauthorized.");
            return new NameResolutionCollection(directory.Find(nameToResolve).Select(c => new NameResolution(returnContactDetails ? c : null)).ToList());
        }
    }

    /// <summary>An Exchange server's directory (global address list), by URL.</summary>
    public class ExchangeDirectory
    {
        private static readonly Dictionary<Uri, ExchangeDirectory> Directories = new Dictionary<Uri, ExchangeDirectory>();
        private readonly Dictionary<string, string> logins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Contact> contacts = new List<Contact>();

        public static ExchangeDirectory Open(Uri url)
        {
            lock (Directories)
            {
                ExchangeDirectory directory;
                if (!Directories.TryGetValue(url, out directory))
                    Directories[url] = directory = new ExchangeDirectory();
                return directory;
            }
        }

        internal static ExchangeDirectory At(Uri url)
        {
            lock (Directories)
            {
                ExchangeDirectory directory;
                return Directories.TryGetValue(url, out directory) ? directory : null;
            }
        }

        public void AddLogin(string user, string password)
        {
            lock (this) logins[user] = password;
        }

        public Contact AddContact(string displayName, string emailAddress)
        {
            var contact = new Contact { DisplayName = displayName, EmailAddress = emailAddress };
            lock (this) contacts.Add(contact);
            return contact;
        }

        internal bool Accepts(string user, string password)
        {
            string expected;
            lock (this) return user != null && logins.TryGetValue(user, out expected) && expected == password;
        }

        internal List<Contact> Find(string text)
        {
            // A null text throws NullReferenceException here, where the real ResolveName throws
            // ArgumentNullException before any request. An empty text finds nothing, and "smtp:"
            // alone matches every contact. The real ResolveName throws ArgumentException for an
            // empty text.
            var address = text.StartsWith("smtp:", StringComparison.OrdinalIgnoreCase);
            var term = address ? text.Substring(5) : text;
            lock (this)
                return contacts.Where(c => address
                    ? (c.EmailAddress ?? "").StartsWith(term, StringComparison.OrdinalIgnoreCase)
                    : term.Length > 0 && (c.DisplayName ?? "").Split(' ').Concat(new[] { c.DisplayName ?? "" })
                        .Any(w => w.StartsWith(term, StringComparison.OrdinalIgnoreCase))).ToList();
        }
    }

    public class Contact
    {
        public Contact()
        {
            PhoneNumbers = new PhoneNumberDictionary();
        }

        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public PhoneNumberDictionary PhoneNumbers { get; private set; }
    }

    public class PhoneNumberDictionary
    {
        private readonly Dictionary<PhoneNumberKey, string> numbers = new Dictionary<PhoneNumberKey, string>();

        public string this[PhoneNumberKey key]
        {
            get { return numbers[key]; }
            set { numbers[key] = value; }
        }

        public bool TryGetValue(PhoneNumberKey key, out string phoneNumber)
        {
            return numbers.TryGetValue(key, out phoneNumber);
        }
    }

    public class NameResolution
    {
        internal NameResolution(Contact contact)
        {
            Contact = contact;
        }

        public Contact Contact { get; private set; }
    }

    public class NameResolutionCollection : IEnumerable<NameResolution>
    {
        private readonly List<NameResolution> items;

        internal NameResolutionCollection(List<NameResolution> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }

        public IEnumerator<NameResolution> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
