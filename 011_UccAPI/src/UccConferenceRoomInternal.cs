/*
 * Tracks the conference calls of one room in two collections kept in step: a list in insertion
 * order and a dictionary keyed by UciCallId for fast lookup. Add and Remove update both. Adding an
 * id already present is ignored, so the first instance stays, and removing an unknown id does
 * nothing.
 */
using System.Collections.Generic;
using de.cyteren.integration.uci.java.v30.types;
using java.util;
using NLog;

namespace UccAPI
{
    /// <summary>
    /// Contains status information about the conference calls of a room.
    /// </summary>
    internal class UccConferenceRoomInternal
    {
        private List<UccConferenceCallInternal> m_confCalls;
        private Dictionary<string, UccConferenceCallInternal> m_dictionaryConfCalls;
        private string m_roomId;

        internal UccConferenceRoomInternal(string roomId)
        {
            m_roomId = roomId;
            m_confCalls = new List<UccConferenceCallInternal>();
            m_dictionaryConfCalls = new Dictionary<string, UccConferenceCallInternal>();
        }

        internal void AddConferenceCall(UccConferenceCallInternal confCall)
        {
            // A null UciCallId makes ContainsKey throw ArgumentNullException.
            if (m_dictionaryConfCalls.ContainsKey(confCall.UciCallId))
                return;

            m_confCalls.Add(confCall);
            m_dictionaryConfCalls[confCall.UciCallId] = confCall;
        }

        internal void RemoveConferenceCall(string uciCallId)
        {
            if (!m_dictionaryConfCalls.ContainsKey(uciCallId))
                return;

            // The list entry is looked up by id because the caller passes only the id. The earlier
            // dictionary check means that id is known to be stored.
            UccConferenceCallInternal confCall = m_confCalls.Find(item => item.UciCallId == uciCallId);

            if (confCall != null)
                m_confCalls.Remove(confCall);

            m_dictionaryConfCalls.Remove(uciCallId);
        }

        internal bool HasCalls
        {
            get
            {
                return m_confCalls.Count > 0;
            }
        }
        internal string RoomId
        {
            get
            {
                return m_roomId;
            }
        }
        /// <summary>
        /// Returned directly, not copied. Changes made through this property or DictionaryConfCalls
        /// bypass Add and Remove and must be mirrored in the other collection.
        /// </summary>
        internal List<UccConferenceCallInternal> ConferenceCalls
        {
            get
            {
                return m_confCalls;
            }
        }

        internal Dictionary<string, UccConferenceCallInternal> DictionaryConfCalls
        {
            get
            {
                return m_dictionaryConfCalls;
            }
        }
    }
}
