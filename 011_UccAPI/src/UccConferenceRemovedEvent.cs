/*
 * Event stating that a whole conference room, named by its complete JID, was removed; it shares
 * the conference filter bit with the conference call events.
 */
namespace UccAPI
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ServiceModel;

    [DataContractAttribute(Name="UccConferenceRemovedEvent")]
    public class UccConferenceRemovedEvent : UccEventBase
    {
        #region Constructor

        internal UccConferenceRemovedEvent(String roomId)
        {
            this.RoomId = roomId;
        }

        #endregion // Constructor
    
        #region Properties

        /// <summary>
        /// Returns complete JID of conference room
        /// </summary>
        [DataMemberAttribute()]
        public string RoomId { get; set; }

        /// <summary>
        /// Consumers tell this removal apart from UccConferenceCallRemovedEvent by this fixed
        /// EventType, since both use the same filter bit.
        /// </summary>
        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccConferenceRemovedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccConferenceEvents; } set { } }

        #endregion // Properties
    }
}
