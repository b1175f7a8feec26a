/*
 * Runs the back end's server connection against the UcpServer that the xUnit collection fixture
 * shares, and checks what login caches, how connection and SIP states are reported, and how events
 * reach registered callbacks. Most tests log in through the private LogIn helper, which reads UCI
 * client settings from the fixture's v30 properties file. Connection state events pass from the
 * static UccEventQueue into the states queue, and NextState takes them out. Eventually polls any
 * reading until it settles. The last tests start UcpServer.exe with UccAPI.exe under mono, and a
 * RealProxy channel stands in the way for WCF callbacks inside one process.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using Backend.Tests.Uci;
using de.cyteren.integration.uci.v30.client;
using UccAPI;
using Xunit;
using UCT = de.cyteren.integration.uci.java.v30.types;
using UCV = de.cyteren.integration.uci.java.v30.values;

namespace Backend.Tests.UccApi
{
    /// <summary>
    /// The back end against the UC-server stand-in of the fixture, logged in as its start does.
    /// </summary>
    [Collection("UcpServer")]
    public class BackEndTests
    {
        /// <summary>
        /// Shared by every test in the "UcpServer" collection, so account data a test adds stays
        /// for the later tests unless that test removes it.
        /// </summary>
        private readonly UcpServerFixture fixture;
        /// <summary>
        /// Filled by the event queue's handler as state events arrive and drained by NextState,
        /// which blocks while it is empty.
        /// </summary>
        private readonly BlockingCollection<UccServerConnectionStateEvent> states = new BlockingCollection<UccServerConnectionStateEvent>();

        public BackEndTests(UcpServerFixture fixture)
        {
            this.fixture = fixture;
            // xUnit builds a new instance for each test, so the queue is set up again and the
            // static handler is pointed at this instance's states queue, leaving out events of
            // earlier tests.
            UccEventQueue.Initialize();
            // Only connection state events are kept; every other event type the queue delivers is
            // dropped.
            UccEventQueue.m_uccEventHandler = uccEvent =>
            {
                if (uccEvent is UccServerConnectionStateEvent)
                {
                    states.Add((UccServerConnectionStateEvent)uccEvent);
                }
            };
        }

        private UccServerConnection LogIn(string loginId, string password, bool useSoftPhone, string networkHost, out bool loggedIn)
        {
            // A new connection for each login, so tests share no connection state; Login's result
            // comes back through loggedIn and the connection is returned either way for its state
            // to be read.
            var connection = new UccServerConnection(5, false, false, "CyterenUcClient", new Version(1, 0));
            var settings = new UccConnectionSettings { LoginId = loginId, Password = password, UseSoftPhone = useSoftPhone, NetworkHost = networkHost };
            loggedIn = connection.Login(UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("v30")), settings);
            return connection;
        }

        private UccServerConnectionStateEvent NextState()
        {
            UccServerConnectionStateEvent state;
            // Fails the test when no state event comes within 10 s, so a missing transition fails
            // rather than hanging.
            Assert.True(states.TryTake(out state, TimeSpan.FromSeconds(10)), "no connection state event");
            return state;
        }

        /// <summary>
        /// Reads until the value is done, every 100 ms, at most tries times more.
        /// </summary>
        internal static T Eventually<T>(Func<T> read, Func<T, bool> done, int tries = 100)
        {
            // The first read takes no sleep. With the default of 100 tries, up to 101 reads take
            // about 10 s, and the last value is returned even when it never counts as done,
            // leaving the caller's assertion to fail.
            T value = read();
            for (int i = 0; i < tries && !done(value); i++)
            {
                System.Threading.Thread.Sleep(100);
                value = read();
            }
            return value;
        }

        internal static java.util.Date HoursAgo(int hours)
        {
            // Converts to milliseconds since the Unix epoch for java.util.Date; HoursAgo(2) gives
            // the current time less 7,200,000 ms.
            return new java.util.Date(DateTimeOffset.UtcNow.AddHours(-hours).ToUnixTimeMilliseconds());
        }

        [Fact]
        public void StartCachesWhatTheServerHoldsForTheAccount()
        {
            // One of each kind of entry is put on the fixture's account before login, so every
            // cached list below can be checked for exactly one entry with a known id.
            UcpServer.Account account = fixture.Accounts["4715"];
            var mailbox = new UCT.Mailbox();
            mailbox.setId("mb1");
            mailbox.setName("Main");
            account.Mailboxes.Add(mailbox);
            var voicemail = new UCT.VoicemailListEntry();
            voicemail.setId("vm1");
            voicemail.setMailboxId("mb1");
            voicemail.setMailboxName("Main");
            voicemail.setFolder(UCV.VoicemailListEntryFolder.INBOX);
            voicemail.setStartTime(HoursAgo(2));
            account.VoicemailListEntries.Add(voicemail);
            var group = new UCT.GroupSetting();
            group.setId("g1");
            group.setName("Sales");
            account.GroupSettings.Add(group);
            var call = new UCT.Call();
            call.setId("c1");
            call.setState(UCV.CallState.CONNECTED);
            call.setTimestamp(HoursAgo(0));
            account.Calls["c1"] = call;
            var cdr = new UCT.CallListEntry();
            cdr.setId("cdr1");
            cdr.setDirection(UCV.CallListEntryDirection.INBOUND);
            cdr.setResult(UCV.CallListEntryResult.ANSWERED);
            cdr.setCallerNumber("0301234");
            cdr.setStartTime(HoursAgo(1));
            account.CallListEntries.Add(cdr);
            var monitoring = new UCT.MonitorListEntry();
            monitoring.setId("m1");
            monitoring.setMonitortimestart(HoursAgo(3));
            monitoring.setMonitortimeend(HoursAgo(2));
            account.MonitorListEntries.Add(monitoring);
            var fax = new UCT.FaxListEntry();
            fax.setId("f1");
            fax.setFolder(UCV.FaxListEntryFolder.NEW);
            fax.setIncomingFax(true);
            fax.setReceptionTime(HoursAgo(1));
            account.FaxListEntries.Add(fax);
            var redirect = new UCT.RedirectSetting();
            redirect.setType(UCV.RedirectSettingType.ALWAYS);
            redirect.setCalledNumber("4715");
            redirect.setDestinationType(UCV.RedirectSettingDestinationType.PHONENUMBER);
            redirect.setDestination("0301234");
            account.RedirectSettings.Add(redirect);

            bool loggedIn;
            IUccSoftPhone softPhone = LogIn("4715", "secret", false, "localhost", out loggedIn);
            // The same object serves as the soft phone interface and as the connection, so both
            // views are used.
            var connection = (UccServerConnection)softPhone;
            try
            {
                Assert.True(loggedIn);
                Assert.Equal(UccServerConnectionState.ConnectionStateLoggedIn, connection.ConnectionState());
                Assert.Equal("c1", softPhone.GetActiveCalls().Single().UciCallId);
                Assert.Equal("g1", softPhone.GetCachedGroupSettings().Single().GroupId);
                // Lists filled after login may still be empty on the first read, so they are
                // polled until entries show up.
                Assert.Equal(new[] { "4715-desk", "4715-soft" }, Eventually(() => softPhone.GetPhoneIds(), ids => ids.Count == 2));
                Assert.Equal("cdr1", Eventually(() => softPhone.GetCachedCallList(UccCdrCallDirection.CdrDirectionBoth, UccCdrCallResult.CdrResultBoth, "", 30, 0), l => l.Count > 0).Single().Id);
                UccVoicemailListEntry cachedVoicemail = Eventually(() => softPhone.GetCachedVoicemailList(UccVoicemailFolder.VoicemailInbox, "mb1", 30, 0), l => l.Count > 0).Single();
                Assert.Equal("vm1", cachedVoicemail.Id);
                // The only voicemail is in INBOX, so the old folder of the same mailbox must come
                // back empty.
                Assert.Empty(softPhone.GetCachedVoicemailList(UccVoicemailFolder.VoicemailOld, "mb1", 30, 0));
                Assert.Equal("m1", Eventually(() => softPhone.GetCachedMonitorList(30, 0), l => l.Count > 0).Single().Id);
                Assert.Equal("f1", Eventually(() => softPhone.GetCachedFaxList(UccFaxFolder.FaxNew, "", 30, 0), l => l.Count > 0).Single().Id);
                Assert.Equal("0301234", Eventually(() => softPhone.GetCachedRedirectSettings(), l => l.Count > 0).Single().Destination);
            }
            finally
            {
                connection.Logout();
                // The shared fixture would otherwise keep the connected call c1 for later tests
                // that log in to 4715.
                account.Calls.Clear();
            }
            Assert.Equal(UccServerConnectionState.ConnectionStateLoggedOut, connection.ConnectionState());
            // Checks the server side too: logging out must end the account's session there.
            Assert.False(fixture.Server.IsLoggedIn("4715"));
        }

        [Fact]
        public void WrongPasswordEndsInTheFailedStateWithTheUciClientsMessage()
        {
            string expected = null;
            try
            {
                // Connects with the UCI client directly to record its own failure message;
                // expected stays null when no UcpConnectionFailedException is thrown.
                UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("v30")).createUciProxy("4713", "wrong").connect();
            }
            catch (UcpConnectionFailedException e)
            {
                expected = e.getMessage();
            }

            bool loggedIn;
            UccServerConnection connection = LogIn("4713", "wrong", false, "localhost", out loggedIn);

            Assert.False(loggedIn);
            Assert.Equal(UccServerConnectionState.ConnectionStateUciConnectionFailed, connection.ConnectionState());
            // Earlier state events are skipped until the failed one arrives, and each read fails
            // the test after 10 s without an event.
            UccServerConnectionStateEvent failed = Eventually(NextState, s => s.ConnectionState == UccServerConnectionState.ConnectionStateUciConnectionFailed);
            Assert.Equal(UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED, failed.ErrorCode);
            // The back end must pass the UCI client's message on unchanged.
            Assert.Equal(expected, failed.ErrorMessage);
            Assert.False(failed.UciConnected);
        }

        [Fact]
        public void SoftPhoneRegistersTryingTheServerAddressesInTheOrderOfItsCode()
        {
            // The configured UC host comes first when the server offers it, before the server's
            // own order; 192.0.2.10 is not this machine, so its registration times out.
            UccAPI.Properties.Settings.Default.LastSuccessfulSipHostAddress = "";
            bool loggedIn;
            UccServerConnection connection = LogIn("4714", "secret", true, "192.0.2.10", out loggedIn);
            try
            {
                Assert.True(loggedIn);
                // The first Connecting event carries error code 0; the events after it follow in
                // order, so each is taken with NextState alone.
                UccServerConnectionStateEvent state = Eventually(NextState, s => s.SipConnectionState == UccSipConnectionState.SipConnectionStateConnecting);
                Assert.Equal(0, state.ErrorCode);
                state = NextState();
                Assert.Equal(UccSipConnectionState.SipConnectionStateConnecting, state.SipConnectionState);
                Assert.Equal(700, state.ErrorCode);
                Assert.Equal("127.0.0.1", state.ErrorMessage);
                state = NextState();
                Assert.Equal(UccSipConnectionState.SipConnectionStateLoggedIn, state.SipConnectionState);
                Assert.True(state.SipConnected);
                Assert.Equal("127.0.0.1", UccAPI.Properties.Settings.Default.LastSuccessfulSipHostAddress);
                Assert.True(connection.CanAcceptCalls());
            }
            finally
            {
                connection.Logout();
            }
        }

        [Fact]
        public void SoftPhoneOfAnAccountWithoutOneIsRefusedAsUnauthorized()
        {
            bool loggedIn;
            UccServerConnection connection = LogIn("4712", "secret", true, "localhost", out loggedIn);
            try
            {
                Assert.True(loggedIn);
                // The server connection stays logged in while the SIP registration fails, which is
                // why login reported success.
                UccServerConnectionStateEvent state = Eventually(NextState, s => s.SipConnectionState == UccSipConnectionState.SipConnectionStateFailed);
                Assert.Equal(401, state.ErrorCode);
                Assert.Equal(UccServerConnectionState.ConnectionStateLoggedIn, state.ConnectionState);
                Assert.False(connection.CanAcceptCalls());
            }
            finally
            {
                connection.Logout();
            }
        }

        [Fact]
        public void RegisteredCallbacksGetThePhoneClientsEventsThatTheirFilterLetsThrough()
        {
            bool loggedIn;
            UccServerConnection connection = LogIn("4711", "secret", false, "localhost", out loggedIn);
            var ownState = new CallbackChannel();
            var callsOnly = new CallbackChannel();
            try
            {
                Assert.True(loggedIn);
                // Each filter is an enum value passed as an int, and each registration runs inside
                // the scope of its own fake channel so that the connection sees that channel as
                // the current operation context.
                foreach (var registration in new[] { Tuple.Create(ownState, (int)UccEventTypeFilter.UccOwnStateAndSettingsEvents), Tuple.Create(callsOnly, (int)UccEventTypeFilter.UccCallEvents) })
                {
                    using (new OperationContextScope(registration.Item1.Context))
                    {
                        connection.RegisterCallback(registration.Item2);
                        Assert.True(connection.IsCallbackRegistered());
                    }
                }

                // Changing the primary phone should raise a phone selection event, which falls
                // under own state and settings but not under calls.
                connection.PhoneClient.SetPrimaryPhoneId("4711-soft");

                UccEventBase received;
                Assert.True(ownState.Events.TryTake(out received, TimeSpan.FromSeconds(10)));
                Assert.Equal("4711-soft", ((UccPhoneSelectionChangedEvent)received).PrimaryPhoneId);
                // Waits a full second before treating nothing received on the calls-only channel
                // as proof that the filter held the event back.
                Assert.False(callsOnly.Events.TryTake(out received, TimeSpan.FromSeconds(1)));
            }
            finally
            {
                foreach (CallbackChannel channel in new[] { ownState, callsOnly })
                {
                    // Each unregistration runs under the scope its registration used.
                    using (new OperationContextScope(channel.Context))
                    {
                        connection.UnRegisterCallback();
                    }
                }
                connection.Logout();
            }
        }

        [Fact]
        public void TheAccountsLineConfigurationIsDialledWithAndPassedOnAtLogin()
        {
            var connection = new UccServerConnection(5, false, false, "CyterenUcClient", new Version(1, 0));
            // The converter is taken before login; until a line configuration arrives, 2500 is not
            // treated as internal.
            UccPhoneNumberConverter converter = connection.PhoneClient.PhoneNumberConverter;
            Assert.False(converter.IsInternalNumber("2500"));
            var ownState = new CallbackChannel();
            using (new OperationContextScope(ownState.Context))
            {
                // Registered before login so the line configuration event that login produces is
                // not missed.
                connection.RegisterCallback((int)UccEventTypeFilter.UccOwnStateAndSettingsEvents);
            }
            try
            {
                Assert.True(connection.Login(UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("v30")),
                    new UccConnectionSettings { LoginId = "4717", Password = "secret", NetworkHost = "localhost" }));
                IUccSoftPhone softPhone = connection;
                Assert.Equal(new object[] { "0", "41", "44", 4 },
                    new object[] { softPhone.GetPublicAccessPrefix(), softPhone.GetCountryCode(), softPhone.GetAreaCode(), softPhone.GetInternalNumberLength() });
                UccEventBase received;
                // Events are taken and dropped until a line configuration event arrives; on a 10 s
                // timeout, received keeps the last event taken, or null, and the type check below
                // fails.
                while (ownState.Events.TryTake(out received, TimeSpan.FromSeconds(10)) && !(received is UccLineConfigChangedEvent))
                {
                }
                var lineConfig = Assert.IsType<UccLineConfigChangedEvent>(received);
                Assert.True(lineConfig.IsGlobalLineConfig);
                // Each range is written as prefix:start-end federation; the first has an empty
                // prefix.
                Assert.Equal(new[] { ":2000-2999 False", "8:100-999 True" },
                    lineConfig.NumberRanges.Select(r => r.Prefix + ":" + r.StartRange + "-" + r.EndRange + " " + r.IsFederation));
                // 2500 lies in 2000-2999, and 8250 is prefix 8 followed by 250, inside 100-999;
                // both count as internal only once the line configuration is applied.
                Assert.True(converter.IsInternalNumber("2500"));
                Assert.True(converter.IsInternalNumber("8250"));
                Assert.True(converter.IsServiceNumber("1818"));
            }
            finally
            {
                using (new OperationContextScope(ownState.Context))
                {
                    connection.UnRegisterCallback();
                }
                connection.Logout();
            }

            bool loggedIn;
            UccServerConnection withoutLineConfig = LogIn("4713", "secret", false, "localhost", out loggedIn);
            withoutLineConfig.Logout();
            // Account 4713 has no line configuration; these values are read after logout and give
            // 49, 721 and 3 digits.
            Assert.Equal(new object[] { "", "49", "721", 3 }, new object[] { withoutLineConfig.GetPublicAccessPrefix(), withoutLineConfig.GetCountryCode(),
                withoutLineConfig.GetAreaCode(), withoutLineConfig.GetInternalNumberLength() });
        }

        [Fact]
        public void ConverterBuiltWithAnUnknownLanguageCodeStillParsesAndConvertsNumbers()
        {
            // The arguments are an empty public access prefix, area code 721, the code "XX" and an
            // internal number length of 3.
            var converter = new UccPhoneNumberConverter(string.Empty, "721", "XX", 3);
            string number, prefix, withoutPublicAccessPrefix, withoutOwnCountryCode, canonical;
            bool international, longDistance, publicAccessPrefix;
            Assert.Equal(UccParsedNumberFormat.IsMsn, converter.ParsePhoneNumber("12345", UccPhoneNumberSource.IsFromUnknownSource,
                out number, out prefix, out international, out longDistance, out publicAccessPrefix));
            // The leading plus becomes 00 in the first two forms, while the canonical form keeps
            // +331234.
            converter.ConvertPhoneNumber("+331234", UccPhoneNumberSource.IsFromUnknownSource, out withoutPublicAccessPrefix, out withoutOwnCountryCode, out canonical);
            Assert.Equal(new[] { "00331234", "00331234", "+331234" }, new[] { withoutPublicAccessPrefix, withoutOwnCountryCode, canonical });
        }

        [Fact]
        public void WildcardPatternsMatchTheWholeTextAndTheirOtherCharactersLiterally()
        {
            // ? matches exactly one character and * any run, and case is ignored, so a?c* matches
            // ABCdef.
            Assert.True(UccUtils.IsLike("a?c*", "ABCdef"));
            // The pattern must cover the whole text, so ab does not match inside xaby.
            Assert.False(UccUtils.IsLike("ab", "xaby"));
            // A dot is literal, not any character, and parentheses are literal as well.
            Assert.False(UccUtils.IsLike("1.5", "125"));
            Assert.True(UccUtils.IsLike("(0721)*", "(0721) 1234"));
        }

        [Fact]
        public void HeadsetEventsJoinedInOneReadOrSplitOverTwoAreEachHandled()
        {
            // Port 0 lets the system pick a free loopback port, which is passed to the headset
            // wrapper.
            var sdk = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            sdk.Start();
            var headsets = new SennheiserDeviceWrapper();
            try
            {
                headsets.ConnectToSdkPortAsync(((System.Net.IPEndPoint)sdk.LocalEndpoint).Port);
                using (System.Net.Sockets.Socket socket = sdk.AcceptSocket())
                {
                    // The first event is 93 characters long, so cutting at 120 sends it whole with
                    // 27 characters of the second event, ending inside the second's element name;
                    // the rest follows about 300 ms later.
                    string events = "<?xml version=\"1.0\"?><EvtHeadsetConnected><HeadsetPath>p1</HeadsetPath></EvtHeadsetConnected>"
                        + "<?xml version=\"1.0\"?><EvtHeadsetConnected><HeadsetPath>p2</HeadsetPath></EvtHeadsetConnected>";
                    socket.Send(System.Text.Encoding.UTF8.GetBytes(events.Substring(0, 120)));
                    System.Threading.Thread.Sleep(300);
                    socket.Send(System.Text.Encoding.UTF8.GetBytes(events.Substring(120)));
                    Assert.True(Eventually(() => headsets.IsHeadsetConnected, connected => connected));
                    // Only headset p1 disconnects; p2 is still connected, so the state must stay
                    // connected after waiting 500 ms.
                    socket.Send(System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><EvtHeadsetDisconnected><HeadsetPath>p1</HeadsetPath></EvtHeadsetDisconnected>"));
                    System.Threading.Thread.Sleep(500);
                    Assert.True(headsets.IsHeadsetConnected);
                }
            }
            finally
            {
                // The wrapper is disposed before the listener stops.
                headsets.Dispose();
                sdk.Stop();
            }
        }

        [Fact]
        public void SendFaxShowDialogRaisesThePrintToFaxDialogEventUnchanged()
        {
            var connection = new UccServerConnection(5, false, false, "CyterenUcClient", new Version(1, 0));
            object[] raised = null;
            // Records the handler's arguments so they can be compared with those passed to
            // SendFaxShowDialog.
            connection.PrintToFaxDialog += (calledAddress, faxId, textFile, pdfFile, deletePdfAfterSent) =>
                raised = new object[] { calledAddress, faxId, textFile, pdfFile, deletePdfAfterSent };

            ((IUccSoftPhone)connection).SendFaxShowDialog("0301234", "fax-1", "/tmp/fax.txt", "/tmp/fax.pdf", true);

            Assert.Equal(new object[] { "0301234", "fax-1", "/tmp/fax.txt", "/tmp/fax.pdf", true }, raised);
        }

        [Fact]
        public void StartCommandLogsInUnderTheStandInAndStopsInOrder()
        {
            string dir = ProgramRunner.NewTempDir();
            string accounts = Path.Combine(dir, "accounts.xml");
            File.WriteAllText(accounts, "<accounts><account login=\"4711\" password=\"secret\"><phone id=\"4711-desk\"/></account></accounts>");

            // Paths are quoted to allow spaces; UcpServer.exe takes the accounts file, and what
            // follows -- names the back end program it runs.
            var process = ProgramRunner.Start("mono", "\"" + ProgramRunner.BinPath("UcpServer.exe") + "\" \"" + accounts + "\" -- \"" + ProgramRunner.BinPath("UccAPI.exe") + "\"", dir);
            Assert.True(process.WaitForExit(60000));
            Assert.Equal(0, process.ExitCode);

            string log = File.ReadAllText(Path.Combine(dir, "CYTEREN", "UccAPI", "logs", "UccAPI.log"));
            string[] order = { "Login 4711", "Connection state: ConnectionStateLoggedIn", "Hosted at net.pipe://localhost/cyteren/",
                               "RegisterClient: ", "UnregisterClient: ", "Logout", "Connection state: ConnectionStateLoggedOut", "Close host", "Bye" };
            int position = 0;
            // Each search starts where the previous marker was found, so the markers must appear
            // in the log in this order.
            foreach (string line in order)
            {
                int next = log.IndexOf(line, position, StringComparison.Ordinal);
                Assert.True(next >= 0, "not logged after the step before: " + line);
                position = next;
            }
            // Mono's client side cannot open the registry service's session channel; it is logged.
            Assert.Contains("RegisterClient at the registry service failed", log);
        }

        [Fact]
        public void ClientInAnotherProcessCallsTheContractsOverLoopbackTcpAndGetsEventCallbacks()
        {
            string dir = ProgramRunner.NewTempDir();
            string accounts = Path.Combine(dir, "accounts.xml");
            File.WriteAllText(accounts, "<accounts><account login=\"4711\" password=\"secret\"><phone id=\"4711-desk\"/></account></accounts>");
            // The added true argument is passed because the run is later ended by closing the
            // process's standard input.
            var process = ProgramRunner.Start("mono", "\"" + ProgramRunner.BinPath("UcpServer.exe") + "\" \"" + accounts + "\" -- \"" + ProgramRunner.BinPath("UccAPI.exe") + "\"", dir, true);
            try
            {
                string log = Path.Combine(dir, "CYTEREN", "UccAPI", "logs", "UccAPI.log");
                // Polls the log until it exists and holds a net.tcp address; while there is no
                // match, Groups[1].Value is empty and polling goes on.
                string address = Eventually(() => File.Exists(log) ? System.Text.RegularExpressions.Regex.Match(ReadShared(log), @"Hosted at (net\.tcp://\S+)").Groups[1].Value : "",
                    uri => uri.Length > 0);
                Assert.StartsWith("net.tcp://127.0.0.1:", address);

                var binding = new NetTcpBinding();
                var recorder = new EventRecorder();
                // A duplex channel carries the recorder as its callback instance, so events the
                // service sends back reach recorder.Events.
                IUccServerConnection connection = new DuplexChannelFactory<IUccServerConnection>(new InstanceContext(recorder), binding, address).CreateChannel();
                connection.RegisterCallback((int)UccEventTypeFilter.UccCallEvents);
                // The soft phone contract is reached at the same address with a plain channel, so
                // several contracts share one endpoint.
                IUccSoftPhone softPhone = new ChannelFactory<IUccSoftPhone>(binding, address).CreateChannel();
                Assert.Equal(new[] { "4711-desk" }, Eventually(() => softPhone.GetPhoneIds(), ids => ids.Count > 0));
                Assert.Equal(5, softPhone.GetMaxCountArchiveFiles());

                // The call is placed over a third contract; the call events callback must then
                // report a new call carrying the returned call id.
                string callId = new ChannelFactory<IUccCallRequests>(binding, address).CreateChannel().PlaceCallWithPhone("0301234", "4711-desk", null);

                UccEventBase received;
                Assert.True(recorder.Events.TryTake(out received, TimeSpan.FromSeconds(10)), "no event callback");
                Assert.Equal(callId, ((UccNewCallEvent)received).CallEventParams.UciCallId);
            }
            finally
            {
                // Closing standard input is followed by a wait of up to 60 s for the process to
                // exit.
                process.StandardInput.Close();
                Assert.True(process.WaitForExit(60000));
            }
        }

        private static string ReadShared(string path)
        {
            // FileShare.ReadWrite lets the log be read while the running process still holds it
            // open for writing.
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Multiple concurrency without a synchronization context lets callbacks run on WCF's own
        /// threads while the test thread blocks on Events.
        /// </summary>
        [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
        private class EventRecorder : IUccServerConnectionCallback
        {
            public readonly BlockingCollection<UccEventBase> Events = new BlockingCollection<UccEventBase>();

            public void OnUccEvent(UccEventBase uccEvent)
            {
                Events.Add(uccEvent);
            }
        }

        /// <summary>
        /// A session channel as a WCF duplex client would give it: its callback receives OnUccEvent.
        /// </summary>
        private class CallbackChannel : RealProxy, IRemotingTypeInfo
        {
            /// <summary>
            /// Gets every OnUccEvent call made through the proxy, for the test to take out with a
            /// timeout.
            /// </summary>
            public readonly BlockingCollection<UccEventBase> Events = new BlockingCollection<UccEventBase>();
            public readonly OperationContext Context;

            public CallbackChannel() : base(typeof(IContextChannel))
            {
                // The operation context is built on the transparent proxy, so code that takes the
                // callback channel from it gets this proxy.
                Context = new OperationContext((IContextChannel)GetTransparentProxy());
            }

            public string TypeName { get; set; }

            public bool CanCastTo(Type fromType, object o)
            {
                // Allows casts to IContextChannel and its base interfaces, and to the callback
                // contract, so the proxy can be handed out as IUccServerConnectionCallback.
                return fromType.IsAssignableFrom(typeof(IContextChannel)) || fromType == typeof(IUccServerConnectionCallback);
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = null;
                switch (call.MethodName)
                {
                    case "OnUccEvent":
                        Events.Add((UccEventBase)call.Args[0]);
                        break;
                    case "Equals":
                        // Equality means the same proxy, so the connection can tell registered
                        // channels apart and find one again on unregistration.
                        result = ReferenceEquals(call.Args[0], GetTransparentProxy());
                        break;
                    case "GetHashCode":
                        result = GetHashCode();
                        break;
                }
                // Any other method does nothing and returns null; no out arguments are passed
                // back.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
