/*
 * Event announcing that the call with the given id was removed, tagged as a call event for
 * filtering in UccEventQueue.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ServiceModel;

#endregion // Using Directives

namespace UccAPI
{
    [DataContract(Name = "UccCallRemovedEvent")]
    public class UccCallRemovedEvent : UccEventBase
    {
        #region Constructor

        internal UccCallRemovedEvent(String callId)
        {
            this.CallId = callId;
        }

        #endregion // Constructor
        
        #region Properties
    
        [DataMember]
        public string CallId { get; set; }

        /// <summary>
        /// The getter returns a fixed kind and the setter ignores its input, so an assigned or
        /// deserialized value never changes it.
        /// </summary>
        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccCallRemovedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccCallEvents; } set { } }

        #endregion // Properties
    }
}
