/*
 * Event announcing a new conference, carrying a UccConferenceCall as its data and sharing the
 * conference filter bit with the other conference events.
 */
#region Using Directives

using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccNewConferenceEvent")]
    public class UccNewConferenceEvent : UccEventBase
    {
        #region Constructor

        internal UccNewConferenceEvent(UccConferenceCall conferenceEventParams)
        {
            this.ConferenceEventParams = conferenceEventParams;
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Returns conference event params   
        /// </summary>
        [DataMember]
        public UccConferenceCall ConferenceEventParams { get; set; }

        /// <summary>
        /// The payload type matches UccNewConferenceCallEvent, so this fixed EventType is what
        /// tells a new conference apart from a new conference call.
        /// </summary>
        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccNewConferenceEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccConferenceEvents; } set { } }

        #endregion // Properties
    }
}
