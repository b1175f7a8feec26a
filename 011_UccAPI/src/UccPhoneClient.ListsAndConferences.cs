/*
 * Carries out the client's list, fax and conference requests and takes the server's callbacks
 * (voicemailListChanged, faxStateChanged, newFaxListEntry, receiveConferenceCallState). Every
 * request runs through TryRequest, which skips interfaces the server doesn't offer and logs
 * failures, so callers get an empty list, "", null or no change instead of an exception. Deletes
 * and moves go through ChangeEntries, which edits the caches of the partial class only after the
 * request succeeded. Callbacks update the caches and m_sentFaxes under the same locks the getters
 * use, then queue events on UccEventQueue. File requests resolve a URL first, then download it
 * through the file download interface.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using de.cyteren.com.rpc.services.filetransfer;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace UccAPI
{
    /// <summary>
    /// The voicemail list, fax list, fax, monitor list and conference operations on the UCI
    /// requests, and the UCI events that keep their caches. A deleted or moved entry is changed in
    /// the cache as the server confirms it; recordings and faxes are downloaded to the user's temp
    /// folder and deleted at the next DisconnectFromUci.
    /// </summary>
    public partial class UccPhoneClient
    {
        #region Voicemail list

        internal List<UccVoicemailListEntry> GetVoicemailList(DateTime endDate, DateTime startDate, string mailboxFilter, UccVoicemailFolder folder,
            UccVoicemailListEntryProperties orderBy, UccOrderDirection orderDirection, int startOffset, int requestCount)
        {
            m_logger.Info("GetVoicemailList {0} - {1}, mailbox {2}, folder {3}", startDate, endDate, mailboxFilter, folder);
            List<UccVoicemailListEntry> resultList = new List<UccVoicemailListEntry>();
            // This reads the server directly, not the cache, and returns an empty list when the
            // interface is missing or the request fails. Folder and order are mapped by their
            // numeric value into the Java enums' values() arrays, so the C# enum order must match
            // the Java order: a folder with value 2 becomes the third Java constant.
            TryRequest(m_voicemailListRequests, "getVoicemailList", () =>
            {
                VoicemailList voicemailList = m_voicemailListRequests.getVoicemailList(UccUtils.ConvertTimestamp(endDate), UccUtils.ConvertTimestamp(startDate), mailboxFilter,
                    VoicemailListEntryFolder.values()[(int)folder], VoicemailListEntryProperties.values()[(int)orderBy], ConvertOrderDirection(orderDirection), startOffset, requestCount);
                resultList.AddRange(ConvertEntries(voicemailList == null ? null : voicemailList.getEntries(),
                    entry => new UccVoicemailListEntry((VoicemailListEntry)entry, m_groupNameDictionary)));
            });
            return resultList;
        }

        internal void DeleteVoicemailListEntries(List<string> entryIds)
        {
            // entries.Contains removes exactly the cached objects found for the ids, and only
            // after the server accepted the delete; after a failure the cache is unchanged.
            ChangeEntries(m_voicemailListRequests, "deleteVoicemailListEntries", ids => m_voicemailListRequests.deleteVoicemailListEntries(ids), entryIds,
                m_voicemails, entry => entry.Id, entries => m_voicemails.RemoveAll(entries.Contains));
        }

        internal void MoveVoicemailListEntries(List<string> entryIds, UccVoicemailFolder folder)
        {
            // Moved entries stay in the cache with their folder changed in place, so
            // GetCachedVoicemailList finds them under the new folder.
            ChangeEntries(m_voicemailListRequests, "moveVoicemailListEntries " + folder, ids => m_voicemailListRequests.moveVoicemailListEntries(ids, VoicemailListEntryFolder.values()[(int)folder]),
                entryIds, m_voicemails, entry => entry.Id, entries => entries.ForEach(entry => entry.VoicemailFolder = folder));
        }

        internal string GetVoicemailFileUrl(string entryId)
        {
            // Returns "" when the interface is missing or the request fails.
            return GetFileUrl(m_voicemailListRequests, "getVoicemailFileUrl", entryId, () => m_voicemailListRequests.getVoicemailFileUrl(entryId));
        }

        internal FileStream GetVoicemailFile(string entryId)
        {
            // An empty URL skips the download and returns null. Voicemail and monitor recordings
            // share m_downloadedRecordings, keyed by entry id.
            return DownloadFile(GetVoicemailFileUrl(entryId), entryId, m_downloadedRecordings);
        }

        internal void CallMailboxWithPhone(string mailboxId, string phoneId)
        {
            m_logger.Info("CallMailbox {0} on phone {1}", mailboxId, phoneId);
            // The call is only requested; success or failure isn't reported back to the caller.
            TryRequest(m_voicemailListRequests, "callMailboxWithPhone", () => m_voicemailListRequests.callMailboxWithPhone(mailboxId, phoneId));
        }

        internal void CallMailboxWithNumber(string mailboxId, string originatingNumber)
        {
            m_logger.Info("CallMailbox {0} from number {1}", mailboxId, originatingNumber);
            TryRequest(m_voicemailListRequests, "callMailboxWithNumber", () => m_voicemailListRequests.callMailboxWithNumber(mailboxId, originatingNumber));
        }

        internal void CallVoicemailWithPhone(string entryId, string phoneId)
        {
            m_logger.Info("CallVoicemail {0} on phone {1}", entryId, phoneId);
            TryRequest(m_voicemailListRequests, "callVoicemailWithPhone", () => m_voicemailListRequests.callVoicemailWithPhone(entryId, phoneId));
        }

        internal void CallVoicemailWithNumber(string entryId, string originatingNumber)
        {
            m_logger.Info("CallVoicemail {0} from number {1}", entryId, originatingNumber);
            TryRequest(m_voicemailListRequests, "callVoicemailWithNumber", () => m_voicemailListRequests.callVoicemailWithNumber(entryId, originatingNumber));
        }

        /// <summary>
        /// Reads the mailboxes again; when the server can't be asked, the cached ones.
        /// </summary>
        internal List<UccMailbox> GetMailboxes()
        {
            // A failed read is logged inside CacheMailboxesFromServer, and the cached list is then
            // returned unchanged. The copy is made under the lock.
            CacheMailboxesFromServer();
            lock (m_mailboxInfos)
            {
                return new List<UccMailbox>(m_mailboxInfos);
            }
        }

        public void voicemailListChanged(string mailboxId)
        {
            m_logger.Trace("Voicemail list of mailbox {0} changed", mailboxId);
            // A null or empty id refreshes every mailbox. The reading itself happens later, when
            // the refresh timer fires.
            EnQueueAsyncVoicemailBoxRefresh(string.IsNullOrEmpty(mailboxId) ? "*" : mailboxId);
        }

        #endregion

        #region Fax list and faxes

        internal List<UccFaxListEntry> GetFaxList(DateTime endDate, DateTime startDate, UccFaxFolder folder, string groupRestriction,
            UccFaxListEntryProperties orderBy, UccOrderDirection orderDirection, int startOffset, int requestCount)
        {
            m_logger.Info("GetFaxList {0} - {1}, folder {2}, group {3}", startDate, endDate, folder, groupRestriction);
            List<UccFaxListEntry> resultList = new List<UccFaxListEntry>();
            // Unlike the voicemail and monitor requests, getFaxList returns the entry list
            // directly; a null list gives an empty result.
            TryRequest(m_faxListRequests, "getFaxList", () => resultList.AddRange(ConvertEntries(m_faxListRequests.getFaxList(UccUtils.ConvertTimestamp(endDate),
                UccUtils.ConvertTimestamp(startDate), FaxListEntryFolder.values()[(int)folder], groupRestriction, FaxListEntryProperties.values()[(int)orderBy],
                ConvertOrderDirection(orderDirection), startOffset, requestCount), entry => new UccFaxListEntry((FaxListEntry)entry, m_groupNameDictionary))));
            return resultList;
        }

        internal void DeleteFaxListEntries(List<string> entryIds)
        {
            ChangeEntries(m_faxListRequests, "deleteFaxListEntries", ids => m_faxListRequests.deleteFaxListEntries(ids), entryIds,
                m_faxes, entry => entry.Id, entries => m_faxes.RemoveAll(entries.Contains));
        }

        internal void MoveFaxListEntries(List<string> entryIds, UccFaxFolder folder)
        {
            ChangeEntries(m_faxListRequests, "moveFaxListEntries " + folder, ids => m_faxListRequests.moveFaxListEntries(ids, FaxListEntryFolder.values()[(int)folder]),
                entryIds, m_faxes, entry => entry.Id, entries => entries.ForEach(entry => entry.FaxFolder = folder));
        }

        internal string GetFaxFileUrl(string entryId)
        {
            return GetFileUrl(m_faxListRequests, "getFaxFileUrl", entryId, () => m_faxListRequests.getFaxFileUrl(entryId));
        }

        internal FileStream GetFaxFile(string entryId)
        {
            return DownloadFile(GetFaxFileUrl(entryId), entryId, m_downloadedFaxes);
        }

        /// <summary>
        /// Uploads the PDF and the cover text (none when textFile is empty) and sends the fax;
        /// returns the fax id, or "" when the fax could not be sent. Its states come as
        /// faxStateChanged.
        /// </summary>
        internal string SendFax(string calledAddress, string faxId, string textFile, string pdfFile)
        {
            m_logger.Info("SendFax {0} to {1}. Text file: {2}, PDF file: {3}", faxId, calledAddress, textFile, pdfFile);
            Fax fax = null;
            // When the upload interface is missing, null is passed, so TryRequest skips the whole
            // send, because both uploads are needed first. If either upload throws, sendFax isn't
            // called and fax stays null.
            TryRequest(m_fileUploadRequests == null ? null : m_faxRequests, "sendFax", () =>
            {
                RpcFileUploadAgent uploadAgent = new RpcFileUploadAgent(m_fileUploadRequests);
                string pdfFileId = uploadAgent.uploadFile("fax", Path.GetFileName(pdfFile), new java.io.File(pdfFile)).getId();
                // A null text file id tells sendFax that there is no cover text.
                string textFileId = string.IsNullOrEmpty(textFile) ? null : uploadAgent.uploadFile("fax cover text", Path.GetFileName(textFile), new java.io.File(textFile)).getId();
                fax = m_faxRequests.sendFax(calledAddress, faxId, pdfFileId, textFileId);
            });
            if (fax == null)
            {
                // The same "" is returned whether a request interface was missing or a request
                // failed.
                return "";
            }
            lock (m_sentFaxes)
            {
                // A state event that came first is newer than the answer.
                if (!m_sentFaxes.ContainsKey(fax.getId()))
                {
                    // faxStateChanged may run on another thread and store the fax before this
                    // answer arrives; its entry is kept.
                    m_sentFaxes[fax.getId()] = new UccFax(fax);
                }
            }
            return fax.getId();
        }

        internal void SendFaxAsync(string calledAddress, string faxId, string textFile, string pdfFile)
        {
            // The id returned by SendFax is dropped; the caller learns of the fax through
            // faxStateChanged events, GetFaxIds and GetFaxState.
            Task.Factory.StartNew(() => SendFax(calledAddress, faxId, textFile, pdfFile));
        }

        internal List<string> GetFaxIds()
        {
            lock (m_sentFaxes)
            {
                // The keys are copied under the lock, so the caller can enumerate them while
                // callbacks add faxes.
                return new List<string>(m_sentFaxes.Keys);
            }
        }

        /// <summary>
        /// The last state of a fax sent by this back end, or null for an unknown fax id.
        /// </summary>
        internal UccFax GetFaxState(string faxId)
        {
            UccFax fax = null;
            lock (m_sentFaxes)
            {
                if (!string.IsNullOrEmpty(faxId))
                {
                    m_sentFaxes.TryGetValue(faxId, out fax);
                }
            }
            return fax;
        }

        public void faxStateChanged(Fax fax)
        {
            UccFax uccFax;
            lock (m_sentFaxes)
            {
                // A known fax is updated in place, so the entry SendFax stored holds the newest
                // state. An unknown one, such as a state that arrives before SendFax's answer, is
                // added.
                if (m_sentFaxes.TryGetValue(fax.getId(), out uccFax))
                {
                    uccFax.Update(fax);
                }
                else
                {
                    uccFax = new UccFax(fax);
                    m_sentFaxes[fax.getId()] = uccFax;
                }
            }
            // The event gets a new UccFax built from the callback's fax, not the cached object
            // that later callbacks update.
            UccEventQueue.Enqueue(new UccFaxStateChangedEvent(new UccFax(fax)));
        }

        public void newFaxListEntry(FaxListEntry faxListEntry)
        {
            UccFaxListEntry entry = new UccFaxListEntry(faxListEntry, m_groupNameDictionary);
            m_logger.Trace("New fax list entry {0}", entry.Id);
            lock (m_faxes)
            {
                // A list read from the server since may hold it already.
                m_faxes.RemoveAll(cached => cached.Id == entry.Id);
                // Inserted at the front, where the newest entry belongs in the newest-first order
                // the cache keeps.
                m_faxes.Insert(0, entry);
            }
            // true here; CacheFaxListFromServer passes false after a full reread.
            UccEventQueue.Enqueue(new UccFaxListChangedEvent(true));
        }

        #endregion

        #region Monitor list

        internal List<UccMonitorListEntry> GetMonitorList(DateTime endDate, DateTime startDate, UccMonitorListEntryProperties orderBy, UccOrderDirection orderDirection,
            int startOffset, int requestCount)
        {
            m_logger.Info("GetMonitorList {0} - {1}", startDate, endDate);
            List<UccMonitorListEntry> resultList = new List<UccMonitorListEntry>();
            TryRequest(m_monitorListRequests, "getMonitorList", () =>
            {
                MonitorList monitorList = m_monitorListRequests.getMonitorList(UccUtils.ConvertTimestamp(endDate), UccUtils.ConvertTimestamp(startDate),
                    MonitorListEntryProperties.values()[(int)orderBy], ConvertOrderDirection(orderDirection), startOffset, requestCount);
                resultList.AddRange(ConvertEntries(monitorList == null ? null : monitorList.getEntries(), entry => new UccMonitorListEntry((MonitorListEntry)entry)));
            });
            return resultList;
        }

        internal void DeleteMonitorListEntries(List<string> entryIds)
        {
            // Monitor entries can only be deleted; there is no move as for voicemails and faxes.
            ChangeEntries(m_monitorListRequests, "deleteMonitorListEntries", ids => m_monitorListRequests.deleteMonitorListEntries(ids), entryIds,
                m_monitorings, entry => entry.Id, entries => m_monitorings.RemoveAll(entries.Contains));
        }

        internal string GetMonitorFileUrl(string entryId)
        {
            return GetFileUrl(m_monitorListRequests, "getMonitorFileUrl", entryId, () => m_monitorListRequests.getMonitorFileUrl(entryId));
        }

        internal FileStream GetMonitorFile(string entryId)
        {
            // Shares m_downloadedRecordings with the voicemail recordings, so both are tracked by
            // entry id in one dictionary.
            return DownloadFile(GetMonitorFileUrl(entryId), entryId, m_downloadedRecordings);
        }

        #endregion

        #region Conferences

        internal void TransferToConference(string uciRoomId, string uciCallId)
        {
            m_logger.Info("Transfer call {0} to conference {1}", uciCallId, uciRoomId);
            // Like the other conference commands below, this only sends the request. Nothing here
            // changes m_conferenceRooms; room and call changes reach the cache only through
            // receiveConferenceCallState.
            TryRequest(m_conferenceCallRequests, "transferToConference", () => m_conferenceCallRequests.transferToConference(uciRoomId, uciCallId));
        }

        internal void JoinToConference(string uciRoomId, string phoneId)
        {
            m_logger.Info("Join conference {0} on phone {1}", uciRoomId, phoneId);
            TryRequest(m_conferenceCallRequests, "joinToConference", () => m_conferenceCallRequests.joinToConference(uciRoomId, phoneId));
        }

        internal void StartManagedConferenceById(string uciRoomId, string phoneId)
        {
            m_logger.Info("Start conference {0} on phone {1}", uciRoomId, phoneId);
            TryRequest(m_conferenceCallRequests, "startManagedConferenceById", () => m_conferenceCallRequests.startManagedConferenceById(uciRoomId, phoneId));
        }

        internal void CallNumberToConference(string uciRoomId, string number)
        {
            m_logger.Info("Call {0} into conference {1}", number, uciRoomId);
            TryRequest(m_conferenceCallRequests, "callNumberToConference", () => m_conferenceCallRequests.callNumberToConference(uciRoomId, number));
        }

        internal void MuteToConference(string uciCallId, bool mute)
        {
            m_logger.Info("Mute conference call {0}: {1}", uciCallId, mute);
            TryRequest(m_conferenceCallRequests, "muteToConference", () => m_conferenceCallRequests.muteToConference(uciCallId, mute));
        }

        internal void ListenToConference(string uciCallId, bool listen)
        {
            m_logger.Info("Conference call {0} listens: {1}", uciCallId, listen);
            TryRequest(m_conferenceCallRequests, "listenToConference", () => m_conferenceCallRequests.listenToConference(uciCallId, listen));
        }

        internal void WantToTalkToConference(string uciCallId)
        {
            m_logger.Info("Conference call {0} wants to talk", uciCallId);
            TryRequest(m_conferenceCallRequests, "wantToTalkToConference", () => m_conferenceCallRequests.wantToTalkToConference(uciCallId));
        }

        internal void HangupConferenceCall(string uciCallId)
        {
            m_logger.Info("Hang up conference call {0}", uciCallId);
            TryRequest(m_conferenceCallRequests, "hangupConferenceCall", () => m_conferenceCallRequests.hangupConferenceCall(uciCallId));
        }

        internal void QuitConference(string uciRoomId)
        {
            m_logger.Info("Quit conference {0}", uciRoomId);
            TryRequest(m_conferenceCallRequests, "quitConference", () => m_conferenceCallRequests.quitConference(uciRoomId));
        }

        internal void AllHearInRoom(string uciRoomId)
        {
            m_logger.Info("All hear in conference {0}", uciRoomId);
            TryRequest(m_conferenceCallRequests, "allHearInRoom", () => m_conferenceCallRequests.allHearInRoom(uciRoomId));
        }

        internal void AllCanSpeakInRoom(string uciRoomId)
        {
            m_logger.Info("All can speak in conference {0}", uciRoomId);
            TryRequest(m_conferenceCallRequests, "allCanSpeakInRoom", () => m_conferenceCallRequests.allCanSpeakInRoom(uciRoomId));
        }

        internal void OnlyOneCanSpeakInRoom(string uciCallId)
        {
            m_logger.Info("Only conference call {0} can speak", uciCallId);
            TryRequest(m_conferenceCallRequests, "onlyOneCanSpeakInRoom", () => m_conferenceCallRequests.onlyOneCanSpeakInRoom(uciCallId));
        }

        /// <summary>
        /// The running rooms, as GetInitialData read them and the conference events keep them.
        /// </summary>
        internal List<string> GetAllConferences()
        {
            lock (m_activeCallsLock)
            {
                // The room ids are copied under the lock that receiveConferenceCallState uses.
                return m_conferenceRooms.ConvertAll(room => room.RoomId);
            }
        }

        internal List<UccConferenceCall> GetAllConferenceCallsInRoom(string uciRoomId)
        {
            lock (m_activeCallsLock)
            {
                UccConferenceRoomInternal room = m_conferenceRooms.Find(r => r.RoomId == uciRoomId);
                // An unknown room gives an empty list. Each call is wrapped in a new
                // UccConferenceCall, so the caller never gets the internal call objects.
                return room == null ? new List<UccConferenceCall>() : room.ConferenceCalls.ConvertAll(call => new UccConferenceCall(call));
            }
        }

        /// <summary>
        /// A call came into a room (the first one opens the room), changed, or left it in the
        /// state HANGUP (the last one ends the room).
        /// </summary>
        public void receiveConferenceCallState(ConferenceCall conferenceCall)
        {
            // Events are collected under the lock and queued only after it is released, so the
            // lock is not held while enqueueing.
            List<UccEventBase> events = new List<UccEventBase>();
            lock (m_activeCallsLock)
            {
                string roomId = conferenceCall.getRoomId();
                UccConferenceRoomInternal room = m_conferenceRooms.Find(r => r.RoomId == roomId);
                UccConferenceCallInternal call = null;
                if (room != null)
                {
                    // A call is found only when both its room and its id in that room are known.
                    room.DictionaryConfCalls.TryGetValue(conferenceCall.getId(), out call);
                }

                if (conferenceCall.getState() == CallState.HANGUP)
                {
                    if (call == null)
                    {
                        // A hangup for an unknown call changes nothing and queues no event.
                        return;
                    }
                    room.RemoveConferenceCall(call.UciCallId);
                    events.Add(new UccConferenceCallRemovedEvent(call.UciCallId, roomId));
                    if (!room.HasCalls)
                    {
                        // The room now has no calls; RemoveTrashConferences drops it from the list
                        // and from the dictionary.
                        RemoveTrashConferences();
                        events.Add(new UccConferenceRemovedEvent(roomId));
                    }
                }
                else if (call != null)
                {
                    call.Update(conferenceCall);
                    events.Add(new UccConferenceCallStateChangedEvent(new UccConferenceCall(call)));
                }
                else
                {
                    // First call A into room R gives UccNewConferenceEvent and a second call B
                    // gives UccNewConferenceCallEvent. When B hangs up, a call removed event is
                    // queued; when A hangs up, call removed and conference removed events follow.
                    call = new UccConferenceCallInternal(conferenceCall);
                    if (room == null)
                    {
                        room = new UccConferenceRoomInternal(roomId);
                        m_conferenceRooms.Add(room);
                        m_conferenceRoomDictionary[roomId] = room;
                        events.Add(new UccNewConferenceEvent(new UccConferenceCall(call)));
                    }
                    else
                    {
                        events.Add(new UccNewConferenceCallEvent(new UccConferenceCall(call)));
                    }
                    // The call is added after its event's copy was made.
                    room.AddConferenceCall(call);
                }
            }
            events.ForEach(UccEventQueue.Enqueue);
        }

        #endregion

        /// <summary>
        /// Runs a UCI request when the server offers its interface (requests not null); false when
        /// it does not or the request failed, which is logged.
        /// </summary>
        private bool TryRequest(object requests, string name, Action request)
        {
            if (requests == null)
            {
                // A missing interface returns false without logging.
                return false;
            }
            try
            {
                request();
                return true;
            }
            catch (Exception e)
            {
                // The exception is swallowed after logging; the name is the only thing that shows
                // which request failed.
                m_logger.ErrorException(name, e);
            }
            return false;
        }

        /// <summary>
        /// Sends a request on list entries; when the server has taken it, the change is made to
        /// the cached entries of those ids.
        /// </summary>
        private void ChangeEntries<T>(object requests, string name, Action<java.util.List> request, List<string> entryIds, List<T> cache, Func<T, string> idOf,
            Action<List<T>> change)
        {
            m_logger.Info("{0} {1}", name, entryIds == null ? "" : string.Join(", ", entryIds));
            // Null ids send nothing and log an empty list. The cache lock is taken only for the
            // local change, not during the server request.
            if (entryIds != null && TryRequest(requests, name, () => request(ToJavaList(entryIds))))
            {
                lock (cache)
                {
                    // For ids "a" and "c" and a cache holding a, b and c, change receives a and c.
                    // A delete then removes those objects, and a move sets their folder.
                    change(cache.FindAll(entry => entryIds.Contains(idOf(entry))));
                }
            }
        }

        /// <summary>
        /// The server's URL of a list entry's file, or "" when it can't be had.
        /// </summary>
        private string GetFileUrl(object requests, string name, string entryId, Func<string> request)
        {
            m_logger.Info("{0} {1}", name, entryId);
            string url = "";
            // url stays "" when the request isn't made or fails. A null returned by the server
            // comes back as null, which DownloadFile treats like "".
            TryRequest(requests, name, () => url = request());
            return url;
        }

        /// <summary>
        /// Downloads the file of a list entry from the server's URL into the user's temp folder,
        /// named by the entry id, and opens it; null when it can't be had.
        /// </summary>
        private FileStream DownloadFile(string url, string entryId, Dictionary<string, string> downloadedFiles)
        {
            FileStream stream = null;
            if (!string.IsNullOrEmpty(url))
            {
                TryRequest(m_fileDownloadRequests, "downloadFile", () =>
                {
                    RpcFile rpcFile = new RpcFileDownloadAgent(m_fileDownloadRequests).downloadFile(url);
                    // The name is the entry id plus the extension of the server's file name: entry
                    // "abc" with "msg.wav" becomes abc.wav in the temp folder. A second download
                    // of the same entry overwrites it.
                    string fileName = Path.Combine(Path.GetTempPath(), entryId + Path.GetExtension(rpcFile.getFileInfo().getFileName()));
                    File.Copy(rpcFile.getFile().getPath(), fileName, true);
                    // The download agent's own file is deleted after copying, so only the file
                    // named by the entry id stays.
                    File.Delete(rpcFile.getFile().getPath());
                    lock (downloadedFiles)
                    {
                        // The path is recorded under the entry id; a later download of the same id
                        // replaces the record.
                        downloadedFiles[entryId] = fileName;
                    }
                    // Opened read-only and shared for reading and deleting, so the file can be
                    // deleted while the caller's stream is still open.
                    stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Delete);
                });
            }
            return stream;
        }

        private static List<T> ConvertEntries<T>(java.util.List entries, Func<object, T> convert)
        {
            List<T> converted = new List<T>();
            for (int i = 0; entries != null && i < entries.size(); i++)
            {
                // Null elements are skipped here, while ReadAllPages passes every element to
                // convert.
                if (entries.get(i) != null)
                {
                    converted.Add(convert(entries.get(i)));
                }
            }
            return converted;
        }

        private static java.util.List ToJavaList(List<string> ids)
        {
            // The request methods take a java.util.List, so the ids are copied into a LinkedList
            // in their order.
            java.util.List list = new java.util.LinkedList();
            ids.ForEach(id => list.add(id));
            return list;
        }

        private static OrderDirection ConvertOrderDirection(UccOrderDirection orderDirection)
        {
            // Any value other than OrderAscending maps to DESCENDING.
            return orderDirection == UccOrderDirection.OrderAscending ? OrderDirection.ASCENDING : OrderDirection.DESCENDING;
        }
    }
}
