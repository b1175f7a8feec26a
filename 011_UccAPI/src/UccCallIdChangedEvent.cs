/*
 * Carries a call's identifier change as an event with the previous and the replacing id, so a
 * consumer that tracks calls by id can move its state from the old key to the new one.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccCallIdChangedEvent")]
    public class UccCallIdChangedEvent : UccEventBase
    {
        #region Constructor

        internal UccCallIdChangedEvent(String oldCallId, String newCallId)
        {
            this.OldCallId = oldCallId;
            this.NewCallId = newCallId;
        }

        #endregion // Constructor

        #region Properties
    
        [DataMember]
        public string OldCallId { get; set; }

        [DataMember]
        public string NewCallId { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccCallIdChangedEvent; } set { } }

        /// <summary>
        /// Call-event class bit: UccEventQueue delivers this event only to clients whose filter is
        /// 0 or shares this bit.
        /// </summary>
        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccCallEvents; } set { } }

        #endregion // Properties
    }
}
