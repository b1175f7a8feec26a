/*
 * Holds one call's parties, state and handles, and records in a bit mask which groups of party
 * data have changed. SetProperties copies caller, called and forwarder data from a UccCall event
 * into the property setters. Each number setter rewrites its value through i18nNumber. Each setter
 * ORs a group bit into m_InfoChanged only when the stored value actually differs. SetState derives
 * the connected party from the call origin, then calls SignalInfo, stores the new state and mode,
 * and calls SignalState, unless the call is already Idle.
 */
using System;

using UccWrapper.UccServiceReference;

namespace Cyteren.Tsp.Telephony
{
	internal partial class Call
	{
		// Call Properties 
		private CallOrigin m_Origin;
		private CallState m_State;
		private uint m_CallStateMode;
		private nint m_Handle;
		/// <summary>
		/// Bit mask of changed data groups: 32768 for caller, 65536 for called, 131072 for
		/// connected, and 524288 for forwarder number, name and type.
		/// </summary>
		private uint m_InfoChanged;
		private unsafe HTAPICALL__* m_TapiHandle;
		/// <summary>
		/// Prefix rewriting in i18nNumber happens only while this is zero.
		/// </summary>
		private int m_callerIdType;
		private string m_RemoveNumberPrefix;
		private string m_PrefixReplacement;
		private Line m_Line;
		private string m_CallerNumber;
		private string m_CallerName;
		private string m_CalledNumber;
		private string m_CalledName;
		private string m_ForwarderNumber;
		private string m_ForwarderName;
		private UccForwardType m_forwardType;
		private string m_ConnectedNumber;
		private string m_ConnectedName;
		private string m_SrcPhone;
		private string m_Id;

		/// <summary>
		/// Strips m_RemoveNumberPrefix and prepends m_PrefixReplacement when present. For example,
		/// with prefix "00" and replacement "+", "00491234" becomes "+491234". If the replacement
		/// is empty, "491234" is returned. Numbers without the prefix pass unchanged.
		/// </summary>
		private string i18nNumber(string number)
		{
			if (m_callerIdType != 0)
			{
				return number;
			}
			if (number == null)
			{
				return number;
			}
			if (!string.IsNullOrEmpty(m_RemoveNumberPrefix) && number.StartsWith(m_RemoveNumberPrefix))
			{
				number = number.Substring(m_RemoveNumberPrefix.Length);
				if (!string.IsNullOrEmpty(m_PrefixReplacement))
				{
					number = m_PrefixReplacement + number;
				}
			}
			return number;
		}

		/// <summary>
		/// On hold, the connected party is cleared. Otherwise it mirrors the caller for inbound
		/// calls and the called party for any other origin. It goes through the setters, so the
		/// 131072 bit is raised on a change.
		/// </summary>
		private void UpdateConnectedInfo(CallState state)
		{
			if (state == CallState.OnHold)
			{
				ConnectedNumber = string.Empty;
				ConnectedName = string.Empty;
			}
			else if (m_Origin == CallOrigin.Inbound)
			{
				ConnectedNumber = m_CallerNumber;
				ConnectedName = m_CallerName;
			}
			else
			{
				ConnectedNumber = m_CalledNumber;
				ConnectedName = m_CalledName;
			}
		}

		private void SetInfoChanged(UccForwardType s1, UccForwardType s2, uint changedInfo)
		{
			if (s1 != s2)
			{
				m_InfoChanged |= changedInfo;
			}
		}

		/// <summary>
		/// Null and empty count as equal, so null to "" raises no bit. Non-empty values are
		/// compared with an exact, case-sensitive match.
		/// </summary>
		private void SetInfoChanged(string s1, string s2, uint changedInfo)
		{
			bool flag;
			if (string.IsNullOrEmpty(s1))
			{
				flag = string.IsNullOrEmpty(s2);
			}
			else
			{
				flag = s1.Equals(s2);
			}
			if (!flag)
			{
				m_InfoChanged |= changedInfo;
			}
		}

		/// <summary>
		/// Set the call state
		/// </summary>
		/// <param name="state">the call state</param>
		/// <param name="callStateMode">the call state mode</param>
		public void SetState(CallState state, uint callStateMode)
		{
			string str;
			if (log.IsDebugEnabled)
			{
				string callId = this.m_Id;
				log.Trace<string, string, uint>("SetState: Setting state to {0} of call {1}, mode {2}.", Enum.GetName(typeof(CallState), state), callId, callStateMode);
			}
			// Connected info is updated before the Idle check, so it changes even when no signal
			// follows.
			if (state == CallState.Connected)
			{
				UpdateConnectedInfo(CallState.Connected);
			}
			else if (state == CallState.OnHold)
			{
				UpdateConnectedInfo(CallState.OnHold);
			}
			// Once idle, a call ignores later state changes: neither the state nor the mode is
			// stored, and nothing is signalled.
			if (m_State == CallState.Idle)
			{
				str = m_Id;
				log.Trace("Call {0} is already idle, do not send signal property or state", str);
			}
			else
			{
				// m_State and m_CallStateMode are assigned between the two calls. SignalInfo runs
				// while the previous state is still stored, and SignalState runs after the new one
				// is.
				SignalInfo();
				m_State = state;
				m_CallStateMode = callStateMode;
				SignalState();
			}
		}

		public void SetProperties(ref UccCall callEvent)
		{
			// A busy event takes PeerNumberTapi as the caller number and blanks both called
			// fields, whatever IsCaller says.
			if (callEvent.CallState == UccCallState.UCC_CS_BUSY)
			{
				CallerNumber = callEvent.PeerNumberTapi;
				CalledNumber = string.Empty;
				CallerName = callEvent.CallerName;
				CalledName = string.Empty;
			}
			else if (callEvent.IsCaller)
			{
				CallerNumber = callEvent.CallerNumber;
				CalledNumber = callEvent.PeerNumberTapi;
				CallerName = callEvent.CallerName;
				CalledName = callEvent.CalledName;
			}
			else
			{
				CallerNumber = callEvent.PeerNumberTapi;
				CalledNumber = callEvent.CalledNumber;
				CallerName = callEvent.CallerName;
				CalledName = callEvent.CalledName;
			}
			// Forwarder data is copied in every branch.
			ForwardType = callEvent.ForwardType;
			ForwarderName = callEvent.ForwarderName;
			ForwarderNumber = callEvent.ForwarderNumberTapi;
		}

		/// <summary>
		/// Unlike the Id setter, this logs the old and new id.
		/// </summary>
		public void SetUciCallId(string newCallId)
		{
			string oldCallId = m_Id;
			m_Id = newCallId;
			log.Trace<string, string>("Call id changed : id = {0} -> {1}", oldCallId, newCallId);
		}

		/// Returns the call origin - either inbound or outbound
		public CallOrigin Origin
		{
			get
			{
				return m_Origin;
			}
		}

		/// Returns the call state
		public CallState State
		{
			get
			{
				return m_State;
			}
			// do not add a signal here in order to be able to set callstate-only internally!
			set
			{
				m_State = value;
			}
		}

		public uint CallStateMode
		{
			get
			{
				return m_CallStateMode;
			}
			set
			{
				m_CallStateMode = value;
			}
		}

		public nint Handle
		{
			get
			{
				return m_Handle;
			}
		}

		public unsafe HTAPICALL__* TapiHandle
		{
			get
			{
				return m_TapiHandle;
			}
		}

		public Line TelLine
		{
			get
			{
				return m_Line;
			}
		}

		public string CallerNumber
		{
			get
			{
				return m_CallerNumber;
			}
			set
			{
				string str;
				string str2 = m_CallerNumber;
				// The rewritten number is stored and compared, so a value differing only by the
				// stripped prefix may raise no bit.
				str = i18nNumber(value);
				m_CallerNumber = str;
				SetInfoChanged(str2, str, 32768u);
			}
		}

		public string CallerName
		{
			get
			{
				return m_CallerName;
			}
			set
			{
				string str = m_CallerName;
				m_CallerName = value;
				SetInfoChanged(str, value, 32768u);
			}
		}

		public string CalledNumber
		{
			get
			{
				return m_CalledNumber;
			}
			set
			{
				string str;
				string str2 = m_CalledNumber;
				str = i18nNumber(value);
				m_CalledNumber = str;
				SetInfoChanged(str2, str, 65536u);
			}
		}

		public string CalledName
		{
			get
			{
				return m_CalledName;
			}
			set
			{
				string str = m_CalledName;
				m_CalledName = value;
				SetInfoChanged(str, value, 65536u);
			}
		}

		public string ForwarderNumber
		{
			get
			{
				return m_ForwarderNumber;
			}
			set
			{
				string str;
				string str2 = m_ForwarderNumber;
				str = i18nNumber(value);
				m_ForwarderNumber = str;
				SetInfoChanged(str2, str, 524288u);
			}
		}

		public string ForwarderName
		{
			get
			{
				return m_ForwarderName;
			}
			set
			{
				string str = m_ForwarderName;
				m_ForwarderName = value;
				SetInfoChanged(str, value, 524288u);
			}
		}

		public UccForwardType ForwardType
		{
			get
			{
				return m_forwardType;
			}
			set
			{
				UccForwardType type = m_forwardType;
				m_forwardType = value;
				// Shares the forwarder bit, so a change in type alone still marks forwarder info
				// as changed.
				SetInfoChanged(type, value, 524288u);
			}
		}

		public string ConnectedNumber
		{
			get
			{
				return m_ConnectedNumber;
			}
			set
			{
				string str;
				string str2 = m_ConnectedNumber;
				str = i18nNumber(value);
				m_ConnectedNumber = str;
				SetInfoChanged(str2, str, 131072u);
			}
		}

		public string ConnectedName
		{
			get
			{
				return m_ConnectedName;
			}
			set
			{
				string str = m_ConnectedName;
				m_ConnectedName = value;
				SetInfoChanged(str, value, 131072u);
			}
		}

		/// <summary>
		/// The phone number of the local user, who this call is applied for
		/// </summary>
		public string SrcPhone
		{
			get
			{
				return m_SrcPhone;
			}
		}

		public string Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				m_Id = value;
			}
		}

		private static NLog.Logger log = NLog.LogManager.GetLogger("Call");
	}
}
