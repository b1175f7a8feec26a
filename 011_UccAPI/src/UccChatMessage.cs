/*
 * Holds one chat message as a data contract, so its peer id, packet id, session id, text,
 * direction, timestamp and display name can be serialized. Only code in the same assembly can
 * create one, and the constructor sets every field.
 */
using System;
using System.Runtime.Serialization;
using java.util;

namespace UccAPI
{
    [DataContract(Name = "UccChatMessage")]
    public class UccChatMessage
    {
        [DataMember]
        public string JabberIdPeer;

        [DataMember]
        public string DisplayName;

        [DataMember]
        public string PacketId;

        [DataMember]
        public string SessionId;

        [DataMember]
        public string MessageText;

        [DataMember]
        public bool Outbound;

        [DataMember]
        public DateTime Timestamp;

        /// <summary>
        /// UccChatSession passes outbound true for messages it sends and false for received and
        /// error messages.
        /// </summary>
        internal UccChatMessage(string jabberIdPeer, string packetId, string sessionId, string messageText, bool outbound, DateTime timestamp, string displayName)
        {
            JabberIdPeer = jabberIdPeer;
            PacketId = packetId;
            SessionId = sessionId;
            MessageText = messageText;
            Outbound = outbound;
            Timestamp = timestamp;
            DisplayName = displayName;
        }
    }
}
