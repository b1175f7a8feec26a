/*
 * Event announcing a video request for a call, naming the call by its UCI call id and giving the
 * requested video quality; it is grouped with the call events for filtering.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccVideoCallRequestedEvent")]
    public class UccVideoCallRequestedEvent : UccEventBase
    {
        #region Constructor

        internal UccVideoCallRequestedEvent(String uciCallId, UccVideoQuality uccVideoQuality)
        {
            UciCallId = uciCallId;
            VideoQuality = uccVideoQuality;
        }

        #endregion // Constructor
    
        #region Properties

        [DataMember]
        public string UciCallId { get; set; }

        /// <summary>
        /// The requested quality level, taken straight from the constructor argument.
        /// </summary>
        [DataMember]
        public UccVideoQuality VideoQuality { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccVideoCallRequestedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccCallEvents; } set { } }

        #endregion // Properties
    }
}
