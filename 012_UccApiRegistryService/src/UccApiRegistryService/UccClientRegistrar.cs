/*
 * Keeps one shared registry that maps Windows user names to the named pipe addresses of running
 * clients, saves it to an XML cache file and pushes register, change and unregister events to
 * subscribed callback channels. Every service operation except IsCallbackRegistered first passes
 * IsAuthenticated, then works under one lock over two views: a dictionary keyed by lower-cased
 * user name, and an ordered list whose positions become each entry's Index. Unregistering only
 * clears the pipe address, so an entry keeps its slot and line id until a later registration
 * reuses the slot once it is empty or older than 90 days. LoadCachedRegistrations clears and
 * rebuilds both views from the file, replacing anything registered before it runs. New and changed
 * registrations rewrite the cache; refreshing and unregistering change only memory.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using NLog;
using System.Net.NetworkInformation;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace UccApiRegistryService
{
    /// <summary>
    /// A single instance with ConcurrencyMode.Multiple serves all sessions on concurrent threads,
    /// which is why every access to the collections and the callback list goes through m_lock.
    /// </summary>
    [ServiceBehavior(
     ConcurrencyMode = ConcurrencyMode.Multiple,
     InstanceContextMode = InstanceContextMode.Single//One instance of UccClientRegistrar
     )]
    internal class UccClientRegistrar : IUccClientRegistar, IUccClientRegistry
    {
        private static Logger m_logger = LogManager.GetCurrentClassLogger();


        /// <summary>
        /// Starts with empty collections. The cache path is RegistrationCache.xml under the folder
        /// that GetApplicationCommonAppDataBase returns for this service. Nothing is read until
        /// LoadCachedRegistrations is called.
        /// </summary>
        public UccClientRegistrar()
        {
            m_registeredClientsDictionary = new Dictionary<string, UccClientInformation>();
            m_registeredClientsOrderedList = new List<UccClientInformation>();
            m_registrationCacheFile = Path.Combine(UccNlog.NLogConfigurator.GetApplicationCommonAppDataBase("UccApiRegistryService"), "RegistrationCache.xml");
        }

        /// <summary>
        /// Replaces the in-memory registry with the entries in the cache file. A missing file
        /// returns before anything is cleared, so the current state stays. Any failure is logged
        /// and swallowed.
        /// </summary>
        public void LoadCachedRegistrations()
        {
            m_logger.Info("LoadCachedRegistrations");
            // Declared outside the try so that finally can close the file even when
            // deserialization throws.
            FileStream fs = null;
            try
            {
                lock (m_lock)
                {
                    m_logger.Info("Load from file {0}", m_registrationCacheFile);
                    if (File.Exists(m_registrationCacheFile) == false)
                    {
                        return;
                    }
                    m_logger.Info("Create serializer for file {0}", m_registrationCacheFile);
                    XmlSerializer xc = new XmlSerializer(typeof(RegistrationCache));
                    m_logger.Info("Open file {0}", m_registrationCacheFile);
                    fs = new FileStream(m_registrationCacheFile, FileMode.Open);

                    //Add every cached line
                    m_logger.Info("Deserialize file {0}", m_registrationCacheFile);
                    // With DTD processing prohibited and no resolver, the reader neither processes
                    // a DTD nor fetches external resources while the cache is deserialized.
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    RegistrationCache rc = (RegistrationCache)xc.Deserialize(XmlReader.Create(fs, readerSettings));
                    // The collections are cleared only after Deserialize succeeds, so an
                    // unreadable file leaves the previous contents in place.
                    m_registeredClientsDictionary.Clear();
                    m_registeredClientsOrderedList.Clear();
                    int index = 0;
                    bool bSync = false;
                    foreach (CachedRegistration cr in rc.Items)
                    {
                        try
                        {
                            if (cr == null)
                            {
                                continue;
                            }
                            m_logger.Info("Load cached registration for {0}, permanent line id {1}, last seen {2}",
                                   cr.WindowsUserName,
                                   cr.PermanentLineId,
                                   cr.LastSeen
                                   );
                            // index++ is evaluated before the constructor runs, so a constructor
                            // that throws still uses up an index value. Example: entries A, B, C
                            // where B's constructor throws. A gets 0 and the count is 1. B moves
                            // index to 2 and is skipped. C gets 2, but the count is 2, so bSync is
                            // set.
                            UccClientInformation si = new UccClientInformation(cr.WindowsUserName,
                                    cr.PermanentLineId,
                                    cr.LastSeen, index++
                                );

                            // An entry with an empty user name still takes a list slot but gets no
                            // dictionary key. If two entries differ only in case, the later one
                            // wins the key while both stay in the list.
                            if (string.IsNullOrEmpty(cr.WindowsUserName) == false)
                            {
                                m_registeredClientsDictionary[cr.WindowsUserName.ToLower()] = si;
                            }
                            m_registeredClientsOrderedList.Add(si);
                            if (m_registeredClientsOrderedList.Count != index)
                            {
                                m_logger.Error("Index is not in sync");
                                bSync = true;
                            }
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                    // Renumbers every entry to its list position, so Index again matches the slot
                    // that RegisterClient overwrites in place.
                    if (bSync == true)
                    {
                        m_logger.Warn("Repairing index");
                        for (int i = 0; i < m_registeredClientsOrderedList.Count; ++i)
                        {
                            m_registeredClientsOrderedList[i].Index = i;
                        }
                    }
                    // Only entries whose cached PermanentLineId is 0 get a new id here.
                    // CreateUniqueIds re-enters m_lock, which Monitor allows on the same thread,
                    // and only reads the list, so enumerating it here stays valid.
                    m_logger.Trace("Ensure unique line ides for all cached registrations");
                    foreach (UccClientInformation si in m_registeredClientsOrderedList)
                    {
                        CreateUniqueIds(si);
                    }
                }
            }
            catch (Exception exp)
            {
                m_logger.ErrorException("Could not load cached registrations.", exp);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Writes the ordered list, in slot order, as user name, last-seen time and permanent line
        /// id; pipe addresses are not stored. An empty list returns before the file is touched, so
        /// an existing cache keeps its old contents. Errors are logged and swallowed.
        /// </summary>
        public void SaveCachedRegistrations()
        {
            m_logger.Info("SaveCachedRegistrations");
            FileStream fs = null;
            try
            {
                lock (m_lock)
                {
                    //Create from current state of dictionary
                    RegistrationCache rc = new RegistrationCache();
                    m_logger.Info("Items to cache: {0}", m_registeredClientsOrderedList.Count);
                    if (m_registeredClientsOrderedList.Count == 0)
                    {
                        return;
                    }
                    // index advances only after an item is fully copied, so each failed item
                    // leaves one null slot at the end of the array. LoadCachedRegistrations skips
                    // null entries.
                    rc.Items = new CachedRegistration[m_registeredClientsOrderedList.Count];
                    int index = 0;
                    foreach (UccClientInformation si in m_registeredClientsOrderedList)
                    {
                        try
                        {
                            CachedRegistration cr = new CachedRegistration();
                            m_logger.Info("Cache: {0}, {1}", si.WindowsUserName, si.TimeStamp);
                            cr.WindowsUserName = si.WindowsUserName;
                            cr.LastSeen = si.TimeStamp;
                            cr.PermanentLineId = si.PermanentLineId;
                            rc.Items[index++] = cr;
                        }
                        catch (Exception exp)
                        {
                            m_logger.ErrorException("", exp);
                            //Do not cache the failing item
                        }
                    }
                    m_logger.Info("Create serializer for file {0}", m_registrationCacheFile);
                    XmlSerializer xc = new XmlSerializer(typeof(RegistrationCache));
                    m_logger.Info("Create file {0}", m_registrationCacheFile);
                    // CreateNew is used when no file exists. Truncate empties an existing file so
                    // that shorter output leaves no stale tail behind the new XML.
                    FileMode createMode = FileMode.CreateNew;
                    if (File.Exists(m_registrationCacheFile))
                    {
                        createMode = FileMode.Truncate;
                    }
                    fs = new FileStream(m_registrationCacheFile, createMode,
                        FileAccess.ReadWrite);
                    m_logger.Info("Serialize into file {0}", m_registrationCacheFile);
                    xc.Serialize(fs, rc);
                }
            }
            catch (Exception exp)
            {
                m_logger.ErrorException("Could not save cached registrations", exp);
            }
            finally
            {
                if (fs != null)
                {
                    m_logger.Info("Close file {0}", m_registrationCacheFile);
                    fs.Close();
                }
            }
        }

        //The registration data
        private Dictionary<string, UccClientInformation> m_registeredClientsDictionary;
        //can only be added!
        private List<UccClientInformation> m_registeredClientsOrderedList;

        /// <summary>
        /// Guards both collections and the static callback list. Several paths take it again while
        /// already holding it: RefreshClientRegistration calls RegisterClient, which calls
        /// CreateUniqueIds and SaveCachedRegistrations.
        /// </summary>
        private object m_lock = new object();

        private string m_registrationCacheFile = "";

        #region IUccClientRegistar Members

        /// <summary>
        /// Rejects unauthenticated callers, null input and entries without a pipe or user name. It
        /// then updates the existing entry for that user, or places the new entry into a reusable
        /// slot or at the end. For new entries, ClientRegistered is raised after the lock block,
        /// and still raised if the block threw, because the catch swallows the error.
        /// </summary>
        public void RegisterClient(UccClientInformation uccClientInformation)
        {
            if (IsAuthenticated() == false)
            {
                return;
            }

            if (uccClientInformation == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(uccClientInformation.NamedPipe) == true)
            {
                m_logger.Error("Registration with empty named pipe URI");
                return;
            }
            if (string.IsNullOrEmpty(uccClientInformation.WindowsUserName) == true)
            {
                m_logger.Error("Registration with empty windows user name");
                return;
            }
            m_logger.Info("Register client for user {0} with service URI {1}",
                uccClientInformation.WindowsUserName,
                uccClientInformation.NamedPipe
            );
            try
            {
                lock (m_lock)
                {
                    UccClientInformation oldInfo = null;
                    //First remove same user name registration if available
                    if (m_registeredClientsDictionary.TryGetValue(uccClientInformation.WindowsUserName.ToLower(), out oldInfo) == true)
                    {
                        // A new pipe updates the stored object in place, keeping its slot and
                        // Index, and raises ClientChanged instead of ClientRegistered. An
                        // identical pipe changes nothing, not even TimeStamp.
                        if (oldInfo.NamedPipe != uccClientInformation.NamedPipe)
                        {
                            //Overwrite
                            m_logger.Info("URI changed. Old URI: \"{0}\" , new  URI \"{1}\"",
                                oldInfo.NamedPipe,
                                uccClientInformation.NamedPipe
                            );
                            oldInfo.NamedPipe = uccClientInformation.NamedPipe;
                            oldInfo.TimeStamp = DateTime.Now;
                            oldInfo.WindowsUserName = uccClientInformation.WindowsUserName;
                            CreateUniqueIds(oldInfo);
                            SignalClientChanged(oldInfo);
                            SaveCachedRegistrations();
                        }
                        else
                        {
                            //Ignore
                            m_logger.Info("Already registered with identical URI, ignore");
                        }
                        return;
                    }
                    // The id is assigned before a slot is chosen. The scan therefore still counts
                    // the id of an out-dated entry that is about to be overwritten as taken. A
                    // nonzero id supplied by the client is kept as it is.
                    CreateUniqueIds(uccClientInformation);
                    //First find free index
                    DateTime now = DateTime.Now;
                    int index = -1;
                    string oldName = string.Empty;
                    // Picks the first slot that is null, or has neither a pipe nor a user name, or
                    // has no pipe and a TimeStamp more than 90 days old. Active slots, and
                    // unregistered slots seen within 90 days, are passed over.
                    for (int i = 0; i < m_registeredClientsOrderedList.Count; ++i)
                    {
                        UccClientInformation ci = m_registeredClientsOrderedList[i];
                        if (ci == null)
                        {
                            m_logger.Trace("Found empty registration on index {0}", i);
                            index = i;
                            break;
                        }
                        else if ((string.IsNullOrEmpty(ci.NamedPipe) == true))
                        {
                            if ((string.IsNullOrEmpty(ci.WindowsUserName) == true))
                            {
                                m_logger.Trace("Found deleted registration on index {0}", i);
                                index = i;
                                break;
                            }
                            else //if (more than 90 days gone)
                        {
                                TimeSpan daymesRemembered = now - ci.TimeStamp;
                                // TimeSpan.Days counts whole days, so 90 days and 23 hours does
                                // not qualify but 91 days does.
                                if (daymesRemembered.Days > 90)
                                {
                                    m_logger.Trace("Found out-dated registration on index {0}", i);
                                    index = i;
                                    oldName = ci.WindowsUserName;
                                    break;
                                }
                            }

                        }
                    }

                    // Example: list [A active, B without pipe 120 days old, C]. Slot 1 is chosen,
                    // oldName is B's name, B's key is removed and the new entry gets Index 1. For
                    // a deleted slot oldName stays empty, and removing that key does nothing.
                    if (index != -1)
                    {
                        m_registeredClientsOrderedList[index] = uccClientInformation;
                        m_registeredClientsDictionary.Remove(oldName.ToLower());
                        m_registeredClientsDictionary.Add(uccClientInformation.WindowsUserName.ToLower(), uccClientInformation);

                        uccClientInformation.Index = index;
                        uccClientInformation.TimeStamp = DateTime.Now;
                        m_logger.Trace("Overwritten registration on index {0}", index);
                    }
                    else
                    {
                        // With no reusable slot the entry is appended; with three entries already
                        // present it gets Index 3. Add cannot collide, because TryGetValue just
                        // found no entry for this key.
                        m_registeredClientsOrderedList.Add(uccClientInformation);
                        m_registeredClientsDictionary.Add(uccClientInformation.WindowsUserName.ToLower(), uccClientInformation);

                        uccClientInformation.Index = m_registeredClientsOrderedList.Count - 1;
                        uccClientInformation.TimeStamp = DateTime.Now;
                        m_logger.Trace("New registration on index {0}", uccClientInformation.Index);
                    }
                    //Log stuff
                    m_logger.Info("Registered client for user {0} with service URI {1}.",
                        uccClientInformation.WindowsUserName,
                        uccClientInformation.NamedPipe
                    );

                    // Saves while still holding the lock, so the file matches this registration;
                    // SaveCachedRegistrations swallows its own errors.
                    SaveCachedRegistrations();
                }
            }
            catch (Exception)
            {
            }
            SignalNewClient(uccClientInformation);

        }

        /// <summary>
        /// Sets an id only when PermanentLineId is 0. It tries the user name's string hash first;
        /// if any listed entry already holds that value, it takes the lowest integer from 4711
        /// upward that no listed entry holds. Example: held ids {4711, 4712, 98765} and a hash of
        /// 98765 give 4713. string.GetHashCode is not guaranteed to be stable across processes, so
        /// keeping the id relies on the cache rather than on rehashing.
        /// </summary>
        private void CreateUniqueIds(UccClientInformation uccClientInformation)
        {
            lock (m_lock)
            {
                if (uccClientInformation.PermanentLineId == 0)//First registration of this session, can we use last id?
                {
                    m_logger.Trace("Create permanent line id for line {0}", uccClientInformation.WindowsUserName);
                    int hash = uccClientInformation.WindowsUserName.GetHashCode();
                    bool inUse = false;
                    //Find host
                    inUse = false;
                    HashSet<int> ids = new HashSet<int>();
                    foreach (UccClientInformation ci in m_registeredClientsOrderedList)
                    {
                        ids.Add(ci.PermanentLineId);
                        if (hash == ci.PermanentLineId)
                        {
                            m_logger.Trace("Permanent Line ID {0} already in use", hash);
                            inUse = true;
                        }
                    }
                    if (inUse == true)
                    {
                        //Find free one...
                        for (int i = 4711; i < Int32.MaxValue; ++i)
                        {
                            if (ids.Contains(i) == false)
                            {
                                hash = i;
                                break;
                            }
                        }
                    }
                    m_logger.Info("Set permanent line id: {0}", hash);
                    uccClientInformation.PermanentLineId = hash;
                }
            }
        }

        /// <summary>
        /// For a known user, only TimeStamp is updated: no event, no cache write, and a differing
        /// pipe in the request is ignored. An entry cleared by UnregisterClient therefore stays
        /// without a pipe. An unknown user is passed to RegisterClient while this lock is held, so
        /// that registration and its event run under the lock.
        /// </summary>
        public void RefreshClientRegistration(UccClientInformation uccClientInformation)
        {
            if (IsAuthenticated() == false)
            {
                return;
            }
            if (uccClientInformation == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(uccClientInformation.NamedPipe) == true)
            {
                m_logger.Error("RefreshClientRegistration with empty named pipe URI");
                return;
            }
            if (string.IsNullOrEmpty(uccClientInformation.WindowsUserName) == true)
            {
                m_logger.Error("RefreshClientRegistration with empty windows user name");
                return;
            }

            try
            {
                UccClientInformation ci = null;
                lock (m_lock)
                {
                    if (m_registeredClientsDictionary.TryGetValue(uccClientInformation.WindowsUserName.ToLower(), out ci) == true)
                    {
                        ci.TimeStamp = DateTime.Now;
                        return;
                    }
                    m_logger.Warn("Warn: RefreshClientRegistration found unregistered client. Forward client info to 'RegisterClient'.");
                    RegisterClient(uccClientInformation);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the stored pipe but keeps the entry's slot, key and line id, then raises
        /// ClientUnregistered with the stored object; a pipe mismatch is only logged. Neither
        /// TimeStamp nor the cache is updated, so RegisterClient's 90-day reuse rule counts from
        /// the last registration or refresh.
        /// </summary>
        public void UnregisterClient(UccClientInformation uccClientInformation)
        {
            if (IsAuthenticated() == false)
            {
                return;
            }
            if (uccClientInformation == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(uccClientInformation.NamedPipe) == true)
            {
                m_logger.Error("UnRegistration with empty named pipe URI");
                return;
            }
            if (string.IsNullOrEmpty(uccClientInformation.WindowsUserName) == true)
            {
                m_logger.Error("UnRegistration with empty windows user name");
                return;
            }

            m_logger.Info("UnRegister client for user {0} with service URI {1}",
                uccClientInformation.WindowsUserName,
                uccClientInformation.NamedPipe
            );

            try
            {
                lock (m_lock)
                {
                    UccClientInformation oldInfo = null;
                    //First remove same user name registration if available
                    if (m_registeredClientsDictionary.TryGetValue(uccClientInformation.WindowsUserName.ToLower(), out oldInfo) == false)
                    {
                        return;
                    }
                    //Simply unregister, keep registration entry
                    if (oldInfo.NamedPipe != uccClientInformation.NamedPipe)
                    {
                        //Overwrite
                        m_logger.Warn("URI changed. Registered URI: \"{0}\" , removed URI \"{1}\". The registration is removed nevertheless.",
                            oldInfo.NamedPipe,
                            uccClientInformation.NamedPipe
                        );
                    }
                    oldInfo.NamedPipe = "";
                    //Log stuff
                    m_logger.Info("UnRegistered client for user {0} with service URI {1}.",
                        uccClientInformation.WindowsUserName,
                        uccClientInformation.NamedPipe
                    );
                    SignalRemovedClient(oldInfo);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion


        #region IUccClientRegistry Members
        /// <summary>
        /// Static, and guarded by the instance m_lock; with the single service instance it holds
        /// each subscribed callback proxy at most once.
        /// </summary>
        private static List<IRegistryEventListener> m_wcfCallbacks = new List<IRegistryEventListener>();
        /// <summary>
        /// Adds the calling session's callback proxy to the subscriber list and hooks the session
        /// channel's Closing and Faulted events so that UnRegisterCallback runs when the channel
        /// goes away. The handlers are attached before the duplicate check, so a second call on one
        /// session attaches them again; a second removal finds nothing and returns.
        /// </summary>
        public void RegisterCallback()
        {
            try
            {
                if (IsAuthenticated() == false)
                {
                    return;
                }
                IRegistryEventListener currentCallback = OperationContext.Current.GetCallbackChannel<IRegistryEventListener>();
                if (currentCallback == null)
                {
                    return;
                }
                m_logger.Info("RegisterCallback: New listener on IRegistryEventListener");
                OperationContext.Current.Channel.Closing += Channel_Closing;
                OperationContext.Current.Channel.Faulted += Channel_Faulted;
                lock (m_lock)
                {
                    if (m_wcfCallbacks.Contains(currentCallback) == true)
                    {
                        return;
                    }
                    m_wcfCallbacks.Add(currentCallback);

                    m_logger.Info("Registered callbacks count: {0}", m_wcfCallbacks.Count);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on the session channel's Faulted event and passes the sender to UnRegisterCallback;
        /// an exception, including a failed cast, is swallowed.
        /// </summary>
        private void Channel_Faulted(object sender, EventArgs e)
        {
            try
            {
                m_logger.Warn("Faulted channel, removing listener on IRegistryEventListener. Probably the client is gone.");
                UnRegisterCallback((IRegistryEventListener)sender);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same as Channel_Faulted, triggered when the session channel starts closing.
        /// </summary>
        private void Channel_Closing(object sender, EventArgs e)
        {
            try
            {
                m_logger.Warn("Closing channel, removing listener on IRegistryEventListener. Probably the client is closing.");
                UnRegisterCallback((IRegistryEventListener)sender);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Removes a subscriber; a null or unknown callback is ignored. The Signal methods call
        /// this while already holding m_lock, which works because the lock can be taken again on
        /// the same thread.
        /// </summary>
        private void UnRegisterCallback(IRegistryEventListener callback)
        {
            if (callback == null)
            {
                return;
            }

            try
            {
                lock (m_lock)
                {
                    m_logger.Warn("UnRegisterCallback, removing listener on IRegistryEventListener");
                    if (m_wcfCallbacks.Contains(callback) == false)
                    {
                        return;
                    }
                    m_wcfCallbacks.Remove(callback);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Lets a caller of the one-way RegisterCallback check whether the subscription took
        /// effect. There is no authentication check here, and any exception, such as a missing
        /// operation context, yields false.
        /// </summary>
        public bool IsCallbackRegistered()
        {

            try
            {
                IRegistryEventListener currentCallback = OperationContext.Current.GetCallbackChannel<IRegistryEventListener>();
                if (currentCallback == null)
                {
                    return false;
                }
                lock (m_lock)
                {
                    if (m_wcfCallbacks.Contains(currentCallback) == true)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Copies the list under the lock so the result can be enumerated after the lock is
        /// released; the elements are the stored objects, including unregistered ones with an empty
        /// pipe. Unauthenticated callers get an empty list.
        /// </summary>
        public List<UccClientInformation> GetClients()
        {
            if (IsAuthenticated() == false)
            {
                return new List<UccClientInformation>();
            }
            m_logger.Trace("");
            List<UccClientInformation> clientInfos = null;
            lock (m_lock)
            {
                clientInfos = new List<UccClientInformation>(m_registeredClientsOrderedList);
                m_logger.Trace("GetClients() returned {0} entries.", clientInfos.Count);
            }
            return clientInfos;
        }

        /// <summary>
        /// Case-insensitive lookup. It returns an empty string for an unauthenticated caller, an
        /// empty name, an unknown user, or a user whose pipe UnregisterClient cleared.
        /// </summary>
        public string GetNamedPipeUri(string windowsUserName)
        {
            if (IsAuthenticated() == false)
            {
                return "";
            }
            string namedPipeUri = "";
            if (string.IsNullOrEmpty(windowsUserName) == true)
            {
                m_logger.Warn("GedNamedPipeUri called with empty windows user name");
                return namedPipeUri;
            }
            m_logger.Trace("Get named pipe for user {0}", windowsUserName);

            lock (m_lock)
            {
                UccClientInformation ci = null;
                if (m_registeredClientsDictionary.TryGetValue(windowsUserName.ToLower(), out ci) == false)
                {
                    return namedPipeUri;
                }
                namedPipeUri = ci.NamedPipe;
                m_logger.Trace("Get named pipe for user {0} returns {1}",
                    windowsUserName, namedPipeUri);
            }
            return namedPipeUri;
        }


        /// <summary>
        /// Delegates to UnregisterClient, which authenticates again and requires both the user name
        /// and the pipe to be non-empty before it clears the entry and notifies subscribers.
        /// </summary>
        public void RemoveClient(UccClientInformation uccClientInformation)
        {
            if (IsAuthenticated() == false)
            {
                return;
            }
            m_logger.Warn("UC client info removed by registry service client");
            UnregisterClient(uccClientInformation);
        }


        #endregion

        #region helper

        /// <summary>
        /// Calls ClientRegistered on each subscriber in list order while holding m_lock.
        /// Subscribers whose call throws are collected and removed only after the loop, because
        /// removing them inside the foreach would invalidate its enumerator.
        /// </summary>
        private void SignalNewClient(UccClientInformation clientInfo)
        {
            List<IRegistryEventListener> async = null;
            try
            {
                lock (m_lock)
                {
                    foreach (IRegistryEventListener rel in m_wcfCallbacks)
                    {
                        try
                        {
                            rel.ClientRegistered(clientInfo);

                        }
                        catch (Exception)
                        {
                            if (async == null)
                            {
                                async = new List<IRegistryEventListener>();
                            }
                            async.Add(rel);
                        }
                    }
                    if (async != null)
                    {
                        foreach (IRegistryEventListener rel in async)
                        {
                            UnRegisterCallback(rel);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Same pattern as SignalNewClient using ClientChanged; it is raised only when an existing
        /// user registers a different pipe.
        /// </summary>
        private void SignalClientChanged(UccClientInformation clientInfo)
        {
            List<IRegistryEventListener> async = null;
            try
            {
                lock (m_lock)
                {
                    foreach (IRegistryEventListener rel in m_wcfCallbacks)
                    {
                        try
                        {
                            rel.ClientChanged(clientInfo);

                        }
                        catch (Exception)
                        {
                            if (async == null)
                            {
                                async = new List<IRegistryEventListener>();
                            }
                            async.Add(rel);
                        }
                    }
                    if (async != null)
                    {
                        foreach (IRegistryEventListener rel in async)
                        {
                            UnRegisterCallback(rel);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Same pattern as SignalNewClient using ClientUnregistered; it is raised from
        /// UnregisterClient after the pipe is cleared.
        /// </summary>
        private void SignalRemovedClient(UccClientInformation clientInfo)
        {
            List<IRegistryEventListener> async = null;
            try
            {
                lock (m_lock)
                {
                    foreach (IRegistryEventListener rel in m_wcfCallbacks)
                    {
                        try
                        {
                            rel.ClientUnregistered(clientInfo);

                        }
                        catch (Exception)
                        {
                            if (async == null)
                            {
                                async = new List<IRegistryEventListener>();
                            }
                            async.Add(rel);
                        }
                    }
                    if (async != null)
                    {
                        foreach (IRegistryEventListener rel in async)
                        {
                            UnRegisterCallback(rel);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Allows a call only inside a WCF operation with a session, a non-anonymous security
        /// context and an authenticated Windows identity. Each missing piece is logged and denied,
        /// and any exception also denies. The identity is not compared with the user name carried
        /// in a request.
        /// </summary>
        bool IsAuthenticated()
        {
            try
            {
                OperationContext opcontext = OperationContext.Current;
                if (opcontext == null)
                {
                    m_logger.Warn("No operation context -> deny access");
                    return false;
                }
                // SessionId is empty when the channel has no session; the contracts declare
                // SessionMode.Required, so a call arriving without one is rejected here.
                string sessionId = opcontext.SessionId;
                if (string.IsNullOrEmpty(sessionId) == true)
                {
                    m_logger.Warn("No session -> deny access");
                    return false;
                }

                ServiceSecurityContext context = opcontext.ServiceSecurityContext;
                if (context == null)
                {
                    m_logger.Warn("No security context -> deny access");
                    return false;
                }

                if (context.IsAnonymous == true)
                {
                    m_logger.Warn("Anonymous -> deny access");
                    return false;
                }
                System.Security.Principal.WindowsIdentity winId = context.WindowsIdentity;
                if (winId == null)
                {
                    m_logger.Warn("No identity -> deny access");
                    return false;
                }

                if (winId.IsAuthenticated == false)
                {
                    m_logger.Warn("Not authenticated -> deny access");
                    return false;
                }
                m_logger.Trace("Authenticated as {0}", winId.Name);
                return true;
            }
            catch (Exception exp)
            {
                m_logger.ErrorException("Exception while checking authentication -> deny access", exp);
            }
            return false;
        }
        #endregion
    }
}
