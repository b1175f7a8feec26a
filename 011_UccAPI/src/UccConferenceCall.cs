/*
 * Gives a serializable value-type snapshot of one UccConferenceCallInternal, which has no data
 * contract and keeps changing through Update.
 */
using System;
using System.Runtime.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Xml serializable class containing data about a conference call.
    /// </summary>
    [DataContract(Name = "UccConferenceCall")]
    public struct UccConferenceCall
    {
        [DataMember]
        public string UciCallId;
        [DataMember]
        public string Name;
        [DataMember]
        public string Number;
        [DataMember]
        public string PeerJabberId;
        [DataMember]
        public string AvatarHash;
        [DataMember]
        public bool IsAdmin;
        [DataMember]
        public DateTime EnteredTimestamp;
        [DataMember]
        public DateTime StartedTimestamp;
        [DataMember]
        public bool Listening;
        [DataMember]
        public bool Muted;
        [DataMember]
        public string RoomId;
        [DataMember]
        public UccCallState CallState;
        [DataMember]
        public bool Talking;
        [DataMember]
        public int WantToSpeak;

        /// <summary>
        /// Copies the fields one by one at construction time. Later Update calls on the source do
        /// not reach this struct, so a fresh snapshot is needed to see new state. Being a struct,
        /// each assignment of it copies all fields again.
        /// </summary>
        internal UccConferenceCall(UccConferenceCallInternal conferenceCallInfo)
        {
            this.UciCallId = conferenceCallInfo.UciCallId;
            this.Name = conferenceCallInfo.Name;
            this.Number = conferenceCallInfo.Number;
            this.PeerJabberId = conferenceCallInfo.PeerJabberId;
            this.AvatarHash = conferenceCallInfo.AvatarHash;
            this.IsAdmin = conferenceCallInfo.IsAdmin;
            this.EnteredTimestamp = conferenceCallInfo.EnteredTimestamp;
            this.StartedTimestamp = conferenceCallInfo.StartedTimestamp;
            this.Listening = conferenceCallInfo.Listening;
            this.Muted = conferenceCallInfo.Muted;
            this.RoomId = conferenceCallInfo.RoomId;
            this.CallState = conferenceCallInfo.CallState;
            this.Talking = conferenceCallInfo.Talking;
            this.WantToSpeak = conferenceCallInfo.WantToSpeak;
        }
    }
}
