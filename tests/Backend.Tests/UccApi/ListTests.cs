/*
 * These tests drive the voicemail, fax, monitor and conference requests of a logged-in
 * UccServerConnection against the fixture's UC server, seeding account 4716 directly and then
 * checking both the server-side lists and the connection's cached lists. Each test builds its data
 * under a lock on the account, writes any recordings into the account's files folder, logs in, and
 * then checks results through request calls and the events that Next returns. Eventually polls
 * wherever the cache is updated asynchronously. The constructor resets the shared account, so
 * tests in the "UcpServer" collection do not see one another's entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Backend.Tests.Uci;
using de.cyteren.integration.uci.v30.client;
using UccAPI;
using Xunit;
using UCR = de.cyteren.integration.uci.java.v30.messages.requests;
using UCT = de.cyteren.integration.uci.java.v30.types;
using UCV = de.cyteren.integration.uci.java.v30.values;
using static Backend.Tests.UccApi.BackEndTests;

namespace Backend.Tests.UccApi
{
    /// <summary>
    /// Voicemail, fax and monitor lists, their files and fax sending through the contracts that
    /// UccServerConnection serves, against the UC-server stand-in of the fixture (account 4716,
    /// whose files folder the accounts file names).
    /// </summary>
    [Collection("UcpServer")]
    public class ListTests : BackEndSession
    {
        /// <summary>
        /// Shared with the fixture, so list changes made here stay visible to the server side for
        /// the rest of the collection.
        /// </summary>
        private readonly UcpServer.Account account;

        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test. It
        /// empties the four lists under the same account lock the tests take when they add entries,
        /// and it recreates the files folder empty.
        /// </summary>
        public ListTests(UcpServerFixture fixture) : base(fixture)
        {
            account = fixture.Accounts["4716"];
            lock (account)
            {
                account.Mailboxes.Clear();
                account.VoicemailListEntries.Clear();
                account.FaxListEntries.Clear();
                account.MonitorListEntries.Clear();
            }
            if (Directory.Exists(account.FilesFolder))
            {
                Directory.Delete(account.FilesFolder, true);
            }
            Directory.CreateDirectory(account.FilesFolder);
        }

        /// <summary>
        /// Writes 5000 pseudo-random bytes under the given name and returns them for later
        /// comparison. The seed is the name's length, so the content is repeatable: "v1.wav" and
        /// "m2.wav" both have length 6 and get identical bytes.
        /// </summary>
        private byte[] StoreFile(string name)
        {
            var content = new byte[5000];
            new Random(name.Length).NextBytes(content);
            File.WriteAllBytes(Path.Combine(account.FilesFolder, name), content);
            return content;
        }

        /// <summary>
        /// Fails the test on a null stream; otherwise it disposes the stream after copying all of
        /// it into memory.
        /// </summary>
        private static byte[] ReadAll(Stream file)
        {
            Assert.NotNull(file);
            using (file)
            {
                var bytes = new MemoryStream();
                file.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        /// <summary>
        /// Seeds two mailboxes and three inbox voicemails in mb1, started 1, 2 and 48 hours ago.
        /// Only v1 and v2 fall inside the one-day window that LastDay queries, so v3 checks that
        /// the window is honoured.
        /// </summary>
        private void AddVoicemails()
        {
            lock (account)
            {
                foreach (string mailboxId in new[] { "mb1", "mb2" })
                {
                    var mailbox = new UCT.Mailbox();
                    mailbox.setId(mailboxId);
                    mailbox.setName("Mailbox " + mailboxId);
                    account.Mailboxes.Add(mailbox);
                }
                foreach (var (id, hours) in new[] { ("v1", 1), ("v2", 2), ("v3", 48) })
                {
                    var voicemail = new UCT.VoicemailListEntry();
                    voicemail.setId(id);
                    voicemail.setMailboxId("mb1");
                    voicemail.setFolder(UCV.VoicemailListEntryFolder.INBOX);
                    voicemail.setCallerNumber(Outside);
                    voicemail.setGroupId("");
                    voicemail.setStartTime(HoursAgo(hours));
                    account.VoicemailListEntries.Add(voicemail);
                }
            }
        }

        /// <summary>
        /// The newer bound (now) comes before the older one (a day back). Descending start-time
        /// order puts the 1-hour-old v1 ahead of v2. Offset 0 with count 0 returns every match, as
        /// the monitor test's read(0, 0) also shows.
        /// </summary>
        private static List<UccVoicemailListEntry> LastDay(IUccVoicemailListRequests voicemails, UccVoicemailFolder folder)
        {
            return voicemails.GetVoicemailList(DateTime.Now, DateTime.Now.AddDays(-1), "mb1", folder, UccVoicemailListEntryProperties.StartTime,
                UccOrderDirection.OrderDescending, 0, 0);
        }

        [Fact]
        public void VoicemailsAreListedMovedDeletedDownloadedAndTheMailboxCalled()
        {
            AddVoicemails();
            byte[] recording = StoreFile("v1.wav");
            UccServerConnection carol = LogIn("4716");
            IUccVoicemailListRequests voicemails = carol;

            Assert.Equal(new[] { "mb1", "mb2" }, voicemails.GetMailboxes().Select(m => m.MailboxId));
            Assert.Equal(new[] { "v1", "v2" }, LastDay(voicemails, UccVoicemailFolder.VoicemailInbox).Select(e => e.Id));

            voicemails.MoveVoicemailListEntry("v2", UccVoicemailFolder.VoicemailOld);
            Assert.Equal("v2", LastDay(voicemails, UccVoicemailFolder.VoicemailOld).Single().Id);
            // Moving an entry updates the server list at once, but the cache may lag, so the cache
            // is polled until the Old folder holds one entry.
            Assert.Equal("v2", Eventually(() => carol.GetCachedVoicemailList(UccVoicemailFolder.VoicemailOld, "mb1", 1, 0), l => l.Count == 1).Single().Id);

            voicemails.DeleteVoicemailListEntries(new List<string> { "v2" });
            Assert.Empty(LastDay(voicemails, UccVoicemailFolder.VoicemailOld));
            // This check does not poll: the cache is expected to be updated by the time the delete
            // returns.
            Assert.Empty(carol.GetCachedVoicemailList(UccVoicemailFolder.VoicemailOld, "mb1", 1, 0));

            Assert.StartsWith("file:", voicemails.GetVoicemailFileUrl("v1"));
            Assert.Equal(recording, ReadAll(voicemails.GetVoicemailFile("v1")));
            // Hosts the same connection as a WCF service on a free local TCP port and fetches the
            // recording through a client channel, so the returned stream is checked after it
            // crosses the net.tcp transport as well.
            string address = "net.tcp://127.0.0.1:" + Rpc.HttpTransportTests.FreePort() + "/ucclient";
            var host = new ServiceHost(carol);
            host.AddServiceEndpoint(typeof(IUccVoicemailListRequests), new NetTcpBinding(), address);
            host.Open();
            try
            {
                Assert.Equal(recording, ReadAll(new ChannelFactory<IUccVoicemailListRequests>(new NetTcpBinding(), address).CreateChannel().GetVoicemailFile("v1")));
            }
            finally
            {
                // Closing in finally frees the port even when the assertion fails.
                host.Close();
            }

            // On the caller side the new call reports the mailbox id as its called number.
            voicemails.CallMailboxWithPhone("mb2", "4716-desk");
            Assert.Equal("mb2", Next<UccNewCallEvent>(e => e.CallEventParams.IsCaller).CallEventParams.CalledNumber);
        }

        [Fact]
        public void UnknownEntriesAreRefusedAndTheCacheKept()
        {
            AddVoicemails();
            UccServerConnection carol = LogIn("4716");
            Assert.Equal(2, Eventually(() => carol.GetCachedVoicemailList(UccVoicemailFolder.VoicemailInbox, "mb1", 1, 0), l => l.Count == 2).Count);

            // A batch holding one unknown id is refused as a whole: the checks below show that v1
            // stays both in the cache and on the server.
            carol.DeleteVoicemailListEntries(new List<string> { "v1", "no-such-voicemail" });

            Assert.Equal(2, carol.GetCachedVoicemailList(UccVoicemailFolder.VoicemailInbox, "mb1", 1, 0).Count);
            Assert.Equal(2, LastDay(carol, UccVoicemailFolder.VoicemailInbox).Count);
            // v1 has no file in the folder.
            Assert.Equal("", carol.GetVoicemailFileUrl("v1"));
            Assert.Null(carol.GetVoicemailFile("v1"));
        }

        [Fact]
        public void VoicemailListChangedElsewhereIsReadAgain()
        {
            AddVoicemails();
            UccServerConnection carol = LogIn("4716");
            Assert.Equal(2, Eventually(() => carol.GetCachedVoicemailList(UccVoicemailFolder.VoicemailInbox, "mb1", 1, 0), l => l.Count == 2).Count);
            // Another client of the account, under its own application name.
            string properties = Path.Combine(fixture.Directory, "uci-proxy-other.properties");
            // Copies the v30 properties with the application name swapped, so the second proxy
            // logs in to the same account as a separate client.
            File.WriteAllText(properties, File.ReadAllText(fixture.PropertiesFile("v30")).Replace("backend-tests", "other-client"));
            UciProxy other = UciProxyFactory.createFromPropertiesFile(properties).createUciProxy("4716", "secret");
            other.connect();
            try
            {
                var requests = (UCR.UciVoicemailListRequests)other.getRequests(typeof(UCR.UciVoicemailListRequests));
                var ids = new java.util.ArrayList();
                ids.add("v1");
                requests.moveVoicemailListEntries(ids, UCV.VoicemailListEntryFolder.PRIVATE);
            }
            finally
            {
                // Disconnects even if the move throws, so the extra session does not outlive the
                // test.
                other.disconnect();
            }

            // The change comes from another client, so the connection only learns of it by reading
            // the list again; polling waits until v1 shows up in the Private folder of the cache.
            Assert.Equal("v1", Eventually(() => carol.GetCachedVoicemailList(UccVoicemailFolder.VoicemailPrivate, "mb1", 1, 0), l => l.Count == 1).Single().Id);
        }

        [Fact]
        public void SentFaxReportsItsStatesAndIsListedMovedDownloadedAndDeleted()
        {
            UccServerConnection carol = LogIn("4716");
            string pdf = Path.Combine(fixture.Directory, "letter.pdf");
            // A minimal PDF whose page tree counts one page; this is why the sent fax below
            // reports 1 of 1 pages.
            File.WriteAllText(pdf, "%PDF-1.4\n1 0 obj << /Type /Pages /Kids [2 0 R] /Count 1 >> endobj\n2 0 obj << /Type /Page /Parent 1 0 R >> endobj\n%%EOF\n");
            string text = Path.Combine(fixture.Directory, "letter.txt");
            File.WriteAllText(text, "Dear Bob, the offer follows.");

            // SendFax returns the id it was given. The text file's contents become the entry's
            // name, as the check on sent.Name shows.
            Assert.Equal("fax-1", carol.SendFax(Outside, "fax-1", text, pdf));

            // Polls the fax state until it reaches FaxSent; the state events are then read in
            // order, Sending before Sent.
            UccFax fax = Eventually(() => carol.GetFaxState("fax-1"), f => f.State == UccFaxState.FaxSent);
            // Each event carries the state it reports.
            Assert.Equal(UccFaxState.FaxSending, Next<UccFaxStateChangedEvent>(e => e.Fax.Id == "fax-1").Fax.State);
            Assert.Equal(UccFaxState.FaxSent, Next<UccFaxStateChangedEvent>(e => e.Fax.Id == "fax-1").Fax.State);
            Assert.Equal(new object[] { UccFaxState.FaxSent, 1, 1 }, new object[] { fax.State, fax.SentPages, fax.TotalPages });
            Assert.Equal(new[] { "fax-1" }, carol.GetFaxIds());
            Next<UccFaxListChangedEvent>(e => e.HasNewFax);
            UccFaxListEntry sent = carol.GetCachedFaxList(UccFaxFolder.FaxSent, "", 1, 0).Single();
            Assert.Equal(new[] { Outside, "Dear Bob, the offer follows." }, new[] { sent.PhoneNumber, sent.Name });

            IUccFaxListRequests faxes = carol;
            // The upper bound lies one minute ahead so that an entry stamped just now still falls
            // inside the window. An empty string is passed as the mailbox, as with the cached fax
            // list.
            Func<UccFaxFolder, List<UccFaxListEntry>> read = folder => faxes.GetFaxList(DateTime.Now.AddMinutes(1), DateTime.Now.AddDays(-1), folder, "",
                UccFaxListEntryProperties.receptionTime, UccOrderDirection.OrderDescending, 0, 0);
            Assert.Equal(sent.Id, read(UccFaxFolder.FaxSent).Single().Id);
            Assert.Equal(File.ReadAllBytes(pdf), ReadAll(faxes.GetFaxFile(sent.Id)));
            // After the move the Sent folder is empty and the cache shows the entry in Old; the
            // delete then empties Old in both places.
            faxes.MoveFaxListEntry(sent.Id, UccFaxFolder.FaxOld);
            Assert.Empty(read(UccFaxFolder.FaxSent));
            Assert.Equal(UccFaxFolder.FaxOld, carol.GetCachedFaxList(UccFaxFolder.FaxOld, "", 1, 0).Single().FaxFolder);
            faxes.DeleteFaxListEntry(sent.Id);
            Assert.Empty(read(UccFaxFolder.FaxOld));
            Assert.Empty(carol.GetCachedFaxList(UccFaxFolder.FaxOld, "", 1, 0));
        }

        [Fact]
        public void MonitorListIsOrderedPagedDeletedAndItsRecordingDownloaded()
        {
            lock (account)
            {
                // Entries started 3, 1 and 2 hours ago are inserted out of order, so the ascending
                // sort has to reorder them to m3, m2, m1.
                foreach (int hours in new[] { 3, 1, 2 })
                {
                    var monitoring = new UCT.MonitorListEntry();
                    monitoring.setId("m" + hours);
                    monitoring.setFile("m" + hours + ".wav");
                    monitoring.setCallbacknumber(Outside);
                    monitoring.setMonitortimestart(HoursAgo(hours));
                    account.MonitorListEntries.Add(monitoring);
                }
            }
            // Only m2 gets a recording; the other entries name files that are never written.
            byte[] recording = StoreFile("m2.wav");
            UccServerConnection carol = LogIn("4716");
            IUccMonitorListRequests monitorings = carol;
            Func<int, int, List<UccMonitorListEntry>> read = (offset, count) => monitorings.GetMonitorList(DateTime.Now, DateTime.Now.AddDays(-1),
                UccMonitorListEntryProperties.Monitortimestart, UccOrderDirection.OrderAscending, offset, count);

            // Offset 1 skips m3 and count 2 takes m2 and m1.
            Assert.Equal(new[] { "m2", "m1" }, read(1, 2).Select(e => e.Id));
            Assert.Equal(recording, ReadAll(monitorings.GetMonitorFile("m2")));

            monitorings.DeleteMonitorListEntry("m2");
            // With m2 deleted, offset 0 and count 0 return all remaining entries in start-time
            // order.
            Assert.Equal(new[] { "m3", "m1" }, read(0, 0).Select(e => e.Id));
        }
    }

    /// <summary>
    /// Conference rooms through the contract that UccServerConnection serves, against the
    /// UC-server stand-in of the fixture.
    /// </summary>
    [Collection("UcpServer")]
    public class ConferenceTests : BackEndSession
    {
        public ConferenceTests(UcpServerFixture fixture) : base(fixture)
        {
        }

        /// <summary>
        /// Waits for the next conference call state event whose call matches, and returns that
        /// call.
        /// </summary>
        private UccConferenceCall NextChange(Func<UccConferenceCall, bool> match)
        {
            return Next<UccConferenceCallStateChangedEvent>(e => match(e.ConferenceEventParams)).ConferenceEventParams;
        }

        [Fact]
        public void RoomHoldsTheTransferredCallsAndReportsEachChange()
        {
            UccServerConnection carol = LogIn("4716");
            IUccConcerenceCallRequests conference = carol;
            string one = PlaceConnectedCall(carol, Outside, "4716-desk");
            string two = PlaceConnectedCall(carol, "0305555", "4716-desk");

            // The first transfer creates the room, and the account is reported as its admin; the
            // second transfer joins the same room.
            conference.TransferToConference("room-1", one);
            Assert.True(Next<UccNewConferenceEvent>(e => e.ConferenceEventParams.RoomId == "room-1").ConferenceEventParams.IsAdmin);
            Next<UccNewConferenceCallEvent>(e => e.ConferenceEventParams.UciCallId == one);
            conference.TransferToConference("room-1", two);
            Next<UccNewConferenceCallEvent>(e => e.ConferenceEventParams.UciCallId == two);
            Assert.Equal(new[] { "room-1" }, conference.GetAllConferences());
            // Three calls: the two transferred calls plus the desk's own leg, which
            // LeaveConference later removes as "room-1/4716-desk".
            Assert.Equal(3, conference.GetAllConferenceCallsInRoom("room-1").Count);

            conference.MuteToConference(one, true);
            NextChange(c => c.UciCallId == one && c.Muted);
            conference.ListenToConference(one, false);
            NextChange(c => c.UciCallId == one && !c.Listening);
            conference.WantToTalkToConference(one);
            NextChange(c => c.UciCallId == one && c.WantToSpeak == 1);
            conference.AllCanSpeakInRoom("room-1");
            // Letting everyone speak clears both the mute and the speak request on the first call.
            NextChange(c => c.UciCallId == one && !c.Muted && c.WantToSpeak == 0);
            conference.AllHearInRoom("room-1");
            NextChange(c => c.UciCallId == two && c.Muted);
            conference.OnlyOneCanSpeakInRoom(two);
            NextChange(c => c.UciCallId == two && !c.Muted && c.Talking);
            // Only call two was unmuted, so call one stays muted after AllHearInRoom.
            Assert.True(conference.GetAllConferenceCallsInRoom("room-1").Single(c => c.UciCallId == one).Muted);

            conference.CallNumberToConference("room-1", "0307777");
            // The dialled call's id is only known from its event, which is matched by number.
            string three = Next<UccNewConferenceCallEvent>(e => e.ConferenceEventParams.Number == "0307777").ConferenceEventParams.UciCallId;
            conference.HangupConferenceCall(three);
            Next<UccConferenceCallRemovedEvent>(e => e.CallId == three);
            conference.LeaveConference("room-1");
            Next<UccConferenceCallRemovedEvent>(e => e.CallId == "room-1/4716-desk");
            // Leaving removes just the desk leg; the two transferred calls stay in the room until
            // QuitConference ends it.
            Assert.Equal(new[] { one, two }, conference.GetAllConferenceCallsInRoom("room-1").Select(c => c.UciCallId));

            conference.QuitConference("room-1");
            Next<UccConferenceRemovedEvent>(e => e.RoomId == "room-1");
            Assert.Empty(conference.GetAllConferences());
        }

        [Fact]
        public void OperationOnAnUnknownRoomIsLoggedAndChangesNothing()
        {
            UccServerConnection carol = LogIn("4716");
            IUccConcerenceCallRequests conference = carol;

            // None of these calls throws on an unknown room or call, and none of them creates a
            // room.
            conference.JoinToConference("no-such-room", "4716-desk");
            conference.AllHearInRoom("no-such-room");
            conference.MuteToConference("no-such-call", true);

            Assert.Empty(conference.GetAllConferences());
            Assert.Empty(conference.GetAllConferenceCallsInRoom("no-such-room"));
        }
    }
}
