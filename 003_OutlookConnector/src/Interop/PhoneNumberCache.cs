/*
 * Keeps a map from normalized phone numbers to the Outlook contacts carrying them, for finding who
 * owns a number. Initialize runs InitializeInternal on a background thread under _locker, and
 * _shouldCancelInitialization is set by CancelInitialization and by each new Initialize.
 * AddOrChangeItem updates the map when a contact item changes, and GetContactsFor reads it,
 * refreshing each hit's picture from Outlook. Both paths normalize numbers through the add-in's
 * PhoneNumberConverter, though with different source flags.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Office.Interop.Outlook;
using NLog;
using OutlookConnector.Interop.Extensions;
using OutlookConnector.Model;
using Exception = System.Exception;


namespace OutlookConnector.Interop
{
    public partial class PhoneNumberCache
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public event Action<bool> PhoneNumberCacheInitialized;

        private readonly MapiFolderCache _mapiFolderCache;
        /// <summary>
        /// Each list holds the cached contacts with that normalized number; AddOrChangeItem puts
        /// one Contact object into the list of each of its numbers.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<Contact>> _phoneNumberCache;
        private volatile bool _shouldCancelInitialization = false;
        private volatile object _locker = new object();

        public PhoneNumberCache(MapiFolderCache mapiFolderCache)
        {
            _mapiFolderCache = mapiFolderCache;
            _phoneNumberCache = new ConcurrentDictionary<string, List<Contact>>();
        }

        public List<Contact> GetContactsFor(string number)
        {
            Logger.Trace("{0}");
            var normalizedNumber = AddinModule.CurrentInstance.PhoneNumberConverter.NormalizeNumber(number, UccAPI.UccPhoneNumberSource.IsUciCallList);
            List<Contact> result;
            // A missing key and a key mapped to null both end in a new empty list, so callers
            // never receive null.
            if (_phoneNumberCache.TryGetValue(normalizedNumber, out result) && result != null)
            {
                foreach (var contact in result)
                {
                    // Each hit is re-read from the session by entry and store id; SavePicture
                    // returns an existing file's path without writing again, or null when the
                    // contact has no picture.
                    var session = AddinModule.CurrentInstance.OutlookApp.Session;
                    var fromMapi = session.GetItemFromID(contact.MapiEntryId, contact.MapiStoreId) as ContactItem;
                    if (fromMapi != null) {
                        contact.PicturePath = fromMapi.SavePicture();
                        Logger.Trace("Contact {0}, picture path {1}", contact.FullName, contact.PicturePath);
                    }
                    else
                    {
                        Logger.Trace("Could not get contact item for {0}", contact.FullName);
                    }
                }
                // The cached list itself is returned, not a copy, so changes made by the caller
                // reach the cache.
                return result;
            }
            return new List<Contact>();
        }

        private List<Items> keepInMemory = new List<Items>();

        public void CancelInitialization()
        {
            _shouldCancelInitialization = true;
        }

        public void Initialize()
        {
            var thread = new Thread(() =>
            {
                try
                {
                    // The flag is set before waiting on _locker, while a run already holding the
                    // lock is still active, and is reset only once this thread owns the lock, so
                    // the new run starts uncancelled.
                    _shouldCancelInitialization = true;
                    lock (_locker)
                    {
                        _shouldCancelInitialization = false;
                        InitializeInternal();
                    }
                }
                catch(Exception ex)
                {
                    // Exceptions are logged here because an unhandled one on a background thread
                    // would end the process.
                    Logger.ErrorException("Cannot initialize phone number cache", ex);
                }
            }) { 
                // A background thread doesn't keep the process alive at exit, and lowest priority
                // puts Outlook's own work first.
                IsBackground = true, 
                Name = "Phone Number Caching Thread",
                Priority = ThreadPriority.Lowest 
            };
            thread.Start();
        }

        internal virtual void OnCacheInitialized(bool initialized)
        {
            var handler = PhoneNumberCacheInitialized;
            if (handler != null) handler(initialized);
        }

        private void AddOrChangeItem(object item)
        {
            var contactItem = item as ContactItem;
            if (contactItem == null)
            {
                return;
            }
         
            var changedContact = contactItem.MapToContact(AddinModule.CurrentInstance.Settings.SearchFields);

            // Finds the cached version of this contact by entry id; Distinct merges the same
            // object listed under several numbers, and SingleOrDefault throws if two distinct
            // cached contacts share the id.
            var oldContactWithoutNumbers = _phoneNumberCache
                .SelectMany(x => x.Value)
                .Where(contact => contact.MapiEntryId == changedContact.MapiEntryId)
                .Distinct()
                .SingleOrDefault(); 

            var localPhoneNumberConverter = AddinModule.CurrentInstance.PhoneNumberConverter;

            // The old object leaves the list of each of its numbers; emptied lists stay in the map
            // under their keys.
            if (oldContactWithoutNumbers != null)
            {
                foreach (var oldNumber in oldContactWithoutNumbers.Numbers)
                {
                    var normalizedNumber = localPhoneNumberConverter.NormalizeNumber(oldNumber.Value, UccAPI.UccPhoneNumberSource.IsFromOffice);
                    List<Contact> contactsForNumber;

                    if (_phoneNumberCache.TryGetValue(normalizedNumber, out contactsForNumber))
                    {
                        contactsForNumber.Remove(oldContactWithoutNumbers);
                    }
                }
            }

            // E.g. a contact whose number moved from A to B leaves A's list and joins B's; an
            // unchanged number's list gets the new object in place of the old.
            foreach (var newNumber in changedContact.Numbers)
            {
                var normalizedNumber = localPhoneNumberConverter.NormalizeNumber(newNumber.Value, UccAPI.UccPhoneNumberSource.IsFromOffice);

                List<Contact> contactsForNumber;

                if(_phoneNumberCache.TryGetValue(normalizedNumber, out contactsForNumber))
                {
                    // A key mapped to null gets a fresh one-item list, since Add on null would
                    // throw.
                    if(contactsForNumber == null)
                    {
                        _phoneNumberCache[normalizedNumber] = new List<Contact>{changedContact};
                    }
                    else
                    {
                        contactsForNumber.Add(changedContact);
                    }
                }
                else
                {
                    _phoneNumberCache.TryAdd(normalizedNumber, new List<Contact> { changedContact });
                }
            }
        }
    }
}
