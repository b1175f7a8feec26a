/*
 * Event wrapping a UccConferenceCall whenever a conference call's state changes, grouped with the
 * other conference events for client filtering.
 */
#region Using Directives

using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccConferenceCallStateChangedEvent")]
    public class UccConferenceCallStateChangedEvent : UccEventBase
    {
        #region Constructor

        internal UccConferenceCallStateChangedEvent(UccConferenceCall conferenceEventParams)
        {
            // Stored by reference and serialized only when the worker in UccEventQueue delivers
            // the event, so later changes to the same object before delivery show up in what
            // clients receive.
            this.ConferenceEventParams = conferenceEventParams;
        }
        #endregion // Constructor

        #region Properties

        [DataMember]
        public UccConferenceCall ConferenceEventParams { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccConferenceCallStateChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccConferenceEvents; } set { } }

        #endregion // Properties
    }
}
