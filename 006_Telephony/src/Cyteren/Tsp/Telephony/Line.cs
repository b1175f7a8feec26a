using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.ServiceModel;
using Microsoft.Win32;

using CallFsmEvent = UccWrapper.UccServiceReference.UccCallState;
using NLog;

namespace Cyteren.Tsp.Telephony
{
	/// <summary>
	/// Represents a line. Lines can be associated with one or more addresses.
	/// Signaling and connection control are provided through line object operations.
	/// Once an application has selected a line, it can gain control of the line via the 
	/// OPEN operation (which returns an opaque handle for tracking the line in all subsequent operations).
	/// The line remains available until the application closes the line with the CLOSE operation.  
	/// Whether a command is permissible on a given line can be determined by examining the 
	/// relevant capabilities attributes reported in the LINEDEVCAPS structure associated with that line.
	/// </summary>
	partial class Line : MarshalByRefObject, IDisposable
	{
		static Logger log = LogManager.GetLogger ("Line");
		/// <summary>
		/// Line handle
		/// </summary>
		private nint m_Handle;
		/// <summary>
		/// TAPI line handle
		/// </summary>
		private unsafe HTAPILINE__* m_TapiHandle;

		/// <summary>
		/// TAPI device Id
		/// </summary>
		private uint m_DeviceId;

		/// <summary>
		/// Whether the line is open
		/// </summary>
		private bool m_Open;
		/// <summary>
		/// Line name
		/// </summary>
		private string m_Name;
		/// <summary>
		/// Callback monitor
		/// </summary>
		private object m_CallbackMonitor;
		private uint m_PermanentId;
		/// <summary>
		/// UC Client information
		/// </summary>
		private UccWrapper.UccRegistryServiceReference.UccClientInformation m_WcInfo;
		/// <summary>
		/// Created lazily by ConnectToUcClient and set to null again by DisconnectFromUcClient. It
		/// may be null whenever no connection is wanted.
		/// </summary>
		private CyterenConnector m_CyterenConnector;
		/// <summary>
		/// Line calls
		/// </summary>
		private IDictionary<string, Call> m_Calls;
		private CallManager m_CallManager;
		private RsTspClient m_RsTspClient;

		/// <summary>
		/// (Re)Set-up connection to the UC CLient with given UC Client information
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private bool ConnectToUcClient ()
		{
			// A closed line never creates or starts a connector, and false is returned.
			if (m_Open)
			{
				if (m_CyterenConnector == null)
				{
					log.Trace ("Create new CyterenConnector");

					m_CyterenConnector = new CyterenConnector(this);
				}
				// Connect asynchonously to UC Client
				if (m_CyterenConnector.Start())
				{
					// Start is called on every invocation, including when the connector already
					// exists. Every call operation below goes through here first.
					return true;
				}
				else
				{
					log.Trace("Could not start connector");

					// On a failed start the connector is stopped, disposed and nulled, and all
					// calls are reset on a separate thread.
					CommunicationFailure(true);
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void DisconnectFromUcClient()
		{
			if (m_CyterenConnector != null)
			{
				// The connector is stopped before it is disposed. Nulling it makes the next
				// ConnectToUcClient build a fresh one.
				m_CyterenConnector.Stop();

				log.Trace("Release CyterenConnector");
				(m_CyterenConnector as IDisposable).Dispose();

				m_CyterenConnector = null;
			}
		}

		/// <summary>
		/// Applies the event's properties to a known call. If the id is not found, including when
		/// the line is closed and the indexer returns null, this only logs.
		/// </summary>
		private void SetCallProperties(string callId, ref UccWrapper.UccServiceReference.UccCall callEventParams)
		{
			Call call = this[callId];
			if (call != null)
			{
				call.SetProperties(ref callEventParams);
			}
			else
			{
				log.Trace("SetCallProperties: Could not find call with id {0}, probably already closed by TAPI.", callId);
			}
		}

		/// <summary>
		/// Renames a tracked call's UC id and re-keys it in m_Calls. An unknown old id is logged
		/// and ignored.
		/// </summary>
		private void SetNewCallId(string oldCallId, string newCallId)
		{
			Call call = this[oldCallId];

			if (call != null)
			{
				call.SetUciCallId(newCallId);
				m_Calls.Remove(oldCallId);
				m_Calls.Add(call.Id, call);
			}
			else
			{
				log.Trace("SetNewCallId: Could not find call with id {0}, probably already closed by TAPI.", oldCallId);
			}
		}

		/// <summary>
		/// Sets the state of a known call. If the id is unknown or the line is closed, this only
		/// logs.
		/// </summary>
		private void SetCallState(string callId, CallState state, uint callStateMode)
		{
			Call call = this[callId];
			if (call != null)
			{
				call.SetState(state, callStateMode);
			}
			else
			{
				log.Trace("SetCallState: Could not find call with id {0}, probably already closed by TAPI.", callId);
			}
		}

		/// <summary>
		/// Implementation of the reset calls thread.
		/// </summary>
		[MethodImpl (MethodImplOptions.Synchronized)]
		private void ResetCallsTask ()
		{
			// On a closed line the calls are dropped from the table without any state being
			// signalled.
			if (m_Open)
			{
				log.Trace("ResetCallsTask: Resetting {0} calls.", m_Calls.Count);

				foreach (Call call in m_Calls.Values)
				{
					if (call.State != CallState.Idle)
					{
						// Each live call is reported Disconnected (cancelled) before Idle, so
						// applications get a disconnect mode before the call goes idle. Calls
						// already Idle get no events.
						call.SetState(CallState.Disconnected, (uint)LINEDISCONNECTMODE.LINEDISCONNECTMODE_CANCELLED);
						call.SetState(CallState.Idle, 0);
					}
				}
			}
			// Runs whether or not the line is open, so after a reset the table is always empty.
			m_Calls.Clear();
		}

		/// <summary>
		/// Reset all calls added to this line on a separate thread.
		/// </summary>
		private void ResetCalls()
		{
			Thread resetCallsThread = null;

			try
			{
				ThreadStart resetCallsTask = new ThreadStart(ResetCallsTask);
				resetCallsThread = new Thread(resetCallsTask);
				// ResetCallsTask takes this line's monitor. Started from a synchronized caller, it
				// runs only after that caller releases the lock. The caller never waits for the
				// reset to finish.
				resetCallsThread.Start();
			}
			catch (Exception ex)
			{
				log.WarnException("ResetCalls: Could not reset calls.", ex);
			}
		}

		/// <summary>
		/// This method handles communication failures.
		/// </summary>
		/// <param name="disconnectFromUcClient">Determines whether to disconnect from UC Client.</param>
		private void CommunicationFailure (bool disconnectFromUcClient)
		{
			log.Trace("()");

			// Only a failure seen by this side (Start failing) tears the connector down.
			// ConnectionLost passes false and keeps it.
			if (disconnectFromUcClient)
			{
				DisconnectFromUcClient();
			}
			// Reset calls
			ResetCalls();
		}

		/// <summary>
		/// Gets a call by its id.
		/// </summary>
		/// <param name="callId">The call id.</param>
		[IndexerName("Calls")]
		private Call this[string callId]
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				Call call = null;
				// A closed line returns null for every id, so all id-based handlers become logged
				// no-ops.
				if (m_Open)
				{
					m_Calls.TryGetValue(callId, out call);
				}
				return call;
			}
		}

		/// <summary>
		/// Validates a dialable string and returns it with any leading T or P removed. For example,
		/// "T0301234" gives "0301234". countryCode is only logged, and prefix stays empty.
		/// </summary>
		private static string ParseTelNumber(uint countryCode, string number)
		{
			log.Trace("ParseTelNumber: (countyCode={0}, number={1})", countryCode, number);

			string prefix = "";
			string numberPart = number;

			try
			{
				if (string.IsNullOrEmpty(number))
				{
					throw new TapiException("Dialtone state not supported", TapiException.Result.InvalidAddress);
				}

				if (number.IndexOfAny(new char[] { 'W', '@', '$', '?' }) != -1)
				{
					throw new TapiException("Invalid characters in number", TapiException.Result.InvalidAddress);
				}

				// A trailing ";" marks a partial number, which is rejected.
				if (number.EndsWith(";", StringComparison.Ordinal))
				{
					throw new TapiException("Dialing of partial numbers is not supported", TapiException.Result.InvalidAddress);
				}

                    if (number.StartsWith("T", StringComparison.Ordinal) || number.StartsWith("P", StringComparison.Ordinal)) // "T", "P" are tone and pulse dialing, just cut them away
                    {
                        numberPart = number.Remove(0, 1);
                    }

                return string.Format("{0}{1}", prefix, numberPart);

			}
			catch (Exception ex)
			{
				// Every failure, including the InvalidAddress exceptions thrown above, reaches the
				// caller as NumberNotFound with the original exception as the inner exception.
				log.InfoException("ParseTelNumber: Could not parse destination number.", ex);
				throw new TapiException("Could not parse destination number.", TapiException.Result.NumberNotFound, ex);
			}

		}
        private static string s_LineNamePrefix;
		/// <summary>
		/// Read from the registry once and cached for all lines. If the value is missing or not a
		/// string, the default "CYTEREN Line" is kept.
		/// </summary>
		private static string GetLineNamePrefix ()
		{
			if (s_LineNamePrefix == null)
			{
				s_LineNamePrefix = "CYTEREN" + " Line";

				RegistryKey regKey = Registry.LocalMachine.OpenSubKey(
					"Software\\" + "CYTEREN" + "\\TSP");

				if (regKey != null)
				{
					try
					{
						// If the cast fails, nothing is assigned, so the default already stored
						// above stays in place.
						s_LineNamePrefix = (string) regKey.GetValue("LineNamePrefix", s_LineNamePrefix);
					}
					catch (Exception ex)
					{
						log.DebugException("GetLineNamePrefix: Could not read LineNamePrefix from registry.", ex);
					}
				}
			}
			return s_LineNamePrefix;
		}

		private static string s_LineNameSeparator;
		private static string GetLineNameSeparator()
		{
			if (s_LineNameSeparator == null)
			{
				s_LineNameSeparator = " ";

				RegistryKey regKey = Registry.LocalMachine.OpenSubKey(
					"Software\\" + "CYTEREN" + "\\TSP"); 

				if (regKey != null)
				{
					try
					{
						s_LineNameSeparator = (string)regKey.GetValue("LineNameSeparator", s_LineNameSeparator);
					}
					catch (Exception ex)
					{
						log.DebugException("GetLineNameSeparator: Could not read LineNameSeparator from registry.", ex);
					}
				}
			}
			return s_LineNameSeparator;
		}



		/// <summary>
		/// Constructor
		/// </summary>
		public unsafe Line(nint lineHandle, UccWrapper.UccRegistryServiceReference.UccClientInformation wcInfo, object callbackMonitor, CallManager callManager, RsTspClient rsTspClient)
		{
			// Initialize members
			m_EventProc = 0;
			m_TapiHandle = null;
			m_WcInfo = wcInfo;
			m_CallbackMonitor = callbackMonitor;
			m_Handle = lineHandle;
			// 0xFFFFFFFF marks "no device id yet". InitLineDeviceId accepts exactly one assignment
			// after this.
			m_DeviceId = 0xFFFFFFFF;
			m_PermanentId = (uint) wcInfo.PermanentLineId;
			if (wcInfo.WindowsUserName != null)
			{
				// For example, WindowsUserName "User1" gives "CYTEREN Line user1" with the
				// default prefix and separator.
				m_Name = GetLineNamePrefix () + GetLineNameSeparator() + wcInfo.WindowsUserName.ToLower();
			}
			else
			{
				m_Name = GetLineNamePrefix ();
			}

			m_CallManager = callManager;
			// Initialize Calls
			m_Calls = new Dictionary<string, Call>();
			m_RsTspClient = rsTspClient;
			log.Trace("Line: Created {0} with lineHandle=0x{1:X8}", m_Name, lineHandle);
		}

		/// <summary>
		/// Manual dispose implementation (DO NOT CALL DIRECTLY).
		/// </summary>
		private void Dispose_()
		{
			// Clear calls
			m_Calls = null;

			// Clear member
			m_CallManager = null;

			// Shutdown
			if (m_CyterenConnector != null)
			{
				(m_CyterenConnector as IDisposable).Dispose();
				m_CyterenConnector = null;
			}
		}
		
		/// <summary>
		/// Handle a change of UserName
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public unsafe void UpdateWcInfo(UccWrapper.UccRegistryServiceReference.UccClientInformation wcInfo, bool clientStarted)
		{
			try
			{
				bool windowsUserChanged = false;
				if (string.Compare(wcInfo.WindowsUserName, m_WcInfo.WindowsUserName) != 0)
				{
					log.Info("UpdateWcInfo: Update {0} for WinClient with different WindowsUserName {1}.", Name, wcInfo.WindowsUserName);
					windowsUserChanged = true;
				}
				// A client that is not running means the connector is torn down and calls reset,
				// whatever else changed.
				if (!clientStarted)
				{
					DisconnectFromUcClient();
					ResetCalls();
				}

				// Update WC info
				if (m_WcInfo.NamedPipe.CompareTo(wcInfo.NamedPipe) != 0 ||
					string.Compare(m_WcInfo.WindowsUserName, wcInfo.WindowsUserName) != 0 ||
					m_WcInfo.PermanentLineId != wcInfo.PermanentLineId)
				{
					// A running client with a changed pipe, user or line id is reconnected from
					// scratch. Its calls are reset before m_WcInfo is replaced.
					if (clientStarted)
					{
						DisconnectFromUcClient();
						ResetCalls();
					}
					m_WcInfo = wcInfo;
					// The name is rebuilt only for a user change. A pipe or id change keeps the
					// old name.
					if (windowsUserChanged)
					{
						// Construct new line name
						m_Name = (wcInfo.WindowsUserName != null) ? GetLineNamePrefix () + GetLineNameSeparator() + wcInfo.WindowsUserName.ToLower() : GetLineNamePrefix ();
					}

					log.Trace("UpdateWcInfo: Updated {0} for WinClient {1}", Name, wcInfo);
				}

				if (clientStarted)
				{
					ConnectToUcClient();
				}

				// This is sent after reconnecting so applications re-read the line name. FireEvent
				// does nothing while the line is closed.
				if (windowsUserChanged)
				{
					// Line device name changed 
					FireEvent(null, (uint)LINE_MESSAGE.LINE_LINEDEVSTATE, (uint)LINEDEVSTATE.LINEDEVSTATE_TRANSLATECHANGE, 0, 0);
				}
			}
			finally
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public unsafe void Close()
		{
			log.Trace("Close: TAPI  --->  TSP # LineClose() for {0}", this.Name);
			// Cleared first, so FireEvent, AddCall, RemoveCall and the indexer become no-ops once
			// Close starts. Tracked calls are not reset here.
			m_Open = false;
			m_EventProc = 0;
			
			DisconnectFromUcClient();
		}

		public unsafe void FireEvent(HTAPICALL__* tapiCallHandle, uint msg, nuint param1, nuint param2, nuint param3)
		{
			// The callback monitor is passed in and can be shared with other lines, so TAPI
			// callbacks are serialized across them. This method is not synchronized on the line
			// itself.
			if (m_Open)
			{
				// Enter lock
				lock (m_CallbackMonitor)
				{
					// Schedule TAPI callback
					Module1.LineEvent(m_EventProc, m_TapiHandle, tapiCallHandle, msg, param1, param2, param3);
					log.Trace("FireEvent: Returned from LineEvent");
				}
			}

		}

		public void Enumerate ()
		{
		}

		/// <summary>
		/// Sets the line's device id.
		/// </summary>
		/// <param name="deviceId"></param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void InitLineDeviceId(uint deviceId)
		{
			// A second assignment throws LineBusy, even when the same id is passed again.
			if (m_DeviceId == 0xFFFFFFFF)
			{
				log.Trace("Setting device id of {0} to {1}", Name, deviceId);
				m_DeviceId = deviceId;
			}
			else
			{
				throw new TapiException(String.Format("Cannot change device id already set from {0} to {1} in {2}.",
					m_DeviceId, deviceId, Name), TapiException.Result.LineBusy);
			}
		}

		/// <summary>
		/// Called by CyterenConnector to indicate that the connection to the UC Client has been lost.
		/// </summary>
		public void ConnectionLost ()
		{
			log.Trace("()");

			CommunicationFailure(false);
		}

		/// <summary>
		/// Line handle.
		/// </summary>
		public nint Handle
		{
			get
			{
				return m_Handle;
			}
		}

		/// <summary>
		/// Gets the line's device id.
		/// </summary>
		public uint DeviceId
		{
			get
			{
				return m_DeviceId;
			}
		}

		/// <summary>
		/// Gets the line name.
		/// </summary>
		public string Name
		{
			get
			{
				return m_Name;
			}
		}

		/// <summary>
		/// Gets the line permanent id.
		/// </summary>
		public uint PermanentId
		{
			get
			{
				return m_PermanentId;
			}
		}

		/// <summary>
		/// Gets the UC Client information.
		/// </summary>
		public UccWrapper.UccRegistryServiceReference.UccClientInformation WcInfo
		{
			get
			{
				return m_WcInfo;
			}
		}

		/// <summary>
		/// Gets the connector to the UC Client.
		/// </summary>
		public CyterenConnector Connection
		{
			get
			{
				return m_CyterenConnector;
			}
		}

		/// <summary>
		/// Removes a call from the calls list.
		/// </summary>
		/// <param name="call">The call to remove.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveCall(Call call)
		{
			// On a closed line the call is silently not removed.
			if (m_Open)
			{
				m_Calls.Remove(call.Id);
				log.Trace("Line {0}. Removed call with id {1}. New call count: {2}", this.Name, call.Id, m_Calls.Count);
			}
		}

		/// <summary>
		/// Adds a call to the calls list.
		/// </summary>
		/// <param name="call">The call to add.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddCall(Call call)
		{
			// On a closed line the call is silently not added. A duplicate id makes Dictionary.Add
			// throw ArgumentException.
			if (m_Open)
			{
				m_Calls.Add(call.Id, call);
				log.Trace("Line {0}. Added call with id {1}. New call count: {2}", this.Name, call.Id, m_Calls.Count);
			}
		}

		/// <summary>
		/// The ReceiveServiceState message is sent to the client process to indicate that the
		/// server state has changed.
		/// </summary>
		/// <param name="serviceState">The service state.</param>
		public virtual void ReceiveServiceState(bool serviceState)
		{
			log.Trace("ReceiveServiceState: TSP   <---  UCI.NET # ReceiveServiceState(serviceState={0}) for {1}", serviceState, this.Name);

			// Only a loss of service resets calls. The connector is kept, and nothing is done when
			// service returns.
			if (!serviceState)
			{
				ResetCalls();
			}
		}

		/// <summary>
		/// The ReceiveCallState message is sent to the client process to track a calls state and properties
		/// (e.g. participants)
		/// </summary>
		/// <param name="callEvent">The call event with the ucc call id, the call state and the participants.</param>
		public virtual void ReceiveCallState(ref UccWrapper.UccServiceReference.UccCall callEvent)
		{
			string uciCallId = null;
            string callerName = null;
            string callerNumberRaw = null;
            string forwarderName = null;
            string forwarderNumberRaw = null;
            string calledName = null;
            string calledNumberRaw = null;
			bool isLocal = false;

			// This is the same monitor taken by the [MethodImpl(Synchronized)] members, so calls
			// into ConnectToUcClient and the indexer re-enter it on this thread. State events
			// cannot interleave with Make/Answer/Drop or with ResetCallsTask.
			lock (this)
			{
				try 
				{
					// Deconstruct message
					CallFsmEvent callState = callEvent.CallState;
					uciCallId = callEvent.UciCallId;
                    callerName = callEvent.CallerName;
                    callerNumberRaw = callEvent.CallerNumber;
                    forwarderName = callEvent.ForwarderName;
                    forwarderNumberRaw = callEvent.ForwarderNumber;
                    calledName = callEvent.CalledName;
                    calledNumberRaw = callEvent.CalledNumber;
					isLocal = callEvent.IsCaller;

					// Skips building the argument list unless debug logging is on, even though the
					// message is written at trace level.
					if (log.IsDebugEnabled)
					{
                        log.Trace("ReceiveCallState: TSP   <---  UCI.NET # ReceiveCallState(id={0}, state={1}, callerName={2}, callerNumber={3}, calledName={4}, calledNumber={5}, forwarderdName={6}, forwarderNumber={7}) for {8}",
							uciCallId, callState.ToString(), callerName, callerNumberRaw, calledName, calledNumberRaw, forwarderName, forwarderNumberRaw, Name);
					}

					switch (callState)
					{
						case CallFsmEvent.DIALING:
						case CallFsmEvent.RINGING_CONTINUE:
							// IsCaller decides direction: local caller means Outbound/Proceeding,
							// otherwise Inbound/Offering.
							if (isLocal)
							{
								Call dialingCall = this[uciCallId];
								// Only a call that is not yet known gets an initial state.
								// Repeated DIALING/RINGING_CONTINUE events just refresh
								// properties, so Proceeding/Offering is not signalled twice.
								if (dialingCall == null)
								{
									dialingCall = m_CallManager.CreateNewCall(uciCallId, CallOrigin.Outbound, this);
									dialingCall.SetProperties(ref callEvent);
									dialingCall.SetState(CallState.Proceeding, 0);
								}
								else
								{
									dialingCall.SetProperties(ref callEvent);
								}
							}
							else
							{
								Call incomingCall = this[uciCallId];
								if (incomingCall == null)
								{
									incomingCall = m_CallManager.CreateNewCall(uciCallId, CallOrigin.Inbound, this);
									incomingCall.SetProperties(ref callEvent);
									incomingCall.SetState(CallState.Offering, 0);
								}
								else
								{
									incomingCall.SetProperties(ref callEvent);
								}
							}
							break;
						case CallFsmEvent.RING_BACK:
							// Someone is calling us...
							SetCallProperties(uciCallId, ref callEvent);
							SetCallState(uciCallId, CallState.RingBack, 0);
							break;
						case CallFsmEvent.PICKED_UP:
							// An unknown picked-up call is first raised as Offering, so
							// applications see it offered before it becomes Accepted.
							Call pickedUpCall = this[uciCallId];
							if (pickedUpCall == null)
							{
								pickedUpCall = m_CallManager.CreateNewCall(uciCallId, CallOrigin.Inbound, this);
								pickedUpCall.SetState(CallState.Offering, 0);
							}

							SetCallProperties(uciCallId, ref callEvent);

							// ... and we picked up the call.
							SetCallState(uciCallId, CallState.Accepted, 0);
							break;
						case CallFsmEvent.CONNECTED:
						case CallFsmEvent.CALL_TRANSFERED:
						case CallFsmEvent.CALL_FORWARDED:
							Call callToConnect = this[uciCallId];

							// SetCallProperties and SetCallState below look the call up again by
							// id. The re-created call must therefore be registered in m_Calls by
							// CreateNewCall, or both steps only log.
							if (callToConnect == null)
							{
								log.Trace("ReCreate Call with ID {0}", uciCallId);
								CallOrigin callOrigin = callEvent.IsCaller ? CallOrigin.Outbound : CallOrigin.Inbound;
								callToConnect = m_CallManager.CreateNewCall(uciCallId, callOrigin, this);
							}

							SetCallProperties(uciCallId, ref callEvent);
							// ... we're connected!
							SetCallState(uciCallId, CallState.Connected, 0);
							break;
						case CallFsmEvent.HELD:
							SetCallProperties(uciCallId, ref callEvent);
							SetCallState(uciCallId, CallState.OnHold, 0);
							break;
						case CallFsmEvent.CONFERENCE:
						case CallFsmEvent.PARTNER_HELD:
						case CallFsmEvent.RESUMED:
							Call callToConference = this[uciCallId];

							if (callToConference == null)
							{
								log.Trace("ReCreate Call with ID {0}", uciCallId);
								CallOrigin callOrigin = callEvent.IsCaller ? CallOrigin.Outbound : CallOrigin.Inbound;
								callToConference = m_CallManager.CreateNewCall(uciCallId, callOrigin, this);
							}
							SetCallProperties(uciCallId, ref callEvent);
							SetCallState(uciCallId, CallState.Conferenced, 0);
							break;
						case CallFsmEvent.UNATTENDED_CALL_TRANSFER:
							SetCallProperties(uciCallId, ref callEvent);
							SetCallState(uciCallId, CallState.Unknown, 0);
							break;
						case CallFsmEvent.HUNG_UP:

							// When busy with CCBS possible, the call goes to Busy rather than
							// Disconnected, and no disconnect mode is reported.
							if (callEvent.IsBusyAndCcbsPossible)
							{
								log.Trace("Hangup, CCBS possible -> signal busy state for call {0}", uciCallId);

								SetCallProperties(uciCallId, ref callEvent);
								SetCallState(uciCallId, CallState.Busy, 0);
								break;
							}

							SetCallProperties(uciCallId, ref callEvent);
							uint cause = 0;

							// The cause is looked up first and the call reason second, and the
							// first non-zero mapping wins. For example, AsteriskCause 16 with
							// CallReason 486 gives NORMAL, while AsteriskCause 0 with CallReason
							// 486 gives BUSY. Zero means "not mapped", so every mapped constant
							// must be non-zero.
							switch (callEvent.AsteriskCause)
							{
								case 1:
								case 2:
								case 3:
								case 5:
								case 14:
								case 21:
								case 22:
								case 28:
								case 38:
									cause = TapiConstants.LINEDISCONNECTMODE_BADADDRESS;
									log.Trace("Hangup, asterisk cause {1} -> signal disconnected state with cause 'bad address' {2} for call {0}",
											uciCallId, callEvent.AsteriskCause, cause);
									break;
								case 16:
									cause = (uint)LINEDISCONNECTMODE.LINEDISCONNECTMODE_NORMAL;
									log.Trace("Hangup, asterisk cause {1} -> signal disconnected state with cause 'normal call clearing' {2} for call {0}",
											uciCallId, callEvent.AsteriskCause, cause);
									break;
								case 17:
								case 27:
								case 34:
								case 42:
								case 44:
									cause = TapiConstants.LINEDISCONNECTMODE_BUSY;
									log.Trace("Hangup, asterisk cause {1} -> signal disconnected state with cause 'busy' {2} for call {0}",
											uciCallId, callEvent.AsteriskCause, cause);
									break;
								case 18:
								case 19:
									cause = TapiConstants.LINEDISCONNECTMODE_NOANSWER;
									log.Trace("Hangup, asterisk cause {1} -> signal disconnected state with cause 'no answer' {2} for call {0}",
											uciCallId, callEvent.AsteriskCause, cause);
									break;
								case 20:
									cause = TapiConstants.LINEDISCONNECTMODE_UNREACHABLE;
									log.Trace("Hangup, asterisk cause {1} -> signal disconnected state with cause 'unreachable' {2} for call {0}",
											uciCallId, callEvent.AsteriskCause, cause);
									break;
								case 52:
									cause = TapiConstants.LINEDISCONNECTMODE_BLOCKED;
									log.Trace("Hangup, asterisk cause {1} -> signal disconnected state with cause 'blocked' {2} for call {0}",
											uciCallId, callEvent.AsteriskCause, cause);
									break;
								case 88:
									cause = TapiConstants.LINEDISCONNECTMODE_INCOMPATIBLE;
									log.Trace("Hangup, asterisk cause {1} -> signal disconnected state with cause 'incompatible' {2} for call {0}",
											uciCallId, callEvent.AsteriskCause, cause);
									break;

								default:
									break;
							}

							if (cause > 0)
							{
								log.Info("Asterisk cause {0} -> callStateMode {1}", callEvent.AsteriskCause, cause);
								SetCallState(uciCallId, CallState.Disconnected, cause);
								break;
							}


							switch (callEvent.CallReason)
							{
								case 401:
								case 403:
									cause = TapiConstants.LINEDISCONNECTMODE_BLOCKED;
									log.Trace("Hangup, call reason {1} -> signal disconnected state with cause 'blocked' {2} for call {0}",
											uciCallId, callEvent.CallReason, cause);
									break;
								case 404:
								case 484:
									cause = TapiConstants.LINEDISCONNECTMODE_BADADDRESS;
									log.Trace("Hangup, call reason {1} -> signal disconnected state with cause 'bad address' {2} for call {0}",
											uciCallId, callEvent.CallReason, cause);
									break;
								case 415:
									cause = TapiConstants.LINEDISCONNECTMODE_INCOMPATIBLE;
									log.Trace("Hangup, call reason {1} -> signal disconnected state with cause 'incompatible' {2} for call {0}",
											uciCallId, callEvent.CallReason, cause);
									break;
								case 480:
									cause = TapiConstants.LINEDISCONNECTMODE_TEMPFAILURE;
									log.Trace("Hangup, call reason {1} -> signal disconnected state with cause 'temp failure' {2} for call {0}",
											uciCallId, callEvent.CallReason, cause);
									break;
								case 486:
								case 600:
									cause = TapiConstants.LINEDISCONNECTMODE_BUSY;
									log.Trace("Hangup, call reason {1} -> signal disconnected state with cause 'busy' {2} for call {0}",
											uciCallId, callEvent.CallReason, cause);
									break;
								default:
									break;
							}

							if (cause > 0)
							{
								log.Info("Call reason {0} -> callStateMode {1}", callEvent.CallReason, cause);
								SetCallState(uciCallId, CallState.Disconnected, cause);
								break;
							}

							// Neither field mapped, for example AsteriskCause 0 and CallReason 0,
							// so the disconnect is reported as normal clearing.
							cause = (uint)LINEDISCONNECTMODE.LINEDISCONNECTMODE_NORMAL;
							SetCallState(uciCallId, CallState.Disconnected, cause);
							break;
						// These states are logged and otherwise ignored; no call state changes.
						case CallFsmEvent.PRE_PICKED_UP:
						case CallFsmEvent.PARTIAL_CONNECTED:
						case CallFsmEvent.CONNECTED_COLD:
						default:
							log.Warn("ReceiveCallState: Received unexpected call state: {0}", callState);
							break;
					}
				}
				catch (Exception ex)
				{
					log.WarnException("ReceiveCallState: Error during signal processing.", ex);
				}
			}
		}

		/// <summary>
		/// The ReceiveRemoveCall message is sent to the client process to notify that the
		/// call with given uciCallId has to be removed from the line.
		/// </summary>
		/// <param name="callId">The ucc call id.</param>
		public virtual void ReceiveRemoveCall(string callId)
		{
			lock (this)
			{
				try
				{
					if (log.IsDebugEnabled)
					{
						log.Trace("ReceiveCallState: TSP   <---  UCI.NET # ReceiveCallRemoved(id={0} for {1}",
							callId, Name);
					}

					// A removal is signalled as Idle rather than deleting the entry here. Unknown
					// ids are logged.
					SetCallState(callId, CallState.Idle, 0);
				}
				catch (Exception ex)
				{
					log.WarnException("ReceiveCallState: Error during signal processing.", ex);
				}
			}
		}

		/// <summary>
		/// The ReceiveCallIdChanged message is sent to the client process to track a call ID alteration
		/// </summary>
		/// <param name="oldCallId">The previous ucc call id.</param>
		/// <param name="newCallId">The new ucc call id.</param>
		public virtual void ReceiveCallIdChanged(string oldCallId, string newCallId)
		{
			lock (this)
			{
				try
				{
					if (log.IsDebugEnabled)
					{
						log.Trace("ReceiveCallIdChanged: TSP   <---  UCI.NET # ReceiveCallIdChanged(id={0}, newId={1} for {2}",
							oldCallId, newCallId, Name);
					}

					SetNewCallId(oldCallId, newCallId);
				}
				catch (Exception ex)
				{
					log.WarnException("ReceiveCallState: Error during signal processing.", ex);
				}
			}
		}

		public unsafe void MakeCall(HTAPICALL__* tapiHandle, uint countryCode, string number, ref nint callHandle)
		{
			string uciCallId = null;

			lock (this)
			{
				log.Trace("MakeCall: TAPI  ---> TSP # LineMakeCall(number={0}) for {1}", number, Name);

				// The order is connect, service check, parse, then place. A failure at any step
				// throws to the caller before any call object exists.
				if (!ConnectToUcClient())
				{
					throw new TapiException(String.Format("{0} failed to place call, not connected to UC Client",
						Name), TapiException.Result.OperationUnknown);
				}

				// Check if UC Client connection is up and running
				if (!m_CyterenConnector.ServiceAvailable)
				{
					throw new TapiException(String.Format("{0} failed to place call, UC Client not connected to server",
						Name), TapiException.Result.OperationUnknown);
				}

				string telNumber = ParseTelNumber(countryCode, number);

				// Issue call
				uciCallId = null;
				try
				{
					uciCallId = m_CyterenConnector.PlaceCall(telNumber);
				}
				catch (Exception ex)
				{
					string errorString = String.Format("{0} failed to place call", Name);
					log.Info("MakeCall: " + errorString + " due to exception: " + ex.Message);
					throw new TapiException(errorString, TapiException.Result.OperationUnknown, ex);
				}

				// A null id from PlaceCall is reported as NumberNotFound, not as a connection
				// failure.
				if (uciCallId == null)
				{
					string errorString = String.Format("{0} tried to place call without success.", Name);

					log.Info("MakeCall: " + errorString);
					throw new TapiException(errorString, TapiException.Result.NumberNotFound);
				}

				// Create a new call object
				Call outCall = m_CallManager.CreateNewCall(uciCallId, CallOrigin.Outbound, tapiHandle, this);
				outCall.SetState(CallState.Proceeding, 0);

				nint handle = outCall.Handle;
				// callHandle is written only on success. On any exception it keeps the caller's
				// value.
				callHandle = handle;
				log.Info("Success, create new call object for uci call id {0}. TAPI call handle: {1}, driver call handle: {2}",
					uciCallId, (uint)tapiHandle, callHandle);
			}
		}

		/// <summary>
		/// A: 
		/// Whether this line instance can answer calls from the phone service right now.
		///  
		/// Q: 
		/// Whether the line state is ready for answering calls right now.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool CanAnswerCalls()
		{
			try
			{
				// Returns false when no connector exists, and also when CanAcceptCalls throws.
				bool isServiceAvailable = (m_CyterenConnector == null) ? false : m_CyterenConnector.CanAcceptCalls();
				return isServiceAvailable;
			}
			catch (Exception)
			{
			}

			return false;
		}

		public void AnswerCall(Call call)
		{
			lock (this)
			{
				// Answer, drop, hold, resume, transfer and forward report failures only to the
				// log. The caller gets no result and no exception from a failed request.
				log.Trace("AnswerCall: Call found, {0} answering call...", Name);
				// Check whether communication has been established.
				if (ConnectToUcClient())
				{
					// Check whether communication has been established.
					if (!m_CyterenConnector.ServiceAvailable)
					{
						log.Info(String.Format("{0} failed to answer call, UC Client not connected to server",
							Name));
					}
					else
					{
						// Get current state of call
						if (call.State == CallState.Offering || call.State == CallState.Accepted)
						{
							try
							{
								// Answer the call, hold the completion of the TSPI_lineAnswer request until
								// answer message has been confirmed by client.
								if (!m_CyterenConnector.AcceptCall(call.Id))
								{
									log.Info("AnswerCall: {0} tried to answer call without success.",
										Name);
								}
							}
							catch (Exception ex)
							{
								log.Info(String.Format("AnswerCall: {0} failed to answer call due to exception: {1}",
									Name, ex.Message));
							}
						}
						else
						{
							log.Trace("Call cannot be answered due to current call/line state.");
						}
					}
				}
				else
				{
					log.Info(String.Format("{0} failed to answer call, not connected to UC Client",
						Name));
				}
			}
		}

		public void DropCall(Call call)
		{
			lock (this)
			{
				// The drop check relies on CallState ordering. Any state from Offering up to, but
				// not including, Disconnected is droppable.
				log.Trace("DropCall: Call found, {0} dropping call...", Name);
				// Check whether communication has been established.
				if (ConnectToUcClient())
				{
					// Check whether communication has been established.
					if (!m_CyterenConnector.ServiceAvailable)
					{
						log.Info(String.Format("{0} failed to drop call, UC Client not connected to server",
							Name));
					}
					else
					{
						// Get current state of call
						if (call.State >= CallState.Offering && call.State < CallState.Disconnected)
						{
							// Only EndpointNotFoundException is caught here. Any other exception
							// from HangupCall leaves the method.
							try
							{
								// Drop the call, hold the completion of the TSPI_lineDrop request until
								// hangup message has been confirmed by client.
								if (!m_CyterenConnector.HangupCall(call.Id))
								{
									log.Info("DropCall: {0} tried to drop call without success.",
										Name);
								}
							}
							catch (EndpointNotFoundException ex)
							{
								log.Info(String.Format("DropCall: {0} failed to drop call due to exception: {1}",
									Name, ex.Message));
							}
						}
						else
						{
							log.Trace("Call cannot be dropped due to current call/line state.");
						}
					}
				}
				else
				{
					log.Info(String.Format("{0} failed to drop call, not connected to UC Client",
						Name));
				}
			}
		}

		public void HoldCall(Call call)
		{
			lock (this)
			{
				log.Trace("HoldCall: Call found, {0} put call on hold...", Name);
				// Check whether communication has been established.
				if (ConnectToUcClient())
				{
					// Check whether communication has been established.
					if (!m_CyterenConnector.ServiceAvailable)
					{
						log.Info(String.Format("{0} failed to put call on hold, UC Client not connected to server",
							Name));
					}
					else
					{
						// Get current state of call
						if (call.State == CallState.Connected)
						{
							try
							{
								// Put the call on hold, hold the completion of the TSPI_lineHold request until
								// hold message has been confirmed by client.
								if (!m_CyterenConnector.HoldCall(call.Id))
								{
									log.Info("HoldCall: {0} tried to put call on hold without success.",
										Name);
								}
							}
							catch (Exception ex)
							{
								log.Info(String.Format("HoldCall: {0} failed to put call on hold due to exception: {1}",
									Name, ex.Message));
							}
						}
						else
						{
							log.Trace("Call cannot be put on hold due to current call/line state.");
						}
					}
				}
				else
				{
					log.Info(String.Format("{0} failed to put call on hold, not connected to UC Client",
						Name));
				}
			}
		}

		public void ResumeCall(Call call)
		{
			lock (this)
			{
				log.Trace("ResumeCall: Call found, {0} resuming call...", Name);
				// Check whether communication has been established.
				if (ConnectToUcClient())
				{
					// Check whether communication has been established.
					if (!m_CyterenConnector.ServiceAvailable)
					{
						log.Info(String.Format("{0} failed to resume call, UC Client not connected to server",
							Name));
					}
					else
					{
						// Get current state of call
						if (call.State == CallState.OnHold)
						{
							try
							{
								// Resume the call, hold the completion of the TSPI_lineUnhold request until
								// resume message has been confirmed by client.
								if (!m_CyterenConnector.ResumeCall(call.Id))
								{
									log.Info("ResumeCall: {0} tried to resume call without success.",
										Name);
								}
							}
							catch (Exception ex)
							{
								log.Info(String.Format("ResumeCall: {0} failed to resume call due to exception: {1}",
									Name, ex.Message));
							}
						}
						else
						{
							log.Trace("Call cannot be resumed due to current call/line state.");
						}
					}
				}
				else
				{
					log.Info(String.Format("{0} failed to resume call, not connected to UC Client",
						Name));
				}
			}
		}

		public void TransferCall(Call call, Call heldCall)
		{
			lock (this)
			{
				// Both calls must be in the stated states: the active one Connected and the other
				// OnHold. Otherwise nothing is sent.
				log.Trace("TransferCall: Calls found, {0} transferring call...", Name);
				// Check whether communication has been established.
				if (ConnectToUcClient())
				{
					// Check whether communication has been established.
					if (!m_CyterenConnector.ServiceAvailable)
					{
						log.Info(String.Format("{0} failed to transfer call, UC Client not connected to server",
							Name));
					}
					else
					{
						// Get current states of calls
						if (call.State == CallState.Connected && heldCall.State == CallState.OnHold)
						{
							try
							{
								// Transfer call, hold the completion of the TSPI_lineCompleteTransfer request until
								// transfer message has been confirmed by client.
								if (!m_CyterenConnector.TransferCall(call.Id, heldCall.Id))
								{
									log.Info("TransferCall: {0} tried to transfer call without success.",
										Name);
								}
							}
							catch (Exception ex)
							{
								log.Info(String.Format("TransferCall: {0} failed to resume call due to exception: {1}",
									Name, ex.Message));
							}
						}
						else
						{
							log.Trace("Call cannot be transferred due to current call/line state.");
						}
					}
				}
				else
				{
					log.Info(String.Format("{0} failed to transfer call, not connected to UC Client",
						Name));
				}
			}
		}

		public void ForwardCall(Call call, String destination)
		{
			lock (this)
			{
				log.Trace("ForwardCall: Call found, {0} resuming call...", Name);
				// Check whether communication has been established.
				if (ConnectToUcClient())
				{
					// Check whether communication has been established.
					if (!m_CyterenConnector.ServiceAvailable)
					{
						log.Info(String.Format("{0} failed to forward call, UC Client not connected to server",
							Name));
					}
					else
					{
						// Get current state of call
						if (call.State == CallState.Accepted || call.State == CallState.Offering || call.State == CallState.Connected)
						{
							try
							{
								// Forward the call, hold the completion of the TSPI_lineForward request until
								// forward message has been confirmed by client.
								if (!m_CyterenConnector.ForwardCall(call.Id, destination))
								{
									log.Info("ForwardCall: {0} tried to forward call without success.",
										Name);
								}
							}
							catch (Exception ex)
							{
								log.Info(String.Format("ForwardCall: {0} failed to forward call due to exception: {1}",
									Name, ex.Message));
							}
						}
						else
						{
							log.Trace("Call cannot be forwarded due to current call/line state.");
						}
					}
				}
				else
				{
					log.Info(String.Format("{0} failed to forward call, not connected to UC Client",
						Name));
				}
			}
		}

		public unsafe int GenerateDigits(Call call, uint endToEndId, String digits)
		{
			lock (this)
			{
				log.Trace("GenerateDigits: Call found, {0} generate digits...", Name);
				// Check whether communication has been established.
				if (ConnectToUcClient())
				{
					// Check whether communication has been established.
					if (!m_CyterenConnector.ServiceAvailable)
					{
						log.Info(String.Format("{0} failed to generate digits, UC Client not connected to server",
							Name));
						// Success is returned only when PlayDtmf returns true. LINE_GENERATE is
						// raised just in that case.
						return (int)TapiException.Result.OperationUnavailable;
					}
					else
					{
						// Get current states of calls
						if (call.State == CallState.Connected)
						{
							try
							{
								// Generate Digits, hold the completion of the TSPI_lineGenerateDigits request until
								// the digits have been confirmed by client.
								if (!m_CyterenConnector.PlayDtmf(call.Id, digits))
								{
									log.Info("ForwardCall: {0} tried to play DTMF without success.",
										Name);
								}
								else
								{
									// This takes m_CallbackMonitor while the line's monitor is
									// held. Any code that takes them in the other order can
									// deadlock with this.
									this.FireEvent(call.TapiHandle, Module1.LINE_GENERATE, 1, endToEndId, Module1.GetTickCount());
									return (int)TapiException.Result.Success;
								}
							}
							catch (Exception ex)
							{
								log.Info(String.Format("ForwardCall: {0} failed to play DTMF due to exception: {1}",
									Name, ex.Message));
							}
						}
						else
						{
							log.Trace("DTMF cannot be played due to current call/line state.");
						}
					}
				}
				else
				{
					log.Info(String.Format("{0} failed to generate digits, not connected to UC Client",
						Name));
				}
			}
			// This is reached for every non-success path, including a false return or an exception
			// from PlayDtmf.
			return (int)TapiException.Result.OperationUnavailable;
		}

		public uint GetNumActiveCalls()
		{
			lock (this)
			{
				if (m_Open)
				{
					uint num = 0;
					foreach (Call call in m_Calls.Values)
					{
						CallState state = call.State;
						// Every state other than Idle and the three hold states counts as active,
						// including Disconnected. For example, Connected + OnHold + Idle gives 1.
						if (
							(state == CallState.Idle) || 
							(state == CallState.OnHold) ||
							(state == CallState.OnHoldPendConf) ||
							(state == CallState.OnHoldPendTransfer)
							) 
						{
							continue;
						}
						++num;
					}
					return num;
				}
				else
				{
					return 0;
				}
			}
		}

		public uint GetNumCallsOnHold()
		{
			lock (this)
			{
				if (m_Open)
				{
					uint num = 0;
					foreach (Call call in m_Calls.Values)
					{
						// Pending-hold states are not counted here. GetNumCallsOnHoldPending
						// counts them.
						if (call.State == CallState.OnHold)
						{
							++num;
						}
					}
					return num;
				}
				else
				{
					return 0;
				}
			}
		}

		public uint GetNumCallsOnHoldPending()
		{
			lock (this)
			{
				if (m_Open)
				{
					uint num = 0;
					foreach (Call call in m_Calls.Values)
					{
						CallState state = call.State;
						if (state == CallState.OnHoldPendConf || state == CallState.OnHoldPendTransfer)
						{
							++num;
						}
					}
					return num;
				}
				else
				{
					return 0;
				}
			}
		}

		#region IDisposable members

		/// <summary>
		/// Overrides the classes implementation of Dispose.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// Only managed cleanup exists, so a finalizer call (disposing false) does nothing.
			if (disposing)
			{
				// Free other state (managed objects).
				Dispose_();
			}
		}

		/// <summary>
		/// Overrides the classes implementation of Dispose.
		/// </summary>
		/// <remarks>
		/// Any classes that extend this classes should implement it the same way. 
		/// </remarks>
		public void Dispose()
		{
			// True, this is a public dispose method.
			Dispose(true);

			// The object is no longer needed as we have already cleaned up. Call the 
			// GC to suppress the finalization.
			GC.SuppressFinalize(this);
		}

		#endregion IDisposable members
	}
}
