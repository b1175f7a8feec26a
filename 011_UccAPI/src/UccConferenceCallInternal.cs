/*
 * Holds the live state of one conference call, filled from a server-side ConferenceCall object and
 * refreshed in place by Update. The constructor runs Init for defaults and then Update. Each
 * Update overwrites every property except StartedTimestamp and finishes by logging the call at
 * trace level. UccConferenceCall copies these properties into a serializable snapshot, and
 * UccConferenceRoomInternal groups instances by room.
 */
using System;
using NLog;
using de.cyteren.integration.uci.java.v30.types;
using java.util;

namespace UccAPI
{
    /// <summary>
    /// Contains status information about a conference call.
    /// </summary>
    internal class UccConferenceCallInternal
    {
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Running Init before Update matters only for StartedTimestamp, which Update may leave
        /// untouched; every other property is overwritten at once.
        /// </summary>
        internal UccConferenceCallInternal(de.cyteren.integration.uci.java.v30.types.ConferenceCall conferenceCall)
        {
            Init();
            this.Update(conferenceCall);
        }

        internal void Update(de.cyteren.integration.uci.java.v30.types.ConferenceCall conferenceCall)
        {
            // The server delivers Java boxed values, which are unwrapped here with booleanValue
            // and intValue.
            this.IsAdmin = conferenceCall.isAdmin().booleanValue();
            this.EnteredTimestamp = UccUtils.ConvertTimestamp(conferenceCall.getEnteredTimestamp());
            // Duration is in milliseconds, and the start time is worked back from the current
            // time. For example, 90000 ms read at 10:00:00 gives 09:58:30. A duration of zero or
            // less keeps the previous StartedTimestamp, which is Init's construction time on the
            // first call.
            long javaDuration = conferenceCall.getDuration();
            if (javaDuration > 0)
            {
                TimeSpan duration = TimeSpan.FromMilliseconds(javaDuration);
                this.StartedTimestamp = DateTime.Now - duration;
            }
            this.UciCallId = conferenceCall.getId();
            this.Listening = conferenceCall.isListening().booleanValue();
            this.Muted = conferenceCall.isMuted().booleanValue();
            this.Name = conferenceCall.getName();
            this.Number = conferenceCall.getNumber();
            this.RoomId = conferenceCall.getRoomId();
            this.CallState = UccUtils.ConvertCallState(conferenceCall.getState());
            this.Talking = conferenceCall.isTalking().booleanValue();
            this.WantToSpeak = conferenceCall.getWantToSpeak().intValue();
            this.AvatarHash = conferenceCall.getAvatarHash();
            this.PeerJabberId = conferenceCall.getJabberId();

            Trace();
        }

        private void Trace()
        {
            m_logger.Trace("{0} in room {1}, state: {2}, Name: {3} / {4}, is Conference Admin: {5}, avatar hash: {6}",
                UciCallId,
                RoomId,
                CallState,
                Name,
                Number,
                IsAdmin,
                AvatarHash);
        }

        /// <summary>
        /// Sets the defaults: listening on, muted off, state CallStateNone, empty strings rather
        /// than null, and both timestamps at construction time.
        /// </summary>
        private void Init()
        {
            this.IsAdmin = false;
            this.EnteredTimestamp = DateTime.Now;
            this.StartedTimestamp = DateTime.Now;
            this.UciCallId = string.Empty;
            this.AvatarHash = string.Empty;
            this.Listening = true;
            this.Muted = false;
            this.Name = string.Empty;
            this.Number = string.Empty;
            this.PeerJabberId = string.Empty;
            this.RoomId = string.Empty;
            this.CallState = UccCallState.CallStateNone;
            this.Talking = false;
            this.WantToSpeak = 0;
        }

        public bool IsAdmin   
        {
            get; set;
        }
        public DateTime EnteredTimestamp
        {
            get; set;
        }
        public DateTime StartedTimestamp
        { 
            get; set;
        }
        public string UciCallId
        {
            get; set;
        }
        public bool Listening
        {
            get; set;
        }
        public bool Muted       
        {
            get; set;
        }
        public string Name      
        {
            get; set;
        }
        public string Number    
        {
            get; set;
        }
        public string PeerJabberId
        {
            get; set;
        }
        public string RoomId
        {
            get; set;
        }
        public string AvatarHash
        {
            get; set;
        }
        public UccCallState CallState
        {
            get; set;
        }
        public bool Talking     
        {
            get; set;
        }
        public int WantToSpeak  
        {
            get; set;
        }
    }
}
