/*
 * Event announcing a new conference call, carrying the UccConferenceCall data, for clients whose
 * filter includes the conference-event bit.
 */
#region Using Directives

using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccNewConferenceCallEvent")]
    public class UccNewConferenceCallEvent : UccEventBase
    {
        #region Constructor

        internal UccNewConferenceCallEvent(UccConferenceCall conferenceEventParams)
        {
            this.ConferenceEventParams = conferenceEventParams;
        }

        #endregion // Constructor

        #region Properties

        [DataMember]
        public UccConferenceCall ConferenceEventParams { get; set; }

        /// <summary>
        /// UccNewConferenceEvent carries the same payload type, so consumers distinguish the two
        /// only by this EventType.
        /// </summary>
        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccNewConferenceCallEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccConferenceEvents; } set { } }

        #endregion // Properties
    }
}
