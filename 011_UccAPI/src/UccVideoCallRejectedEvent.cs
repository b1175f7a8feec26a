/*
 * Event telling clients that video for the call with the given UCI call id was rejected, delivered
 * under the call-event filter bit.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccVideoCallRejectedEvent")]
    public class UccVideoCallRejectedEvent : UccEventBase
    {
        #region Constructor

        internal UccVideoCallRejectedEvent(String uciCallId)
        {
            // The id is stored without any check and reaches clients exactly as passed.
            this.UciCallId = uciCallId;
        }

        #endregion // Constructor

        #region Properties

        [DataMember]
        public string UciCallId { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccVideoCallRejectedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccCallEvents; } set { } }

        #endregion // Properties
    }
}
