// Stand-in for Windows TAPI, the host that loads the telephony provider (see the README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Cyteren.Tsp.Telephony;
using UccWrapper.UccRegistryServiceReference;
using UccWrapper.UccServiceReference;

namespace Backend.Tests.Telephony
{
    /// <summary>
    /// The host's part of the provider, as TAPI's service does it through the TSPI exports: it
    /// builds the telephony manager, opens a user's line with an event procedure of its own that
    /// records the TAPI events it gets (and hands TAPI's handle back for LINE_NEWCALL), and reads
    /// the status through the TSPI bodies.
    /// </summary>
    internal sealed unsafe class TapiHost : IDisposable
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void LineEventProc(IntPtr htLine, IntPtr htCall, uint msg, UIntPtr param1, UIntPtr param2, UIntPtr param3);

        internal struct TapiEvent
        {
            public long HtCall;
            public uint Msg;
            public ulong Param1;
            public ulong Param2;
        }

        private readonly LineEventProc eventProc;
        private readonly LineEventProc lineCreateProc;
        private readonly List<TapiEvent> events = new List<TapiEvent>();
        private int tapiCallHandles = 0x700;
        public readonly TelephonyManager* Manager;

        public TapiHost()
        {
            eventProc = OnLineEvent;
            lineCreateProc = OnLineEvent;
            Module1.en = Marshal.GetFunctionPointerForDelegate(lineCreateProc);
            Module1.em = (IntPtr)0x4711;
            Manager = (TelephonyManager*)Marshal.AllocHGlobal(sizeof(TelephonyManager));
            Module1.InitLoggerRoot(&Manager->m_Logger);
            Module1.InitLineManagerRoot(&Manager->m_LineManager);
            Module1.InitCallManagerRoot(&Manager->m_CallManager);
            Module1.ConstructTelephonyManager(Manager);
        }

        public LineManager Lines => Module1.GetLineManager(&Manager->m_LineManager);

        public CallManager Calls => Module1.GetCallManager(&Manager->m_CallManager);

        private void OnLineEvent(IntPtr htLine, IntPtr htCall, uint msg, UIntPtr param1, UIntPtr param2, UIntPtr param3)
        {
            if (msg == (uint)LINE_MESSAGE.LINE_NEWCALL)
            {
                *(IntPtr*)param2 = (IntPtr)(++tapiCallHandles);
            }
            lock (events)
            {
                events.Add(new TapiEvent { HtCall = (long)htCall, Msg = msg, Param1 = (ulong)param1, Param2 = (ulong)param2 });
            }
        }

        public List<TapiEvent> Events(LINE_MESSAGE msg)
        {
            lock (events)
            {
                return events.Where(e => e.Msg == (uint)msg).ToList();
            }
        }

        public void ClearEvents()
        {
            lock (events)
            {
                events.Clear();
            }
        }

        /// <summary>
        /// The registry reports the user's client; TAPI answers LINE_CREATE with a device id and
        /// opens the line, which connects to the back end when one is given.
        /// </summary>
        public Line OpenLine(string windowsUserName, RecordingBackEnd backEnd = null)
        {
            Lines.ClientRegistered(new UccClientInformation { WindowsUserName = windowsUserName, NamedPipe = "net.pipe://localhost/cyteren/" + windowsUserName + "/ucclient" });
            nint lineHandle = (nint)Events(LINE_MESSAGE.LINE_CREATE).Last().Param2;
            Line line = Lines[lineHandle];
            line.InitLineDeviceId(0);
            if (backEnd != null)
            {
                RecordingBackEnd.Attach(line, backEnd);
            }
            line.Open((HTAPILINE__*)0x51, Marshal.GetFunctionPointerForDelegate(eventProc));
            return line;
        }

        public int LineGetCallStatus(nint callHandle, linecallstatus_tag* status)
        {
            return Module1.LineGetCallStatus(Manager, (HDRVCALL__*)callHandle, status);
        }

        public void Dispose()
        {
            Lines.Dispose();
            Marshal.FreeHGlobal((IntPtr)Manager);
        }
    }

    /// <summary>
    /// The user's back end behind the line's CyterenConnector: it records the requests it gets.
    /// Mono can't carry the connector's session over the pipe, so the test puts it where the
    /// connector keeps its proxies.
    /// </summary>
    internal sealed class RecordingBackEnd : UccServerConnection, UccCallRequests, UccSoftPhone
    {
        public readonly List<string> Requests = new List<string>();
        public string NextCallId = "out-1";

        internal static void Attach(Line line, RecordingBackEnd backEnd)
        {
            var connector = new CyterenConnector(line);
            Set(connector, "m_ServerConnection", backEnd);
            Set(connector, "m_CallRequests", backEnd);
            Set(connector, "m_SoftPhone", backEnd);
            connector.OnUccEvent(new UccServerConnectionStateEvent { ConnectionState = UccServerConnectionState.ConnectionStateLoggedIn });
            Set(line, "m_CyterenConnector", connector);
        }

        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        public void RegisterCallback(int filter) => Requests.Add("RegisterCallback " + filter);
        public void UnRegisterCallback() => Requests.Add("UnRegisterCallback");
        public UccServerConnectionState ConnectionState() => UccServerConnectionState.ConnectionStateLoggedIn;
        public string PlaceCallWithPhone(string calledAddress, string phoneId, string callId)
        {
            Requests.Add("PlaceCall " + calledAddress);
            return NextCallId;
        }
        public void HangupCall(string uciCallId) => Requests.Add("HangupCall " + uciCallId);
        public void Hold(string uciCallId) => Requests.Add("Hold " + uciCallId);
        public void Resume(string uciCallId, string phoneId) => Requests.Add("Resume " + uciCallId);
        public void Forward(string uciCallId, string destination) => Requests.Add("Forward " + uciCallId + " " + destination);
        public void Transfer(string uciCallIdActive, string uciCallIdOnHold) => Requests.Add("Transfer " + uciCallIdActive + " " + uciCallIdOnHold);
        public void PlayDtmf(string uciCallId, string dtmfDigits) => Requests.Add("PlayDtmf " + uciCallId + " " + dtmfDigits);
        public void AcceptCall(string uciCallId) => Requests.Add("AcceptCall " + uciCallId);
        public bool CanAcceptCalls() => true;
    }
}
