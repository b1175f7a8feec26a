/*
 * Connects the UCI server's phone, group and redirect requests to the local SIP soft phone and to
 * audio peripherals, as part of UccPhoneClient. SipLogin first runs RegisterSipPhone, which writes
 * provisioning data and server addresses into m_connectionSettings, and then hands those settings
 * to m_sipClient. Phone IDs, group settings and redirect settings are cached in fields. These
 * caches are filled by pull methods and also replaced or merged by the server's push callbacks,
 * and every change is announced on UccEventQueue with a copy of the list. m_redirections is the
 * shared redirect cache, and every method that changes it locks on the list itself.
 * DetermineRequiredAudioAndRingingState, run under m_activeCallsLock and re-run by a one-second
 * timer, derives call, ringing and second-call state from the active SIP calls and drives the
 * ringtone, busylight, Jabra and Sennheiser devices.
 */
using de.cyteren.integration.uci.java.v30.exceptions;
using de.cyteren.integration.uci.java.v30.messages.events;
using NLog;
using System;
using System.Collections.Generic;
using UccSipPhone;

namespace UccAPI {
    public partial class UccPhoneClient : UciCallEvents, UciVoicemailListEvents, UciConferenceCallEvents, UciCdrDataEvents, UciGroupEvents, UciFaxListEvents, UciFaxEvents, UciRedirectEvents, UciPhoneEvents, UciCcbsCallEvents {
        //
        // UccSipClient listeners
        //
        private bool RegisterSipPhone(ref UccConnectionSettings connectionSettings) {
            // Without a phone request interface the method returns false before touching
            // connectionSettings, so AvailableServerAddresses and the SIP fields keep their
            // earlier values.
            if (m_phoneRequests == null) {
                return false;
            }
            string encryptedPassword = PasswordEncryption.decrypt(string.Empty);
            de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType natType = de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.DEFAULT;
            // Maps the local NAT mode onto the server's soft phone NAT type; any value other than
            // on or off, including unknown future values, falls back to DEFAULT.
            switch(connectionSettings.NatMode) {
            case UccNatMode.UccNatOff:
                natType = de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.NO;
                break;
            case UccNatMode.UccNatOn:
                natType = de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.YES;
                break;
            case UccNatMode.UccNatDefault:
            default:
                natType = de.cyteren.integration.uci.java.v30.values.SoftPhoneNatType.DEFAULT;
                break;
            }
            // The address list is rebuilt from scratch on every registration, so addresses from an
            // earlier login never carry over.
            connectionSettings.AvailableServerAddresses = new List<string> ();
            try {
                java.util.List availableServerAddresses = m_phoneRequests.getAvailableServerAddresses ();
                if (availableServerAddresses != null) {
                    // Empty or null entries are skipped, so the list holds only usable host
                    // strings and each kept address is logged.
                    for (int i = 0; i < availableServerAddresses.size (); ++i) {
                        string serverAddress = (string)availableServerAddresses.get (i);
                        if (!string.IsNullOrEmpty (serverAddress)) {
                            connectionSettings.AvailableServerAddresses.Add (serverAddress);
                            m_logger.Info ("Available server address: {0}", serverAddress);
                        }
                    }
                }
            } catch (Exception) {
                // The fallback to NetworkHost only applies when nothing was collected before the
                // failure; if the server returned some addresses and then threw, the partial list
                // is kept as it is.
                if (connectionSettings.AvailableServerAddresses.Count == 0) {
                    // If we are not able to get all available server addresses from a server that is already running
                    // a solution fix to at least try to connect with another address could be to add the one current
                    // address to the list of available addresses, e.g. if server is behind proxy.
                    // (Just a guess - actually we do not know for sure if it really IS behind a proxy ...)
                    connectionSettings.AvailableServerAddresses.Add (connectionSettings.NetworkHost);
                }
            }
            try {
                // The codec list is sent to the server as one comma separated string, in this
                // order, inside the soft phone setting.
                string byCodecs = "g722,alaw,ulaw,h264";
                m_logger.Trace ("registerSipPhone({0})", byCodecs);
                de.cyteren.integration.uci.java.v30.types.SoftPhoneSetting setting = new de.cyteren.integration.uci.java.v30.types.SoftPhoneSetting (encryptedPassword, byCodecs, natType);
                // The server answers with a SoftPhoneConfig holding the provisioned SIP
                // credentials; a null answer counts as a failed registration.
                de.cyteren.integration.uci.java.v30.types.SoftPhoneConfig result = m_phoneRequests.registerSipPhone (setting);
                if (result == null) {
                    m_logger.Warn ("No result");
                    return false;
                }
                // The realm, SIP user ID, SIP password and port from the server overwrite the
                // caller's settings through the ref parameter, and SipLogin later passes those
                // values to the SIP client's Login.
                connectionSettings.SipRealm = result.getRealm ();
                connectionSettings.PhoneName = result.getSipUserId ();
                connectionSettings.PhonePassword = result.getSipPassword ();
                connectionSettings.SipPort = result.getSipPort ();
                m_logger.Trace ("Realm: {0}, phone: {1}, port: {2}", connectionSettings.SipRealm, connectionSettings.PhoneName, connectionSettings.SipPort);
                return true;
            } catch (UciIllegalAccessException ex) {
                // A missing auto-provisioning privilege is the only failure reported to the server
                // connection, as a failed SIP connection state with a localized message and status
                // 401; every other exception is only logged, and both paths end in a false return.
                m_logger.ErrorException ("registerSipPhone threw an exception", ex);
                string uiMessage = UccUtils.GetString ("UciErrorNoSoftPhoneAutoProvisioningPrivileg");
                m_serverConnection.OnSipConnectionStateChanged (UccSipConnectionState.SipConnectionStateFailed, uiMessage, 401 /* Unauthorized */);
            } catch (Exception ex) {
                m_logger.ErrorException ("registerSipPhone threw an exception", ex);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when provisioning succeeded and m_sipClient.Login returned without
        /// throwing; whether registration itself succeeds is reported later through the SIP
        /// client's own state.
        /// </summary>
        internal bool SipLogin (UccConnectionSettings connectionSettings) {
            m_logger.Trace("");
            //WARNING: The SIP client may inform us about necessary parameter changes and may
            //         but a copy of the settings into this local variable.
            m_connectionSettings = connectionSettings;
            // RegisterSipPhone works on the m_connectionSettings field by ref, so the provisioned
            // realm, user, password, port and address list end up in the field that is then given
            // to Login.
            if (!RegisterSipPhone(ref m_connectionSettings)) {
                m_logger.Warn ("Could not get auto provisioning data for soft phone");
                return false;
            }
            // Builds a comma separated list for the log line only; for addresses A and B the
            // result is "A, B", and with no addresses it stays empty.
            string sAddresses = string.Empty;
            foreach (string address in m_connectionSettings.AvailableServerAddresses) {
                if (!string.IsNullOrEmpty (sAddresses)) {
                    sAddresses += ", ";
                }
                sAddresses += address;
            }
            m_logger.Info ("Phone name: {0}; Server addresses: {1}; SIP Port: {2}", m_connectionSettings.PhoneName, sAddresses, m_connectionSettings.SipPort);
            try {
                // The last host address that worked, taken from the stored application settings,
                // is passed along with the settings for Login to use.
                m_sipClient.Login (m_connectionSettings, Properties.Settings.Default.LastSuccessfulSipHostAddress);
                return true;
            } catch (Exception ex) {
                m_logger.ErrorException ("SipLogin", ex);
            }
            return false;
        }

        /// <summary>
        /// Runs on the SIP client's thread and only logs and queues the TLS change, so listeners
        /// receive it through UccEventQueue rather than directly from this callback.
        /// </summary>
        private void OnTlsStateChanged (string certInfo, string hostInfo, uint tlsState) {
            m_logger.Info ("TLS state changed. Host: {0}. State: {1}, Certificate: {2}", hostInfo, tlsState, certInfo);
            UccEventQueue.Enqueue (new UccTlsStateChangedEvent (certInfo, hostInfo, tlsState));
        }

        internal void ClearCalls () {
            m_logger.Trace("");
            try {
                // Holding m_activeCallsLock keeps the call list stable while the snapshot is taken
                // and the calls are ended.
                lock (m_activeCallsLock) {
                    // Iterating a copy keeps the loop valid even if KillCall changes
                    // m_activeUciCalls while the calls are being ended.
                    List<UccCallInternal> callsToKill = new List<UccCallInternal> (m_activeUciCalls);
                    foreach (UccCallInternal call in callsToKill) {
                        KillCall (call.UciCallId);
                    }
                }
            } catch (Exception ex) {
                m_logger.ErrorException ("clear calls", ex);
            }
        }

        internal void SipLogout () {
            m_logger.Info("");
            try {
                m_sipClient.Logout();
            } catch (Exception ex) {
                m_logger.ErrorException ("SipLogout", ex);
            }
        }

        /// <summary>
        /// An empty or null ID is ignored. The local primary phone is set before the server call,
        /// so if setPrimaryPhoneId throws, the local value has changed, no event is queued and the
        /// exception is dropped silently.
        /// </summary>
        public void SetPrimaryPhoneId(string phoneId) {
            m_logger.Info ("Set priamry phone : {0}", phoneId);
            if (string.IsNullOrEmpty(phoneId)) {
                return;
            }
            try {
                m_primaryPhone = phoneId;
                m_phoneRequests.setPrimaryPhoneId(phoneId);
                // The event carries a copy of m_phoneIds so listeners cannot change the cached
                // list.
                UccEventQueue.Enqueue (new UccPhoneSelectionChangedEvent (phoneId, new List<string> (m_phoneIds)));
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Runs GetPhoneIdsFromServer on a thread pool task and logs any exception, so callers are
        /// not blocked by the server round trip.
        /// </summary>
        internal void GetPhoneIdsFromServerAsync () {
            m_logger.Trace ("");
            System.Threading.Tasks.Task.Factory.StartNew (() => {
                try {
                    GetPhoneIdsFromServer ();
                } catch (Exception ex) {
                    m_logger.ErrorException ("GetPhoneIdsFromServerAsync", ex);
                }
            });
        }

        internal void GetPhoneIdsFromServer() {
            m_logger.Trace ("");
            List<string> phoneIds = new List<string> ();
            // The field is read once into a local so the null check and the later calls use the
            // same reference even if the field is cleared meanwhile.
            var uciPhoneRequests = m_phoneRequests;
            if (uciPhoneRequests == null) {
                return;
            }
            try {
                // The primary phone is updated before the list is fetched, so a failure in
                // getPhoneIds leaves the new primary ID with an empty or partial phone list.
                m_primaryPhone = uciPhoneRequests.getPrimaryPhoneId ();
                java.util.List sipPhoneIds = uciPhoneRequests.getPhoneIds ();
                if (sipPhoneIds != null) {
                    // Null IDs from the server list are dropped; duplicates are kept as they come.
                    for (int i = 0; i < sipPhoneIds.size (); ++i) {
                        string phoneId = (string)sipPhoneIds.get (i);
                        if (phoneId != null) {
                            phoneIds.Add (phoneId);
                        }
                    }
                }
            } catch (Exception ex) {
                m_logger.ErrorException ("GetPhoneIdsFromServer caught exception.", ex);
            }
            // The cache is replaced and the event queued even after an exception, so listeners
            // always get a result, possibly empty, for each call.
            m_phoneIds = phoneIds;
            UccEventQueue.Enqueue (new UccPhoneSelectionChangedEvent (m_primaryPhone, new List<string> (m_phoneIds)));
        }

        public string PrimaryPhoneId { get { return m_primaryPhone; } }
        public string SipDeviceNameWithPrefix { get { return m_sipClient.SipDeviceNameWithPrefix; } }
        /// <summary>
        /// True only when the server's primary phone ID equals the soft phone's prefixed device
        /// name exactly, as an ordinal string comparison.
        /// </summary>
        public bool IsSoftPhonePrimaryPhone { get { return m_primaryPhone == m_sipClient.SipDeviceNameWithPrefix; } }
        public bool IsSoftPhoneRegistered { get { return m_sipClient.IsRegistered; } }
        public bool IsSoftPhoneUsingTls { get { return m_sipClient.IsUsingTLS; } }
        /// <summary>
        /// Accepting calls depends on SIP registration alone, the same test as
        /// IsSoftPhoneRegistered.
        /// </summary>
        public bool CanAcceptCalls { get { return m_sipClient.IsRegistered; } } 

        public List<string> GetPhoneIds () {
            // Returns a copy so callers can change the list without affecting the cache.
            return new List<string> (m_phoneIds);
        }

        /// <summary>
        /// Rebuilds the group caches from a server list: m_groupSettings keeps every entry,
        /// m_groupNameDictionary maps ID to name, and m_groupIds holds only the IDs that parse as
        /// int.
        /// </summary>
        private void GetGroupSettingsFromServer (java.util.List lGroupSettings) {
            m_logger.Trace ("");
            // All three caches are cleared first, so a null list leaves them empty rather than
            // stale.
            m_groupSettings.Clear ();
            m_groupIds.Clear ();
            m_groupNameDictionary.Clear ();
            if (lGroupSettings == null) {
                return;
            }
            try {
                for (int i = 0; i < lGroupSettings.size (); ++i) 
                {
                    de.cyteren.integration.uci.java.v30.types.GroupSetting groupSetting = (de.cyteren.integration.uci.java.v30.types.GroupSetting)lGroupSettings.get (i);
                    UccGroupSetting groupSettingsLocal = new UccGroupSetting (groupSetting);
                    m_groupSettings.Add (groupSettingsLocal);
                    m_logger.Info ("Group id: {0}, name: {1}", groupSettingsLocal.GroupId, groupSettingsLocal.Name);
                    // The indexer overwrites, so with duplicate group IDs the dictionary keeps the
                    // last name while m_groupSettings holds both entries.
                    m_groupNameDictionary [groupSettingsLocal.GroupId] = groupSettingsLocal.Name;
                    int iGroupId = 0;
                    // A group ID such as "12" adds 12 to m_groupIds; a non-numeric ID stays in the
                    // settings and name dictionary but gets no int entry.
                    if (int.TryParse (groupSettingsLocal.GroupId, out iGroupId)) {
                        m_groupIds.Add (iGroupId);
                    }
                }
            } catch (Exception ex) {
                m_logger.ErrorException ("GetGroupSettingsFromServer", ex);
            }
        }

        internal List<UccGroupSetting> GroupSettings { get { return m_groupSettings; } }

        /// <summary>
        /// This method gets ALL redirection settings for each group and puts them in a local cache.
        /// It may take some time and should not be called in the UI context.
        /// </summary>
        private void GetAllRedirectSettingsFromServerAsync () {
            m_logger.Trace ("");
            System.Threading.Tasks.Task.Factory.StartNew (() => {
                try {
                    GetAllRedirectSettingsFromServer ();
                } catch (Exception ex) {
                    m_logger.ErrorException ("GetAllRedirectSettingsFromServerAsync", ex);
                }
            });
        }

        internal void GetAllRedirectSettingsFromServer () {
            m_logger.Trace ("");
            // The lock is held for the whole rebuild, so GetCachedRedirectSettings never sees the
            // cleared or half-filled cache; the nested locks in UpdateRedirectSettings work
            // because Monitor locks are re-entrant on the same thread.
            lock (m_redirections) {
                m_redirections.Clear ();
                if (m_redirectRequests == null) {
                    return;
                }
                // Redirections outside any group are fetched with the NON_GROUP filter, then each
                // known group in turn; sendEvent is false so no partial events go out during the
                // rebuild.
                GetAllRedirectSettingsFromServer("NON_GROUP", false);
                foreach (UccGroupSetting group in m_groupSettings) {
                    GetAllRedirectSettingsFromServer (group.GroupId, false);
                }
                // A single event with the whole cache and the flag false goes out after all
                // filters are done, unlike the per-change events from UpdateRedirectSettings,
                // which carry the flag true.
                List<UccRedirectSetting> redirList = new List<UccRedirectSetting>();
                foreach (de.cyteren.integration.uci.java.v30.types.RedirectSetting redir in m_redirections) {
                    redirList.Add (new UccRedirectSetting (redir));
                }
                UccEventQueue.Enqueue (new UccRedirectionsChangedEvent (redirList, false));
            }
        }

        /// <summary>
        /// Fetches the ALWAYS, BUSY and TIMEOUT redirect lists for one group filter, each sorted by
        /// called number ascending, and merges each into m_redirections.
        /// </summary>
        internal void GetAllRedirectSettingsFromServer (string groupFilter, bool sendEvent) {
            m_logger.Trace("Filter by group {0}", groupFilter);
            var redirectRequests = m_redirectRequests;
            if (redirectRequests == null) {
                return;
            }
            java.util.List localList = null;
            // If one request throws, the remaining types for this filter are skipped, but the
            // lists already merged stay in the cache.
            try {
                m_logger.Trace("GetAllRedirectSettingsFromServer - always");
                localList = redirectRequests.getRedirectSettings(de.cyteren.integration.uci.java.v30.values.RedirectSettingType.ALWAYS, groupFilter,
                    de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.calledNumber, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING);
                UpdateRedirectSettings(localList, sendEvent);
                m_logger.Trace("GetAllRedirectSettingsFromServer - busy");
                localList = redirectRequests.getRedirectSettings(de.cyteren.integration.uci.java.v30.values.RedirectSettingType.BUSY, groupFilter,
                    de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.calledNumber, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING);
                UpdateRedirectSettings(localList, sendEvent);
                m_logger.Trace("GetAllRedirectSettingsFromServer - timeout");
                localList = redirectRequests.getRedirectSettings(de.cyteren.integration.uci.java.v30.values.RedirectSettingType.TIMEOUT, groupFilter,
                    de.cyteren.integration.uci.java.v30.values.RedirectSettingProperties.calledNumber, de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING);
                UpdateRedirectSettings(localList, sendEvent);
            } catch (Exception ex) {
                m_logger.ErrorException("GetAllRedirectSettings", ex);
            }
        }
        /// <summary>
        /// Merges server redirect entries into m_redirections; when sendEvent is true it also
        /// queues an event with just the incoming entries.
        /// </summary>
        private void UpdateRedirectSettings(java.util.List redirList, bool sendEvent) {
            List<UccRedirectSetting> eventList = null;
            // A null list returns early, so no event is sent even when sendEvent is true.
            if (redirList == null) {
                return;
            }
            if (sendEvent) {
                eventList = new List<UccRedirectSetting> ();
            }
            try {
                lock (m_redirections) {
                    for (int i = 0; i < redirList.size(); i++) {
                        var redir = (de.cyteren.integration.uci.java.v30.types.RedirectSetting)redirList.get (i);
                        if (redir != null) {
                            if (sendEvent) {
                                eventList.Add (new UccRedirectSetting (redir));
                            }
                            bool bUpdate = false;
                            // Entries are matched on redirect type and called number only, not on
                            // group. An incoming BUSY entry for a called number replaces the
                            // cached BUSY entry for that number, while an ALWAYS entry for the
                            // same number is appended.
                            for (int j = 0; j < m_redirections.Count; j++) {
                                if (m_redirections [j].getType () == redir.getType () &&
                                    m_redirections [j].getCalledNumber () == redir.getCalledNumber ()) {
                                    // The cached object is replaced by the server's instance
                                    // instead of being changed in place.
                                    m_redirections [j] = redir;
                                    bUpdate = true;
                                    break;
                                }
                            }
                            if (!bUpdate) {
                                m_redirections.Add (redir);
                            }
                        }
                    }
                }
                // The event is queued only after the lock is released; an exception anywhere in
                // the merge is swallowed and then no event is sent.
                if (sendEvent) {
                    UccEventQueue.Enqueue (new UccRedirectionsChangedEvent (eventList, true));
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Queries the server directly with the caller's type, group filter and sort order;
        /// m_redirections is neither read nor updated, and a missing request interface or a failure
        /// yields an empty or partial list.
        /// </summary>
        public List<UccRedirectSetting> GetRedirectSettings (UccRedirectSettingType redirType, string groupId, UccRedirectSettingsProperties sortBy, bool sortAscending) {
            m_logger.Info ("GetRedirectSettings {0}, group filder: \"{1}\", sort by {2}, ascending: {3}", redirType, groupId, sortBy, sortAscending);
            List<UccRedirectSetting> result = new List<UccRedirectSetting> ();
            if (m_redirectRequests == null) {
                return result;
            }
            java.util.List localList = null;
            try {
                // The local type and sort property are converted with UccUtils helpers, and the
                // bool picks ASCENDING or DESCENDING.
                localList = m_redirectRequests.getRedirectSettings (UccUtils.ConvertRedirectSettingType (redirType), groupId,
                                UccUtils.ConvertRedirectSettingProperties (sortBy), sortAscending ?
                                    de.cyteren.integration.uci.java.v30.values.OrderDirection.ASCENDING :
                                    de.cyteren.integration.uci.java.v30.values.OrderDirection.DESCENDING);
                if (localList != null) {
                    for (int i = 0; i < localList.size (); ++i) {
                        var redir = (de.cyteren.integration.uci.java.v30.types.RedirectSetting)localList.get (i);
                        if (redir != null) {
                            result.Add(new UccRedirectSetting(redir));
                        }
                    }
                }
            } catch (Exception ex) {
                m_logger.ErrorException ("GetRedirectSettings", ex);
            }
            return result;
        }

        public List<UccRedirectSetting> GetCachedRedirectSettings () {
            List<UccRedirectSetting> result = new List<UccRedirectSetting> ();
            // The snapshot is taken under the same lock the rebuild and merges use, and each entry
            // is wrapped in a new UccRedirectSetting.
            lock (m_redirections) {
                foreach (de.cyteren.integration.uci.java.v30.types.RedirectSetting redir in m_redirections) {
                    result.Add (new UccRedirectSetting (redir));
                }
            }
            return result;
        }

        public void SetRedirectSetting (UccRedirectSetting newRedirSetting) {
            lock (m_redirections) {
                // Updates the matching cached entry and writes that single entry to the server.
                UpdateRedirectSetting (newRedirSetting, true);
            }
        }

        /// <summary>
        /// Each setting is applied to the cache without a per-entry write, then the whole cached
        /// list, changed or not, is sent to the server in one setRedirectSettings call.
        /// </summary>
        public void SetRedirectSettings (List<UccRedirectSetting> newRedirSettings) {
            lock (m_redirections) {
                foreach (UccRedirectSetting newRedirSetting in newRedirSettings) {
                    UpdateRedirectSetting (newRedirSetting, false);
                }
                // The cache changes above stay in place even when there is no redirect request
                // interface to write them to.
                if (m_redirectRequests == null) {
                    return;
                }
                try {
                    // The server call takes a Java list, so the cached entries are copied into a
                    // java.util.LinkedList in cache order.
                    java.util.LinkedList redirList = new java.util.LinkedList ();
                    foreach (de.cyteren.integration.uci.java.v30.types.RedirectSetting redir in m_redirections) {
                        redirList.add (redir);
                    }
                    m_redirectRequests.setRedirectSettings (redirList);
                }
                catch (Exception ex) {
                    m_logger.ErrorException ("Could not write redirection list to server.", ex);
                }
            }
        }

        /// <summary>
        /// Only an entry already in m_redirections can be updated; a setting with no match for
        /// type, group and called number is ignored without notice.
        /// </summary>
        private void UpdateRedirectSetting (UccRedirectSetting newRedirSetting, bool writeToServer) {
            lock (m_redirections) {
                foreach (de.cyteren.integration.uci.java.v30.types.RedirectSetting redir in m_redirections) {
                    // The local redirect type is compared by its int value against the Java enum's
                    // ordinal, so the two enums have to list their members in the same order for
                    // the match to work.
                    if ((int)newRedirSetting.RedirectType == redir.getType ().ordinal () &&
                        newRedirSetting.GroupId == redir.getGroupId () &&
                        newRedirSetting.CalledNumber == redir.getCalledNumber ()) {
                        var newType = de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.PHONENUMBER;
                        // Any destination type other than Voicemail is written as PHONENUMBER.
                        if (newRedirSetting.DestinationType == UccRedirectSettingDestinationType.Voicemail) {
                            newType = de.cyteren.integration.uci.java.v30.values.RedirectSettingDestinationType.VOICEMAIL;
                        }
                        // The cached Java object is changed in place, so the cache reflects the
                        // change even if the server write below fails.
                        redir.setDestinationType (newType);
                        redir.setDestination (newRedirSetting.Destination);
                        redir.setTimeout (newRedirSetting.Timeout);
                        redir.setEnabled (newRedirSetting.IsEnabled);
                        if (writeToServer && m_redirectRequests != null) {
                            try {
                                m_redirectRequests.setRedirectSetting (redir);
                            }
                            catch (Exception ex) {
                                m_logger.ErrorException ("Could not write redirection to server.", ex);
                            }
                        }
                        // Stops at the first match; if several cached entries share the key, only
                        // the first one is updated.
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// A notification sound is skipped while the ringtone plays, so it cannot cut over the
        /// incoming call sound; it plays on the ringing device.
        /// </summary>
        public void PlayNotificationSound (string soundFile) {
            if (string.IsNullOrEmpty (soundFile)) {
                return;
            }
            if (m_isRinging) {
                return;
            }
            // The third argument is false here, while the ringing player is started with true.
            m_notificationSoundPlayer.Start (soundFile, m_ringingDeviceId, false);
        }

        /// <summary>
        /// Same rules as the overload above, but plays on the given device instead of the ringing
        /// device.
        /// </summary>
        public void PlayNotificationSound (string soundFile, int deviceId) {
            if (string.IsNullOrEmpty (soundFile)) {
                return;
            }
            if (m_isRinging) {
                return;
            }
            m_notificationSoundPlayer.Start (soundFile, deviceId, false);
        }
        public void StopNotificationSound () {
            m_notificationSoundPlayer.Stop ();
        }
        public bool IsNotificationSoundPlaying () {
            return m_notificationSoundPlayer.IsPlaying ();
        }
        /// <summary>
        /// Builds a mailto URI and starts it through Process so the system's mail handler opens it.
        /// With subject S and body B the result is mailto:X?subject=S&amp;body=B; with no subject
        /// the body starts with "?body=". Start failures are only logged.
        /// </summary>
        public void SendEMail (string eMailAddress, string subject, string body) {
            try {
                System.Diagnostics.Process proc = new System.Diagnostics.Process ();
                proc.StartInfo.FileName = "mailto:" + eMailAddress;
                if (!string.IsNullOrEmpty (subject)) {
                    proc.StartInfo.FileName += "?subject=" + subject;
                }
                if (!string.IsNullOrEmpty (body)) {
                    proc.StartInfo.FileName += (string.IsNullOrEmpty (subject) ? "?body=" : "&body=") + body;
                }
                proc.Start();
            } catch (Exception ex) {
                m_logger.ErrorException ("SendEMail", ex);
            }
        }
#region UciGroupEvents
        /// <summary>
        /// Server push for group changes; the caches are rebuilt from the pushed list, which is the
        /// only source of group data in this class.
        /// </summary>
        public void groupSettingsChanged (java.util.List lGroupSettings) {
            m_logger.Trace ("");
            GetGroupSettingsFromServer (lGroupSettings);
        }
#endregion

#region UciRedirectEvents
        /// <summary>
        /// Server push for redirect changes; the entries are merged into the cache and an event
        /// with just the pushed entries is queued.
        /// </summary>
        public void redirectSettingsChanged (java.util.List l) {
            m_logger.Trace ("");
            UpdateRedirectSettings (l, true);

        }
#endregion

#region UciPhoneEvents
        /// <summary>
        /// The server reports each new soft phone registration; only one with the same SIP user ID
        /// as this client's phone matters, meaning another client instance took over the device.
        /// </summary>
        public void newSoftPhoneRegisteredEvent (de.cyteren.integration.uci.java.v30.types.SoftPhoneRegistrationInfo spri) {
            m_logger.Trace ("SIP user id: {0}", spri.getSipUserId ());
            if (m_sipClient.SipUserId != spri.getSipUserId ()) {
                m_logger.Trace ("Don't care, device is different from own SIP phone user id {0}", m_sipClient.SipUserId);
                return;
            }
            m_logger.Warn ("SIP Phone device has been kicked out by 2nd client instance");
            // This instance then logs out of the server and reports a failed UCI connection with a
            // localized message and code 10002.
            m_serverConnection.Logout ();
            m_serverConnection.OnConnectionStateChanged (UccServerConnectionState.ConnectionStateUciConnectionFailed,UccUtils.GetString ("ConnectionErrorKickedOffByOtherClient"),10002);
        }

        /// <summary>
        /// Replaces the cached phone ID list with the pushed one, dropping null entries; the
        /// primary phone is kept unchanged, and the event is queued even if reading the list failed
        /// part way.
        /// </summary>
        public void phonesChangedEvent (java.util.List idList) {
            m_logger.Trace ("");
            List<string> phoneIds = new List<string> ();
            try {
                if (idList != null) {
                    for (int i = 0; i < idList.size (); ++i) {
                        string phoneId = (string)idList.get (i);
                        if (phoneId != null) {
                            phoneIds.Add (phoneId);
                        }
                    }
                }
            } catch (Exception ex) {
                m_logger.ErrorException ("", ex);
            }
            m_phoneIds = phoneIds;
            UccEventQueue.Enqueue (new UccPhoneSelectionChangedEvent (m_primaryPhone, new List<string> (m_phoneIds)));
        }

        /// <summary>
        /// Takes the pushed primary ID as given, including null or empty, and announces it with a
        /// copy of the current phone list.
        /// </summary>
        public void primaryPhoneChangedEvent (string str) {
            m_logger.Trace ("New primary phone: {0}", str);
            m_primaryPhone = str;
            UccEventQueue.Enqueue (new UccPhoneSelectionChangedEvent (m_primaryPhone, new List<string> (m_phoneIds)));
        }

#endregion

#region Busylight, notification sound and phone control

        /// <summary>
        /// Computes the desired audio state from all active SIP calls and applies it to the
        /// ringtone, the busylight and the headsets. isDelayed is true only when called from the
        /// delay timer, and hasNewRingingCall allows the second-call notification.
        /// </summary>
        private void DetermineRequiredAudioAndRingingState (bool isDelayed, bool hasNewRingingCall) {
            m_logger.Trace ("Delayed: {0}, new incoming call {1}", isDelayed, hasNewRingingCall);
            lock (m_activeCallsLock) {
                // Any pending delayed run is cancelled first, because this run re-evaluates the
                // full state; the idle branch below starts the timer again if needed.
                m_AudioLinkDelayTimer.Stop ();
                bool bRequireAudio = false;
                bool bRequireRinging = false;
                bool bRingingOn2ndCall = false;
                bool bRequireVoicemailAudio = false;
                int iActiveCallId = -1;
                int iActiveCallAccountId = -1;
                // A voicemail that is playing or paused keeps a Jabra headset's audio on even when
                // no call is active.
                if (m_voicemailRecordingsPlayer.IsPlaying () || m_voicemailRecordingsPlayer.IsPaused ()) {
                    bRequireVoicemailAudio = true;
                }
                int iRingingCount = 0;
                int iActiveCount = 0;
                int iActiveOrRingingCount = 0;
                int longestRingingCall = -1;
                int longestRingingAccount = -1;
                string longestRingingSipCallId = string.Empty;
                string longestRingingUciCallId = string.Empty;
                string longestRingingName = string.Empty;
                // MaxValue as the starting point lets the first ringing call always win the
                // earliest-creation check below.
                DateTime longestRingingCreated = DateTime.MaxValue;
                foreach (UccSipCallInfo cinfo in m_activeSipCalls) {
                    ++iActiveOrRingingCount;
                    m_logger.Trace ("SIP Call {0}, ID: {1}, state: {2}, reason: {3}, {4}", cinfo.PjSuaCallId, cinfo.SipCallId, cinfo.PjSuaCallState, cinfo.PjSuaCallReason, cinfo.CallReasonMessage);
                    // A connecting call counts as active but, unlike a confirmed or established
                    // call, does not set iActiveCallId, so it alone cannot trigger the second-call
                    // notification.
                    if (cinfo.PjSuaCallState == UccCallProcess.UccCallProcessConnecting) {
                        ++iActiveCount;
                    } else if (cinfo.PjSuaCallState == UccCallProcess.UccCallProcessRinging) {
                        // Only calls in the ringing state whose reason is ringing info are counted
                        // as ringing; other ringing-state calls are ignored.
                        if (cinfo.PjSuaCallReason == UccCallStatusCode.UccCallStatusInfoRinging) {
                            ++iRingingCount;
                            // The earliest created ringing call wins, so the ringtone and caller
                            // ID belong to the call that has been waiting longest.
                            if (cinfo.TimestampCreated < longestRingingCreated) {
                                longestRingingCreated = cinfo.TimestampCreated;
                                longestRingingAccount = cinfo.PjSuaAccId;
                                longestRingingCall = cinfo.PjSuaCallId;
                                longestRingingSipCallId = cinfo.SipCallId;
                                longestRingingUciCallId = cinfo.UciCallId;
                                UccCallInternal call = null;
                                // The caller's name is preferred, then the number; if the UCI call
                                // is unknown, the display name is taken from the SIP remote URI.
                                if (m_uciCallIdDictionary.TryGetValue (longestRingingUciCallId, out call)) {
                                    if (!string.IsNullOrEmpty (call.CallerName)) {
                                        longestRingingName = call.CallerName;
                                    } else if (!string.IsNullOrEmpty (call.CallerNumber)) {
                                        longestRingingName = call.CallerNumber;
                                    }
                                } else {
                                    // Takes the text from the second character up to the next
                                    // double quote. For "Reception" <sip:100@host> the quote at
                                    // index 10 gives Substring(1, 9), which is Reception.
                                    int pos = cinfo.RemoteUri.IndexOf ('"', 1);
                                    if (pos != -1) {
                                        longestRingingName = cinfo.RemoteUri.Substring (1, pos - 1);
                                    }
                                }
                            }
                        }
                    } else if (
                        (cinfo.PjSuaCallState == UccCallProcess.UccCallProcessConfirmed) ||
                        (cinfo.PjSuaCallState == UccCallProcess.UccCallProcessEstablished)
                    ) {
                        ++iActiveCount;
                        // With several confirmed or established calls, the last one in the list
                        // becomes the call that gets the second-call notification.
                        iActiveCallAccountId = cinfo.PjSuaAccId;
                        iActiveCallId = cinfo.PjSuaCallId;
                    } else if (cinfo.PjSuaCallState == UccCallProcess.UccCallProcessNull) {
                    } else if (cinfo.PjSuaCallState == UccCallProcess.UccCallProcessIncoming) {
                    }
                }
                // Active calls take priority over ringing. For one established call plus one new
                // ringing call, audio is required, ringing is not, and the second-call
                // notification plays on the established call.
                if (iActiveCount > 0) {
                    bRequireAudio = true;
                    bRequireRinging = false;
                    if (hasNewRingingCall && (iRingingCount > 0)) {
                        bRingingOn2ndCall = true;
                    }
                } else if (iRingingCount > 0) {
                    bRequireAudio = false;
                    bRequireRinging = true;
                    bRingingOn2ndCall = false;
                } else {
                    bRequireAudio = false;
                    bRequireRinging = false;
                    bRingingOn2ndCall = false;
                }
                // The longest ringing call's IDs are stored only while ringing is required and
                // reset to -1 and empty otherwise.
                if (bRequireRinging) {
                    m_longestRingingCallId = longestRingingCall;
                    m_longestRingingAccountId = longestRingingAccount;
                    m_longestRingingSipCallId = longestRingingSipCallId;
                } else {
                    m_longestRingingCallId = -1;
                    m_longestRingingAccountId = -1;
                    m_longestRingingSipCallId = string.Empty;
                }
                // m_isRinging keeps the ringtone from being restarted on every evaluation, and no
                // ringtone starts when no ringing sound is configured.
                if (bRequireRinging && !m_isRinging && !string.IsNullOrEmpty (m_ringingSound)) {
                    m_logger.Info ("Start ringing");
                    m_ringingSoundPlayer.Start (m_ringingSound, m_ringingDeviceId, true);
                    m_isRinging = true;
                }
                if (!bRequireRinging && m_isRinging) {
                    m_logger.Info ("Stop ringing");
                    m_ringingSoundPlayer.Stop ();
                    m_isRinging = false;
                }
                if (bRingingOn2ndCall && (iActiveCallId != -1)) {
                    Play2ndCallNotification (iActiveCallAccountId, iActiveCallId);
                }
                // The busylight follows the same priority of in call, then ringing, then off, and
                // is only driven when it is limited to the soft phone and enabled.
                if (ShowBusyLightForSoftPhoneOnly && m_busyLightWrapper.UseBusylight) {
                    if (bRequireAudio) {
                        m_logger.Info ("Busylight: In a call");
                        m_busyLightWrapper.BusyLightMode = UccBusyLightMode.UccBusylightBusy;
                    } else if (bRequireRinging) {
                        m_logger.Info ("Busylight: Ringing");
                        m_busyLightWrapper.BusyLightMode = UccBusyLightMode.UccBusyLightRinging;
                    } else {
                        m_logger.Info ("Busylight: Off");
                        m_busyLightWrapper.BusyLightMode = UccBusyLightMode.UccBusylightOff;
                    }
                }
                bool startTimer = false;
                // Jabra priority is voicemail playback, then call audio, then ringing, then idle.
                // The hook, ringer and caller ID are only set when Lock() returns true.
                if (m_jabraDeviceServiceWrapper.AnyDeviceConnected) {
                    if (bRequireVoicemailAudio) {
                        m_logger.Info ("Playing voicemail -> switch on Jabra device");
                        if (m_jabraDeviceServiceWrapper.Lock ()) {
                            m_jabraDeviceServiceWrapper.SetHookStateAsync (true);
                            m_jabraDeviceServiceWrapper.SetRingerAsync (false);
                            m_jabraDeviceServiceWrapper.SetCallerIdAsync (string.Empty);
                        }
                    } else if (bRequireAudio) {
                        m_logger.Info ("In a call -> switch on Jabra device");
                        if (m_jabraDeviceServiceWrapper.Lock ()) {
                            m_jabraDeviceServiceWrapper.SetHookStateAsync (true);
                            m_jabraDeviceServiceWrapper.SetRingerAsync (false);
                            m_jabraDeviceServiceWrapper.SetCallerIdAsync (string.Empty);
                        }
                    } else if (bRequireRinging) {
                        m_logger.Info ("Ringing -> start Jabra device ringer");
                        if (m_jabraDeviceServiceWrapper.Lock ()) {
                            m_jabraDeviceServiceWrapper.SetHookStateAsync (false);
                            m_jabraDeviceServiceWrapper.SetRingerAsync (true);
                            m_jabraDeviceServiceWrapper.SetCallerIdAsync (longestRingingName);
                        }
                    } else {
                        // Switching the Jabra device off is deferred: a direct call only starts
                        // the timer, and the timer's run with isDelayed true then turns the device
                        // off if it is still idle after a second. This way a short gap between
                        // call states does not turn the device off and on.
                        if (isDelayed) {
                            m_logger.Info ("Audio not required -> switch off Jabra device");
                            m_jabraDeviceServiceWrapper.SetHookStateAsync (false);
                            m_jabraDeviceServiceWrapper.SetAudioLinkStateAsync (false);
                            m_jabraDeviceServiceWrapper.SetRingerAsync (false);
                            m_jabraDeviceServiceWrapper.SetCallerIdAsync (string.Empty);
                            m_jabraDeviceServiceWrapper.UnLockAsync();
                        } else {
                            startTimer = true;
                        }
                    }
                }
                // The Sennheiser headset is switched at once with no delay; while ringing it gets
                // m_longestRingingCallId, which was set above in that case.
                if (m_sennheiserDeviceWrapper != null && m_sennheiserDeviceWrapper.IsHeadsetConnected) {
                    if (bRequireAudio) {
                        m_logger.Info ("In a call -> switch on Sennheiser device");
                        m_sennheiserDeviceWrapper.SetHeadsetConnected (iActiveCallId.ToString (), string.Empty);
                    } else if (bRequireRinging) {
                        m_logger.Info ("Ringing -> start Sennheiser ringer");
                        m_sennheiserDeviceWrapper.SetHeadsetRinging (m_longestRingingCallId.ToString (), string.Empty);
                    } else {
                        m_logger.Info ("Audio not required -> switch off Sennheiser device");
                        m_sennheiserDeviceWrapper.SetHeadsetInactive ();
                    }
                }
                if (startTimer) {
                    m_logger.Trace ("Start timer");
                    // The delay is one second (1 * 1000 ms); the timer is stopped again at the
                    // start of the next evaluation or in its own handler.
                    m_AudioLinkDelayTimer.Interval = 1 * 1000;
                    m_AudioLinkDelayTimer.Start ();
                }
            }
        }

        /// <summary>
        /// Stopping the timer first keeps it from firing again, then the state is re-evaluated as a
        /// delayed run without a new ringing call, so no second-call notification can come from it.
        /// </summary>
        private void OnAudioLinkDelayTimer_Elapsed (object sender, System.Timers.ElapsedEventArgs e) {
            m_AudioLinkDelayTimer.Stop ();
            DetermineRequiredAudioAndRingingState (true, false);
        }

        public void GetAvailableMicrophoneDevices (ref List<UccSipAudioDevice> audioDevices) {
            try {
                // The stored microphone order from the application settings is passed on, and any
                // exception is logged, leaving audioDevices as GetAvailableDevices left it.
                GetAvailableDevices (ref audioDevices, UccAPI.Properties.Settings.Default.MicrophoneDeviceOrder, true, false);
            } catch (Exception ex) {
                m_logger.ErrorException ("GetAvailableMicrophoneDevices", ex);
            }
        }

#endregion
    }
}
