/*
 * Event signalling that the CDR list changed; it carries no list data, only its fixed type and the
 * list-event filter bit.
 */
namespace UccAPI
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ServiceModel;

    [DataContract(Name = "UccCdrListChangedEvent")]
    public class UccCdrListChangedEvent : UccEventBase
    {
        #region Constructor

        /// <summary>
        /// Internal, so only this assembly raises the event; DataContract deserialization does not
        /// run constructors.
        /// </summary>
        internal UccCdrListChangedEvent()
        {
        }

        #endregion // Constructor

        #region Properties

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccCdrListChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccListEvents; } set { } }

        #endregion // Properties
    }
}
