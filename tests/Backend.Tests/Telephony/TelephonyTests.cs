/*
 * Tests the telephony provider's line and call handling through TapiHost, which records every TAPI
 * event the provider sends. The class fixture TspSettings writes the provider's registry settings
 * before the tests and deletes the key afterwards. Each test opens a line for one user, usually
 * with a RecordingBackEnd attached. It then drives the provider from the back end's side by
 * feeding UccEvents into the line's CyterenConnector, and from TAPI's side through the call
 * manager and the TSPI status functions. Assertions read the recorded events filtered by message
 * type, and read the back end's requests in the order they were made.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Cyteren.Tsp.Telephony;
using Microsoft.Win32;
using UccWrapper.UccRegistryServiceReference;
using UccWrapper.UccServiceReference;
using Xunit;

namespace Backend.Tests.Telephony
{
    /// <summary>
    /// The provider's settings (HKLM\Software\CYTEREN\TSP, a file under Mono) for the tests.
    /// </summary>
    public sealed class TspSettings : IDisposable
    {
        /// <summary>
        /// Line names are built from the prefix, the separator and the user name, and a leading 00
        /// in a number is replaced by +, so 0049301234 is read as +49301234.
        /// </summary>
        public TspSettings()
        {
            using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\CYTEREN\TSP"))
            {
                key.SetValue("LineNamePrefix", "Test Line");
                key.SetValue("LineNameSeparator", "_");
                key.SetValue("RemoveNumberPrefix", "00");
                key.SetValue("PrefixReplacement", "+");
                key.SetValue("CallerIdType", 0, RegistryValueKind.DWord);
            }
        }

        public void Dispose()
        {
            // Passing false means a key that is already missing is not an error.
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"Software\CYTEREN\TSP", false);
        }
    }

    /// <summary>
    /// Marked unsafe because the status tests pass pointers to TAPI structures held on the stack.
    /// </summary>
    public unsafe class TelephonyTests : IClassFixture<TspSettings>
    {
        /// <summary>
        /// Feeds a call-state change to the connector as the back end would send it. The peer
        /// number and caller name are fixed, while asteriskCause, callReason and
        /// busyAndCcbsPossible choose the disconnect mode, as
        /// TheHangupCauseDecidesTheDisconnectMode traces.
        /// </summary>
        private static void Report(CyterenConnector connector, string callId, UccCallState state, bool isCaller,
            int asteriskCause = 0, int callReason = 0, bool busyAndCcbsPossible = false)
        {
            connector.OnUccEvent(new UccCallStateChangedEvent
            {
                CallEventParams = new UccCall
                {
                    UciCallId = callId, CallState = state, IsCaller = isCaller, PeerNumberTapi = "0049301234", CallerName = "Bob",
                    AsteriskCause = asteriskCause, CallReason = callReason, IsBusyAndCcbsPossible = busyAndCcbsPossible,
                },
            });
        }

        /// <summary>The back end's event, read as WCF reads it for the callback.</summary>
        private static UccEventBase AsReceived(UccAPI.UccEventBase uccEvent)
        {
            // Writes the event with the back end's contract type and reads it back as the client's
            // generated type. The test therefore sees only what a callback would receive, so
            // fields such as ForwardType have to match by data contract.
            var stream = new MemoryStream();
            new DataContractSerializer(typeof(UccAPI.UccEventBase)).WriteObject(stream, uccEvent);
            stream.Position = 0;
            return (UccEventBase)new DataContractSerializer(typeof(UccEventBase)).ReadObject(stream);
        }

        private static CallState[] States(TapiHost host)
        {
            // Param1 of each LINE_CALLSTATE event is the new call state, listed in the order the
            // events arrived.
            return host.Events(LINE_MESSAGE.LINE_CALLSTATE).Select(e => (CallState)e.Param1).ToArray();
        }

        /// <summary>
        /// A call the back end reports, connected, with the handle TAPI knows it by.
        /// </summary>
        private static nint ConnectedCall(TapiHost host, CyterenConnector connector, string callId)
        {
            Report(connector, callId, UccCallState.DIALING, true);
            Report(connector, callId, UccCallState.CONNECTED, true);
            // Param1 of the latest LINE_NEWCALL is the provider's handle for the call, and
            // TapiHost wrote TAPI's own handle back through Param2.
            return (nint)host.Events(LINE_MESSAGE.LINE_NEWCALL).Last().Param1;
        }

        [Fact]
        public void RegisteredClientsBecomeLinesAndAClientThatGoesTakesItsLineOutOfService()
        {
            using (var host = new TapiHost())
            {
                // Opening this line registers its client, so the two registrations give two
                // LINE_CREATE events.
                Line alice = host.OpenLine("Alice");
                host.Lines.ClientRegistered(new UccClientInformation { WindowsUserName = "Bob", NamedPipe = "net.pipe://localhost/cyteren/Bob/ucclient" });

                var created = host.Events(LINE_MESSAGE.LINE_CREATE);
                Assert.Equal(2, created.Count);
                // Param1 of each LINE_CREATE is the 0x4711 value that TapiHost sets up before it
                // constructs the manager, and Param2 is the line handle.
                Assert.All(created, e => Assert.Equal(0x4711UL, e.Param1));
                Assert.Same(alice, host.Lines[(nint)created[0].Param2]);
                // With the TspSettings values, the name is the prefix, then the separator, then
                // the lowercased user name.
                Assert.Equal("Test Line_alice", alice.Name);
                Assert.Equal("Test Line_bob", host.Lines[(nint)created[1].Param2].Name);

                var alicesClient = new UccClientInformation { WindowsUserName = "Alice", NamedPipe = "net.pipe://localhost/cyteren/Alice/ucclient" };
                // Unregistering and registering again reuses the existing line. No new LINE_CREATE
                // follows, only LINE_LINEDEVSTATE events for out of service and then in service.
                host.Lines.ClientUnregistered(alicesClient);
                host.Lines.ClientRegistered(alicesClient);

                Assert.Equal(2, host.Events(LINE_MESSAGE.LINE_CREATE).Count);
                Assert.Equal(new[] { (ulong)LINEDEVSTATE.LINEDEVSTATE_OUTOFSERVICE, (ulong)LINEDEVSTATE.LINEDEVSTATE_INSERVICE },
                    host.Events(LINE_MESSAGE.LINE_LINEDEVSTATE).Select(e => e.Param1));
                // An unknown line handle throws a TapiException carrying the error code shown.
                TapiException ex = Assert.Throws<TapiException>(() => host.Lines[99]);
                Assert.Equal(unchecked((int)0x8000002B), ex.ErrorCode);
            }
        }

        [Fact]
        public void AnOutgoingCallIsPlacedAndItsStatesReachTheHost()
        {
            using (var host = new TapiHost())
            {
                var backEnd = new RecordingBackEnd();
                Line line = host.OpenLine("Carol", backEnd);
                CyterenConnector connector = line.Connection;

                nint callHandle = 0;
                // 0x300 is the handle TAPI gives the call, and every LINE_CALLSTATE event for it
                // carries that handle. The leading T is dropped before the request goes to the
                // back end, and the stored called number also has 00 replaced: T0049301234 is sent
                // as 0049301234 and stored as +49301234.
                line.MakeCall((HTAPICALL__*)0x300, 49, "T0049301234", ref callHandle);
                Report(connector, "out-1", UccCallState.RING_BACK, true);
                Report(connector, "out-1", UccCallState.CONNECTED, true);
                // Cause 0 with call reason 486 ends in the BUSY disconnect mode.
                Report(connector, "out-1", UccCallState.HUNG_UP, true, 0, 486);

                Assert.Equal(new[] { "PlaceCall 0049301234" }, backEnd.Requests);
                // MakeCall itself reports Proceeding, and the states the back end reports follow
                // it.
                Assert.Equal(new[] { CallState.Proceeding, CallState.RingBack, CallState.Connected, CallState.Disconnected }, States(host));
                Assert.All(host.Events(LINE_MESSAGE.LINE_CALLSTATE), e => Assert.Equal(0x300, e.HtCall));
                Assert.Equal((ulong)TapiConstants.LINEDISCONNECTMODE_BUSY, host.Events(LINE_MESSAGE.LINE_CALLSTATE).Last().Param2);
                Assert.Equal("+49301234", host.Calls[callHandle].CalledNumber);
            }
        }

        [Fact]
        public void AnIncomingCallIsOfferedWithItsCallerAndAnswered()
        {
            using (var host = new TapiHost())
            {
                var backEnd = new RecordingBackEnd();
                Line line = host.OpenLine("Dave", backEnd);
                CyterenConnector connector = line.Connection;

                // The incoming call is built from the back end's own types and goes through
                // AsReceived, as a callback would deliver it.
                var backEndCall = new UccAPI.UccCall { UciCallId = "in-1", CallState = UccAPI.UccCallState.CallStateIncoming, PeerNumberTapi = "0049891234", CallerName = "Erin" };
                connector.OnUccEvent(AsReceived(new UccAPI.UccNewCallEvent(backEndCall)));

                TapiHost.TapiEvent newCall = host.Events(LINE_MESSAGE.LINE_NEWCALL).Single();
                TapiHost.TapiEvent offering = host.Events(LINE_MESSAGE.LINE_CALLSTATE).Single();
                Assert.Equal(CallState.Offering, (CallState)offering.Param1);
                // TapiHost hands out TAPI handles counting up from 0x700, so the first new call
                // gets 0x701.
                Assert.Equal(0x701, offering.HtCall);
                // The mask tests a single flag bit of the LINE_CALLINFO parameter, whatever other
                // bits are set.
                Assert.Equal(32768UL, host.Events(LINE_MESSAGE.LINE_CALLINFO).Single().Param1 & 32768UL);
                Call call = host.Calls[(nint)newCall.Param1];
                Assert.Equal(CallOrigin.Inbound, call.Origin);
                // The caller number gets the same replacement of 00 by + that outgoing numbers
                // get.
                Assert.Equal("+49891234", call.CallerNumber);
                Assert.Equal("Erin", call.CallerName);

                // The answer reaches the back end as AcceptCall with the back end's call id, not
                // with TAPI's handle.
                host.Calls.AnswerCall((nint)newCall.Param1);
                Assert.Equal(new[] { "AcceptCall in-1" }, backEnd.Requests);
            }
        }

        [Fact]
        public void ATransferredCallsForwardTypeIsRead()
        {
            using (var host = new TapiHost())
            {
                Line line = host.OpenLine("Ivy", new RecordingBackEnd());
                // ForwardType is set on the back end's call type and has to come through the
                // serializer round trip in AsReceived.
                var backEndCall = new UccAPI.UccCall { UciCallId = "tr-1", CallState = UccAPI.UccCallState.CallStateIncoming, PeerNumberTapi = "0049891234",
                    ForwardType = UccAPI.UccForwardType.TRANSFER };
                line.Connection.OnUccEvent(AsReceived(new UccAPI.UccNewCallEvent(backEndCall)));

                Assert.Equal(UccForwardType.TRANSFER, host.Calls[(nint)host.Events(LINE_MESSAGE.LINE_NEWCALL).Single().Param1].ForwardType);
            }
        }

        [Fact]
        public void CallControlRequestsReachTheBackEnd()
        {
            using (var host = new TapiHost())
            {
                var backEnd = new RecordingBackEnd();
                Line line = host.OpenLine("Frank", backEnd);
                CyterenConnector connector = line.Connection;
                // Two calls are connected so that TransferCall has an active call and a held one.
                // Every request is recorded with the back end's id, in the order the calls below
                // make them.
                nint first = ConnectedCall(host, connector, "c1");

                host.Calls.HoldCall(first);
                // The held state is reported between HoldCall and ResumeCall, as the back end
                // would report it.
                Report(connector, "c1", UccCallState.HELD, true);
                host.Calls.ResumeCall(first);
                nint second = ConnectedCall(host, connector, "c2");
                host.Calls.TransferCall(second, first);
                host.Calls.ForwardCall(second, "0815");
                host.Calls.GenerateDigits(second, 7, "12#");
                host.Calls.DropCall(second);

                Assert.Equal(new[] { "Hold c1", "Resume c1", "Transfer c2 c1", "Forward c2 0815", "PlayDtmf c2 12#", "HangupCall c2" }, backEnd.Requests);
            }
        }

        [Fact]
        public void RequestsOnUnknownCallsOrWithoutServiceEndInTapiErrors()
        {
            using (var host = new TapiHost())
            {
                var backEnd = new RecordingBackEnd();
                Line line = host.OpenLine("Grace", backEnd);
                CyterenConnector connector = line.Connection;
                nint call = ConnectedCall(host, connector, "g1");

                // An unknown call handle gives the same error code whether the request throws it,
                // as HoldCall does, or returns it, as the status function does.
                Assert.Equal(unchecked((int)0x80000018), Assert.Throws<TapiException>(() => host.Calls.HoldCall((IntPtr)12345)).ErrorCode);
                // dwTotalSize tells the status function how much of the structure it may fill.
                linecallstatus_tag status = new linecallstatus_tag { dwTotalSize = 56 };
                Assert.Equal(unchecked((int)0x80000018), host.LineGetCallStatus(12345, &status));

                // A number ending in ; is refused as NumberNotFound with InvalidAddress as the
                // inner cause. It never reaches the back end, which the request list checked below
                // confirms.
                TapiException refused = Assert.Throws<TapiException>(() => { nint h = 0; line.MakeCall(null, 49, "0301234;", ref h); });
                Assert.Equal(TapiException.Result.NumberNotFound, refused.ErrorCode);
                Assert.Equal(TapiException.Result.InvalidAddress, ((TapiException)refused.InnerException).ErrorCode);
                // When the back end answers PlaceCall without a call id, MakeCall also ends in
                // NumberNotFound; this is the only request that gets recorded.
                backEnd.NextCallId = null;
                Assert.Equal(TapiException.Result.NumberNotFound, Assert.Throws<TapiException>(() => { nint h = 0; line.MakeCall(null, 49, "0301234", ref h); }).ErrorCode);

                // The UC Client logs out: calls are reset, and requests end in errors without reaching it.
                connector.OnUccEvent(new UccServerConnectionStateEvent { ConnectionState = UccServerConnectionState.ConnectionStateLoggedOut });
                // After logout, GenerateDigits returns OperationUnavailable as its result, while
                // MakeCall throws OperationUnknown.
                Assert.Equal(TapiException.Result.OperationUnavailable, host.Calls.GenerateDigits(call, 1, "5"));
                Assert.Equal(TapiException.Result.OperationUnknown, Assert.Throws<TapiException>(() => { nint h = 0; line.MakeCall(null, 49, "0301234", ref h); }).ErrorCode);
                Assert.Equal(new[] { "PlaceCall 0301234" }, backEnd.Requests);
                // The reset's Idle state may arrive after OnUccEvent returns, so the test polls
                // for it up to 50 times, 100 ms apart.
                for (int i = 0; i < 50 && States(host).Last() != CallState.Idle; i++)
                {
                    Thread.Sleep(100);
                }
                Assert.Equal(new[] { CallState.Proceeding, CallState.Connected, CallState.Disconnected, CallState.Idle }, States(host));
                // The third state event, Disconnected, carries the CANCELLED mode from the logout
                // reset.
                Assert.Equal((ulong)LINEDISCONNECTMODE.LINEDISCONNECTMODE_CANCELLED, host.Events(LINE_MESSAGE.LINE_CALLSTATE)[2].Param2);
            }
        }

        [Fact]
        public void AClientThatCantBeReachedLeavesTheLineUnconnected()
        {
            using (var host = new TapiHost())
            {
                // Under Mono the connector's session can't be opened over the client's pipe.
                Line line = host.OpenLine("Heidi");

                // No back end is attached and the pipe can't be opened, so Connection stays null
                // and MakeCall throws with a not-connected message.
                Assert.Null(line.Connection);
                TapiException ex = Assert.Throws<TapiException>(() => { nint h = 0; line.MakeCall(null, 49, "0301234", ref h); });
                Assert.Equal(TapiException.Result.OperationUnknown, ex.ErrorCode);
                Assert.Contains("not connected to UC Client", ex.Message);
            }
        }

        [Fact]
        public void TheHangupCauseDecidesTheDisconnectMode()
        {
            using (var host = new TapiHost())
            {
                Line line = host.OpenLine("Ivan", new RecordingBackEnd());
                CyterenConnector connector = line.Connection;

                ConnectedCall(host, connector, "h1");
                // Worked cases: cause 16 with reason 486 gives NORMAL, so the cause outranks the
                // reason that gave BUSY in the outgoing test. Cause 20 gives UNREACHABLE, and
                // neither a cause nor a reason gives NORMAL. Reason 486 with busy-and-CCBS gives
                // no Disconnected state at all and ends in Busy.
                Report(connector, "h1", UccCallState.HUNG_UP, true, 16, 486);
                ConnectedCall(host, connector, "h2");
                Report(connector, "h2", UccCallState.HUNG_UP, true, 20, 0);
                ConnectedCall(host, connector, "h3");
                Report(connector, "h3", UccCallState.HUNG_UP, true, 0, 0);
                ConnectedCall(host, connector, "h4");
                Report(connector, "h4", UccCallState.HUNG_UP, true, 0, 486, true);

                var ends = host.Events(LINE_MESSAGE.LINE_CALLSTATE).Where(e => (CallState)e.Param1 == CallState.Disconnected).Select(e => e.Param2).ToArray();
                Assert.Equal(new ulong[] { (ulong)LINEDISCONNECTMODE.LINEDISCONNECTMODE_NORMAL, TapiConstants.LINEDISCONNECTMODE_UNREACHABLE, (ulong)LINEDISCONNECTMODE.LINEDISCONNECTMODE_NORMAL }, ends);
                Assert.Equal(CallState.Busy, States(host).Last());
            }
        }

        [Fact]
        public void TheStatusStructuresAreFilledFromTheLineAndItsCalls()
        {
            using (var host = new TapiHost())
            {
                Line line = host.OpenLine("Judy", new RecordingBackEnd());
                CyterenConnector connector = line.Connection;
                nint held = ConnectedCall(host, connector, "s1");
                Report(connector, "s1", UccCallState.HELD, true);
                nint active = ConnectedCall(host, connector, "s2");
                // The line's handle is passed as the driver line handle that the TSPI status
                // functions take.
                HDRVLINE__* hdLine = (HDRVLINE__*)line.Handle;

                linedevstatus_tag devStatus = new linedevstatus_tag { dwTotalSize = 88 };
                // The one connected call and the one held call are counted separately.
                Assert.Equal(0, Module1.LineGetLineDevStatus(host.Manager, hdLine, &devStatus));
                Assert.Equal(1u, devStatus.dwNumActiveCalls);
                Assert.Equal(1u, devStatus.dwNumOnHoldCalls);
                Assert.Equal(0u, devStatus.dwNumOnHoldPendCalls);
                Assert.Equal(5u, devStatus.dwDevStatusFlags);
                linedevstatus_tag small = new linedevstatus_tag { dwTotalSize = 20 };
                // A dwTotalSize of 20 is too small, so the function returns an error code and
                // reports the 88 bytes it needs in dwNeededSize.
                Assert.Equal(unchecked((int)0x80000049), Module1.LineGetLineDevStatus(host.Manager, hdLine, &small));
                Assert.Equal(88u, small.dwNeededSize);

                lineaddressstatus_tag addressStatus = new lineaddressstatus_tag { dwTotalSize = 64 };
                Assert.Equal(0, Module1.LineGetAddressStatus(host.Manager, hdLine, 0, &addressStatus));
                Assert.Equal(1u, addressStatus.dwNumActiveCalls);
                Assert.Equal(1u, addressStatus.dwNumOnHoldCalls);
                Assert.Equal(0u, addressStatus.dwNumOnHoldPendCalls);

                linecallstatus_tag callStatus = new linecallstatus_tag { dwTotalSize = 56 };
                Assert.Equal(0, host.LineGetCallStatus(active, &callStatus));
                // The connected call and the held call are each read back with their own state and
                // their own feature flags.
                Assert.Equal((uint)CallState.Connected, callStatus.dwCallState);
                Assert.Equal(67111592u, callStatus.dwCallFeatures);
                Assert.Equal(0, host.LineGetCallStatus(held, &callStatus));
                Assert.Equal((uint)CallState.OnHold, callStatus.dwCallState);
                Assert.Equal(201326752u, callStatus.dwCallFeatures);

                // A call whose id changes is counted once under its new id.
                connector.OnUccEvent(new UccCallIdChangedEvent { OldCallId = "s2", NewCallId = "s2-new" });
                Assert.Equal(0, Module1.LineGetLineDevStatus(host.Manager, hdLine, &devStatus));
                Assert.Equal(1u, devStatus.dwNumActiveCalls);
            }
        }
    }
}
