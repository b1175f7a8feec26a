/*
 * Logs two back ends, "alice" and "bob", into the shared UC server with the chat client on,
 * pointed at the class's prosody, and drives chat through UccServerConnection's calls. Each test
 * goes through Run, which logs both in, waits until each sees the other's presence, runs the body
 * and logs both out. Every event the back ends raise goes into one shared list through the
 * UccEventQueue handler set in the constructor. Next waits for the first matching event and
 * removes it, so one event can satisfy only one wait. Private fields are read by reflection to
 * reach the chat client and its XMPP connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Backend.Tests.Uci;
using de.cyteren.integration.uci.v30.client;
using org.jivesoftware.smack;
using UccAPI;
using Xunit;

namespace Backend.Tests.Xmpp
{
    /// <summary>
    /// Two back ends (alice and bob) logged in at the UC-server stand-in with the chat client,
    /// which logs in at prosody; the chat contract is called as a WCF caller would.
    /// </summary>
    [Collection("UcpServer")]
    public class ChatTests : IClassFixture<ProsodyFixture>
    {
        private readonly UcpServerFixture ucp;
        private readonly ProsodyFixture xmpp;
        private readonly List<UccEventBase> events = new List<UccEventBase>();

        /// <summary>
        /// xUnit makes a new instance for each test, so both accounts are written into the server's
        /// dictionary again each time, replacing any entry with the same login; their password is
        /// the one prosodyctl registered.
        /// </summary>
        public ChatTests(UcpServerFixture ucp, ProsodyFixture xmpp)
        {
            this.ucp = ucp;
            this.xmpp = xmpp;
            foreach (string user in new[] { "alice", "bob" })
            {
                var account = new UcpServer.Account { Login = user, Password = ProsodyFixture.Password, PrimaryPhoneId = user + "-desk" };
                account.PhoneIds.Add(account.PrimaryPhoneId);
                ucp.Accounts[user] = account;
            }
            // The queue is initialized and its static handler replaced for each test, so events go
            // to this instance's list; the lock is the same one Next takes while searching and
            // removing.
            UccEventQueue.Initialize();
            UccEventQueue.m_uccEventHandler = uccEvent =>
            {
                lock (events)
                {
                    events.Add(uccEvent);
                }
            };
        }

        internal static UccChatClient ChatClient(UccServerConnection connection)
        {
            // GetField returns null if no such field exists, and GetValue on that null then
            // throws.
            return (UccChatClient)typeof(UccServerConnection).GetField("m_chatClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(connection);
        }

        /// <summary>
        /// Returns null while the chat client has no XMPP connection; LogIn's wait and the
        /// refused-login test rely on that.
        /// </summary>
        private static XMPPConnection XmppConnection(UccServerConnection connection)
        {
            return (XMPPConnection)typeof(UccChatClient).GetField("m_xmppConnection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ChatClient(connection));
        }

        /// <summary>
        /// The UCI login uses the direct v30 properties file, while UciPort and NetworkHost carry
        /// prosody's port and domain for the chat client; the XMPP connection is waited for until
        /// it is authenticated.
        /// </summary>
        private UccServerConnection LogIn(string user)
        {
            var connection = new UccServerConnection(5, false, false, "CyterenUcClient", new Version(1, 0));
            var settings = new UccConnectionSettings
            {
                LoginId = user, Password = ProsodyFixture.Password, NetworkHost = ProsodyFixture.Domain, UciPort = xmpp.Port, UseChatClient = true,
            };
            Assert.True(connection.Login(UciProxyFactory.createFromPropertiesFile(ucp.PropertiesFile("v30")), settings));
            Assert.True(Eventually(() => XmppConnection(connection) != null && XmppConnection(connection).isAuthenticated()), user + " not logged in at the chat server");
            return connection;
        }

        /// <summary>Waits until the peer's presence has reached the user's roster.</summary>
        private static void WaitForPresence(UccServerConnection connection, string peer)
        {
            // hasNext() is true once the roster holds at least one presence for the peer's bare
            // address.
            Assert.True(Eventually(() => XmppConnection(connection).getRoster().getPresences(peer).hasNext()), "no presence of " + peer);
        }

        internal static bool Eventually(Func<bool> done)
        {
            // The helper's value is the condition's own result and its test is identity, so it
            // finishes when done returns true; the third argument is passed on as it stands.
            return UccApi.BackEndTests.Eventually(done, finished => finished, 150);
        }

        /// <summary>The first event of the type that matches, taken from those received.</summary>
        private T Next<T>(Func<T, bool> match) where T : UccEventBase
        {
            // found is captured by the lambda, so the event taken on the last, successful check is
            // the one returned.
            T found = null;
            Assert.True(Eventually(() =>
            {
                lock (events)
                {
                    found = events.OfType<T>().FirstOrDefault(match);
                    // When nothing matches, Remove(null) finds no entry and changes nothing.
                    events.Remove(found);
                }
                return found != null;
            }), "no " + typeof(T).Name + " that matches");
            return found;
        }

        private void Run(Action<UccServerConnection, UccServerConnection> test)
        {
            UccServerConnection alice = LogIn("alice"), bob = LogIn("bob");
            try
            {
                // Each side must see the other's presence before the body runs.
                WaitForPresence(alice, "bob@localhost");
                WaitForPresence(bob, "alice@localhost");
                test(alice, bob);
            }
            finally
            {
                // alice is logged out first, then bob; a body may already have logged bob out, in
                // which case Logout is called on him a second time.
                alice.Logout();
                bob.Logout();
            }
        }

        [Fact]
        public void ChatSessionCarriesMessagesAndTypingAndTellsWhenThePeerLeaves()
        {
            Run((alice, bob) =>
            {
                // alice opens a one-to-one session and sends two messages; bob's side of it is
                // found by event, because its session id is his own.
                string session = alice.CreateChatSession("bob@localhost", true);
                Assert.NotEqual("", alice.SendMessage(session, "hello", true));
                alice.SendMessage(session, "second", true);

                // created is bob's session: an inbound SessionCreated from alice, whose id then
                // keys bob's message history.
                UccChatSessionEvent created = Next<UccChatSessionEvent>(e => e.SessionInfo == UccChatSessionInfo.SessionCreated && e.JabberId == "alice@localhost");
                Assert.False(created.Outbound);
                Next<UccChatMessageEvent>(e => e.ChatMessage.SessionId == created.SessionId && e.ChatMessage.MessageText == "second");
                Assert.Equal(new[] { "hello", "second" }, bob.GetMessages(created.SessionId).Select(m => m.MessageText));
                Assert.Equal("alice@localhost", bob.GetJabberIdForSession(created.SessionId));
                // The display name comes from the roster, which prosody fills from groups.txt with
                // "alice@localhost=Alice", so it is waited for.
                Assert.True(Eventually(() => bob.GeSessionName(created.SessionId) == "Alice"), "no display name from the roster");

                bob.SendTypingNotification(created.SessionId, true);
                // bob's typing shows up under alice's own session id.
                Next<UccChatSessionEvent>(e => e.SessionId == session && e.SessionInfo == UccChatSessionInfo.PeerStartedTyping);

                // Logging bob out reaches alice as PeerWentOffline; after that, an unknown session
                // id gives an empty message id and an empty history.
                bob.Logout();
                Next<UccChatSessionEvent>(e => e.SessionId == session && e.SessionInfo == UccChatSessionInfo.PeerWentOffline);
                Assert.Equal("", alice.SendMessage("no-such-session", "lost", true));
                Assert.Empty(alice.GetMessages("no-such-session"));
            });
        }

        [Fact]
        public void InvitedPeerJoinsTheRoomAndBothSeeItsMessages()
        {
            Run((alice, bob) =>
            {
                // Creating a room also raises SessionCreated for alice, and the room's jabber id
                // must lie under chatrooms.localhost.
                string room = alice.CreateMultiUserChatSession();
                Next<UccChatSessionEvent>(e => e.SessionId == room && e.SessionInfo == UccChatSessionInfo.SessionCreated);
                string roomJid = alice.GetJabberIdForSession(room);
                Assert.EndsWith("@chatrooms.localhost", roomJid);

                alice.InviteToMultiUserChat(room, "bob@localhost");
                // bob's invitation appears as an inbound, multi-user SessionCreated for the room's
                // address; alice's session then reports bob joining.
                UccChatSessionEvent invited = Next<UccChatSessionEvent>(e => e.JabberId == roomJid && !e.Outbound && e.SessionInfo == UccChatSessionInfo.SessionCreated);
                Assert.True(invited.IsMultiUserChat);
                Next<UccChatSessionEvent>(e => e.SessionId == room && e.SessionInfo == UccChatSessionInfo.PeerJoinedMultiUserChat && e.JabberId == "bob@localhost");

                alice.SendMessage(room, "hello room", true);
                // Room messages arrive under each side's own session id: alice's message reaches
                // bob under invited.SessionId, and bob's reply reaches alice under room, where her
                // history keeps both in order.
                UccChatMessageEvent atBob = Next<UccChatMessageEvent>(e => e.ChatMessage.SessionId == invited.SessionId && e.ChatMessage.MessageText == "hello room");
                Assert.Equal("alice@localhost", atBob.ChatMessage.JabberIdPeer);
                bob.SendMessage(invited.SessionId, "hi all", true);
                Next<UccChatMessageEvent>(e => e.ChatMessage.SessionId == room && e.ChatMessage.MessageText == "hi all" && !e.ChatMessage.Outbound);
                Assert.Equal(new[] { "hello room", "hi all" }, alice.GetMessages(room).Select(m => m.MessageText));
            });
        }

        [Fact]
        public void OwnPresenceReachesThePeersRosterThatRoutesCustomClientMessages()
        {
            Run((alice, bob) =>
            {
                var received = new List<Dictionary<string, string>>();
                // The handler goes on alice's chat client, reached by reflection, and fills the
                // list under its own lock.
                ChatClient(alice).CustomUccChatMessageEvent += (jabberId, properties) =>
                {
                    lock (received)
                    {
                        received.Add(properties);
                    }
                };

                ChatClient(alice).SetOwnPresence(UccXmppPresenceState.Away, "in a meeting");
                // next() reads the first presence bob's roster holds for alice; it must show mode
                // away and the status text just set.
                Assert.True(Eventually(() => XmppConnection(bob).getRoster().getPresences("alice@localhost").next() is org.jivesoftware.smack.packet.Presence presence
                    && presence.getMode() == org.jivesoftware.smack.packet.Presence.Mode.away && presence.getStatus() == "in a meeting"));
                // While alice is present, bob's custom message with a CallId property reaches her
                // handler exactly once.
                bob.SendCustomUccClientMessage("alice@localhost", new Dictionary<string, string> { { "CallId", "c1" } });
                Assert.True(Eventually(() => { lock (received) { return received.Count == 1; } }));
                Assert.Equal("c1", received[0]["CallId"]);

                // Once alice is Unavailable, bob's roster holds no presence for her, and the
                // second message is sent; after a one-second pause, received must still hold only
                // the first.
                ChatClient(alice).SetOwnPresence(UccXmppPresenceState.Unavailable, "");
                Assert.True(Eventually(() => !XmppConnection(bob).getRoster().getPresences("alice@localhost").hasNext()));
                bob.SendCustomUccClientMessage("alice@localhost", new Dictionary<string, string> { { "CallId", "c2" } });
                System.Threading.Thread.Sleep(1000);
                Assert.Single(received);
            });
        }

        [Fact]
        public void FileReachesThePeerWhoAcceptsItAndASecondOfferIsRefused()
        {
            // 10000 bytes from the fixed seed 7 give the same content on every run; the GUID makes
            // the file name unique, and that name identifies the offer event.
            string path = Path.Combine(ProgramRunner.NewTempDir(), "report-" + Guid.NewGuid().ToString("N") + ".bin");
            var bytes = new byte[10000];
            new Random(7).NextBytes(bytes);
            File.WriteAllBytes(path, bytes);
            // The code receives into "c:\My Received Files"; it creates that folder by its name,
            // but under MONO_IOMAP the file itself is opened in "c:/My Received Files" here.
            Directory.CreateDirectory(ProgramRunner.BinPath(Path.Combine("c:", "My Received Files")));
            Run((alice, bob) =>
            {
                alice.SendFile("bob@localhost", path);
                // The offer carries only the file name, and its sender is alice's full address,
                // her bare id followed by a resource.
                UccFileReceiveRequestEvent offer = Next<UccFileReceiveRequestEvent>(e => e.FilePath == Path.GetFileName(path));
                Assert.StartsWith("alice@localhost/CyterenUcClient", offer.Sender);
                // Accepting by stream id gives an inbound Complete event whose file holds the sent
                // bytes; after that copy is deleted, alice's outbound event must also be Complete.
                bob.AcceptFile(offer.StreamID);
                UccFileTransmitEvent received = Next<UccFileTransmitEvent>(e => !e.Outbound);
                Assert.Equal(UccFileTransferResult.Complete, received.Result);
                Assert.Equal(bytes, File.ReadAllBytes(received.FilePath));
                File.Delete(received.FilePath);
                Assert.Equal(UccFileTransferResult.Complete, Next<UccFileTransmitEvent>(e => e.Outbound).Result);

                // A second offer of the same file is rejected, and alice sees it end as Refused.
                alice.SendFile("bob@localhost", path);
                bob.RejectFile(Next<UccFileReceiveRequestEvent>(e => e.FilePath == Path.GetFileName(path)).StreamID);
                Assert.Equal(UccFileTransferResult.Refused, Next<UccFileTransmitEvent>(e => e.Outbound).Result);
            });
        }

        [Fact]
        public void OwnerLeavingClosesTheRoomForThePeerWhoCannotSendThereAnyMore()
        {
            Run((alice, bob) =>
            {
                // Same room setup as the invite test; atBob is the room's session id on bob's
                // side.
                string room = alice.CreateMultiUserChatSession();
                Next<UccChatSessionEvent>(e => e.SessionId == room && e.SessionInfo == UccChatSessionInfo.SessionCreated);
                string roomJid = alice.GetJabberIdForSession(room);
                alice.InviteToMultiUserChat(room, "bob@localhost");
                string atBob = Next<UccChatSessionEvent>(e => e.JabberId == roomJid && !e.Outbound && e.SessionInfo == UccChatSessionInfo.SessionCreated).SessionId;
                Next<UccChatSessionEvent>(e => e.SessionId == room && e.SessionInfo == UccChatSessionInfo.PeerJoinedMultiUserChat);

                // alice leaving closes her session and reaches bob as
                // ModeratorClosedMultiUserChat, carrying bob's own address; bob's send then
                // returns an empty id, and alice's room id no longer resolves.
                alice.LeaveChatSession(room);

                Next<UccChatSessionEvent>(e => e.SessionId == room && e.SessionInfo == UccChatSessionInfo.SessionClosed);
                UccChatSessionEvent closed = Next<UccChatSessionEvent>(e => e.SessionId == atBob && e.SessionInfo == UccChatSessionInfo.ModeratorClosedMultiUserChat);
                Assert.Equal("bob@localhost", closed.JabberId);
                Assert.Equal("", bob.SendMessage(atBob, "anyone?", true));
                Assert.Equal("", alice.GetJabberIdForSession(room));
            });
        }

        [Fact]
        public void ChatLoginTheXmppServerRefusesLeavesTheUciLoginAndSendsNothing()
        {
            // carol exists only on the UC server; Users has no such name, so prosody has no
            // account for her and refuses the chat login.
            var account = new UcpServer.Account { Login = "carol", Password = ProsodyFixture.Password, PrimaryPhoneId = "carol-desk" };
            account.PhoneIds.Add(account.PrimaryPhoneId);
            ucp.Accounts["carol"] = account;
            var carol = new UccServerConnection(5, false, false, "CyterenUcClient", new Version(1, 0));
            var settings = new UccConnectionSettings
            {
                LoginId = "carol", Password = ProsodyFixture.Password, NetworkHost = ProsodyFixture.Domain, UciPort = xmpp.Port, UseChatClient = true,
            };
            try
            {
                // The UCI login still succeeds, and a session id is returned at once even though
                // the chat login will fail.
                Assert.True(carol.Login(UciProxyFactory.createFromPropertiesFile(ucp.PropertiesFile("v30")), settings));
                string session = carol.CreateChatSession("alice@localhost", true);

                // The chat client logs in on its queue: once an action queued after it has run,
                // the refused login has left no connection.
                var loginDone = new System.Threading.ManualResetEventSlim();
                ChatClient(carol).EnqueueAsyncChatSessionAction(loginDone.Set, "after login", false);
                // The wait is capped at 15 s; then there must be no XMPP connection, sending must
                // return an empty id, and the connection must still be logged in with no messages.
                Assert.True(loginDone.Wait(15000));
                Assert.Null(XmppConnection(carol));
                Assert.Equal("", carol.SendMessage(session, "hello", true));
                Assert.Equal(UccServerConnectionState.ConnectionStateLoggedIn, carol.ConnectionState());
                Assert.Empty(carol.GetMessages(session));
            }
            finally
            {
                carol.Logout();
            }
        }
    }
}
