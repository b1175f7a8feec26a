/*
 * Defines the abstract root of all events on the event queue and one internal termination event.
 * Each event reports its type and a filter category through two abstract data members. The
 * KnownType list tells DataContractSerializer which derived classes may appear where UccEventBase
 * is declared; a new event class missing from it fails to serialize or deserialize through a
 * base-typed member.
 */
using System.Runtime.Serialization;

namespace UccAPI
{
    /// <summary>
    /// Base class of all events passed through the event queue.
    /// </summary>
    [KnownType(typeof(UccRedirectionsChangedEvent))]
    [KnownType(typeof(UccWavePlaybackStateEvent))]
    [DataContract(Name = "UccEventBase")]
    [KnownType(typeof(UccClientSettingsChangedEvent))]
    [KnownType(typeof(UccRedialListChangedEvent))]
    [KnownType(typeof(UccServerConnectionStateEvent))]
    [KnownType(typeof(UccOwnPresenceEvent))]
    [KnownType(typeof(UccPhoneSelectionChangedEvent))]
    [KnownType(typeof(UccTlsStateChangedEvent))]
    [KnownType(typeof(UccNewCallEvent))]
    [KnownType(typeof(UccCallStateChangedEvent))]
    [KnownType(typeof(UccVideoCallRequestedEvent))]
    [KnownType(typeof(UccVideoCallRejectedEvent))]
    [KnownType(typeof(UccCallRemovedEvent))]
    [KnownType(typeof(UccCallIdChangedEvent))]
    [KnownType(typeof(UccNewConferenceEvent))]
    [KnownType(typeof(UccConferenceRemovedEvent))]
    [KnownType(typeof(UccNewConferenceCallEvent))]
    [KnownType(typeof(UccConferenceCallStateChangedEvent))]
    [KnownType(typeof(UccConferenceCallRemovedEvent))]
    [KnownType(typeof(UccFaxRemovedEvent))]

    [KnownType(typeof(UccLineConfigChangedEvent))]
    [KnownType(typeof(UccVoicemailListChangedEvent))]
    [KnownType(typeof(UccFaxListChangedEvent))]

    [KnownType(typeof(UccMonitorListChangedEvent))]
    [KnownType(typeof(UccFileTransmitEvent))]
    [KnownType(typeof(UccFileReceiveRequestEvent))]

    [KnownType(typeof(UccNewFaxEvent))]
    [KnownType(typeof(UccFaxStateChangedEvent))]
    [KnownType(typeof(UccCdrListChangedEvent))]
    [KnownType(typeof(UccMessageWaitingIndicationInfoEvent))]
    [KnownType(typeof(UccFunctionKeysChangedEvent))]
    [KnownType(typeof(UccFunctionKeyStateEvent))]
    [KnownType(typeof(UccGetRedirectionsForKeyAsyncEvent))]
    [KnownType(typeof(UccGetCallInfoForKeyAsyncEvent))]
    [KnownType(typeof(UccSearchFunctionKeyAsyncEvent))]
    [KnownType(typeof(UccChatMessageEvent))]
    [KnownType(typeof(UccChatSessionEvent))]
    
    public abstract class UccEventBase
    {
        /// <summary>
        /// It has a setter so the data contract serializer can assign it during deserialization.
        /// The termination event below ignores assigned values and always returns a fixed type.
        /// </summary>
        [DataMember]
        public abstract UccEventType EventType { get; set; }

        [DataMember]
        public abstract UccEventTypeFilter EventFilter { get; set; }
    }

    /// <summary>
    /// Event for signaling the internal instance.
    /// </summary>
    class UccEventQueueTerminationEvent : UccEventBase
    {
        /// <summary>
        /// This event has no DataContract attribute and is not in the KnownType list above. Its
        /// filter is UccEventsInternal, and both setters discard their values.
        /// </summary>
        internal UccEventQueueTerminationEvent()
            : base()
        {
        }
        public override UccEventType EventType
        {
            get { return UccEventType.UccEventQueueTerminationEvent; }
            set { }
        }
        public override UccEventTypeFilter EventFilter
        {
            get { return UccEventTypeFilter.UccEventsInternal; }
            set { }
        }
    }
}
