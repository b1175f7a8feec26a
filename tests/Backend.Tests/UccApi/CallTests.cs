/*
 * Runs a UccServerConnection against the UC server of the shared fixture and checks that requests
 * through its call, call-list, soft-phone, redirect and function-key contracts come back as queued
 * events and changed lists. BackEndSession sends every event of UccEventQueue into one blocking
 * collection, and tests wait on it with Next or NextState, which drop non-matching events until
 * one fits or 10 s pass. Each login is recorded so that Dispose logs every connection out when
 * xUnit disposes the test class. The CallTests constructor empties each account's call list and
 * redirect settings, so each test starts from empty server lists. Eventually, from the static
 * import of BackEndTests, is given a getter and a condition wherever a result is read back rather
 * than awaited as an event.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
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
    /// A test's back ends against the UC-server stand-in of the fixture, logged out at its end,
    /// and the events they enqueue.
    /// </summary>
    public abstract class BackEndSession : IDisposable
    {
        /// <summary>
        /// Number dialed as the outside party. The redial check compares only its digits after the
        /// first, so with "0301234" the dialed number must end in "301234".
        /// </summary>
        protected const string Outside = "0301234";

        protected readonly UcpServerFixture fixture;
        /// <summary>
        /// Filled by the queue handler and drained by Next. Next discards every event it passes
        /// over, so a test must wait for events in the order they arrive.
        /// </summary>
        private readonly BlockingCollection<UccEventBase> events = new BlockingCollection<UccEventBase>();
        /// <summary>
        /// Each connection is added here before its login is asserted, so Dispose also logs out a
        /// connection whose login failed.
        /// </summary>
        private readonly List<UccServerConnection> connections = new List<UccServerConnection>();

        protected BackEndSession(UcpServerFixture fixture)
        {
            this.fixture = fixture;
            // The handler is set after Initialize and assigned through the type, so events go only
            // to the collection of the most recently built session.
            UccEventQueue.Initialize();
            UccEventQueue.m_uccEventHandler = events.Add;
        }

        public void Dispose()
        {
            // Connections are logged out in login order; xUnit calls Dispose after each test
            // because the class implements IDisposable.
            foreach (UccServerConnection connection in connections)
            {
                connection.Logout();
            }
        }

        protected UccServerConnection LogIn(string loginId, bool useSoftPhone = false, string properties = "v30")
        {
            var connection = new UccServerConnection(5, false, false, "CyterenUcClient", new Version(1, 0));
            connections.Add(connection);
            // Every account logs in with password "secret" against localhost. useSoftPhone is
            // passed through for tests that need a registered soft phone.
            var settings = new UccConnectionSettings { LoginId = loginId, Password = "secret", UseSoftPhone = useSoftPhone, NetworkHost = "localhost" };
            // The proxy factory reads the properties file the fixture supplies for the given
            // protocol name, "v30" by default. A refused login fails the test here.
            Assert.True(connection.Login(UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile(properties)), settings));
            return connection;
        }

        /// <summary>
        /// The next event of the type that matches, within 10 s; the events before it are dropped.
        /// </summary>
        protected T Next<T>(Func<T, bool> match) where T : UccEventBase
        {
            // The deadline is fixed once, so the 10 s cover the whole search rather than each
            // single wait.
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            UccEventBase uccEvent;
            // Each wait uses only the time still left. Math.Max holds the timeout at zero once the
            // deadline has passed, because TryTake rejects negative timeouts other than -1 ms. A
            // false result ends the loop and leads to the throw below.
            while (events.TryTake(out uccEvent, TimeSpan.FromTicks(Math.Max(0, (end - DateTime.UtcNow).Ticks))))
            {
                // An event of another type, or one that fails the match, is dropped for good, so
                // no later wait can see it.
                if (uccEvent is T && match((T)uccEvent))
                {
                    return (T)uccEvent;
                }
            }
            // XunitException fails the test with the awaited type named, for example "no
            // UccCallRemovedEvent within 10 s".
            throw new Xunit.Sdk.XunitException("no " + typeof(T).Name + " within 10 s");
        }

        protected UccCall NextState(string callId, UccCallState state)
        {
            // Returns the call data carried by the matching state event, so callers can read
            // fields such as the conference room or the called number as they were at that moment.
            return Next<UccCallStateChangedEvent>(e => e.CallEventParams.UciCallId == callId && e.CallEventParams.CallState == state).CallEventParams;
        }

        protected string PlaceConnectedCall(IUccCallRequests calls, string number, string phoneId = "4711-desk")
        {
            string callId = calls.PlaceCallWithPhone(number, phoneId, null);
            Assert.False(string.IsNullOrEmpty(callId));
            // Waiting for Connected also discards this call's earlier state events and any other
            // events queued before it.
            NextState(callId, UccCallState.CallStateConnected);
            return callId;
        }
    }

    /// <summary>
    /// Calls, call list, redirect settings, function keys and callbacks on busy through the
    /// contracts that UccServerConnection serves, against the UC-server stand-in of the fixture.
    /// </summary>
    [Collection("UcpServer")]
    public class CallTests : BackEndSession
    {
        public CallTests(UcpServerFixture fixture) : base(fixture)
        {
            // xUnit builds a new instance for each test, so this runs before every test. Locking
            // each account keeps the clears from overlapping other code that locks the same
            // account.
            foreach (UcpServer.Account account in fixture.Accounts.Values)
            {
                lock (account)
                {
                    account.CallListEntries.Clear();
                    account.RedirectSettings.Clear();
                }
            }
        }

        [Fact]
        public void PlacedCallRunsThroughItsStatesAndEndsInTheCallList()
        {
            UccServerConnection connection = LogIn("4711");
            IUccSoftPhone softPhone = connection;

            string callId = softPhone.PlaceCallEx(Outside, UccPhoneNumberSource.IsUserInput);

            // The first event for the new call must be a UccNewCallEvent in the Outgoing state,
            // followed by Ringback and then Connected.
            Assert.Equal(UccCallState.CallStateOutgoing, Next<UccNewCallEvent>(e => e.CallEventParams.UciCallId == callId).CallEventParams.CallState);
            NextState(callId, UccCallState.CallStateRingback);
            NextState(callId, UccCallState.CallStateConnected);
            Assert.Equal(UccCallState.CallStateConnected, softPhone.GetActiveCalls().Single(c => c.UciCallId == callId).CallState);
            string dialed = softPhone.GetRedialList().First().PhoneNumber;
            // Any stored number ending in "301234" passes, so the stored form may differ from the
            // dialed one in its leading digit.
            Assert.EndsWith(Outside.Substring(1), dialed);

            connection.HangupCall(callId);

            Next<UccCallRemovedEvent>(e => e.CallId == callId);
            Assert.Empty(softPhone.GetActiveCalls());
            // The call list is polled because no event is awaited for it. Single then needs
            // exactly one entry, which the constructor's clearing allows.
            UccCallListEntry entry = Eventually(() => softPhone.GetCachedCallListEx(UccCdrCallDirection.CdrDirectionBoth, UccCdrCallResult.CdrResultBoth, "", 1, 0, false),
                l => l.Count > 0).Single();
            Assert.Equal(dialed, entry.CalledNumber);
            Assert.Equal(UccCdrCallDirection.CdrOutbound, entry.CallDirection);
        }

        [Fact]
        public void CallControlChangesComeBackAsEventsAndShowInTheActiveCalls()
        {
            UccServerConnection connection = LogIn("4711");
            IUccCallRequests calls = connection;
            string first = PlaceConnectedCall(calls, Outside);

            calls.Hold(first);
            NextState(first, UccCallState.CallStateParked);
            calls.Resume(first, "4711-desk");
            NextState(first, UccCallState.CallStateConnected);
            calls.PlayDtmf(first, "12#");
            // PlayDtmf raises no event checked here. Monitor is checked by waiting for a state
            // event that marks this user as record owner and then asserting that the call is
            // recorded.
            calls.Monitor(first);
            Assert.True(Next<UccCallStateChangedEvent>(e => e.CallEventParams.UciCallId == first && e.CallEventParams.IsRecordOwner).CallEventParams.IsRecorded);

            // A consultation call parks the first call and enters Consult with IsConsultationCall
            // set.
            string consulted = calls.PlaceConsultationCallWithPhone("0309999", "4711-desk", null, first);
            NextState(first, UccCallState.CallStateParked);
            Assert.True(NextState(consulted, UccCallState.CallStateConsult).IsConsultationCall);
            calls.TransferConsultationCall(consulted);
            // Transfer removes both calls. The consulted call's removal must arrive first, since
            // waiting for it drops any earlier removal of the first call.
            Next<UccCallRemovedEvent>(e => e.CallId == consulted);
            Next<UccCallRemovedEvent>(e => e.CallId == first);

            string one = PlaceConnectedCall(calls, Outside);
            calls.Hold(one);
            NextState(one, UccCallState.CallStateParked);
            string two = PlaceConnectedCall(calls, "0305555");
            // Conferencing the held and the active call moves both into ConferenceActive with the
            // same non-empty room id.
            calls.Conference(new List<string> { one, two }, "4711-desk");
            string room = NextState(one, UccCallState.CallStateConferenceActive).ConferenceRoomId;
            Assert.False(string.IsNullOrEmpty(room));
            Assert.Equal(room, NextState(two, UccCallState.CallStateConferenceActive).ConferenceRoomId);
            Assert.All(connection.GetActiveCalls(), c => Assert.Equal(UccCallState.CallStateConferenceActive, c.CallState));

            // ParkAndOrbit with orbit "70" is checked only by the call reaching Parked.
            calls.ParkAndOrbit(two, "70", "4711-desk");
            NextState(two, UccCallState.CallStateParked);
        }

        [Fact]
        public void TransferJoinsTheActiveCallWithTheHeldOneAndSwitchPhoneKeepsTheCall()
        {
            UccServerConnection connection = LogIn("4711");
            IUccCallRequests calls = connection;
            string held = PlaceConnectedCall(calls, Outside);
            calls.Hold(held);
            NextState(held, UccCallState.CallStateParked);
            string active = PlaceConnectedCall(calls, "0305555");
            // SwitchPhone keeps the call, which shows as a fresh Connected event for it.
            calls.SwitchPhone(active);
            NextState(active, UccCallState.CallStateConnected);

            calls.Transfer(active, held);

            // The test waits for one removal of either call and then polls until no call is
            // active.
            Next<UccCallRemovedEvent>(e => e.CallId == active || e.CallId == held);
            Assert.Empty(Eventually(() => connection.GetActiveCalls(), l => l.Count == 0));
        }

        [Fact]
        public void RequestForAnUnknownCallEndsInTheCodesOwnCleanUp()
        {
            UccServerConnection connection = LogIn("4711");

            // The call id is not known to the server. The test expects a UccCallRemovedEvent for
            // that exact id and an empty active list afterwards.
            connection.GrabVoicemailBoxCallerWithPhone("no-such-call", "4711-desk");

            Next<UccCallRemovedEvent>(e => e.CallId == "no-such-call");
            Assert.Empty(connection.GetActiveCalls());
        }

        [Fact]
        public void IncomingCallRingsOnTheSoftPhoneAndAcceptCallConnectsIt()
        {
            UccServerConnection callee = LogIn("4711", true);
            // The soft phone must be able to accept calls before a call is placed to it.
            Assert.True(Eventually(() => callee.CanAcceptCalls(), registered => registered));
            // The caller is a raw v30 UCI proxy logged in as 4712. It is disconnected in finally
            // whatever the outcome.
            UciProxy caller = UciProxyFactory.createFromPropertiesFile(fixture.PropertiesFile("v30")).createUciProxy("4712", "secret");
            caller.connect();
            try
            {
                var callerRequests = (UCR.UciCallRequests)caller.getRequests(typeof(UCR.UciCallRequests));
                // Calls the callee's soft phone "4711-soft" from "4712-desk".
                callerRequests.placeCallWithPhone("4711-soft", "4712-desk", null);

                // The incoming call is told apart from other new calls by IsCaller being false.
                // Its caller number must be the bare "4712".
                UccCall incoming = Next<UccNewCallEvent>(e => !e.CallEventParams.IsCaller).CallEventParams;
                Assert.Equal("4712", incoming.CallerNumber);
                Next<UccCallStateChangedEvent>(e => e.CallEventParams.UciCallId == incoming.UciCallId && e.CallEventParams.IsRingingOnLocalSipPhone);

                callee.AcceptCall(incoming.UciCallId);

                NextState(incoming.UciCallId, UccCallState.CallStateConnected);
                callee.HangupCall(incoming.UciCallId);
                Next<UccCallRemovedEvent>(e => e.CallId == incoming.UciCallId);

                // The second call goes to "4711" with no phone id. Forwarding it removes it from
                // the callee, while the caller's call, polled through getCallState, must become
                // CONNECTED.
                string forwarded = callerRequests.placeCallWithPhone("4711", "4712-desk", null);
                UccCall second = Next<UccNewCallEvent>(e => !e.CallEventParams.IsCaller).CallEventParams;
                callee.Forward(second.UciCallId, Outside);
                Next<UccCallRemovedEvent>(e => e.CallId == second.UciCallId);
                Assert.Equal(UCV.CallState.CONNECTED, Eventually(() => callerRequests.getCallState(forwarded).getState(), state => state == UCV.CallState.CONNECTED));
                callerRequests.hangupCall(forwarded);
            }
            finally
            {
                caller.disconnect();
            }
        }

        [Fact]
        public void CallListIsFilteredDeletedAndCalledBack()
        {
            UccServerConnection connection = LogIn("4711");
            IUccCallListRequests callList = connection;
            // Outside is dialed twice, so the list holds two entries with the same number followed
            // by "0305555".
            foreach (string number in new[] { Outside, Outside, "0305555" })
            {
                string callId = PlaceConnectedCall(connection, number);
                connection.HangupCall(callId);
                Next<UccCallRemovedEvent>(e => e.CallId == callId);
            }
            // The first time given is a minute ahead and the second an hour back. Only answered
            // calls are read, sorted by ascending start time, which makes the order match the
            // dialing order.
            Func<UccCdrCallDirection, List<UccCallListEntry>> read = direction => callList.GetCallList(DateTime.Now.AddMinutes(1), DateTime.Now.AddHours(-1), direction,
                UccCdrCallResult.CdrAnswered, "", UccCallListEntryProperties.CdrStartTime, UccOrderDirection.OrderAscending, 0, 0);

            List<UccCallListEntry> outbound = read(UccCdrCallDirection.CdrOutbound);
            Assert.Equal(new[] { Outside, Outside, "0305555" }, outbound.Select(e => e.CalledNumber));
            Assert.Empty(read(UccCdrCallDirection.CdrInbound));
            // The cached list is read with two different argument sets; each read must yield
            // exactly two entries.
            Assert.Equal(2, Eventually(() => connection.GetCachedCallListEx(UccCdrCallDirection.CdrDirectionBoth, UccCdrCallResult.CdrResultBoth, "", 1, 0, true),
                l => l.Count == 2).Count);
            Assert.Equal(2, connection.GetCachedCallListEx(UccCdrCallDirection.CdrDirectionBoth, UccCdrCallResult.CdrResultBoth, "", 1, 2, false).Count);

            // outbound[2] is the "0305555" entry, so the callback must connect to that number.
            string callback = callList.PlaceCallbackCallWithPhone(outbound[2].Id, "4711-desk", null);
            Assert.Equal("0305555", NextState(callback, UccCallState.CallStateConnected).CalledNumber);

            // One Outside entry is deleted singly and one through the list overload, which leaves
            // only "0305555" in the outbound list.
            callList.DeleteCallListEntry(outbound[0].Id);
            callList.DeleteCallListEntries(new List<string> { outbound[1].Id });
            Assert.Equal(new[] { "0305555" }, read(UccCdrCallDirection.CdrOutbound).Select(e => e.CalledNumber));
        }

        [Fact]
        public void AMonitoredCallIsListedWithItsDuration()
        {
            UccServerConnection connection = LogIn("4711");
            string callId = PlaceConnectedCall(connection, Outside);
            connection.Monitor(callId);
            // Sleeping 1.1 s while the call is monitored gives it more than a second, so the
            // listed duration must lie between 1 and 10 s.
            System.Threading.Thread.Sleep(1100);
            connection.HangupCall(callId);
            Next<UccCallRemovedEvent>(e => e.CallId == callId);

            // The list is sorted by ascending monitor start, so Last picks the newest entry.
            UccMonitorListEntry entry = ((IUccMonitorListRequests)connection).GetMonitorList(DateTime.Now.AddMinutes(1), DateTime.Now.AddHours(-1),
                UccMonitorListEntryProperties.Monitortimestart, UccOrderDirection.OrderAscending, 0, 0).Last();
            Assert.InRange(entry.Duration, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(10));
        }

        [Fact]
        public void RedirectSettingRoundTripsAndTheKeyWatchingTheAccountFollows()
        {
            var stored = new UCT.RedirectSetting();
            stored.setType(UCV.RedirectSettingType.ALWAYS);
            stored.setCalledNumber("4711");
            stored.setDestinationType(UCV.RedirectSettingDestinationType.VOICEMAIL);
            // The ALWAYS voicemail setting is stored on account 4711 before alice logs in, so her
            // cached settings start with it.
            fixture.Accounts["4711"].RedirectSettings.Add(stored);
            UccServerConnection alice = LogIn("4711");
            UccServerConnection bob = LogIn("4712");
            // Bob's single function key reflects alice's account, as the settings read through it
            // below show. Its RedirectAlways starts false.
            UccFunctionKey key = Eventually(() => bob.GetFunctionKeys(), keys => keys.Count > 0).Single();
            UccRedirectSetting setting = Eventually(() => alice.GetCachedRedirectSettings(), l => l.Count > 0).Single();
            Assert.False(key.UserState.RedirectAlways);

            setting.DestinationType = UccRedirectSettingDestinationType.Phonenumber;
            setting.Destination = Outside;
            setting.IsEnabled = true;
            // After the save, the phone-number destination must show in a direct query, in alice's
            // cache and in the settings of bob's key. A key-state event with RedirectAlways set
            // must then follow.
            alice.SetRedirectSetting(setting);

            Assert.Equal(Outside, alice.GetRedirectSettings(UccRedirectSettingType.Always, "", UccRedirectSettingsProperties.Type, true).Single().Destination);
            Assert.Equal(Outside, Eventually(() => alice.GetCachedRedirectSettings(), l => l.Count > 0).Single().Destination);
            Assert.Equal(Outside, Eventually(() => bob.GetRedirectionSettingsForKey(key.Id), l => l.Count > 0).Single().Destination);
            Next<UccFunctionKeyStateEvent>(e => e.FunctionKey.Id == key.Id && e.FunctionKey.UserState.RedirectAlways);
        }

        [Fact]
        public void FunctionKeysAreLoadedSearchedPressedAndShowTheWatchedAccount()
        {
            UccServerConnection alice = LogIn("4711");
            // Waits for the key-list event that carries exactly two keys, named Bob and Hotline.
            List<UccFunctionKey> keys = Next<UccFunctionKeysChangedEvent>(e => e.FunctionKeys.Count == 2).FunctionKeys;
            Assert.Equal(new[] { "Bob", "Hotline" }, keys.Select(k => k.Name));

            // Each search takes a search id. The sync searches return their result directly, while
            // the async search is matched in its event by id "s3".
            Assert.Equal("4712", alice.SearchFunctionKeys("bob", "s1").FunctionKeys.Single().InternalPhone);
            Assert.Empty(alice.SearchFunctionKeysByEmail("bob@uc.test", "s2").FunctionKeys);
            alice.SearchFunctionKeysByJabberIdAsync("bob@uc.test", "s3");
            UccFunctionKeySearchResult found = Next<UccSearchFunctionKeyAsyncEvent>(e => e.SearchResult.SearchId == "s3").SearchResult;
            Assert.Equal("Bob Jones", found.FunctionKeys.Single().Name);

            Assert.Equal("bob@mail.test", alice.GetContactInfoForKey("k2").Email);
            // Pressing "k3" must start an outgoing call whose called number is "0800123".
            alice.PressKey("k3", "4711-desk");
            Assert.Equal("0800123", Next<UccNewCallEvent>(e => e.CallEventParams.IsCaller).CallEventParams.CalledNumber);
            alice.GetCallInfoForKeyAsync("k2");
            // The async call info for "k2" arrives as an event and must hold no calls.
            Assert.Empty(Next<UccGetCallInfoForKeyAsyncEvent>(e => e.FunctionKeyId == "k2").CallInfos);
        }

        [Fact]
        public void LineConfigurationGettersAndCallbackOnBusy()
        {
            UccServerConnection alice = LogIn("4711");
            IUccSoftPhone softPhone = alice;
            // For "0", "30", "DE" and 4, the getters must return "0", "49", "30" and 4, so the
            // country code comes back as "49".
            alice.PhoneClient.SetDialParameters("0", "30", "DE", 4);
            Assert.Equal(new object[] { "0", "49", "30", 4 },
                new object[] { softPhone.GetPublicAccessPrefix(), softPhone.GetCountryCode(), softPhone.GetAreaCode(), softPhone.GetInternalNumberLength() });

            UccServerConnection bob = LogIn("4712");
            // Bob is kept on a connected call so that alice's call to 4712 finds him busy, which
            // must show as IsBusyAndCcbsPossible.
            string bobsCall = PlaceConnectedCall(bob, Outside, "4712-desk");
            string busy = alice.PlaceCallWithPhone("4712", "4711-desk", null);
            Assert.True(Next<UccCallStateChangedEvent>(e => e.CallEventParams.UciCallId == busy && e.CallEventParams.IsBusyAndCcbsPossible).CallEventParams.IsBusyAndCcbsPossible);

            // CCBS must return true and move the call to the CCBS state. Removing it must then
            // raise a removal event.
            Assert.True(alice.CCBS(busy));
            NextState(busy, UccCallState.CallStateCCBS);
            alice.RemoveAvailableCcbs(busy);
            Next<UccCallRemovedEvent>(e => e.CallId == busy);
            bob.HangupCall(bobsCall);
        }
    }
}
