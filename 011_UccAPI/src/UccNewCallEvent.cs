/*
 * Event raised for a new call, carrying its UccCall data and using the same call-event filter bit
 * as the state and removal events.
 */
namespace UccAPI
{
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContractAttribute(Name = "UccNewCallEvent")]
    public class UccNewCallEvent : UccEventBase
    {
        #region Constructor

        internal UccNewCallEvent(UccCall callEventParams)
        {
            // Kept as the same object reference; it is serialized when the worker delivers the
            // event, not when the event is created.
            this.CallEventParams = callEventParams;
        }

        #endregion // Constructor

        #region Properties
        
        [DataMember]
        public UccCall CallEventParams { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccNewCallEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccCallEvents; } set { } }

        #endregion // Properties
    }
}
