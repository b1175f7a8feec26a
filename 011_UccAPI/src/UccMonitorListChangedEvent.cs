/*
 * Event telling clients that the monitor list changed; like the other list events it carries only
 * its type and the list-event filter bit.
 */
namespace UccAPI
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ServiceModel;

    [DataContract(Name = "UccMonitorListChangedEvent")]
    public class UccMonitorListChangedEvent : UccEventBase
    {
        #region Constructor

        internal UccMonitorListChangedEvent()
        {
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Fixed kind: the empty setter discards any assigned or deserialized value.
        /// </summary>
        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccMonitorListChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccListEvents; } set { } }

        #endregion // Properties
    }
}
