/*
 * Defines the serializable event messages, each a DataContract holding the payload its internal
 * constructor receives along with a fixed EventType and EventFilter. EventType identifies the
 * exact event, and EventFilter places it in a broader category: list, fax, file transfer, own
 * state and settings, function key, chat or wave player events. A subscriber can therefore take a
 * whole category or pick out single types. Both values are serialized as DataMembers, but their
 * setters do nothing, so each class always reports the same pair whatever is written to it.
 * UccLineConfigNumberRange is not an event; it only serves as the element type for the line
 * configuration event's range list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.messages;
using NLog;
using java.lang;
using String = System.String;

using de.cyteren.integration.uci.java.v30;


namespace UccAPI
{
    /// <summary>
    /// Reports a change to the fax list as a whole, not to a single fax, and so uses the list
    /// filter instead of the fax filter that the per-fax events below use.
    /// </summary>
    [DataContract(Name = "UccFaxListChangedEvent")]
    public class UccFaxListChangedEvent : UccEventBase
    {
        internal UccFaxListChangedEvent(bool hasNewFax)
        {
            HasNewFax = hasNewFax;
        }

        [DataMember]
        public bool HasNewFax { get; set; }

        /// <summary>
        /// The setter is empty, so any assigned value, including one written during
        /// deserialization, is discarded and the getter keeps returning this constant; every
        /// EventType and EventFilter override in this file follows the same pattern.
        /// </summary>
        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccFaxListChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccListEvents; } set { } }
    }

    /// <summary>
    /// Reports the outcome of a file transfer in either direction: Outbound tells which direction,
    /// and Peer names the other side.
    /// </summary>
    [DataContract(Name = "UccFileTransmitEvent")]
    public class UccFileTransmitEvent : UccEventBase
    {
        internal UccFileTransmitEvent(String filePath, String peer, bool outbound, UccFileTransferResult result)
        {
            FilePath = filePath;
            Peer = peer;
            Result = result;
            Outbound = outbound;
        }
        
        [DataMember]
        public String FilePath { get; set; }

        [DataMember]
        public String Peer { get; set; }

        [DataMember]
        public UccFileTransferResult Result { get; set; }

        [DataMember]
        public bool Outbound { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccFileTransmitEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccFileTransferEvents; } set { } }
    }

    /// <summary>
    /// Describes a file offered for receiving. It uses the same file transfer filter as
    /// UccFileTransmitEvent, so a subscriber to that category gets both offers and transfer
    /// results.
    /// </summary>
    [DataContract(Name = "UccFileReceiveRequestEvent")]
    public class UccFileReceiveRequestEvent : UccEventBase
    {
        /// <summary>
        /// The fileName argument is stored in FilePath, so that property holds exactly what the
        /// caller passed as the name, which need not be a full path.
        /// </summary>
        internal UccFileReceiveRequestEvent(String fileName, String description, String streamID, String sender)
        {
            FilePath = fileName;
            Sender = sender;
            StreamID = streamID;
            Description = description;
        }

        [DataMember]
        public String FilePath { get; set; }

        [DataMember]
        public String Sender { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public String StreamID { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccFileReceiveRequestEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccFileTransferEvents; } set { } }
    }

    /// <summary>
    /// Holds a reference to the UccFax passed in, not a copy, so an in-process holder of this event
    /// sees any later UccFax.Update on that same object.
    /// </summary>
    [DataContract(Name = "UccNewFaxEvent")]
    public class UccNewFaxEvent : UccEventBase
    {
        internal UccNewFaxEvent(UccFax fax)
        {
            Fax = fax;
        }
        [DataMember]
        public UccFax Fax { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccNewFaxEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccFaxEvents; } set { } }
    }
    
    /// <summary>
    /// Has the same payload shape as UccNewFaxEvent and the same fax filter, so receivers can tell
    /// a state change from a new fax only by EventType.
    /// </summary>
    [DataContract(Name = "UccFaxStateChangedEvent")]
    public class UccFaxStateChangedEvent : UccEventBase
    {
        internal UccFaxStateChangedEvent(UccFax fax)
        {
            Fax = fax;
        }
        [DataMember]
        public UccFax Fax { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccFaxStateChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccFaxEvents; } set { } }
    }

    /// <summary>
    /// Identifies the removed fax by its id string alone, unlike the other fax events, which carry
    /// a full UccFax.
    /// </summary>
    [DataContract(Name = "UccFaxRemovedEvent")]
    public class UccFaxRemovedEvent : UccEventBase
    {
        internal UccFaxRemovedEvent(String faxId)
        {
            FaxId = faxId;
        }
        [DataMember]
        public String FaxId { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccFaxRemovedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccFaxEvents; } set { } }
    }

    /// <summary>
    /// Carries the redirection list exactly as passed, plus an IsUpdate flag that this class stores
    /// without interpreting. It belongs with the user's own state and settings events.
    /// </summary>
    [DataContract(Name = "UccRedirectionsChangedEvent")]
    public class UccRedirectionsChangedEvent : UccEventBase
    {
        internal UccRedirectionsChangedEvent(List<UccRedirectSetting> redirections, bool isUpdate)
        {
            Redirections = redirections;
            IsUpdate = isUpdate;
        }

        [DataMember]
        public List<UccRedirectSetting> Redirections { get; set; }

        [DataMember]
        public bool IsUpdate { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccRedirectionsChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccOwnStateAndSettingsEvents; } set { } }
    }

    /// <summary>
    /// Bundles the message waiting indication string with the new message count and the id and name
    /// of the voice mailbox. NewMessagesCount is stored as given, with no range check.
    /// </summary>
    [DataContract(Name = "UccMessageWaitingIndicationInfoEvent")]
    public class UccMessageWaitingIndicationInfoEvent : UccEventBase
    {
        internal UccMessageWaitingIndicationInfoEvent(String messageWaitingIndication, int newMessagesCount, String voiceMailboxId, String voiceMailboxName)
        {
            MessageWaitingIndication = messageWaitingIndication;
            NewMessagesCount = newMessagesCount;
            VoiceMailboxId = voiceMailboxId;
            VoiceMailboxName = voiceMailboxName;
        }
        
        [DataMember]
        public String MessageWaitingIndication { get; set; }

        [DataMember]
        public int NewMessagesCount { get; set; }

        [DataMember]
        public String VoiceMailboxId { get; set; }

        [DataMember]
        public String VoiceMailboxName { get; set; }


        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccMessageWaitingIndicationInfoEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccOwnStateAndSettingsEvents; } set { } }
    }

    /// <summary>
    /// Carries the state of a single function key. UccFunctionKeysChangedEvent below carries the
    /// whole list, and both share the function key filter.
    /// </summary>
    [DataContract(Name = "UccFunctionKeyStateEvent")]
    public class UccFunctionKeyStateEvent : UccEventBase
    {
        internal UccFunctionKeyStateEvent(UccFunctionKey functionKey)
        {
            FunctionKey = functionKey;
        }

        [DataMember]
        public UccFunctionKey FunctionKey { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccFunctionKeyStateEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccFunctionKeyEvents; } set { } }
    }

    /// <summary>
    /// Carries the full list of function keys as passed. A null or empty list is stored as is.
    /// </summary>
    [DataContract(Name = "UccFunctionKeysChangedEvent")]
    public class UccFunctionKeysChangedEvent : UccEventBase
    {
        internal UccFunctionKeysChangedEvent(List<UccFunctionKey> functionKeys)
        {
            FunctionKeys = functionKeys;
        }

        [DataMember]
        public List<UccFunctionKey> FunctionKeys { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccFunctionKeysChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccFunctionKeyEvents; } set { } }
    }

    /// <summary>
    /// Asynchronous result that pairs a redirection list with the id of the function key it belongs
    /// to, so the receiver can match it to that key.
    /// </summary>
    [DataContract(Name = "UccGetRedirectionsForKeyAsyncEvent")]
    public class UccGetRedirectionsForKeyAsyncEvent : UccEventBase
    {
        internal UccGetRedirectionsForKeyAsyncEvent(String functionKeyId, List<UccRedirectSetting> redirections)
        {
            FunctionKeyId = functionKeyId;
            Redirections = redirections;
        }

        [DataMember]
        public String FunctionKeyId { get; set; }

        [DataMember]
        public List<UccRedirectSetting> Redirections { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccGetRedirectionsForKeyAsyncEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccFunctionKeyEvents; } set { } }
    }

    /// <summary>
    /// Asynchronous result that pairs call infos with a function key id, in the same shape as
    /// UccGetRedirectionsForKeyAsyncEvent but with UccCallInfo entries.
    /// </summary>
    [DataContract(Name = "UccGetCallInfoForKeyAsyncEvent")]
    public class UccGetCallInfoForKeyAsyncEvent : UccEventBase
    {
        internal UccGetCallInfoForKeyAsyncEvent(String functionKeyId, List<UccCallInfo> callInfos)
        {
            FunctionKeyId = functionKeyId;
            CallInfos = callInfos;
        }

        [DataMember]
        public String FunctionKeyId { get; set; }

        [DataMember]
        public List<UccCallInfo> CallInfos { get; set; }
        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccGetCallInfoForKeyAsyncEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccFunctionKeyEvents; } set { } }
    }

    /// <summary>
    /// Wraps a single function key search result. It has no key id of its own; any matching
    /// information is inside UccFunctionKeySearchResult.
    /// </summary>
    [DataContract(Name = "UccSearchFunctionKeyAsyncEvent")]
    public class UccSearchFunctionKeyAsyncEvent : UccEventBase
    {
        internal UccSearchFunctionKeyAsyncEvent(UccFunctionKeySearchResult searchResult)
        {
            SearchResult = searchResult;
        }

        [DataMember]
        public UccFunctionKeySearchResult SearchResult { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccSearchFunctionKeyAsyncEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccFunctionKeyEvents; } set { } }
    }

    /// <summary>
    /// Has no base class and no EventType, so it is never dispatched by itself. Its range bounds
    /// and prefix are strings, so leading zeros are kept exactly as received.
    /// </summary>
    [DataContract(Name = "UccLineConfigNumberRange")]
    public class UccLineConfigNumberRange
    {
        internal UccLineConfigNumberRange(String prefix, String startRange, String endRange, bool isFederation)
        {
            Prefix = prefix;
            StartRange = startRange;
            EndRange = endRange;
            IsFederation = isFederation;
        }

        [DataMember]
        public String Prefix { get; set; }
        
        [DataMember]
        public String StartRange { get; set; }

        [DataMember]
        public String EndRange { get; set; }

        [DataMember]
        public bool IsFederation { get; set; }
    }

    /// <summary>
    /// Carries the dialing context: public access prefix, country and area codes, internal number
    /// length and number ranges. IsGlobalLineConfig marks whether the configuration is the global
    /// one, and the event falls under own state and settings.
    /// </summary>
    [DataContract(Name = "UccLineConfigChangedEvent")]
    public class UccLineConfigChangedEvent : UccEventBase
    {
        internal UccLineConfigChangedEvent(String publicAccessPrefix, String countryCode, String country, String areaCode, int internalNumberLength,
            bool isGlobalLineConfig, List<UccLineConfigNumberRange> numberRanges)
        {
            PublicAccessPrefix = publicAccessPrefix;
            CountryCode = countryCode;
            Country = country;
            AreaCode = areaCode;
            InternalNumberLength = internalNumberLength;
            IsGlobalLineConfig = isGlobalLineConfig;
            NumberRanges = numberRanges;
        }

        [DataMember]
        public String PublicAccessPrefix { get; set; }

        [DataMember]
        public String CountryCode { get; set; }

        [DataMember]
        public String Country { get; set; }

        [DataMember]
        public String AreaCode { get; set; }

        [DataMember]
        public int InternalNumberLength { get; set; }

        [DataMember]
        public bool IsGlobalLineConfig { get; set; }

        [DataMember]
        public List<UccLineConfigNumberRange> NumberRanges { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccLineConfigChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccOwnStateAndSettingsEvents; } set { } }
    }

    /// <summary>
    /// Describes a chat session by its id, session info and the contact's JabberId and display
    /// name. Flags mark direction, multi-user chat and whether the chat tab should be shown.
    /// </summary>
    [DataContract(Name = "UccChatSessionEvent")]
    public class UccChatSessionEvent : UccEventBase
    {
        internal UccChatSessionEvent(String sessionId, UccChatSessionInfo sessionInfo, bool outbound, bool showChatTab,
            bool isMultiUserChat, String jabberId, String displayName)
        {
            SessionId = sessionId;
            SessionInfo = sessionInfo;
            Outbound = outbound;
            ShowChatTab = showChatTab;
            IsMultiUserChat = isMultiUserChat;
            JabberId = jabberId;
            DisplayName = displayName;
        }

        [DataMember]
        public String SessionId {get; set; }
        
        [DataMember]
        public UccChatSessionInfo SessionInfo { get; set; }

        [DataMember]
        public bool Outbound { get; set; }

        [DataMember]
        public bool ShowChatTab { get; set; }
        
        [DataMember]
        public bool IsMultiUserChat { get; set; }

        [DataMember]
        public String JabberId { get; set; }

        [DataMember]
        public String DisplayName { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccChatSessionEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccChatEvents; } set { } }
    }

    [DataContract(Name = "UccChatMessageEvent")]
    public class UccChatMessageEvent : UccEventBase
    {

        /// <summary>
        /// ErrorCode is stored whether or not isError is set, so its value is only as meaningful as
        /// the caller made it.
        /// </summary>
        internal UccChatMessageEvent(UccChatMessage chatMessage, bool showChatTab, bool isError, int errorCode,
            bool isMultiUserChat)
        {
            ChatMessage = chatMessage;
            ShowChatTab = showChatTab;
            IsError = isError;
            ErrorCode = errorCode;
            IsMultiUserChat = isMultiUserChat;
        }

        [DataMember]
        public UccChatMessage ChatMessage {get; set; }
        
        [DataMember]
        public bool ShowChatTab { get; set; }

        [DataMember]
        public bool IsError { get; set; }

        [DataMember]
        public bool IsMultiUserChat { get; set; }

        [DataMember]
        public int ErrorCode { get; set; }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccChatMessageEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccChatEvents; } set { } }
    }

    /// <summary>
    /// Reports the player's state together with the total length and current position as TimeSpan
    /// values. It also names the recording file type and the entry the playback belongs to.
    /// </summary>
    [DataContract(Name = "UccWavePlaybackStateEvent")]
    public class UccWavePlaybackStateEvent : UccEventBase
    {
        internal UccWavePlaybackStateEvent(UccWavePlaybackState state, TimeSpan totalTime, TimeSpan currentTime,
            UccRecordingFileType fileType, String entryId)
        {
            State = state;
            TotalTime = totalTime;
            CurrentTime = currentTime;
            FileType = fileType;
            EntryId = entryId;
        }

        [DataMember]
        public UccWavePlaybackState State { get; set; }

        [DataMember]
        public TimeSpan TotalTime { get; set; }

        [DataMember]
        public TimeSpan CurrentTime { get; set; }

        [DataMember]
        public UccRecordingFileType FileType { get; set; }
        [DataMember]
        public String EntryId { get; set; }
        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccWavePlaybackStateEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccWavePlayerEvents; } set { } }
    }

    /// <summary>
    /// Has no payload: receiving this event type is the whole message, and listeners must fetch the
    /// settings themselves.
    /// </summary>
    [DataContract(Name = "UccClientSettingsChangedEvent")]
    public class UccClientSettingsChangedEvent : UccEventBase
    {
        internal UccClientSettingsChangedEvent()
        {
        }

        [DataMember]
        public override UccEventType EventType { get { return UccEventType.UccClientSettingsChangedEvent; } set { } }

        [DataMember]
        public override UccEventTypeFilter EventFilter { get { return UccEventTypeFilter.UccOwnStateAndSettingsEvents; } set { } }
    }
}
