/*
 * Event announcing that a conference call was removed, naming the call by its id together with the
 * complete room JID, and filtered as a conference event.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccConferenceCallRemovedEvent")]
    public class UccConferenceCallRemovedEvent : UccEventBase
    {
        #region Constructor

        internal UccConferenceCallRemovedEvent(String callId, String roomId)
        {
            this.CallId = callId;
            this.RoomId = roomId;
        }

        #endregion // Constructor

        #region Properties

        [DataMember]
        public String CallId { get; set; }

        // Complete JID of conference room
        [DataMember]
        public String RoomId { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccConferenceCallRemovedEvent; } set { } }

        /// <summary>
        /// Conference-event bit: a client registered with a filter lacking this bit never receives
        /// the event, while a filter of 0 receives everything.
        /// </summary>
        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccConferenceEvents; } set { } }

        #endregion // Properties
    }
}
