/*
 * Event that wraps a UccCall whenever a call's state changes; consumers read the new state from
 * CallEventParams.
 */
#region Using Directives

using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccCallStateChangedEvent")]
    public class UccCallStateChangedEvent : UccEventBase
    {
        #region Constructor

        internal UccCallStateChangedEvent(UccCall callEventParams)
        {
            // The reference is stored as given, not copied; DataContract serialization later sends
            // the UccCall's own data members to remote clients.
            this.CallEventParams = callEventParams;
        }

        #endregion // Constructor
        
        #region Properties
    
        [DataMember]
        public UccCall CallEventParams { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccCallStateChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccCallEvents; } set { } }

        #endregion // Properties
    }
}
