/*
 * Keeps local copies of the mailboxes and of the voicemail, monitor and fax lists, so the
 * GetCached methods filter in memory instead of asking the server. Voicemail refreshes are
 * collected per mailbox and run together when a timer fires, while monitor and fax refreshes run
 * as thread pool tasks. Each refresh reads every page through ReadAllPages, replaces its cache
 * under a lock on the cache list itself, sorts it newest first and queues a changed event on
 * UccEventQueue. The getters take a cutoff from GetStartAndEndDate, copy the matching entries
 * under the same lock and trim the copy with TakeMaxCount. Voicemail playback stop and progress
 * events, and clean-up of empty conference rooms under m_activeCallsLock, are handled here too.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace UccAPI
{
    /// <summary>
    /// Caches of the mailboxes and of the voicemail, monitor and fax lists, voicemail playback
    /// state and conference clean-up. The lists cover the last 30 days, like the CDR cache, and
    /// are read from the server 30 entries at a time.
    /// </summary>
    public partial class UccPhoneClient
    {
        /// <summary>
        /// ReadAllPages stops at the first page shorter than this. A full last page therefore costs
        /// one more request, which comes back empty or short: 60 entries are read at offsets 0, 30
        /// and 60, and the third read returns nothing.
        /// </summary>
        private const int ListPageSize = 30;

        #region Mailboxes and voicemails

        private void CacheMailboxesFromServer()
        {
            m_logger.Trace("");
            // When the server offers no voicemail list interface, the cached mailboxes are left as
            // they are.
            if (m_voicemailListRequests == null)
            {
                return;
            }

            // Failures are only logged, so the rest of the initial load still runs.
            try
            {
                java.util.List mailboxes = m_voicemailListRequests.getMailboxes();
                // The new list is built apart from the cache and swapped in under the lock, so
                // readers never see a half-filled list. A failure before the swap keeps the old
                // mailboxes, and null elements from the server are skipped.
                List<UccMailbox> mailboxInfos = new List<UccMailbox>();
                for (int i = 0; mailboxes != null && i < mailboxes.size(); i++)
                {
                    Mailbox mailbox = (Mailbox)mailboxes.get(i);
                    if (mailbox != null)
                    {
                        mailboxInfos.Add(new UccMailbox(mailbox.getId(), mailbox.getName()));
                    }
                }

                // GetMailboxes copies this list under the same lock.
                lock (m_mailboxInfos)
                {
                    m_mailboxInfos.Clear();
                    m_mailboxInfos.AddRange(mailboxInfos);
                }
                m_logger.Trace("Mailboxes: {0}", mailboxInfos.Count);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("getMailboxes", e);
            }
        }

        /// <summary>
        /// Queues a mailbox for a voicemail list refresh; "*" refreshes all mailboxes. Requests
        /// that arrive while the refresh timer runs are handled in one go when it fires.
        /// </summary>
        private void EnQueueAsyncVoicemailBoxRefresh(string mailboxId)
        {
            m_logger.Trace("({0})", mailboxId);
            // The timer object is the lock for both the queued mailbox ids and the running flag,
            // which the Elapsed handler also changes. Only the first request of a round starts the
            // timer; later requests just add their id.
            lock (m_voicemailListRefreshTimer)
            {
                m_voicemailBoxesToCache.Add(mailboxId);
                if (m_voicemailListRefreshTimerRunning == false)
                {
                    m_voicemailListRefreshTimerRunning = true;
                    m_voicemailListRefreshTimer.Start();
                }
            }
        }

        private void OnVoicemailListRefreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            List<string> mailboxIds;
            lock (m_voicemailListRefreshTimer)
            {
                // The queue is copied, cleared and the flag reset under the lock before any server
                // read. A request that arrives during the reads below therefore starts a new round
                // instead of being lost.
                mailboxIds = new List<string>(m_voicemailBoxesToCache);
                m_voicemailBoxesToCache.Clear();
                m_voicemailListRefreshTimerRunning = false;
                m_voicemailListRefreshTimer.Stop();
            }

            // "*" already covers every mailbox, so any other ids would only repeat the work: a
            // queue of "12", "*" and "7" leads to one read with "*".
            if (mailboxIds.Contains("*"))
            {
                mailboxIds = new List<string> { "*" };
            }

            // Keeps two refresh rounds from running their server reads and cache swaps at the same
            // time.
            lock (m_voicemailListLoadCritSection)
            {
                foreach (string mailboxId in mailboxIds)
                {
                    try
                    {
                        // Each mailbox is read in its own try, so one failing mailbox doesn't stop
                        // the others. The changed event below is queued even when every read
                        // failed.
                        CacheVoicemailsFromServer(mailboxId);
                    }
                    catch (Exception ex)
                    {
                        m_logger.ErrorException("CacheVoicemailsFromServer", ex);
                    }
                }
            }
            UccEventQueue.Enqueue(new UccVoicemailListChangedEvent());
        }

        private void CacheVoicemailsFromServer(string mailboxId)
        {
            if (m_voicemailListRequests == null)
            {
                return;
            }

            DateTime startTime;
            DateTime endTime;
            GetStartAndEndDate(30, out startTime, out endTime);
            // "*" becomes null, which asks the server for every mailbox and, in the RemoveAll
            // below, drops every cached voicemail.
            string mailboxRestriction = (mailboxId == "*") ? null : mailboxId;

            // Pages are read in ascending start time; a null list from the server counts as an
            // empty last page.
            List<UccVoicemailListEntry> voicemails = ReadAllPages(offset =>
                {
                    VoicemailList voicemailList = m_voicemailListRequests.getVoicemailList(UccUtils.ConvertTimestamp(endTime), UccUtils.ConvertTimestamp(startTime),
                        mailboxRestriction, null, VoicemailListEntryProperties.startTime, OrderDirection.ASCENDING, offset, ListPageSize);
                    return (voicemailList == null) ? null : voicemailList.getEntries();
                },
                entry => new UccVoicemailListEntry((VoicemailListEntry)entry, m_groupNameDictionary));

            lock (m_voicemails)
            {
                // Only the entries of the refreshed mailbox are replaced (all of them for "*"), so
                // the other mailboxes keep their cached voicemails. The sort then restores newest
                // first.
                m_voicemails.RemoveAll(entry => mailboxRestriction == null || entry.MailboxId == mailboxRestriction);
                m_voicemails.AddRange(voicemails);
                m_voicemails.Sort((x, y) => y.StartTime.CompareTo(x.StartTime));
            }
            m_logger.Trace("Voicemails of mailbox {0}: {1}", mailboxId, voicemails.Count);
        }

        /// <summary>
        /// Newest first. An empty mailbox id returns the voicemails of every mailbox; maxCount 0
        /// means no limit.
        /// </summary>
        internal List<UccVoicemailListEntry> GetCachedVoicemailList(UccVoicemailFolder voicemailFolder, string mailboxId, int days, int maxCount)
        {
            DateTime startTime;
            DateTime endTime;
            GetStartAndEndDate(days, out startTime, out endTime);
            lock (m_voicemails)
            {
                // FindAll returns a new list, so the caller's result doesn't change with the
                // cache. Because the cache is newest first, TakeMaxCount keeps the newest matches:
                // with 25 matches and maxCount 10, the first 10 are returned.
                return TakeMaxCount(m_voicemails.FindAll(entry => entry.Timestamp >= startTime && entry.VoicemailFolder == voicemailFolder
                    && (string.IsNullOrEmpty(mailboxId) || entry.MailboxId == mailboxId)), maxCount);
            }
        }

        #endregion

        #region Monitor list

        private void CacheMonitoringsFromServerAsync()
        {
            m_logger.Trace("");
            // Runs on the thread pool so the caller returns at once. Exceptions are logged inside
            // the task, since nothing waits on it.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    CacheMonitoringsFromServer();
                }
                catch (Exception ex)
                {
                    m_logger.ErrorException("CacheMonitoringsFromServer", ex);
                }
            });
        }

        /// <summary>
        /// A new CDR announced a recording: the monitor list is read again.
        /// </summary>
        private void UpdateCachedMonitoringsFromServerAsync()
        {
            CacheMonitoringsFromServerAsync();
        }

        private void CacheMonitoringsFromServer()
        {
            if (m_monitorListRequests == null)
            {
                return;
            }

            DateTime startTime;
            DateTime endTime;
            GetStartAndEndDate(30, out startTime, out endTime);

            List<UccMonitorListEntry> monitorings = ReadAllPages(offset =>
                {
                    MonitorList monitorList = m_monitorListRequests.getMonitorList(UccUtils.ConvertTimestamp(endTime), UccUtils.ConvertTimestamp(startTime),
                        MonitorListEntryProperties.monitortimestart, OrderDirection.ASCENDING, offset, ListPageSize);
                    return (monitorList == null) ? null : monitorList.getEntries();
                },
                entry => new UccMonitorListEntry((MonitorListEntry)entry));

            lock (m_monitorings)
            {
                // The monitor cache is replaced as a whole, not per mailbox as the voicemails are.
                m_monitorings.Clear();
                m_monitorings.AddRange(monitorings);
                m_monitorings.Sort((x, y) => y.StartTime.CompareTo(x.StartTime));
            }
            m_logger.Trace("Monitor list entries: {0}", monitorings.Count);
            // Reached only when every page was read; an exception skips the event and is logged by
            // CacheMonitoringsFromServerAsync.
            UccEventQueue.Enqueue(new UccMonitorListChangedEvent());
        }

        internal List<UccMonitorListEntry> GetCachedMonitorList(int days, int maxCount)
        {
            DateTime startTime;
            DateTime endTime;
            GetStartAndEndDate(days, out startTime, out endTime);
            lock (m_monitorings)
            {
                return TakeMaxCount(m_monitorings.FindAll(entry => entry.Timestamp >= startTime), maxCount);
            }
        }

        #endregion

        #region Fax list

        private void CacheFaxListFromServerAsync()
        {
            m_logger.Trace("");
            Task.Factory.StartNew(() =>
            {
                try
                {
                    CacheFaxListFromServer();
                }
                catch (Exception ex)
                {
                    m_logger.ErrorException("CacheFaxListFromServer", ex);
                }
            });
        }

        private void CacheFaxListFromServer()
        {
            if (m_faxListRequests == null)
            {
                return;
            }

            DateTime startTime;
            DateTime endTime;
            GetStartAndEndDate(30, out startTime, out endTime);

            // getFaxList returns the entries directly. The two nulls leave folder and group open,
            // so every fax in the 30 days is cached.
            List<UccFaxListEntry> faxes = ReadAllPages(offset => m_faxListRequests.getFaxList(UccUtils.ConvertTimestamp(endTime), UccUtils.ConvertTimestamp(startTime),
                    null, null, FaxListEntryProperties.receptionTime, OrderDirection.ASCENDING, offset, ListPageSize),
                entry => new UccFaxListEntry((FaxListEntry)entry, m_groupNameDictionary));

            lock (m_faxes)
            {
                m_faxes.Clear();
                m_faxes.AddRange(faxes);
                m_faxes.Sort((x, y) => y.ReceptionTime.CompareTo(x.ReceptionTime));
            }
            m_logger.Trace("Fax list entries: {0}", faxes.Count);
            // This full reread passes false; newFaxListEntry passes true for a single new entry.
            UccEventQueue.Enqueue(new UccFaxListChangedEvent(false));
        }

        /// <summary>
        /// An empty group id returns the faxes of every group.
        /// </summary>
        internal List<UccFaxListEntry> GetCachedFaxList(UccFaxFolder faxFolder, string groupId, int days, int maxCount)
        {
            DateTime startTime;
            DateTime endTime;
            GetStartAndEndDate(days, out startTime, out endTime);
            lock (m_faxes)
            {
                return TakeMaxCount(m_faxes.FindAll(entry => entry.Timestamp >= startTime && entry.FaxFolder == faxFolder
                    && (string.IsNullOrEmpty(groupId) || entry.GroupId == groupId)), maxCount);
            }
        }

        #endregion

        /// <summary>
        /// Reads a list from the server ListPageSize entries at a time; a short page is the last.
        /// </summary>
        private static List<T> ReadAllPages<T>(Func<int, java.util.List> readPage, Func<object, T> convert)
        {
            List<T> entries = new List<T>();
            // The loop has no condition and ends only through the return below. With 45 entries,
            // offset 0 yields 30 and offset 30 yields 15, which is less than 30, so 45 entries are
            // returned.
            for (int offset = 0; ; offset += ListPageSize)
            {
                java.util.List page = readPage(offset);
                for (int i = 0; page != null && i < page.size(); i++)
                {
                    entries.Add(convert(page.get(i)));
                }
                if (page == null || page.size() < ListPageSize)
                {
                    return entries;
                }
            }
        }

        private static List<T> TakeMaxCount<T>(List<T> entries, int maxCount)
        {
            // A maxCount of 0 or less means no limit. Otherwise the tail is removed in place: 12
            // entries with maxCount 5 lose 7 entries from index 5 on.
            if (maxCount > 0 && entries.Count > maxCount)
            {
                entries.RemoveRange(maxCount, entries.Count - maxCount);
            }
            return entries;
        }

        #region Voicemail playback

        private void StopVoicemailPlayback(bool sendEvent)
        {
            m_logger.Trace("({0})", sendEvent);
            // The progress timer stops before the player, so progress ticks end along with
            // playback.
            m_voicemailPlaybackProgressTimer.Stop();
            m_voicemailRecordingsPlayer.Stop();

            // A stopped event is sent only while a file is set. Because the fields are reset
            // below, a second stop, such as the player's PlaybackStopped after an explicit stop,
            // sends nothing.
            if (sendEvent && !string.IsNullOrEmpty(m_currentVoicemailPlaybackFile))
            {
                UccEventQueue.Enqueue(new UccWavePlaybackStateEvent(UccWavePlaybackState.PlaybackStopped, m_currentVoicemailPlaybackTotalTime,
                    m_currentVoicemailPlaybackCurrentTime, m_currentVoicemailPlaybackFileType, m_currentVoicemailPlaybackEntryId));
            }
            m_currentVoicemailPlaybackFile = "";
            m_currentVoicemailPlaybackEntryId = null;
            m_currentVoicemailPlaybackFileType = UccRecordingFileType.None;
            m_currentVoicemailPlaybackCurrentTime = new TimeSpan();
        }

        private void OnVoicemailRecordingsPlayer_PlaybackStopped(object sender, EventArgs e)
        {
            StopVoicemailPlayback(true);
        }

        private void OnVoicemailPlaybackProgressTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The times are kept in fields, so a later stopped event reports the last position
            // read here.
            m_currentVoicemailPlaybackCurrentTime = m_voicemailRecordingsPlayer.GetCurrentTime();
            m_currentVoicemailPlaybackTotalTime = m_voicemailRecordingsPlayer.GetTotalTime();
            UccEventQueue.Enqueue(new UccWavePlaybackStateEvent(m_voicemailRecordingsPlayer.GetState(), m_currentVoicemailPlaybackTotalTime,
                m_currentVoicemailPlaybackCurrentTime, m_currentVoicemailPlaybackFileType, m_currentVoicemailPlaybackEntryId));
        }

        #endregion

        #region Conferences

        /// <summary>
        /// Drops rooms without calls, and the dictionary entries of rooms that are no longer
        /// running, after the running calls have been matched to their rooms.
        /// </summary>
        private void RemoveTrashConferences()
        {
            // receiveConferenceCallState calls this while already holding m_activeCallsLock; a C#
            // lock can be taken again by the same thread. The keys are copied because removing
            // from the dictionary while enumerating its Keys would throw.
            lock (m_activeCallsLock)
            {
                m_conferenceRooms.RemoveAll(room => !room.HasCalls);
                foreach (string roomId in new List<string>(m_conferenceRoomDictionary.Keys))
                {
                    // An entry is dropped when its room object is no longer in m_conferenceRooms.
                    if (!m_conferenceRooms.Contains(m_conferenceRoomDictionary[roomId]))
                    {
                        m_conferenceRoomDictionary.Remove(roomId);
                    }
                }
            }
        }

        /// <summary>
        /// Shows a fax sent by this back end: its clients hear of it as of a new fax.
        /// </summary>
        internal void ShowFax(string faxId)
        {
            m_logger.Info("ShowFax {0}", faxId);

            UccFax fax;
            lock (m_sentFaxes)
            {
                // Only faxes that SendFax or faxStateChanged put into m_sentFaxes are known; null
                // or empty ids count as unknown.
                if (String.IsNullOrEmpty(faxId) || !m_sentFaxes.TryGetValue(faxId, out fax))
                {
                    m_logger.Warn("Unknown fax {0}", faxId);
                    return;
                }
            }
            UccEventQueue.Enqueue(new UccNewFaxEvent(fax));
        }

        internal void LeaveConference(string uciRoomId)
        {
            m_logger.Info("Leave conference {0}", uciRoomId);
            // Without the conference interface or a room id, nothing is sent. Server errors are
            // only logged, and no event is queued either way.
            if (m_conferenceCallRequests == null || string.IsNullOrEmpty(uciRoomId))
            {
                return;
            }
            try
            {
                m_conferenceCallRequests.leaveConference(uciRoomId);
            }
            catch (Exception e)
            {
                m_logger.ErrorException("leaveConference", e);
            }
        }

        #endregion
    }
}
