/*
 * Implements the call-related half of the phone client: it queries and deletes server call-list
 * records, batches incoming call-record events into delayed cache refreshes, saves and loads the
 * redial list as XML, and forwards call-control requests to the server's call interface while
 * coordinating with the local SIP client. Most request methods follow one pattern: return an empty
 * or default result when the server interface is absent or the input is empty, then log and
 * swallow any exception rather than rethrow it. Methods that start, accept or resume a call first
 * require HoldOrDisconnectPrimaryCall to succeed. Active-call collections and the UCI-id
 * dictionary are read and changed under m_activeCallsLock. The refresh-timer fields are guarded by
 * locking on m_cdrRefreshTimer itself.
 */
using System;
using System.Collections.Generic;
using java.net;
using java.util;
using NLog;
using org.jivesoftware.smack;
using UccSettingsUtils;
using UccSipPhone;
using de.cyteren.integration.uci.java.v30;
using de.cyteren.integration.uci.java.v30.messages;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace UccAPI
{
    public partial class UccPhoneClient :
        UciCallEvents,
        UciVoicemailListEvents,
        UciConferenceCallEvents,
        UciCdrDataEvents,
        UciGroupEvents,
        UciFaxListEvents,
        UciFaxEvents,
        UciRedirectEvents,
        UciPhoneEvents,
        UciCcbsCallEvents
    {
        /// <summary>
        /// Maps each client-side filter and sort enum to its server equivalent, fetches one page of
        /// call-list entries and wraps each non-null entry. Any unmatched enum value falls back to
        /// a default: both directions, both results, sorting by start time, descending. The page is
        /// selected by startOffset and requestCount, which are passed through unchanged.
        /// </summary>
        internal List<UccCallListEntry> GetCallList(DateTime endDate, DateTime startDate, UccCdrCallDirection direction,
                                                    UccCdrCallResult callResult, String groupId, UccCallListEntryProperties orderBy,
                                                    UccOrderDirection orderDirection, Int32 startOffset, Int32 requestCount)
        {
            // Created before the try block so every exit returns a list and never null. If an
            // exception occurs partway through the loop, the entries added before it are still
            // returned.
            List<UccCallListEntry> resultList = new List<UccCallListEntry>();

            try
            {
                // With no call-list interface, the caller gets an empty list rather than an error.
                if (m_callListRequests == null)
                {
                    // no call list interface
                    return resultList;
                }

                // The server API takes Java Date values, so both bounds are converted before the
                // request. The end date comes before the start date in the server call's argument
                // order as well.
                Date uciEndDate = UccUtils.ConvertTimestamp(endDate);
                Date uciStartDate = UccUtils.ConvertTimestamp(startDate);

                CallListEntryDirection uciCallListDirection;

                switch (direction)
                {
                    case UccCdrCallDirection.CdrInbound:
                        uciCallListDirection = CallListEntryDirection.INBOUND;
                        break;

                    case UccCdrCallDirection.CdrOutbound:
                        uciCallListDirection = CallListEntryDirection.OUTBOUND;
                        break;

                    case UccCdrCallDirection.CdrDirectionBoth:
                    // CdrDirectionBoth and any other value both request inbound and outbound
                    // entries.
                    default:
                        uciCallListDirection = CallListEntryDirection.BOTH;
                        break;
                }

                CallListEntryResult uciCallListResult;

                switch (callResult)
                {
                    case UccCdrCallResult.CdrAnswered:
                        uciCallListResult = CallListEntryResult.ANSWERED;
                        break;

                    case UccCdrCallResult.CdrMissed:
                        uciCallListResult = CallListEntryResult.MISSED;
                        break;

                    case UccCdrCallResult.CdrResultBoth:
                    // Any value other than answered or missed asks for both results.
                    default:
                        uciCallListResult = CallListEntryResult.BOTH;
                        break;
                }

                CallListEntryProperties uciOrderBy;

                switch (orderBy)
                {
                    case UccCallListEntryProperties.CdrCallDescription:
                        uciOrderBy = CallListEntryProperties.callDescription;
                        break;

                    case UccCallListEntryProperties.CdrCalledNumber:
                        uciOrderBy = CallListEntryProperties.calledNumber;
                        break;

                    case UccCallListEntryProperties.CdrCallerNumber:
                        uciOrderBy = CallListEntryProperties.callerNumber;
                        break;

                    case UccCallListEntryProperties.CdrDirection:
                        uciOrderBy = CallListEntryProperties.direction;
                        break;

                    case UccCallListEntryProperties.CdrDuration:
                        uciOrderBy = CallListEntryProperties.duration;
                        break;

                    case UccCallListEntryProperties.CdrGroupId:
                        uciOrderBy = CallListEntryProperties.groupId;
                        break;

                    case UccCallListEntryProperties.CdrId:
                        uciOrderBy = CallListEntryProperties.id;
                        break;

                    case UccCallListEntryProperties.CdrResult:
                        uciOrderBy = CallListEntryProperties.result;
                        break;

                    case UccCallListEntryProperties.CdrVoicemailId:
                        uciOrderBy = CallListEntryProperties.voicemailId;
                        break;

                    case UccCallListEntryProperties.CdrStartTime:
                    // Start time is the sort key for CdrStartTime and for any value not listed
                    // above.
                    default:
                        uciOrderBy = CallListEntryProperties.startTime;
                        break;
                }

                OrderDirection uciOrderDirection;

                switch (orderDirection)
                {
                    case UccOrderDirection.OrderAscending:
                        uciOrderDirection = OrderDirection.ASCENDING;
                        break;

                    case UccOrderDirection.OrderDescending:
                    // Descending order is used unless ascending is requested explicitly.
                    default:
                        uciOrderDirection = OrderDirection.DESCENDING;
                        break;
                }

                // The groupId string is passed as given, so a null or empty value is left for the
                // server to interpret.
                CallList uciCallList = m_callListRequests.getCallList(uciEndDate, uciStartDate, uciCallListDirection, uciCallListResult,
                                                                      groupId, uciOrderBy, uciOrderDirection, startOffset, requestCount);

                if (uciCallList != null)
                {
                    List uciCallListEntries = uciCallList.getEntries();

                    if (uciCallListEntries != null && uciCallListEntries.size() > 0)
                    {
                        for (int i=0; i < uciCallListEntries.size(); i++)
                        {
                            // The Java list is untyped, so each element is cast to the server's
                            // call-list entry type before wrapping.
                            de.cyteren.integration.uci.java.v30.types.CallListEntry uciCallListEntry = (de.cyteren.integration.uci.java.v30.types.CallListEntry)uciCallListEntries.get(i);

                            if (uciCallListEntry != null)
                            {
                                // Each wrapper receives m_groupNameDictionary, the same dictionary
                                // for every entry in the page.
                                UccCallListEntry entry = new UccCallListEntry(uciCallListEntry, m_groupNameDictionary);

                                resultList.Add(entry);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("GetCdrFromServer", e);
            }

            return resultList;
        }
        
        /// <summary>
        /// Requests a callback to the party of a call-list entry on the given phone and returns the
        /// call id the server reports, or an empty string if nothing was placed.
        /// </summary>
        internal String PlaceCallbackCallWithPhone(String callListEntryId, String phoneId, String callId)
        {
            m_logger.Info("Place callback from call list. Entry {0} on phone {1} with callId {2}", callListEntryId, phoneId, callId);
            String uciCallId = "";

            if (m_callListRequests == null)
            {
                // no call list interface
                return uciCallId;
            }

            if (String.IsNullOrEmpty(callListEntryId))
            {
                return uciCallId;
            }

            // The current primary call must be held or disconnected first. If that fails, no
            // callback is requested.
            if (!HoldOrDisconnectPrimaryCall(String.Empty))
            {
                return uciCallId;
            }

            // When the caller supplies no call id, a new GUID string is generated so the request
            // always carries one. For example, null or "" becomes a value such as "3f2a…-…" that
            // is also logged.
            if (String.IsNullOrEmpty(callId))
            {
                uciCallId = Guid.NewGuid().ToString();
            }
            else
            {
                uciCallId = callId;
            }

            // Clears the video flag on the SIP client before the request is sent, so the call that
            // follows is handled as an audio call.
            m_sipClient.NextCallIsVideoCall(false);

            try
            {
                m_logger.Info("placeCallbackCallWithPhone({0}, {1}, {2})", callListEntryId, phoneId, uciCallId);
                String resultCallId = m_callListRequests.placeCallbackCallWithPhone(callListEntryId, phoneId, uciCallId);
                m_logger.Info("result: {0}", resultCallId);

                // The server may assign its own id. A mismatch is only logged, and the server's id
                // is what gets returned.
                if (!String.IsNullOrEmpty(uciCallId) && !String.IsNullOrEmpty(resultCallId) && uciCallId != resultCallId)
                {
                    m_logger.Warn("New call id {0} is different from requested call id {1}", resultCallId, uciCallId);
                }
                
                return resultCallId;
            }
            catch (Exception e)
            {
                m_logger.ErrorException("PlaceCallWithPhone", e);
            }

            // Reached only after an exception, which is why it returns an empty id instead of the
            // generated one.
            return "";
        }
        
        /// <summary>
        /// Deletes one call-list entry on the server, then removes the matching entry from the
        /// local m_cdrs cache.
        /// </summary>
        internal void DeleteCallListEntry(String cdrId)
        {
            if (String.IsNullOrEmpty(cdrId))
            {
                return;
            }

            if (m_callListRequests == null)
            {
                // no call list interface
                return;
            }

            try
            {
                // The server deletion runs first. If it throws, the catch skips the local removal,
                // so the cache still holds the entry.
                m_callListRequests.deleteCallListEntry(cdrId);

                lock (m_cdrs)
                {
                    foreach (UccCallListEntry e in m_cdrs)
                    {
                        // The comparison uses string equality on the entry Id. Only the first
                        // match is removed.
                        if (cdrId == e.Id)
                        {
                            m_cdrs.Remove(e);
                            // Breaking out right after Remove is required, because continuing a
                            // foreach over a list that has just been modified would throw
                            // InvalidOperationException.
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("DeleteCdr", e);
            }
        }
        
        /// <summary>
        /// Deletes several call-list entries in one server request, then removes the matching
        /// cached entries from m_cdrs.
        /// </summary>
        internal void DeleteCallListEntries(List<String> cdrIds)
        {
            if (cdrIds == null)
            {
                return;
            }

            if (m_callListRequests == null)
            {
                // no call list interface
                return;
            }

            // A Java LinkedList is built because the server's batch delete takes a Java
            // collection. The matching local entries are collected separately so they can be
            // removed after the request succeeds.
            LinkedList deleteEntries = new LinkedList();
            List<UccCallListEntry> deleteEntriesFromList = new List<UccCallListEntry>();

            foreach (String cdrId in cdrIds)
            {
                // Null or empty ids are skipped. For example, ["a", "", null, "b"] sends only "a"
                // and "b".
                if (!String.IsNullOrEmpty(cdrId))
                {
                    deleteEntries.add(cdrId);
                    // Each id picks at most one cached entry. An id with no cached match is still
                    // sent to the server.
                    foreach (UccCallListEntry cleInternal in m_cdrs)
                    {
                        if (cdrId == cleInternal.Id)
                        {
                            deleteEntriesFromList.Add(cleInternal);
                            break;
                        }
                    }
                }
            }

            // If every id was empty, no server request is made.
            if (deleteEntries.size() == 0)
            {
                return;
            }

            try
            {
                // Local removal happens only after the batch delete returns without an exception,
                // keeping the cache unchanged on failure.
                m_callListRequests.deleteCallListEntries(deleteEntries);
                
                lock (m_cdrs)
                {
                    foreach (UccCallListEntry cleInternal in deleteEntriesFromList)
                    {
                        m_cdrs.Remove(cleInternal);
                    }
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("DeleteCdr", e);
            }
        }
        
        /// <summary>
        /// Handles a call-record event from the server by recording that a refresh is due instead
        /// of refreshing immediately. Bursts of events are merged into one later cache update that
        /// starts at the oldest event's start time.
        /// </summary>
        public void callCdrEvent(de.cyteren.integration.uci.java.v30.types.CdrDataInfo cdi)
        {
            try
            {
                // Fax records are dropped before any state is touched, so they never start the
                // refresh timer.
                if (cdi.isFaxAvailable().booleanValue())
                {
                    // ignore fax CDRs
                    return;
                }

                String uciCdrId = cdi.getId().toString();
                String uciCallResult = cdi.getCdrCallResult();
                String uciCallLegUUID = cdi.getCallLegUUID();
                String callbackNumber = cdi.getCallbackNumber();
                String callerCallerId = cdi.getCallerCallerId();
                String calledCallerId = cdi.getCalledCallerId();
                // The start time arrives as epoch milliseconds in a Java Long and is converted to
                // a Java Date and then to a DateTime.
                Date uciStartDate = new Date(cdi.getStartTime().longValue());
                DateTime startDate = UccUtils.ConvertTimestamp(uciStartDate);

                m_logger.Trace("New CDR with ID {0}, result {1}, startTime {2}, callback number: {3}, caller: {4}, called: {5}", uciCdrId, uciCallResult, startDate, callbackNumber, callerCallerId, calledCallerId);

                // The lock on the timer object guards the counter, the oldest-start date and the
                // running flag, which m_cdrRefreshTimer_Elapsed resets under the same lock.
                lock (m_cdrRefreshTimer)
                {
                    m_newCdrEventsCount++;

                    // Keeps the earliest start time seen since the last refresh. For example,
                    // events with start times 10:05 and then 10:02 leave 10:02, so the refresh
                    // covers both records.
                    if (startDate < m_oldestNewCdrEntryStartDate)
                    {
                        m_oldestNewCdrEntryStartDate = startDate;
                        m_logger.Trace("Oldest 'new' CDR entry start time: {0}", m_oldestNewCdrEntryStartDate);
                    }

                    // Only the first event after a reset starts the timer. Later events in the
                    // same window only update the count and the date, so a burst triggers one
                    // refresh.
                    if (m_cdrRefreshTimerRunning == false)
                    {
                        m_logger.Trace("Start refresh timer");
                        m_cdrRefreshTimerRunning = true;
                        m_cdrRefreshTimer.Start();
                    }
                }

                // A record that flags monitoring also triggers an asynchronous update of cached
                // monitorings, independently of the timer.
                if (cdi.isMonitorAvailable().booleanValue())
                {
                    UpdateCachedMonitoringsFromServerAsync();
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("", e);
            }
        }
        
        /// <summary>
        /// Runs when the refresh window ends. It takes the oldest start date collected by
        /// callCdrEvent and launches an asynchronous call-list refresh from that point.
        /// </summary>
        private void m_cdrRefreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_logger.Trace("");

            DateTime oldestNewEntry = DateTime.MaxValue;

            // Reading and resetting happen in one locked step, so an event arriving right
            // afterwards starts a new window instead of being lost between the read and the reset.
            lock (m_cdrRefreshTimer)
            {
                m_logger.Trace("Reset timer");
                oldestNewEntry = m_oldestNewCdrEntryStartDate;
                // MaxValue is the reset value because any real start date compares lower and
                // replaces it on the next event.
                m_oldestNewCdrEntryStartDate = DateTime.MaxValue;
                m_newCdrEventsCount = 0;
                m_cdrRefreshTimerRunning = false;
                m_cdrRefreshTimer.Stop();
            }

            m_logger.Trace("Trigger async caller list refresh");

            // The refresh is started outside the lock so the timer lock is not held while the
            // cache update is set up.
            UpdateCacheCdrFromServerAsync(oldestNewEntry);
        }


        /// <summary>
        /// Writes the current redial list to redialList.xml in the client's settings directory,
        /// replacing any existing file.
        /// </summary>
        public void SaveRedialList()
        {
            try
            {
                string uccClientFolder = UccSettingsLoader.GetSettingsDirectory("UccClient");
                string redialListFile = System.IO.Path.Combine(uccClientFolder, "redialList.xml");

                m_logger.Info("Save redial list file {0}", redialListFile);

                RedialListStore redialListStore = new RedialListStore();

                redialListStore.RedialListEntries = new System.Collections.Generic.List<RedialListStoreEntry>();

                // The entries are copied into store objects under the list lock, so serialization
                // works on a snapshot and does not hold the lock during file I/O.
                lock (m_redialList)
                {
                    foreach (UccRedialInfo redialInfo in m_redialList)
                    {
                        redialListStore.RedialListEntries.Add(new RedialListStoreEntry(redialInfo));
                    }
                }

                System.Xml.Serialization.XmlSerializer writer = new System.Xml.Serialization.XmlSerializer(typeof(RedialListStore));

                // The second StreamWriter argument is false, so the file is overwritten rather
                // than appended. The using block closes the file even if serialization throws.
                using (System.IO.TextWriter textWriter = new System.IO.StreamWriter(redialListFile, false, System.Text.Encoding.UTF8))
                {
                    writer.Serialize(textWriter, redialListStore);
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("Save redial list", e);
            }
        }

        /// <summary>
        /// Replaces the in-memory redial list with the contents of redialList.xml and announces the
        /// change with a redial-list-changed event. A missing file leaves the current list
        /// untouched.
        /// </summary>
        public void LoadRedialList()
        {
            try
            {
                string uccClientFolder = UccSettingsLoader.GetSettingsDirectory("UccClient");
                string redialListFile = System.IO.Path.Combine(uccClientFolder, "redialList.xml");

                m_logger.Info("Load redial list file {0}", redialListFile);

                if (!System.IO.File.Exists(redialListFile))
                {
                    m_logger.Info("No redial list file {0}", redialListFile);
                    return;
                }

                RedialListStore redialListStore = null;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(RedialListStore));

                using (System.IO.TextReader textReader = new System.IO.StreamReader(redialListFile, System.Text.Encoding.UTF8))
                {
                    redialListStore = (RedialListStore)serializer.Deserialize(textReader);
                }

                // A file that deserializes to nothing, or to a store without entries, returns
                // early and leaves the existing list in place.
                if (redialListStore == null)
                {
                    return;
                }

                if (redialListStore.RedialListEntries == null)
                {
                    return;
                }

                lock (m_redialList)
                {
                    // Both the list and the number map are cleared together so they stay
                    // consistent before entries are re-added.
                    m_redialList.Clear();
                    m_redialNumbersMap.Clear();

                    foreach (RedialListStoreEntry e in redialListStore.RedialListEntries)
                    {
                        // Entries are re-added through AddRedialListEntry rather than inserted
                        // directly, so they go through the same path as new entries. Its lock on
                        // m_redialList is reentrant for this thread.
                        AddRedialListEntry(e.PhoneNumber, e.Name, false, false);
                    }
                }

                // The change event is queued after the lock is released, and only when the file
                // was actually loaded.
                UccEventQueue.Enqueue(new UccRedialListChangedEvent());
            }
            catch (Exception e)
            {
                m_logger.ErrorException("Load redial list", e);
            }
        }


        /// <summary>
        /// Fetches the ids of calls already running on the server and loads each call's state into
        /// the local call tracking, skipping calls the client already knows.
        /// </summary>
        private void GetRunningCalls()
        {
            m_logger.Trace("");
            
            if (m_callRequests == null)
            {
                // no call interface
                return;
            }

            try
            {
                List uciCallIds = m_callRequests.getCallIds();

                if (uciCallIds == null)
                {
                    // no running calls
                    return;
                }

                // Each element of the untyped Java list is cast to a string. Null ids are skipped.
                for (int i = 0; i < uciCallIds.size(); i++)
                {
                    String uciCallId = (String)uciCallIds.get(i);

                    if (uciCallId != null)
                    {
                        Call call = null;

                        // Each state query has its own try block, so one failing id is logged and
                        // the loop continues with the next id.
                        try
                        {
                            call = m_callRequests.getCallState(uciCallId);
                        }
                        catch (Exception e)
                        {
                            m_logger.ErrorException("getCallState", e);
                        }

                        if (call != null)
                        {
                            lock (m_activeCallsLock)
                            {
                                // The check and receiveCallState run under the same lock, so a
                                // call whose state event arrived in the meantime is not added a
                                // second time.
                                if (m_uciCallIdDictionary.ContainsKey(uciCallId))
                                {
                                    m_logger.Trace("Ignore existing call {0}, we already received a call state", uciCallId);
                                    // A continue inside a lock block still releases the lock
                                    // before the next iteration.
                                    continue;
                                }

                                m_logger.Trace("Add existing call {0}", uciCallId);

                                receiveCallState(call);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("GetRunningCalls", e);
            }
        }

        /// <summary>
        /// Returns a snapshot of the active calls, each wrapped in a new UccCall built from the
        /// internal record, copied under the active-calls lock.
        /// </summary>
        internal List<UccCall> GetActiveCalls()
        {
            List<UccCall> list = new List<UccCall>();

            lock (m_activeCallsLock)
            {
                foreach (UccCallInternal ucInternal in m_activeUciCalls)
                {
                    list.Add(new UccCall(ucInternal));
                }
            }
            
            return list;
        }
        
        /// <summary>
        /// Looks up a call by its UCI id. An unknown id returns a default-constructed UccCall
        /// instead of null, so callers always get an object.
        /// </summary>
        internal UccCall GetCallState(String uciCallId)
        {
            UccCallInternal mapped = null;

            if (!m_uciCallIdDictionary.TryGetValue(uciCallId, out mapped))
            {
                return new UccCall();
            }

            return new UccCall(mapped);
        }
        
        /// <summary>
        /// Collects the UCI ids of all active calls under the lock, in the order of
        /// m_activeUciCalls.
        /// </summary>
        internal List<String> GetCallIds()
        {
            List<String> callIds = new List<string>();

            lock (m_activeCallsLock)
            {
                foreach (UccCallInternal uccCallInternal in m_activeUciCalls)
                {
                    callIds.Add(uccCallInternal.UciCallId);
                }
            }
            
            return callIds;
        }
        
        /// <summary>
        /// Cleans the number for its source, holds or disconnects the current primary call, records
        /// the number in the redial list and then asks the server to dial it on the given phone.
        /// Returns the server's call id, or an empty string if nothing was placed.
        /// </summary>
        internal String PlaceCallEx(String phoneNumber, String phoneId, UccPhoneNumberSource phoneNumberSource)
        {
            String cleanedNumber = m_phoneNumberConverter.CleanAndFixDialstring(phoneNumber,
                                                                                phoneNumberSource);
            
            String uciCallId = String.Empty;

            if (m_callRequests == null)
            {
                // no call interface
                return uciCallId;
            }

            // An input that cleans down to an empty string is rejected before any call is touched.
            if (String.IsNullOrEmpty(cleanedNumber))
            {
                return uciCallId;
            }
            
            if (!HoldOrDisconnectPrimaryCall(String.Empty))
            {
                return uciCallId;
            }

            // The number is added to the redial list before the request, so it is recorded even if
            // placing the call then fails.
            AddRedialListEntry(cleanedNumber, String.Empty, true, false);

            m_sipClient.NextCallIsVideoCall(false);

            try
            {
                m_logger.Info("placeCallWithPhone({0}, {1}, {2})", cleanedNumber, String.Empty, String.Empty);
                // An empty call id is sent, so the returned id comes entirely from the server.
                uciCallId = m_callRequests.placeCallWithPhone(cleanedNumber, phoneId, String.Empty);
                m_logger.Trace("result: {0}", uciCallId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("PlaceCallWithPhone", e);
            }

            return uciCallId;
        }
        
        /// <summary>
        /// Places a call to a cleaned address on a given phone, using the caller's call id. Returns
        /// the server's id, or an empty string if the call was not placed.
        /// </summary>
        internal String PlaceCallWithPhone(String calledAddress, String phoneId, String callId)
        {
            m_logger.Info("{0}, phone {1}", calledAddress, phoneId);
            calledAddress = CleanPhoneNumber(calledAddress);

            String uciCallId = String.Empty;

            if (m_callRequests == null)
            {
                // no call interface
                return uciCallId;
            }

            if (String.IsNullOrEmpty(calledAddress))
            {
                return uciCallId;
            }

            if (!HoldOrDisconnectPrimaryCall(String.Empty))
            {
                return uciCallId;
            }

            m_sipClient.NextCallIsVideoCall(false);

            try
            {
                m_logger.Info("placeCallWithPhone({0}, {1}, {2})", calledAddress, phoneId, callId);
                uciCallId = m_callRequests.placeCallWithPhone(calledAddress,
                                                              phoneId,
                                                              callId);

                m_logger.Trace("result: {0}", uciCallId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("PlaceCallWithPhone", e);
            }

            return uciCallId;
        }

        /// <summary>
        /// Places a call from a specific originating number instead of a phone id. Both the called
        /// address and the originating number must be non-empty after the checks.
        /// </summary>
        internal String PlaceCallWithNumber(String calledAddress, String originatingNumber, String uciCallId)
        {
            m_logger.Info("{0}, own number {1}", calledAddress, originatingNumber);
            calledAddress = CleanPhoneNumber(calledAddress);

            String newCallId = String.Empty;

            if (m_callRequests == null)
            {
                // no call interface
                return newCallId;
            }

            if (String.IsNullOrEmpty(calledAddress))
            {
                return newCallId;
            }

            if (String.IsNullOrEmpty(originatingNumber))
            {
                return newCallId;
            }

            if (!HoldOrDisconnectPrimaryCall(String.Empty))
            {
                return newCallId;
            }

            m_sipClient.NextCallIsVideoCall(false);

            try
            {
                m_logger.Info("placeCallWithNumber({0}, {1}, {2})", calledAddress, originatingNumber, uciCallId);
                // The third argument is the caller's requested id, while the returned id is kept
                // in newCallId and may differ from it.
                newCallId = m_callRequests.placeCallWithNumber(calledAddress,
                                                               originatingNumber,
                                                               uciCallId);

                m_logger.Trace("result: {0}", newCallId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("placeCallWithNumber", e);
            }

            return newCallId;
        }
        
        /// <summary>
        /// Answers an incoming call on the local SIP client. It maps the UCI call id to the SIP
        /// call ringing locally and accepts that SIP call once.
        /// </summary>
        internal void AcceptCall(String uciCallId)
        {
            m_logger.Info("{0}", uciCallId);
            
            if (m_sipClient == null)
            {
                // no SIP client to accept call
                return;
            }

            // The call's own id is passed, which sets it apart from the calls placed above, where
            // String.Empty is passed.
            if (!HoldOrDisconnectPrimaryCall(uciCallId))
            {
                m_logger.Warn("HoldOrDiconnectPrimaryCall not successful -> AcceptCall not possible");
                return;
            }

            // If configured, the soft phone becomes the primary phone before the call is answered,
            // but only when soft-phone use is enabled and it is not already primary.
            if (m_connectionSettings.SelectSoftPhoneOnAcceptingCall && m_connectionSettings.UseSoftPhone && m_primaryPhone != SipDeviceNameWithPrefix)
            {
                SetPrimaryPhoneId(SipDeviceNameWithPrefix);
            }

            UccCallInternal uccCallInternal = null;
            UccSipCallInfo callInfo = null;

            lock (m_activeCallsLock)
            {
                if (uccCallInternal == null)
                {
                    if (!m_uciCallIdDictionary.TryGetValue(uciCallId, out uccCallInternal))
                    {
                        m_logger.Warn("Unknown UCI call ID -> AcceptCall not possible");
                        return;
                    }
                }

                // This condition only writes a warning. The lookup of the ringing SIP call below
                // still runs.
                if (!uccCallInternal.IsRingingOnLocalSipPhone)
                {
                    m_logger.Warn("UCI call is not ringing on local SIP device -> AcceptCall not possible");
                }

                m_logger.Info("Related SIP call {0}", uccCallInternal.RingingSipCallId);
                
                // The SIP call info is looked up under the lock, while the accept itself happens
                // after the lock is released.
                m_sipCallId2SipCallInfoDictionary.TryGetValue(uccCallInternal.RingingSipCallId, out callInfo);
            }

            if (callInfo == null)
            {
                m_logger.Warn("SIP call not found -> cannot accept call");
                return;
            }

            // The Accepted flag stops a second accept of the same SIP call, for example when the
            // accept request is triggered twice.
            if (callInfo.Accepted)
            {
                m_logger.Warn("The call with UCI Call Id {0}, SIP Call ID {1}, PjSuaCallId {2} has already been accepted.", uciCallId, callInfo.SipCallId, callInfo.PjSuaCallId);
                return;
            }

            m_sipClient.NextCallIsVideoCall(false);

            try
            {
                m_logger.Info("Accept SIP call {0}, PjSuaCallId {1}", callInfo.SipCallId, callInfo.PjSuaCallId);
                m_sipClient.AcceptCall(callInfo.PjSuaAccId, callInfo.PjSuaCallId);
                // The flag is set only after AcceptCall returns. If the SIP client throws, the
                // call stays unaccepted and can be tried again.
                callInfo.Accepted = true;
            }
            catch (Exception e)
            {
                m_logger.ErrorException("AcceptCall", e);
            }
        }
        
        /// <summary>
        /// Ends a call. Depending on its tracked state, this removes an available CCBS entry, drops
        /// a call already in the hangup state through KillCall, or asks the server to hang up. For
        /// CCBS calls, the locally ringing SIP leg is hung up as well.
        /// </summary>
        internal void HangupCall(String uciCallId)
        {
            m_logger.Info("{0}", uciCallId);
            
            if (m_callRequests == null)
            {
                // no call interface
                return;
            }

            if (String.IsNullOrEmpty(uciCallId))
            {
                return;
            }

            try
            {
                UccCallInternal mapped = null;
                bool needSipHangup = false;
                int sipAcccId = -1;
                int sipCallId = -1;
                
                lock (m_activeCallsLock)
                {
                    if (m_uciCallIdDictionary.TryGetValue(uciCallId, out mapped))
                    {
                        // A repeated hangup does not contact the server again. It goes straight to
                        // KillCall.
                        if (mapped.HangupCalled)
                        {
                            m_logger.Warn("Hangup has already been called for this call.");
                            KillCall(uciCallId);
                            return;
                        }
                        
                        mapped.HangupCalled = true;
                        
                        // For a CCBS call with a ringing SIP leg, the SIP account and call ids are
                        // copied under the lock so that leg can be hung up after the lock is
                        // released.
                        if (mapped.IsCcbsCall && !String.IsNullOrEmpty(mapped.RingingSipCallId))
                        {
                            UccSipCallInfo callInfo = null;

                            if (m_sipCallId2SipCallInfoDictionary.TryGetValue(mapped.RingingSipCallId, out callInfo))
                            {
                                needSipHangup = true;
                                sipAcccId = callInfo.PjSuaAccId;
                                sipCallId = callInfo.PjSuaCallId;
                            }
                        }
                    }
                    else
                    {
                        m_logger.Warn("HangupCall for unknown call id");
                    }
                }

                RemoveVideoIfRequired(uciCallId);

                // A busy call where CCBS is possible, or a call in the CCBS state, has its CCBS
                // entry removed instead of being hung up. An unknown id, where mapped is null,
                // goes to the plain server hangup.
                if (mapped != null && (mapped.IsBusyAndCcbsPossible || mapped.CallState == UccCallState.CallStateCCBS))
                {
                    m_logger.Info("removeAvailableCcbs({0})", uciCallId);
                    m_ccbsCallRequests.removeAvailableCcbs(mapped.UciCallId);
                }
                else if (mapped != null && mapped.CallState == UccCallState.CallStateHangup)
                {
                    m_logger.Info("KillCall({0})", uciCallId);
                    KillCall(uciCallId);
                }
                else
                {
                    m_logger.Info("hangupCall({0})", uciCallId);
                    m_callRequests.hangupCall(uciCallId);
                }

                // The SIP leg is hung up only after the server-side action, and only when its ids
                // were found.
                if (needSipHangup)
                {
                    m_logger.Info("Hangup SIP Call: {0}, account id: {1}, call id: {2}", mapped.RingingSipCallId, sipAcccId, sipCallId);
                    m_sipClient.HangupCall(sipAcccId, sipCallId);
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("HangupCall", e);
                // Any failure also goes to KillCall, so the call is not left behind in the local
                // tracking.
                KillCall(uciCallId);
            }
        }
        
        /// <summary>
        /// Puts a call on hold on the server after RemoveVideoIfRequired has run for it. Unlike the
        /// other requests, an empty id is not rejected here.
        /// </summary>
        internal void Hold(String uciCallId)
        {
            m_logger.Info("{0}", uciCallId);
            
            if (m_callRequests == null)
            {
                // no call interface
                return;
            }

            try
            {
                RemoveVideoIfRequired(uciCallId);

                m_logger.Info("hold({0})", uciCallId);
                m_callRequests.hold(uciCallId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("Hold", e);
            }
        }
        
        /// <summary>
        /// Resumes a held call on the given phone after holding or disconnecting the current
        /// primary call, passing this call's own id to that step.
        /// </summary>
        internal void Resume(String uciCallId, String phoneId)
        {
            m_logger.Info("Resume {0}, phone {1}", uciCallId, phoneId);

            if (m_callRequests == null)
            {
                // no call interface
                return;
            }

            if (String.IsNullOrEmpty(uciCallId))
            {
                return;
            }

            if (!HoldOrDisconnectPrimaryCall(uciCallId))
            {
                return;
            }
            
            try
            {
                m_logger.Info("resume({0}, {1})", uciCallId, phoneId);
                m_callRequests.resume(uciCallId, phoneId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("Resume", e);
                // A failed resume falls back to KillCall for the call.
                KillCall(uciCallId);
            }
        }
        
        /// <summary>
        /// Parks the call under the given orbit number through the server. Both the call id and the
        /// number are required, while phoneId may be empty.
        /// </summary>
        internal void ParkAndOrbit(String uciCallId, String parkAndOrbitNumber, String phoneId)
        {
            m_logger.Info("ParkAndOrbit {0} with number {1} on phone {2}", uciCallId, parkAndOrbitNumber, phoneId);

            if (m_callRequests == null)
            {
                // no call interface
                return;
            }

            if (String.IsNullOrEmpty(uciCallId))
            {
                return;
            }

            if (String.IsNullOrEmpty(parkAndOrbitNumber))
            {
                return;
            }
            
            try
            {
                RemoveVideoIfRequired(uciCallId);

                m_logger.Info("parkAndOrbit({0}, {1}, {2})", uciCallId, parkAndOrbitNumber, phoneId);
                m_callRequests.parkAndOrbit(uciCallId, parkAndOrbitNumber, phoneId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("ParkAndOrbit", e);
            }
        }
        
        /// <summary>
        /// Sends DTMF digits to the current call. A SIP call that is confirmed or connecting is
        /// preferred and receives the digits through the SIP stack. Otherwise they go through the
        /// server to the first UCI call in a state that takes DTMF. If neither exists, nothing is
        /// sent.
        /// </summary>
        internal void PlayDtmfIntoActiveCall(String dtmfDigits)
        {
            m_logger.Info("{0}", dtmfDigits);

            if (String.IsNullOrEmpty(dtmfDigits))
            {
                return;
            }

            try
            {
                lock (m_activeCallsLock)
                {
                    String primaryUciCallId = String.Empty;
                    String primarySipCallId = String.Empty;

                    // Only the first SIP call in state 4 or 5 is used, in the order of
                    // m_activeSipCalls. Any other state moves on to the next SIP call.
                    foreach (UccSipCallInfo callInfo in m_activeSipCalls)
                    {
                        m_logger.Trace("SIP Call {0}, ID: {1}, state: {2}, reason: {3}, {4}", 
                            callInfo.PjSuaCallId,
                            callInfo.SipCallId,
                            callInfo.PjSuaCallState,
                            callInfo.PjSuaCallReason,
                            callInfo.CallReasonMessage);

                        // the first not idle call should be the primary SIP call, all other SIP calls are held
                        // when a call gets active, the primary SIP call of the UccPhoneClient gets accepted automatically
                        switch (callInfo.PjSuaCallState)
                        {
                            case 4: // PJSIP_INV_STATE_CONFIRMED
                            case 5: // PJSIP_INV_STATE_CONNECTING
                                m_logger.Info("PlayDtmf via SIP stack: ({0})", dtmfDigits);
                                m_sipClient.PlayDtmf(callInfo.PjSuaCallId, dtmfDigits);
                                return;

                            // Possible call active states, use call state from UccPhoneClient
                            case 0: // PJSIP_INV_STATE_NULL
                            case 1: // PJSIP_INV_STATE_CALLING
                            case 2: // PJSIP_INV_STATE_INCOMING
                            case 3: // PJSIP_INV_STATE_EARLY
                            case 6: // PJSIP_INV_STATE_DISCONNECTED
                                break;
                        }
                    }

                    // Reached only when no SIP call qualified. The first UCI call that is
                    // outgoing, connected, in a conference, in login/logout or in the voicemail
                    // menu receives the digits.
                    foreach (UccCallInternal callInternal in m_activeUciCalls)
                    {
                        switch (callInternal.CallState)
                        {
                            case UccCallState.CallStateOutgoing:
                            case UccCallState.CallStateConnected:
                            case UccCallState.CallStateConferenceActive:
                            case UccCallState.CallStateLoginLogout:
                            case UccCallState.CallStateVoicemailMain:
                                // PlayDtmf runs while m_activeCallsLock is held, so the server
                                // request finishes before other threads can change the active
                                // calls.
                                PlayDtmf(callInternal.UciCallId, dtmfDigits);
                                return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("PlayDtmf", e);
            }
        }
        
        /// <summary>
        /// Sends DTMF digits to a specific call through the server's call interface. The call id
        /// and the digits must both be non-empty.
        /// </summary>
        internal void PlayDtmf(String uciCallId, String dtmfDigits)
        {
            m_logger.Info("{0}, DTMF: {1}", uciCallId, dtmfDigits);

            if (m_callRequests == null)
            {
                // no call interface
                return;
            }

            if (String.IsNullOrEmpty(uciCallId))
            {
                return;
            }

            if (String.IsNullOrEmpty(dtmfDigits))
            {
                return;
            }

            try
            {
                m_logger.Trace("playDtmf({0}, {1})", uciCallId, dtmfDigits);
                m_callRequests.playDtmf(uciCallId, dtmfDigits);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("playDtmf", e);
            }
        }

        /// <summary>
        /// Asks the server to monitor the given call. An empty id or a missing call interface
        /// returns without a request.
        /// </summary>
        internal void Monitor(String uciCallId)
        {
            m_logger.Info("{0}", uciCallId);
            
            if (m_callRequests == null)
            {
                // no call interface
                return;
            }

            if (String.IsNullOrEmpty(uciCallId))
            {
                return;
            }

            try
            {
                m_logger.Info("monitor({0})", uciCallId);
                m_callRequests.monitor(uciCallId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("Monitor", e);
            }
        }

        /// <summary>
        /// Calls the voicemail box on the given phone after the current primary call has been held
        /// or disconnected.
        /// </summary>
        internal void CallVoicemailBox(String phoneId)
        {
            m_logger.Info("CallVoicemailBox on phone {0}", phoneId);

            if (m_callRequests == null)
            {
                // no call interface
                return;
            }
            
            if (!HoldOrDisconnectPrimaryCall(String.Empty))
            {
                return;
            }

            try
            {
                m_logger.Info("callVoicemailBox({0})", phoneId);
                m_callRequests.callVoicemailBox(phoneId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("callVoicemailBox", e);
            }
        }
        
        /// <summary>
        /// Takes over a caller who is currently with the voicemail box and connects them to the
        /// given phone, after holding or disconnecting the primary call except this one.
        /// </summary>
        internal void GrabVoicemailBoxCaller(String uciCallId, String phoneId)
        {
            m_logger.Info("GrabVoicemailBoxCaller {0} on phone {1}", uciCallId, phoneId);

            if (m_callRequests == null)
            {
                // no call interface
                return;
            }

            if (String.IsNullOrEmpty(uciCallId))
            {
                return;
            }

            if (!HoldOrDisconnectPrimaryCall(uciCallId))
            {
                return;
            }
            
            try
            {
                m_logger.Info("grabVoicemailBoxCallerWithPhone({0}, {1})", uciCallId, phoneId);
                m_callRequests.grabVoicemailBoxCallerWithPhone(uciCallId, phoneId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("GrabVoicemailBoxCaller", e);
                // If the grab fails, the call is passed to KillCall.
                KillCall(uciCallId);
            }
        }

        /// <summary>
        /// Joins the given calls into a conference on the phone. The null check comes before
        /// logging because String.Join would throw on a null list.
        /// </summary>
        internal void Conference(List<String> uciCallIds, String phoneId)
        {
            if (uciCallIds == null)
            {
                return;
            }

            m_logger.Info("Conference {0} on phone {1}", String.Join(", ", uciCallIds), phoneId);

            if (m_callRequests == null)
            {
                // no call interface
                return;
            }

            // Null and empty ids are removed before converting to a Java list. For example, ["a",
            // null, "b"] becomes a two-element list. An all-empty input still sends an empty list.
            java.util.List conferenceCalls = ToJavaList(uciCallIds.FindAll(uciCallId => !String.IsNullOrEmpty(uciCallId)));

            try
            {
                m_logger.Info("conference({0}, {1})", conferenceCalls, phoneId);
                m_callRequests.conference(conferenceCalls, phoneId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("Conference", e);
            }
        }

        /// <summary>
        /// Fetches the current message-waiting state and queues one message-waiting event per
        /// voicemail box indication.
        /// </summary>
        internal void GetCurrentMessageWaitingState()
        {
            m_logger.Info("GetCurrentMessageWaitingState");

            if (m_callRequests == null)
            {
                // no call interface
                return;
            }

            try
            {
                // A null list would make size() throw, which the catch below logs. In that case no
                // events are queued.
                java.util.List indications = m_callRequests.getCurrentMessageWaitingState();
                for (int i = 0; i < indications.size(); i++)
                {
                    MessageWaitingIndicationInfo mwi = (MessageWaitingIndicationInfo)indications.get(i);
                    int newMessagesCount;
                    // TryParse sets the count to 0 when the text is missing or not a number, so an
                    // unreadable count is reported as zero.
                    Int32.TryParse(mwi.getNewMessagesCount(), out newMessagesCount);
                    UccEventQueue.Enqueue(new UccMessageWaitingIndicationInfoEvent(mwi.getMessageWatingIndication(), newMessagesCount,
                        mwi.getVoiceMailBoxId(), mwi.getVoiceMailBoxName()));
                }
            }
            catch (Exception e)
            {
                m_logger.ErrorException("GetCurrentMessageWaitingState", e);
            }
        }

        /// <summary>
        /// Passes the SIP account and call ids straight to the SIP client to play the second-call
        /// notification. Failures are only logged.
        /// </summary>
        internal void Play2ndCallNotification(int accountId, int callId)
        {
            m_logger.Info("Play2ndCallNotification {0}, {1}", accountId, callId);

            if (m_sipClient == null)
            {
                // no SIP client to radio 2nd call notification
                return;
            }

            try
            {
                m_sipClient.Play2ndCallNotification(accountId, callId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("AccPlay2ndCallNotificationeptCall", e);
            }
        }
    }
}
