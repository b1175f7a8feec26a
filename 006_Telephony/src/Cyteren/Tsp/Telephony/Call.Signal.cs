namespace Cyteren.Tsp.Telephony
{
	internal partial class Call
	{
		public unsafe Call(nint callHandle, HTAPICALL__* tapiCallHandle, CallOrigin origin, string callId, Line line, string removeNumberPrefix, string prefixReplacement, int callerIdType)
		{
			m_Handle = callHandle;
			m_TapiHandle = tapiCallHandle;
			m_Origin = origin;
			m_Id = callId;
			m_Line = line;
			m_RemoveNumberPrefix = removeNumberPrefix;
			m_PrefixReplacement = prefixReplacement;
			m_callerIdType = callerIdType;
		}

		/// <summary>
		/// Tells TAPI the call's state and its mode (LINE_CALLSTATE).
		/// </summary>
		private unsafe void SignalState()
		{
			m_Line.FireEvent(m_TapiHandle, (uint)LINE_MESSAGE.LINE_CALLSTATE, (uint)m_State, m_CallStateMode, TapiConstants.LINEMEDIAMODE_INTERACTIVEVOICE);
		}

		/// <summary>
		/// Tells TAPI which parts of the call's information changed since the last time
		/// (LINE_CALLINFO with the LINECALLINFOSTATE_ bits), if any did.
		/// </summary>
		private unsafe void SignalInfo()
		{
			uint infoChanged = m_InfoChanged;
			if (infoChanged != 0)
			{
				m_InfoChanged = 0;
				m_Line.FireEvent(m_TapiHandle, (uint)LINE_MESSAGE.LINE_CALLINFO, infoChanged, 0, 0);
			}
		}
	}
}
