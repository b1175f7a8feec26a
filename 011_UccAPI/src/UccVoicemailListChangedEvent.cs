/*
 * Event signalling a voicemail list change. It carries only its fixed type and the list-event
 * filter bit, so a client that filters on list events gets it along with the CDR, monitor and
 * redial list changes.
 */
#region Using Directives

using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccVoicemailListChangedEvent")]
    public class UccVoicemailListChangedEvent : UccEventBase
    {
        #region Constructor

        internal UccVoicemailListChangedEvent()
        {
        }

        #endregion // Constructor

        #region Properties

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccVoicemailListChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccListEvents; } set { } }

        #endregion // Properties
    }
}
