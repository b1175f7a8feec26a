/*
 * Event marking a change of the redial list; it carries only its type and the list-event filter
 * bit it shares with the CDR, monitor and voicemail list events.
 */
namespace UccAPI
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ServiceModel;

    [DataContract(Name = "UccRedialListChangedEvent")]
    public class UccRedialListChangedEvent : UccEventBase
    {
        #region Constructor

        internal UccRedialListChangedEvent()
        {
        }

        #endregion // Constructor

        #region Properties

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccRedialListChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccListEvents; } set { } }

        #endregion // Properties
    }
}
