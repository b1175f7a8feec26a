using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using de.cyteren.integration.uci.java.v30.messages.events;
using UccSettingsUtils;
using UccSipPhone;

namespace UccAPI
{
    /// <summary>
    /// CYTEREN phone client
    /// </summary>
    public partial class UccPhoneClient : UciCallEvents, UciVoicemailListEvents, UciConferenceCallEvents, UciCdrDataEvents, UciGroupEvents, UciFaxListEvents, UciFaxEvents, UciRedirectEvents, UciPhoneEvents, UciCcbsCallEvents
    {
        #region audio device settings

        /// <summary>
        /// Completes a list with available media device names from system 
        /// and settings. Is used for GUI building.
        /// </summary>
        /// <param name="audioDevices"></param>
        public void GetAvailableSpeakersDevices(ref List<UccSipAudioDevice> audioDevices)
        {
            try
            {
                // The flags ask for speakers only. Microphones are not filtered here.
                GetAvailableDevices(ref audioDevices, Properties.Settings.Default.SpeakersDeviceOrder, false, true);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("GetAvailableSpeakersDevices", ex);
            }
        }

        /// <summary>
        /// Completes a list with available media device names from system 
        /// and settings. Is used for GUI building.
        /// </summary>
        /// <param name="audioDevices"></param>
        public void GetAvailableVoicemailDevices(ref List<UccSipAudioDevice> audioDevices)
        {
            try
            {
                GetAvailableDevices(ref audioDevices, Properties.Settings.Default.VoicemailPlaybackDeviceOrder, false, true);

            }
            catch (Exception ex)
            {
                m_logger.ErrorException("GetAvailableVoicemailDevices", ex);
            }
        }

        /// <summary>
        /// Completes a list with available media device names from system 
        /// and settings. Is used for GUI building.
        /// </summary>
        /// <param name="audioDevices"></param>
        public void GetAvailableRingingDevices(ref List<UccSipAudioDevice> audioDevices)
        {
            try
            {
                GetAvailableDevices(ref audioDevices, Properties.Settings.Default.RingingDeviceOrder, false, true);

            }
            catch (Exception ex)
            {
                m_logger.ErrorException("GetAvailableRinginglDevices", ex);
            }
        }

        /// <summary>
        /// Saves the new order of media devices an tries to apply them.
        /// Is called by GUI when settings changed. The passed values are
        /// the result of former reading voice devices via GetAvailable
        /// Method calls and after page ordering by the user.
        /// </summary>
        /// <param name="microphoneDevices"></param>
        /// <param name="speakersDevices"></param>
        public void SetVoiceDeviceOrder(List<UccSipAudioDevice> microphoneDevices, List<UccSipAudioDevice> speakersDevices, List<UccSipAudioDevice> ringingDevices, List<UccSipAudioDevice> voicemailDevices)
        {
            m_logger.Trace("");
            // Only names are stored, not ids. Ids can change between sessions, and names are
            // matched again on every load.
            List<string> names = new List<string>();
            foreach (UccSipAudioDevice audioDevice in microphoneDevices)
            {
                m_logger.Trace("Microphone: {0}, ID: {1}", audioDevice.Name, audioDevice.DeviceId);
                names.Add(audioDevice.Name);
            }
            Properties.Settings.Default.MicrophoneDeviceOrder = UccUtils.StringListToString(names);

            List<string> list1 = new List<string>();
            foreach (UccSipAudioDevice audioDevice in speakersDevices)
            {
                m_logger.Trace("Speakers: {0}, ID: {1}", audioDevice.Name, audioDevice.DeviceId);
                list1.Add(audioDevice.Name);
            }
            Properties.Settings.Default.SpeakersDeviceOrder = UccUtils.StringListToString(list1);

            List<string> list2 = new List<string>();
            foreach (UccSipAudioDevice audioDevice in voicemailDevices)
            {
                m_logger.Trace("Voicemail playback: {0}, ID: {1}", audioDevice.Name, audioDevice.DeviceId);
                list2.Add(audioDevice.Name);
            }
            Properties.Settings.Default.VoicemailPlaybackDeviceOrder = UccUtils.StringListToString(list2);

            List<string> list3 = new List<string>();
            foreach (UccSipAudioDevice audioDevice in ringingDevices)
            {
                m_logger.Trace("Ringing: {0}, ID: {1}", audioDevice.Name, audioDevice.DeviceId);
                list3.Add(audioDevice.Name);
            }
            Properties.Settings.Default.RingingDeviceOrder = UccUtils.StringListToString(list3);

            // Everything is saved before it is applied, so the saved order is the one read back
            // immediately afterwards.
            UccSettingsLoader.SaveSettings(Properties.Settings.Default, "UccClient", "audio.config");

            // The new order takes effect right away by re-running device selection.
            ReadAndApplyVoiceDeviceSettings();
        }

        /// <summary>
        /// Internal method to read settings, search for available appropriate
        /// multimedia devices and choosing the first found for use in calls
        /// </summary>
        internal void ReadAndApplyVoiceDeviceSettings()
        {
            m_logger.Trace("");
            try
            {
                List<UccSipAudioDevice> availableDevices = null;
                // retrieving all present and available devices
                m_sipClient.SipUserAgent.GetAvailableVoiceDevices(ref availableDevices);
                // With no device list, every stored id keeps its previous value, because the
                // method returns before any assignment.
                if (availableDevices == null)
                    return;
                foreach (UccSipAudioDevice av in availableDevices)
                {
                    m_logger.Trace("Plugged in device: {0} with ID {1}. Has speaker: {2}. Has microphone: {3}", av.Name, av.DeviceId, av.HasSpeaker, av.HasMicrophone);
                }

                // Both ids stay 0 when no preferred device is plugged in. Microphone and speakers
                // use exact name matches only, with no contains fallback.
                int microphoneId = 0;
                int speakersId = 0;

                List<String> microphoneDevicePref = UccUtils.StringToStringList(Properties.Settings.Default.MicrophoneDeviceOrder);
                List<String> speakersDevicePref = UccUtils.StringToStringList(Properties.Settings.Default.SpeakersDeviceOrder);
                List<String> voicemailDevicePref = UccUtils.StringToStringList(Properties.Settings.Default.VoicemailPlaybackDeviceOrder);
                List<String> ringingDevicePref = UccUtils.StringToStringList(Properties.Settings.Default.RingingDeviceOrder);

                /// Choose microphone in order from settings
                bool hasFound = false;
                foreach (string currentDeviceName in microphoneDevicePref)
                {
                    m_logger.Trace("Is microphone device plugged: {0}", currentDeviceName);
                    foreach (UccSipAudioDevice audioDevice in availableDevices)
                    {
                        // The device must offer the needed direction as well as match by name, so
                        // a speaker-only device with the same name is skipped.
                        if (audioDevice.HasMicrophone && (audioDevice.Name == currentDeviceName))
                        {
                            microphoneId = audioDevice.DeviceId;
                            hasFound = true;
                            m_logger.Trace("Found plugged microphone device {0} with ID {1}", currentDeviceName, microphoneId);
                            break;
                        }
                    }
                    if (hasFound)
                        break;
                }


                /// Choose speakers in order from settings
                hasFound = false;
                foreach (string currentDeviceName in speakersDevicePref)
                {
                    m_logger.Trace("Is speakers device plugged: {0}", currentDeviceName);
                    foreach (UccSipAudioDevice audioDevice in availableDevices)
                    {
                        if (audioDevice.HasSpeaker && (audioDevice.Name == currentDeviceName))
                        {
                            speakersId = audioDevice.DeviceId;
                            hasFound = true;
                            m_logger.Trace("Found plugged speakers device {0} with ID {1}", currentDeviceName, speakersId);
                            break;
                        }
                    }
                    if (hasFound)
                        break;
                }


                /// Choose voicemail/announcement playback in order from settings
                hasFound = false;
                bool hasFoundButNotExactly = false;
                int foundButNotExactlyId = -1;
                string foundButNotExactlyName = string.Empty;
                string foundPluggedDeviceName = string.Empty;
                // Two passes are folded into one here. An exact name match in preference order
                // wins at once. Otherwise the first speaker whose name contains any preferred name
                // is remembered as a fallback, and only the earliest such hit is kept because of
                // the -1 guard.
                foreach (string currentDeviceName in voicemailDevicePref)
                {
                    m_logger.Trace("Is voicemail device plugged: {0}", currentDeviceName);
                    foreach (UccSipAudioDevice audioDevice in availableDevices)
                    {
                        if (audioDevice.HasSpeaker)
                        {
                            if (audioDevice.Name == currentDeviceName)
                            {
                                m_voicemailPlaybackDeviceId = audioDevice.DeviceId;
                                hasFound = true;
                                m_logger.Trace("Found plugged voicemail device {0} with ID {1}", currentDeviceName, m_voicemailPlaybackDeviceId);
                                break;
                            }
                            else if ((audioDevice.Name.Contains(currentDeviceName)) && (foundButNotExactlyId == -1))
                            {
                                foundButNotExactlyId = audioDevice.DeviceId;
                                foundButNotExactlyName = currentDeviceName;
                                foundPluggedDeviceName = audioDevice.Name;
                                hasFoundButNotExactly = true;
                            }
                        }
                    }
                    if (hasFound)
                        break;
                }
                // A contains-match is used only when no exact match was found in the whole
                // preference list. With neither, the id falls back to 0.
                if (!hasFound && (hasFoundButNotExactly != false))
                {
                    m_voicemailPlaybackDeviceId = foundButNotExactlyId;
                    m_logger.Trace("Expecting update situation. Found plugged voicemail device {0} (old name: {1}) with ID {2}", foundPluggedDeviceName, foundButNotExactlyName, m_voicemailPlaybackDeviceId);
                }
                else if (!hasFound)
                {
                    // 0 is the same value the microphone and speakers ids keep when nothing in
                    // their preference lists is plugged in.
                    m_voicemailPlaybackDeviceId = 0;
                }


                /// Choose ringing in order from settings
                hasFound = false;
                hasFoundButNotExactly = false;
                foundButNotExactlyId = -1;
                foundButNotExactlyName = string.Empty;
                foundPluggedDeviceName = string.Empty;
                // Same exact-then-contains selection as for voicemail playback, applied to the
                // ringing device.
                foreach (string currentDeviceName in ringingDevicePref)
                {
                    m_logger.Trace("Is ringing device plugged: {0}", currentDeviceName);
                    foreach (UccSipAudioDevice audioDevice in availableDevices)
                    {
                        if (audioDevice.HasSpeaker)
                        {
                            if (audioDevice.Name == currentDeviceName)
                            {
                                m_ringingDeviceId = audioDevice.DeviceId;
                                hasFound = true;
                                m_logger.Trace("Found plugged ringing device {0} with ID {1}", currentDeviceName, m_ringingDeviceId);
                                break;
                            }
                            else if ((audioDevice.Name.Contains(currentDeviceName)) && (foundButNotExactlyId == -1))
                            {
                                foundButNotExactlyId = audioDevice.DeviceId;
                                foundButNotExactlyName = currentDeviceName;
                                foundPluggedDeviceName = audioDevice.Name;
                                hasFoundButNotExactly = true;
                            }
                        }
                    }
                    if (hasFound)
                        break;
                }
                if (!hasFound && (hasFoundButNotExactly != false))
                {
                    m_ringingDeviceId = foundButNotExactlyId;
                    m_logger.Trace("Expecting update situation. Found plugged ringing device {0} (old name: {1}) with ID {2}", foundPluggedDeviceName, foundButNotExactlyName, m_ringingDeviceId);
                }
                else if (!hasFound)
                {
                    m_ringingDeviceId = 0;
                }

                // apply them to sip client/media component as default devices
                m_sipClient.SipUserAgent.SetVoiceDevices(microphoneId, speakersId);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("ReadAndApplyVoiceDeviceSettings", ex);
            }
        }

        /// <summary>
        /// Completes a list with available media device names from system 
        /// and settings. Is used for GUI building.
        /// </summary>
        /// <param name="audioDevices"></param>
        public void GetAvailableDevices(ref List<UccSipAudioDevice> audioDevices, string settingsValue, bool searchMicrophone, bool searchSpeakers)
        {
            m_logger.Trace("");
            try
            {
                // clearing list
                audioDevices = new List<UccSipAudioDevice>();

                // retrieving all present and available devices
                List<UccSipAudioDevice> availableDevices = null;
                m_sipClient.SipUserAgent.GetAvailableVoiceDevices(ref availableDevices);
                if (availableDevices != null)
                {
                    foreach (UccSipAudioDevice av in availableDevices)
                    {
                        m_logger.Trace("Plugged in device: {0} with ID {1}. Has speaker: {2}. Has microphone: {3}", av.Name, av.DeviceId, av.HasSpeaker, av.HasMicrophone);
                    }
                }

                // An empty stored value gives an empty preference list, which skips the configured
                // pass and lists only plugged devices.
                List<String> devicePref = UccUtils.StringToStringList(settingsValue);
                UccSipAudioDevice audioDeviceFound;

                /// first run with configured names
                if (devicePref.Count > 0)
                {
                    // There are at most two passes. Pass 0 uses the stored names. If none of them
                    // is plugged in but other devices are, the names are rewritten to the full
                    // names of devices that contain them, and pass 1 tries those names.
                    for (int step = 0; step < 2; step++)
                    {
                        // Counts exact hits in this pass only. One hit is enough to accept the
                        // stored order as it is.
                        int foundCounter = 0;
                        /// add configured devices first, find plugged ones
                        foreach (string currentDeviceName in devicePref)
                        {
                            m_logger.Trace("Looking for device {0}", currentDeviceName);
                            // Each preferred name is listed whether plugged in or not, so the GUI
                            // keeps unplugged devices in their configured place.
                            audioDeviceFound = new UccSipAudioDevice(currentDeviceName);
                            foreach (UccSipAudioDevice audioDevice in availableDevices)
                            {
                                if ((searchMicrophone) && (!audioDevice.HasMicrophone))
                                    continue;
                                if ((searchSpeakers) && (!audioDevice.HasSpeaker))
                                    continue;

                                if (currentDeviceName == audioDevice.Name)
                                {
                                    audioDeviceFound.DeviceId = audioDevice.DeviceId;
                                    audioDeviceFound.Name = audioDevice.Name;
                                    audioDeviceFound.FriendlyName = audioDevice.FriendlyName;
                                    audioDeviceFound.HasMicrophone = audioDevice.HasMicrophone;
                                    audioDeviceFound.HasSpeaker = audioDevice.HasSpeaker;
                                    audioDeviceFound.IsPluggedIn = true;
                                    foundCounter++;
                                    m_logger.Trace("Device is plugged in: {0}", currentDeviceName);
                                    break;
                                }
                            }
                            // Unplugged entries get a marker appended to their display name. The
                            // name itself stays unchanged, so saving the order keeps the stored
                            // name.
                            if (!audioDeviceFound.IsPluggedIn)
                            {
                                // no suffix for search, since can be mic or speaker
                                audioDeviceFound.FriendlyName = audioDeviceFound.FriendlyName + UccUtils.GetString("SoundDeviceSuffixNotPlugggedIn");
                            }
                            audioDevices.Add(audioDeviceFound);
                        }
                        /// break in case of at least one hit
                        if (foundCounter > 0)
                        {
                            m_logger.Trace("Found at least one configured audio device, configuration appears to be ok.");
                            break;
                        }
                        else if (availableDevices.Count == 0)
                        {
                            // none or no configured device is plugged in or available any host
                            m_logger.Trace("No configured device found, but no plugged in device neither, keep configured devices in list.");
                            break;
                        }
                        else
                        {
                            /// there is at least one plugged device, but none is configured
                            /// if asking for microphone and speakers, normally this indicated that the windows 
                            /// media device ID has changed, re-interprete setting names using text contains instead of whole text comparison
                            audioDevices.Clear();

                            if (step == 0)
                            {
                                List<string> converted = new List<string>();
                                foreach (string currentDeviceName in devicePref)
                                {
                                    foreach (UccSipAudioDevice audioDevice in availableDevices)
                                    {
                                        if ((searchMicrophone) && (!audioDevice.HasMicrophone))
                                            continue;
                                        if ((searchSpeakers) && (!audioDevice.HasSpeaker))
                                            continue;

                                        // One stored name may map to several devices whose names
                                        // contain it, and each of them is added in turn.
                                        if (audioDevice.Name.Contains(currentDeviceName))
                                        {
                                            m_logger.Trace("Corrected configured device name: {0} -> {1}", currentDeviceName, audioDevice.Name);
                                            converted.Add(audioDevice.Name);
                                        }
                                    }
                                }
                                devicePref = converted;
                                // With no contains-match, the stored preferences are given up and
                                // only the plugged devices below are listed.
                                if (devicePref.Count == 0)
                                {
                                    m_logger.Info("Expecting update situation. No configured device is still present, could not match 'old device names' with new names -> ignored all configured devices");
                                    break;
                                }
                            }
                            else
                            {
                                m_logger.Info("Expecting update situation. No configured device is still present -> ignored all configured devices");
                            }
                        }
                    }
                }

                /// add all other available actual output devices, only if not already 
                /// added
                foreach (UccSipAudioDevice audioDevice in availableDevices)
                {
                    bool found = false;
                    foreach (UccSipAudioDevice checkDevice in audioDevices)
                    {
                        if (checkDevice.Name == audioDevice.Name)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        if ((searchMicrophone) && (!audioDevice.HasMicrophone))
                            continue;
                        if ((searchSpeakers) && (!audioDevice.HasSpeaker))
                            continue;

                        audioDevices.Add(audioDevice);
                        m_logger.Trace("Found new device: {0}", audioDevice.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("GetAvailableDevices", ex);
            }
        }

        /// <summary>
        /// GUI call the refresh available media devices, means CDR list in GUI for
        /// recognition of "earlier used and configured but now unplugged" 
        /// microphone or headset devices.
        /// </summary>
        public void RefreshDeviceList()
        {
            m_logger.Trace("");
            try
            {
                // refresh list of available devices in sip user agent
                m_sipClient.RefreshVoiceDevices();
                // read setting and (re-) apply devices if possible
                ReadAndApplyVoiceDeviceSettings();
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("RefreshDeviceList", ex);
            }
            // This runs in its own try, so tones are restarted even if refreshing or applying the
            // devices failed.
            try
            {
                /// force restart playing tones, from this time the new set devices
                /// are/should be used, all stopped on hardware (where supported)
                DetermineRequiredAudioAndRingingState(true, false);
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("RefreshDeviceList", ex);
            }
        }


        #endregion

        #region redial list

        /// <summary>
        /// Add entry, transfer number into phone number
        /// </summary>
        /// <param name="phoneNumberSource"></param>
        /// <param name="phoneNumber"></param>
        /// <param name="name"></param>
        private void AddRedialListEntry(UccPhoneNumberSource phoneNumberSource, string phoneNumber, string name)
        {
            // The number is normalised before storing, so the same party reached through different
            // sources maps to a single entry.
            string newPhoneNumber = m_phoneNumberConverter.CleanAndFixDialstring(phoneNumber, phoneNumberSource);
            AddRedialListEntry(newPhoneNumber, name, true, false);
        }

        /// <summary>
        /// Update given redial list entry, transfer number into phone number
        /// </summary>
        /// <param name="phoneNumberSource"></param>
        /// <param name="phoneNumber"></param>
        /// <param name="name"></param>
        private void UpdateRedialListEntry(UccPhoneNumberSource phoneNumberSource, string phoneNumber, string name)
        {
            string newPhoneNumber = m_phoneNumberConverter.CleanAndFixDialstring(phoneNumber, phoneNumberSource);
            AddRedialListEntry(newPhoneNumber, name, true, true);
        }

        /// <summary>
        /// Add or update an entry to the redial list.
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <param name="name"></param>
        private void AddRedialListEntry(string phoneNumber, string name, bool withEvent, bool updateOnly)
        {
            /// No phone number given at all, return immediately, since this is impossible
            /// to call
            if (String.IsNullOrEmpty(phoneNumber))
                return;

            // Both the list and the number set are guarded by this one lock on m_redialList and
            // must always change together.
            lock (m_redialList)
            {
                /// Only update the name of an existing entry with the given phone number
                if (updateOnly)
                {
                    // Update mode never inserts or reorders anything. It only fills in a name on
                    // an entry whose name is still empty, so a name already stored is never
                    // overwritten.
                    if (!m_redialNumbersMap.Contains(phoneNumber))
                        return;

                    foreach (UccRedialInfo redialListEntry in m_redialList)
                    {
                        if ((String.IsNullOrEmpty(redialListEntry.Name)) && (redialListEntry.PhoneNumber == phoneNumber))
                        {
                            redialListEntry.Name = name;
                            if (!withEvent)
                                return;

                            UccEventQueue.Enqueue(new UccRedialListChangedEvent());
                            return;
                        }
                    }
                    return;
                }

                /// Number already in list, check if first item
                if (m_redialNumbersMap.Contains(phoneNumber))
                {
                    // A number already at the top is left alone, including its name, and no event
                    // is raised.
                    if ((m_redialList.Count > 0) && (m_redialList[0].PhoneNumber == phoneNumber))
                        return;

                    for (int i = 0; i < m_redialList.Count; i++)
                    {
                        if (m_redialList[i].PhoneNumber == phoneNumber)
                        {
                            m_redialList.RemoveAt(i);
                            m_redialNumbersMap.Remove(phoneNumber);
                            break;
                        }
                    }
                }

                // The newest entry goes first, so the list is ordered from most to least recent.
                UccRedialInfo redialListEntry2 = new UccRedialInfo(phoneNumber, name);
                m_redialList.Insert(0, redialListEntry2);
                m_redialNumbersMap.Add(phoneNumber);

                /// Restrict list to 30 entries
                if (m_redialList.Count > 30)
                {
                    string lastNumber = m_redialList[30].PhoneNumber;

                    /// Remove entry from fast access map
                    if (m_redialNumbersMap.Contains(lastNumber))
                        m_redialNumbersMap.Remove(m_redialList[30].PhoneNumber);

                    /// cleanup list, finally
                    m_redialList.RemoveAt(30);
                }

                /// call event indicating that the redial list has changed (including name 
                /// changes!)              
                if (!withEvent)
                    return;

                UccEventQueue.Enqueue(new UccRedialListChangedEvent());
            }
        }

        /// <summary>
        /// Read accessor for redial list
        /// </summary>
        public List<UccRedialInfo> RedialList
        {
            get
            {
                // hasLock with Monitor.Enter(ref) ensures Exit runs only if the lock was actually
                // taken.
                bool hasLock = false;
                try
                {
                    // A copy is returned under the lock so callers can iterate it while other
                    // threads change the list.
                    System.Threading.Monitor.Enter(m_redialList, ref hasLock);
                    return new List<UccRedialInfo>(m_redialList);
                }
                finally
                {
                    if (hasLock == true)
                        System.Threading.Monitor.Exit(m_redialList);
                }
            }
        }
        #endregion

        #region Call list methods

        /// <summary>
        /// Converts technical filter interval into technical, might be moved
        /// into special utility class or made as constant as soon as new filter
        /// logic is in place.
        /// </summary>
        /// <param name="callFilter"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        private void GetStartAndEndDate(UccCdrTimespanFilter callFilter, out java.util.Date startDate, out java.util.Date endDate)
        {
            // The end of the range is one hour past local now, so records stamped up to an hour
            // ahead of this clock still fall inside it. For CdrToday the start is midnight of the
            // current local day, taken without the shift.
            DateTime now = DateTime.Now + new TimeSpan(1, 0, 0);
            DateTime endDateDotNet;
            DateTime startDateDotNet;
            switch (callFilter)
            {
                case UccCdrTimespanFilter.CdrToday:
                    endDateDotNet = now;
                    startDateDotNet = DateTime.Today;
                    break;

                case UccCdrTimespanFilter.CdrLast7Days:
                    endDateDotNet = now;
                    startDateDotNet = endDateDotNet - new TimeSpan(7, 0, 0, 0);
                    break;

                case UccCdrTimespanFilter.CdrLast30Days:
                default:
                    endDateDotNet = now;
                    startDateDotNet = endDateDotNet - new TimeSpan(30, 0, 0, 0);
                    break;
            }
            endDate = UccUtils.ConvertTimestamp(endDateDotNet);
            startDate = UccUtils.ConvertTimestamp(startDateDotNet);
        }


        /// <summary>
        /// Converts technical filter interval into technical, might be moved
        /// into special utility class or made as constant as soon as new filter
        /// logic is in place.
        /// </summary>
        /// <param name="days">Number of days back from now</param>
        /// <param name="from">Result from</param>
        /// <param name="till">Result till</param>
        private void GetStartAndEndDate(int days, out DateTime from, out DateTime till)
        {
            // Same one-hour lead as the filter overload. Days are clamped to 1..30 because the
            // cache never holds more than the 30 days that CacheCdrFromServer fetches. For
            // example, 0 or a negative value becomes 1, and 45 becomes 30.
            DateTime now = DateTime.Now + new TimeSpan(1, 0, 0);
            if (days <= 0)
                days = 1;
            if (days > 30)
                days = 30;

            /// since "from" is exclusive each CDR in range sits on the left side
            /// of 0:0h today => additional -1 would lead to incomplete
            if (days == 1)
            {
                till = now;
                from = DateTime.Today;
            }
            else
            {
                till = now;
                from = till - new TimeSpan(days, 0, 0, 0);
            }
        }

        /// <summary>
        /// Debugging method for writing the complete CDR trace list
        /// </summary>
        /// <param name="entries"></param>
        private void TraceCdrList(List<UccCallListEntry> entries)
        {
            foreach (UccCallListEntry entry in entries)
            {
                m_logger.Trace("ID: {0}, start time: {1}, direction: {2}, result: {3}, caller number: {4}, called number: {5}, group: {6}", entry.Id, entry.StartTime, entry.CallDirection, entry.CallResult, entry.CallerNumber, entry.CalledNumber, entry.GroupName);
            }
        }

        /// <summary>
        /// Returns the filtered list of normal CDRs. These are
        /// the Dialog classes of result (cancelled, missed).
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="callResult"></param>
        /// <param name="groupId"></param>
        /// <param name="days"></param>
        /// <param name="maxCount"></param>
        /// <param name="noDuplicates"></param>
        internal List<UccCallListEntry> GetCachedCallList(
            UccCdrCallDirection direction,
            UccCdrCallResult callResult,
            string groupId,
            int days,
            int maxCount,
            bool noDuplicates)
        {
            DateTime startTime;
            DateTime endTime;
            GetStartAndEndDate(days, out startTime, out endTime);

            List<UccCallListEntry> resultList = new List<UccCallListEntry>();

            HashSet<string> numberSet = new HashSet<string>();

            bool hasLock = false;
            try
            {
                System.Threading.Monitor.Enter(m_cdrs, ref hasLock);
                m_logger.Trace("Direction: {0}, result: {1}, group id: {2}, days: {3}, max count: {4}, no duplicates: {5}", direction, callResult, groupId, days, maxCount, noDuplicates);
                m_logger.Trace("Count in cache: {0}", m_cdrs.Count);
                foreach (UccCallListEntry entry in m_cdrs)
                {
                    /// skip entries before the start time
                    if (entry.Timestamp < startTime)
                        continue;

                    /// check for in/out/both
                    switch (direction)
                    {
                        case UccCdrCallDirection.CdrInbound:
                            if (!entry.Inbound)
                                continue;
                            break;
                        case UccCdrCallDirection.CdrOutbound:
                            if (entry.Inbound)
                                continue;
                            break;
                        case UccCdrCallDirection.CdrDirectionBoth:
                        default:
                            /// no filtering for this case
                            break;
                    }

                    /// check for result
                    switch (callResult)
                    {
                        case UccCdrCallResult.CdrAnswered:
                            if (entry.CallResult != UccCdrCallResult.CdrAnswered)
                                continue;
                            break;
                        case UccCdrCallResult.CdrMissed:
                            if (entry.CallResult != UccCdrCallResult.CdrMissed)
                                continue;
                            break;
                        case UccCdrCallResult.CdrResultBoth:
                        default:
                            /// no filtering for this case
                            break;
                    }

                    /// check for group (empty = no filter, NON_GROUP = non-group calls only, others is defined and supplied by GUI/level3)
                    if (!string.IsNullOrEmpty(groupId))
                    {
                        if (groupId == "NON_GROUP")
                        {
                            /// return all calls, without defined group id
                            if (!string.IsNullOrEmpty(entry.GroupId))
                                continue;
                        }
                        else
                        {
                            /// return all calls from defined group id only
                            if (groupId != entry.GroupId)
                                continue;
                        }
                    }

                    /// remove duplicates only
                    if (noDuplicates)
                    {
                        if (numberSet.Contains(entry.PhoneNumber))
                            continue;
                    }
                    resultList.Add(entry);

                    if (noDuplicates)
                    {
                        numberSet.Add(entry.PhoneNumber);
                    }

                    /// exit loop for max count restriction 
                    if (maxCount != 0)
                    {
                        if (resultList.Count >= maxCount)
                            break;
                    }
                }
            }
            finally
            {
                if (hasLock == true)
                    System.Threading.Monitor.Exit(m_cdrs);
            }
            // Tracing happens after the lock is released, so the long output does not block the
            // cache.
            TraceCdrList(resultList);
            m_logger.Trace("Count returned: {0}", resultList.Count);
            return resultList;
        }

        /// <summary>
        /// Clears the CDR list and send UI update
        /// </summary>
        internal void ClearCachedCallerListWithEvent()
        {
            bool hasLock = false;
            try
            {
                System.Threading.Monitor.Enter(m_cdrs, ref hasLock);
                m_logger.Trace("");
                // The event is queued while the lock is still held, so it is queued before any
                // later change to the cache.
                m_cdrs.Clear();

                UccEventQueue.Enqueue(new UccCdrListChangedEvent());
            }
            finally
            {
                if (hasLock == true)
                    System.Threading.Monitor.Exit(m_cdrs);
            }
        }

        #endregion

        #region CallLog caching

        /// <summary>
        /// Clear redial list and send event
        /// </summary>
        /// <param name="withEvent"></param>
        internal void ClearRedialList(bool withEvent)
        {
            bool hasLock = false;
            try
            {
                System.Threading.Monitor.Enter(m_redialList, ref hasLock);
                m_redialList.Clear();
                m_redialNumbersMap.Clear();

                if (!withEvent)
                    return;

                UccEventQueue.Enqueue(new UccRedialListChangedEvent());
            }
            finally
            {
                if (hasLock == true)
                    System.Threading.Monitor.Exit(m_redialList);
            }
        }


        /// <summary>
        /// Retrieves Call Detail Records from server asynchronously
        /// </summary>
        private void CacheCdrFromServerAsync()
        {
            m_logger.Trace("");
            // The fetch runs on a pool thread. Exceptions are logged here so they are not lost in
            // an unobserved task.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    CacheCdrFromServer();
                }
                catch (Exception ex)
                {
                    m_logger.ErrorException("CacheCdrFromServer", ex);
                }
            });
        }

        /// <summary>
        /// Retrieves (updates) Call Detail Records from server asynchronously
        /// </summary>
        private void UpdateCacheCdrFromServerAsync(DateTime oldestEntry)
        {
            m_logger.Trace("({0})", oldestEntry);
            // Same fire-and-forget pattern as the full fetch. Callers get no completion signal
            // apart from the change event.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    UpdateCachedCdrFromServer(oldestEntry);
                }
                catch (Exception ex)
                {
                    m_logger.ErrorException("UpdateCacheCdrFromServer", ex);
                }
            });
        }

        /// <summary>
        /// The arguments are swapped on purpose so the sort orders newest first, which
        /// GetCachedCallList and the noDuplicates logic rely on.
        /// </summary>
        private static int CompareCallListEntries(UccCallListEntry x, UccCallListEntry y)
        {
            return y.StartTime.CompareTo(x.StartTime);
        }

        /// <summary>
        /// Retrieves all CDR for the last 30 days
        /// </summary>
        private void CacheCdrFromServer()
        {
            DateTime startTime;
            DateTime endTime;
            GetStartAndEndDate(30, out startTime, out endTime);

            // Paging goes 30 records at a time. A page shorter than 30 marks the end.
            int retrieveOffset = 0;
            int retrieveCount = 30;

            bool hasLock = false;
            try
            {
                System.Threading.Monitor.Enter(m_cdrs, ref hasLock);
                m_logger.Trace("Clear list");
                // The cache is cleared before paging starts. Readers may see a partial list until
                // the final event is raised.
                m_cdrs.Clear();
            }
            finally
            {
                if (hasLock == true)
                    System.Threading.Monitor.Exit(m_cdrs);
            }

            while (true)
            {
                List<UccCallListEntry> callList;
                try
                {
                    m_logger.Trace("GetCallList from interval {0} till {1}, offset {2}, count {3}", startTime, endTime, retrieveOffset, retrieveCount);
                    // global request: both directions, all results,  ascending, only time interval clipping
                    callList = GetCallList(endTime, startTime, UccCdrCallDirection.CdrDirectionBoth, UccCdrCallResult.CdrResultBoth, string.Empty, UccCallListEntryProperties.CdrStartTime, UccOrderDirection.OrderAscending, retrieveOffset, retrieveCount);
                    if (callList == null)
                        break;

                    m_logger.Trace("Retrieved CDR count: {0}", callList.Count);
                    if (callList.Count == 0)
                        break;

                    hasLock = false;
                    try
                    {
                        System.Threading.Monitor.Enter(m_cdrs, ref hasLock);
                        // Every page is merged and sorted under the lock, so readers always see a
                        // sorted cache, even one that is not yet complete.
                        m_cdrs.AddRange(callList);
                        m_cdrs.Sort(CompareCallListEntries);

                        TraceCdrList(m_cdrs);
                    }
                    finally
                    {
                        if (hasLock == true)
                            System.Threading.Monitor.Exit(m_cdrs);
                    }

                    /// check if this was the last bunch
                    if (callList.Count < retrieveCount)
                        break;

                    retrieveOffset += retrieveCount;
                }
                catch (Exception ex)
                {
                    m_logger.ErrorException("GetCallList", ex);
                    // On a failed page, paging stops but the records already cached are kept and
                    // the change event is still raised.
                    break;
                }
                m_logger.Trace("Total retrieved CDR count: {0}", m_cdrs.Count);
            }

            // The event is raised even when nothing was fetched, which includes the emptied-cache
            // case.
            UccEventQueue.Enqueue(new UccCdrListChangedEvent());
        }


        /// <summary>
        /// Retrieves CDR for the last interval not already present. Do not use for initial read.
        /// </summary>
        /// <param name="oldestEntry"></param>
        private void UpdateCachedCdrFromServer(DateTime oldestEntry)
        {
            m_logger.Trace("({0})", oldestEntry);

            // CDR cache refresh buffer time, caching interval is 30 days, with 1min. update buffer time and some security
            DateTime startTime = oldestEntry - new TimeSpan(0, 1, 0);
            DateTime endTime = DateTime.Now + new TimeSpan(1, 0, 0);

            int retrieveOffset = 0;
            // The incremental fetch uses a smaller page of 10, since usually only a few new
            // records exist.
            int retrieveCount = 10;

            List<UccCallListEntry> newEntries = new List<UccCallListEntry>();

            try
            {
                while (true)
                {
                    m_logger.Trace("GetCallList from interval {0} till {1}, offset {2}, count {3}", startTime, endTime, retrieveOffset, retrieveCount);
                    List<UccCallListEntry> callList = GetCallList(endTime, startTime, UccCdrCallDirection.CdrDirectionBoth, UccCdrCallResult.CdrResultBoth, string.Empty, UccCallListEntryProperties.CdrStartTime, UccOrderDirection.OrderAscending, retrieveOffset, retrieveCount);
                    if (callList == null)
                        break;

                    m_logger.Trace("Retrieved CDR count: {0}", callList.Count);
                    if (callList.Count == 0)
                        break;

                    bool hasFound;
                    bool hasLock = false;
                    try
                    {
                        /// find all new entries
                        System.Threading.Monitor.Enter(m_cdrs, ref hasLock);
                        m_logger.Trace("Find new entries");
                        foreach (UccCallListEntry newEntry in callList)
                        {
                            hasFound = false;
                            // A record counts as known only by Id, not by time or number. This is
                            // a linear scan of the whole cache for each fetched record, done under
                            // the lock.
                            foreach (UccCallListEntry cachedEntry in m_cdrs)
                            {
                                if (cachedEntry.Id == newEntry.Id)
                                {
                                    hasFound = true;
                                    break;
                                }
                            }
                            if (hasFound)
                            {
                                m_logger.Trace("Skip known CDR with ID {0}, result {1}, startTime {2}, caller: {3}, called: {4}", newEntry.Id, newEntry.CallResult, newEntry.StartTime, newEntry.CallerNumber, newEntry.CalledNumber);
                                continue;
                            }
                            m_logger.Trace("Found new CDR with ID {0}, result {1}, startTime {2}, caller: {3}, called: {4}", newEntry.Id, newEntry.CallResult, newEntry.StartTime, newEntry.CallerNumber, newEntry.CalledNumber);
                            newEntries.Add(newEntry);
                        }
                    }
                    finally
                    {
                        if (hasLock == true)
                            System.Threading.Monitor.Exit(m_cdrs);
                    }

                    /// check for more, continue if available
                    if (callList.Count < retrieveCount)
                        break;
                    retrieveOffset += retrieveCount;
                }
            }
            catch (Exception ex)
            {
                m_logger.ErrorException("GetCallIst", ex);
            }
            m_logger.Trace("New entries: {0}", newEntries.Count);

            /// Add new entries to cached callers, including sorting
            if (newEntries.Count > 0)
            {
                bool hasLock = false;
                try
                {
                    System.Threading.Monitor.Enter(m_cdrs, ref hasLock);
                    m_cdrs.AddRange(newEntries);
                    m_cdrs.Sort(CompareCallListEntries);
                    m_logger.Trace("Add count: {0}, total count: {1}", newEntries.Count, m_cdrs.Count);
                }
                finally
                {
                    if (hasLock == true)
                        System.Threading.Monitor.Exit(m_cdrs);
                }

                UccEventQueue.Enqueue(new UccCdrListChangedEvent());
            }
        }


        #endregion

    }
}
