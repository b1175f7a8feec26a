namespace UccAPI
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Enumeration of event types.
	/// </summary>
	[DataContract(Name = "UccEventType")]
	public enum UccEventType
	{
		/// <summary>
		/// Indicates that the connection state has changed
		/// </summary>
		[EnumMember]
		UccServerConnectionStateEvent,

		/// <summary>
		/// Indication that the presence state has changed
		/// </summary>
		[EnumMember]
		UccOwnPresenceEvent,

		/// <summary>
		/// Indicates that another telephone has been selected
		/// </summary>
		[EnumMember]
		UccPhoneSelectionChangedEvent,

		/// <summary>
		/// Indicates that a new phone call has been created
		/// </summary>
		[EnumMember]
		UccNewCallEvent,

		/// <summary>
		/// Indicates that the state of an existing phone call has changed
		/// </summary>
		[EnumMember]
		UccCallStateChangedEvent,

		/// <summary>
		/// Indicates that an existing phone call has been removed
		/// </summary>
		[EnumMember]
		UccCallRemovedEvent,

		/// <summary>
		/// Notification that the ID of a phone call has changed
		/// </summary>
		[EnumMember]
		UccCallIdChangedEvent,

		/// <summary>
		/// Indicates that the users redial list has changed.
		/// </summary>
		[EnumMember]
		UccRedialListChangedEvent,

		/// <summary>
		/// Indicates that the users call list has changed.
		/// </summary>
		[EnumMember]
		UccCdrListChangedEvent,

		/// <summary>
		/// Notification that the voicemail list has changed
		/// </summary>
		[EnumMember]
		UccVoicemailListChangedEvent,

		/// <summary>
		/// Indicates that the monitoring list has changed.
		/// </summary>
		[EnumMember]
		UccMonitorListChangedEvent,

		/// <summary>
		/// Indicates that the contents of the fax list have changed
		/// </summary>
		[EnumMember]
		UccFaxListChangedEvent,

		/// <summary>
		/// Indicates that a file transfer is in progress or has been completed.
		/// </summary>
		[EnumMember]
		UccFileTransmitEvent,

		/// <summary>
		/// Indicates that a new file transfer request has been received.
		/// </summary>
		[EnumMember]
		UccFileReceiveRequestEvent,

		/// <summary>
		/// Indicates that a new fax has been created
		/// </summary>
		[EnumMember]
		UccNewFaxEvent,

		/// <summary>
		/// Notification that the state of a fax job has changed
		/// </summary>
		[EnumMember]
		UccFaxStateChangedEvent,

		/// <summary>
		/// Indicates that an existing fax has been removed
		/// </summary>
		[EnumMember]
		UccFaxRemovedEvent,

		/// <summary>
		/// Notification that the redirections list has changed
		/// </summary>
		[EnumMember]
		UccRedirectionsChangedEvent,

		/// <summary>
		/// Notification that state of the users message waiting lamp and messages waiting information has changed.
		/// </summary>
		[EnumMember]
		UccMessageWaitingIndicationInfoEvent,

		/// <summary>
		/// Notification that the users function keys list has changed
		/// </summary>
		[EnumMember]
		UccFunctionKeysChangedEvent,

		/// <summary>
		/// Notification that state of a function key has changed
		/// </summary>
		[EnumMember]
		UccFunctionKeyStateEvent,

		/// <summary>
		/// Indicates that the begin part of an asynchronous part of an asynchronous function has finished
		/// </summary>
		[EnumMember]
		UccGetRedirectionsForKeyAsyncEvent,

		/// <summary>
		/// Indicates that the begin part of an asynchronous part of an asynchronous function has finished
		/// </summary>
		[EnumMember]
		UccGetCallInfoForKeyAsyncEvent,

		/// <summary>
		/// Indicates that the begin part of an asynchronous part of an asynchronous function has finished
		/// </summary>
		[EnumMember]
		UccSearchFunctionKeyAsyncEvent,

		/// <summary>
		/// Notification that a chat session has been created or has been changed
		/// </summary>
		[EnumMember]
		UccChatSessionEvent,

		/// <summary>
		/// Notification that a new message has been received in a chat session
		/// </summary>
		[EnumMember]
		UccChatMessageEvent,

		/// <summary>
		/// Notification that a new conference has been created.
		/// </summary>
		[EnumMember]
		UccNewConferenceEvent,

		/// <summary>
		/// Notification that a conference has been destroyed.
		/// </summary>
		[EnumMember]
		UccConferenceRemovedEvent,

		/// <summary>
		/// Notification that a call within a conference has been created.
		/// </summary>
		[EnumMember]
		UccNewConferenceCallEvent,

		/// <summary>
		/// Indicates that the state of a conference call has changed
		/// </summary>
		[EnumMember]
		UccConferenceCallStateChangedEvent,

		/// <summary>
		/// Notification that a conference call has been destroyed.
		/// </summary>
		[EnumMember]
		UccConferenceCallRemovedEvent,

		/// <summary>
		/// Inidicates that the state of the wave player has changed
		/// </summary>
		[EnumMember]
		UccWavePlaybackStateEvent,

		/// <summary>
		/// Indicates that the state of the TLS connection has changed
		/// </summary>
		[EnumMember]
		UccTlsStateChangedEvent,

		/// <summary>
		/// Indicates that the users client settings have changed
		/// </summary>
		[EnumMember]
		UccClientSettingsChangedEvent,

		/// <summary>
		/// Signals that a video call has been requested. Members of this enum carry no explicit
		/// values, so each one takes its position as its number. This member and everything after
		/// it, including UccLineConfigChangedEvent and UccEventQueueTerminationEvent, shift by one
		/// if a member is inserted or removed above. Any code that stores or compares these events
		/// as integers has to be changed in step. The data contract serializes an EnumMember by its
		/// name rather than its number. Renaming this member therefore changes what travels between
		/// the service and its clients, and a peer built without this name cannot read the event.
		/// </summary>
		[EnumMember]
		UccVideoCallRequestedEvent,

		/// <summary>
		/// Signals that a requested video call has been rejected. It is numbered by position like
		/// the member before it, so it always sits one above UccVideoCallRequestedEvent. Keep the
		/// two together and in this order when editing the list, or the numbers of the later events
		/// move. As with every EnumMember here, the serialized form is the name. Both sides of the
		/// contract must know the name for the event to cross the connection.
		/// </summary>
		[EnumMember]
		UccVideoCallRejectedEvent,

		/// <summary>
		/// Informs the application that the authentication information for one line in the line list has been changed.
		/// </summary>
		[EnumMember]
		UccLineConfigChangedEvent,

		/// <summary>
		/// Indicates that the AlertifierService is about to stop
		/// </summary>
		[EnumMember]
		UccEventQueueTerminationEvent
	}

	/// <summary>
	/// Event type filter.
	/// </summary>
	[DataContract(Name = "UccEventTypeFilter")]
	public enum UccEventTypeFilter
	{
		/// <summary>
		/// All internal events for the API (Do not change this value. This value is set by the API internally.)
		/// </summary>
		[EnumMember]
		UccEventsInternal = 1,

		/// <summary>
		/// All connect state events
		/// </summary>
		[EnumMember]
		UccServerConnectionEvents = 2,

		/// <summary>
		/// All events for own state and settings
		/// </summary>
		[EnumMember]
		UccOwnStateAndSettingsEvents = 4,

		/// <summary>
		/// All events for calls
		/// </summary>
		[EnumMember]
		UccCallEvents = 8,

		/// <summary>
		/// All events for lists
		/// </summary>
		[EnumMember]
		UccListEvents = 16,

		/// <summary>
		/// All events for file transfer
		/// </summary>
		[EnumMember]
		UccFileTransferEvents = 32,

		/// <summary>
		/// All events for faxes
		/// </summary>
		[EnumMember]
		UccFaxEvents = 64,

		/// <summary>
		/// All events for redirections
		/// </summary>
		[EnumMember]
		UccRedirectionsEvents = 128,

		/// <summary>
		/// All events for function keys
		/// </summary>
		[EnumMember]
		UccFunctionKeyEvents = 256,

		/// <summary>
		/// All events for chats
		/// </summary>
		[EnumMember]
		UccChatEvents = 512,

		/// <summary>
		/// All events for conferences
		/// </summary>
		[EnumMember]
		UccConferenceEvents = 1024,

		/// <summary>
		/// All events for the wave player
		/// </summary>
		[EnumMember]
		UccWavePlayerEvents = 2048
	}

	/// <summary>
	/// Folder enum.
	/// </summary>
	[DataContract(Name = "UccFaxFolder")]
	public enum UccFaxFolder
	{
		/// <summary>
		/// Returned by UccFaxListEntry.Folder
		/// </summary>
		[EnumMember]
		FaxNew = 0,

		/// <summary>
		/// Returned by UccFaxListEntry.Folder
		/// </summary>
		[EnumMember]
		FaxOld = 1,

		/// <summary>
		/// Returned by UccFaxListEntry.Folder
		/// </summary>
		[EnumMember]
		FaxPrivate = 2,

		/// <summary>
		/// Returned by UccFaxListEntry.Folder
		/// </summary>
		[EnumMember]
		FaxSent = 3
	}

	/// <summary>
	/// Property enum. For accessing fax list properties.
	/// </summary>
	[DataContract(Name = "UccFaxListEntryProperties")]
	public enum UccFaxListEntryProperties
	{
		/// <summary>
		/// Fax ID
		/// </summary>
		[EnumMember]
		id,

		/// <summary>
		/// Called number
		/// </summary>
		[EnumMember]
		calledNumber,

		/// <summary>
		/// Caller number
		/// </summary>
		[EnumMember]
		callerNumber,

		/// <summary>
		/// Call description
		/// </summary>
		[EnumMember]
		callDescription,

		/// <summary>
		/// Fax folder
		/// </summary>
		[EnumMember]
		folder,

		/// <summary>
		/// Reception time
		/// </summary>
		[EnumMember]
		receptionTime,

		/// <summary>
		/// Partial or complete fax
		/// </summary>
		[EnumMember]
		partial,

		/// <summary>
		/// ID of the fax group
		/// </summary>
		[EnumMember]
		groupId
	}

	/// <summary>
	/// Fax state.
	/// </summary>
	[DataContract(Name = "UccFaxState")]
	public enum UccFaxState
	{
		/// <summary>
		/// Fax state
		/// </summary>
		[EnumMember]
		FaxWating,

		/// <summary>
		/// Fax state
		/// </summary>
		[EnumMember]
		FaxNoFile,

		/// <summary>
		/// Fax state
		/// </summary>
		[EnumMember]
		FaxProceeding,

		/// <summary>
		/// Fax state
		/// </summary>
		[EnumMember]
		FaxNoAnswer,

		/// <summary>
		/// Fax state
		/// </summary>
		[EnumMember]
		FaxBusy,

		/// <summary>
		/// Fax state
		/// </summary>
		[EnumMember]
		FaxSending,

		/// <summary>
		/// Fax state
		/// </summary>
		[EnumMember]
		FaxNoFaxDevice,

		/// <summary>
		/// Fax state
		/// </summary>
		[EnumMember]
		FaxSent,

		/// <summary>
		/// Fax state
		/// </summary>
		[EnumMember]
		FaxFailed
	}

	/// <summary>
	/// File transfer result.
	/// </summary>
	[DataContract(Name = "UccFileTransferResult")]
	public enum UccFileTransferResult
	{
		/// <summary>
		/// File transfer result
		/// </summary>
		[EnumMember]
		Error,

		/// <summary>
		/// File transfer result
		/// </summary>
		[EnumMember]
		Initial,

		/// <summary>
		/// File transfer result
		/// </summary>
		[EnumMember]
		NegotiatingTransfer,

		/// <summary>
		/// File transfer result
		/// </summary>
		[EnumMember]
		Refused,

		/// <summary>
		/// File transfer result
		/// </summary>
		[EnumMember]
		NegotiatingStream,

		/// <summary>
		/// File transfer result
		/// </summary>
		[EnumMember]
		Negotiated,

		/// <summary>
		/// File transfer result
		/// </summary>
		[EnumMember]
		InProgress,

		/// <summary>
		/// File transfer result
		/// </summary>
		[EnumMember]
		Complete,

		/// <summary>
		/// File transfer result
		/// </summary>
		[EnumMember]
		Cancelled
	}

	/// <summary>
	/// Forward type.
	/// </summary>
	[DataContract(Name = "UccForwardType")]
	public enum UccForwardType
	{
		/// <summary>
		/// Forward type
		/// </summary>
		[EnumMember]
		NONE = 0,

		/// <summary>
		/// Forward type
		/// </summary>
		[EnumMember]
		CFI = 1,

		/// <summary>
		/// Forward type
		/// </summary>
		[EnumMember]
		CFU = 2,

		/// <summary>
		/// Forward type
		/// </summary>
		[EnumMember]
		CFB = 3,

		/// <summary>
		/// Forward type
		/// </summary>
		[EnumMember]
		CFNR = 4,

		/// <summary>
		/// Forward type
		/// </summary>
		[EnumMember]
		PICKUP = 5,

		/// <summary>
		/// Forward type
		/// </summary>
		[EnumMember]
		BLINDTRANSFER = 6,

		/// <summary>
		/// Forward type
		/// </summary>
		[EnumMember]
		TRANSFER = 7,

		/// <summary>
		/// Forward type
		/// </summary>
		[EnumMember]
		BL_BACK = 8
	}

	/// <summary>
	/// Search type.
	/// </summary>
	internal enum UccFunctionKeySearchType
	{
		/// <summary>
		/// Search type
		/// </summary>
		SearchByName,

		/// <summary>
		/// Search type
		/// </summary>
		SearchByEMail,

		/// <summary>
		/// Search type
		/// </summary>
		SearchByJabberId
	}

	/// <summary>
	/// State enum.
	/// </summary>
	[DataContract(Name = "UccFunctionKeyState")]
	public enum UccFunctionKeyState
	{
		/// <summary>
		/// Function key state
		/// </summary>
		[EnumMember]
		FunctionKeyStateInvalid,

		/// <summary>
		/// Function key state
		/// </summary>
		[EnumMember]
		FunctionKeyStateUnavailable,

		/// <summary>
		/// Function key state
		/// </summary>
		[EnumMember]
		FunctionKeyStateInactive,

		/// <summary>
		/// Function key state
		/// </summary>
		[EnumMember]
		FunctionKeyStateFlashy,

		/// <summary>
		/// Function key state
		/// </summary>
		[EnumMember]
		FunctionKeyStateActive,

		/// <summary>
		/// Function key state
		/// </summary>
		[EnumMember]
		FunctionKeyStateQueuePause
	}

	/// <summary>
	/// Type enum.
	/// </summary>
	[DataContract(Name = "UccFunctionKeyType")]
	public enum UccFunctionKeyType
	{
		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeBusyLampField,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeQuickDial,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeGroupLogin,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeSignalNumber,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeModuleActivation,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeDoNotDisturb,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeCompletionOfCallsToBusySubscriber,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeParkAndOrbit,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeForwardCallUnconditional,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeForwardCallBusy,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeForwardCallNoResponse,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeForwardNumberUnconditional,

		/// <summary>
		/// Function key type
		/// </summary>
		[EnumMember]
		TypeSeparator
	}

	/// <summary>
	/// Property enum. For accessing monitoring list properties.
	/// </summary>
	[DataContract(Name = "UccMonitorListEntryProperties")]
	public enum UccMonitorListEntryProperties
	{
		/// <summary>
		/// Monitor ID
		/// </summary>
		[EnumMember]
		Id,

		/// <summary>
		/// CallerID of caller
		/// </summary>
		[EnumMember]
		Callercallerid,

		/// <summary>
		/// CallerID of called person
		/// </summary>
		[EnumMember]
		Calledcallerid,

		/// <summary>
		/// Where the call is forwarded to
		/// </summary>
		[EnumMember]
		Callbacknumber,

		/// <summary>
		/// Time the rule has been fired
		/// </summary>
		[EnumMember]
		File,

		/// <summary>
		/// Time the rule has been fired
		/// </summary>
		[EnumMember]
		Monitortimestart,

		/// <summary>
		/// Time the rule has been fired
		/// </summary>
		[EnumMember]
		Monitortimeend,

		/// <summary>
		/// Time the rule has been fired
		/// </summary>
		[EnumMember]
		Duration
	}

	/// <summary>
	/// NAT modes.
	/// </summary>
	[DataContract(Name = "UccNatMode")]
	public enum UccNatMode
	{
		/// <summary>
		/// NT mode
		/// </summary>
		[EnumMember]
		UccNatDefault,

		/// <summary>
		/// NT mode
		/// </summary>
		[EnumMember]
		UccNatOn,

		/// <summary>
		/// NT mode
		/// </summary>
		[EnumMember]
		UccNatOff
	}

	/// <summary>
	/// Order direction.
	/// </summary>
	[DataContract(Name = "UccOrderDirection")]
	public enum UccOrderDirection
	{
		/// <summary>
		/// Order direction
		/// </summary>
		[EnumMember]
		OrderAscending,

		/// <summary>
		/// Order direction
		/// </summary>
		[EnumMember]
		OrderDescending
	}

	/// <summary>
	/// Identifies the type of this number, as parsed by UCI.
	/// </summary>
	[DataContract(Name = "UccParsedNumberFormat")]
	public enum UccParsedNumberFormat
	{
		/// <summary>
		/// This number is empty.
		/// </summary>
		[EnumMember]
		IsEmpty = 0,

		/// <summary>
		/// This number is an asterisk code.
		/// </summary>
		[EnumMember]
		IsAsteriskCode,

		/// <summary>
		/// This number is a function key identifier.
		/// </summary>
		[EnumMember]
		IsFunctionKeyId,

		/// <summary>
		/// This number is in cannonical form, with or without preceeding + symbol.
		/// </summary>
		[EnumMember]
		IsCanonicalNumber,

		/// <summary>
		/// This number is an DTMF code.
		/// </summary>
		[EnumMember]
		IsDtmfCode,

		/// <summary>
		/// This number is an internal number.
		/// </summary>
		[EnumMember]
		IsInternalNumber,

		/// <summary>
		/// This number is an international number.
		/// </summary>
		[EnumMember]
		IsInternationalNumber,

		/// <summary>
		/// This number is a national number without IAC, CC and NDC.
		/// </summary>
		[EnumMember]
		IsNationalNumber,

		/// <summary>
		/// This number an msn.
		/// </summary>
		[EnumMember]
		IsMsn,

		/// <summary>
		/// This number is a service number.
		/// </summary>
		[EnumMember]
		IsServiceNumber,

		/// <summary>
		/// This number is an unknown number.
		/// </summary>
		[EnumMember]
		IsUnknown
	}

	/// <summary>
	/// Output format for a phone number. The members have no explicit values, so
	/// PhoneNumberCanonical is 0, PhoneNumberInternational is 1 and PhoneNumberNational is 2. A
	/// default-initialized field of this type therefore reads as PhoneNumberCanonical. Appending a
	/// member keeps the existing numbers. Reordering or inserting one changes them for any caller
	/// that casts from int. On the wire the data contract uses the member names, so renaming one
	/// breaks clients that still send or expect the old name.
	/// </summary>
	[DataContract(Name = "UccPhoneNumberFormat")]
	public enum UccPhoneNumberFormat
	{
		/// <summary>
		/// Canonical phone number format: A number consisting of
		/// either hashes, stars, digits or a plus symbol in front of a numeric only number.
		/// </summary>
		[EnumMember]
		PhoneNumberCanonical,

		/// <summary>
		/// International phone number format: 00 ccc nnnnnn, where
		/// ccc is the country code and nnnnnn is the national number. Hashes and Stars
		/// are allowed for dialing in the national number part of the phone number.
		/// </summary>
		[EnumMember]
		PhoneNumberInternational,

		/// <summary>
		/// National phone number format: 0 ndd nnnnnnnn, where
		/// ndd is the national destination code and nnnnnnn is the subscriber number.
		/// </summary>
		[EnumMember]
		PhoneNumberNational
	}

	/// <summary>
	/// Specifies the origin of a phone number.
	/// </summary>
	[DataContract(Name = "UccPhoneNumberSource")]
	public enum UccPhoneNumberSource
	{
		/// <summary>
		/// This number is from UCI Caller Id.
		/// </summary>
		[EnumMember]
		IsUciCallerId,

		/// <summary>
		/// This number is from UCI Call List.
		/// </summary>
		[EnumMember]
		IsUciCallList,

		/// <summary>
		/// This number is user input.
		/// </summary>
		[EnumMember]
		IsUserInput,

		/// <summary>
		/// This number is from TAPI.
		/// </summary>
		[EnumMember]
		IsFromTapi,

		/// <summary>
		/// This number is from Microsoft Office.
		/// </summary>
		[EnumMember]
		IsFromOffice,

		/// <summary>
		/// This number is from an addressbook.
		/// </summary>
		[EnumMember]
		IsFromAddressbook,

		/// <summary>
		/// This number is from a CRM database.
		/// </summary>
		[EnumMember]
		IsFromCRM,

		/// <summary>
		/// The origin of this number is unknown.
		/// </summary>
		[EnumMember]
		IsFromUnknownSource
	}

	/// <summary>
	/// Specifies the meaning of a media file, returned by UccMediaFile.Type.
	/// </summary>
	[DataContract(Name = "UccRecordingFileType")]
	public enum UccRecordingFileType
	{
		/// <summary>
		/// Media file is a voicemail file
		/// </summary>
		[EnumMember]
		VoicemailFile,

		/// <summary>
		/// Media file is a monitoring file
		/// </summary>
		[EnumMember]
		MonitoringFile,

		/// <summary>
		/// Uninitialized media file
		/// </summary>
		[EnumMember]
		None
	}

	/// <summary>
	/// Property enum. Type of the destination.
	/// </summary>
	/// Type of the destination.
	[DataContract(Name = "UccRedirectSettingDestinationType")]
	public enum UccRedirectSettingDestinationType
	{
		/// <summary>
		/// Type of the destination
		/// </summary>
		[EnumMember]
		Voicemail,

		/// <summary>
		/// Type of the destination
		/// </summary>
		[EnumMember]
		Phonenumber
	}

	/// <summary>
	/// Property enum. Type of the redirection.
	/// </summary>
	/// Type of the redirection.
	[DataContract(Name = "UccRedirectSettingType")]
	public enum UccRedirectSettingType
	{
		/// <summary>
		/// Redirect setting type
		/// </summary>
		[EnumMember]
		Always,

		/// <summary>
		/// Redirect setting type
		/// </summary>
		[EnumMember]
		Busy,

		/// <summary>
		/// Redirect setting type
		/// </summary>
		[EnumMember]
		Timeout
	}

	/// <summary>
	/// Property enum. For accessing redirections list properties.
	/// </summary>
	[DataContract(Name = "UccRedirectSettingsProperties")]
	public enum UccRedirectSettingsProperties
	{
		/// <summary>
		/// The enum contains properties for redirect settings
		/// </summary>
		[EnumMember]
		Type,

		/// <summary>
		/// The enum contains properties for redirect settings
		/// </summary>
		[EnumMember]
		CalledNumber,

		/// <summary>
		/// The enum contains properties for redirect settings
		/// </summary>
		[EnumMember]
		GroupId,

		/// <summary>
		/// The enum contains properties for redirect settings
		/// </summary>
		[EnumMember]
		EWabled,

		/// <summary>
		/// The enum contains properties for redirect settings
		/// </summary>
		[EnumMember]
		DestinationType,

		/// <summary>
		/// The enum contains properties for redirect settings
		/// </summary>
		[EnumMember]
		Destination,

		/// <summary>
		/// The enum contains properties for redirect settings
		/// </summary>
		[EnumMember]
		Mailboxes,

		/// <summary>
		/// The enum contains properties for redirect settings
		/// </summary>
		[EnumMember]
		Timeout,

		/// <summary>
		/// The enum contains properties for redirect settings
		/// </summary>
		[EnumMember]
		LastDestinationMailbox,

		/// <summary>
		/// The enum contains properties for redirect settings
		/// </summary>
		[EnumMember]
		LastDestinationNumber
	}

	/// <summary>
	/// Roster entry.
	/// </summary>
	internal struct UccRosterEntry
	{
		/// <summary>
		/// Jabber ID of the entry
		/// </summary>
		public string m_jabberId;

		/// <summary>
		/// Display name of the entry
		/// </summary>
		public string m_displayName;
	}

	/// <summary>
	/// Describes the current state of the UCI server connection. <para/>
	/// </summary>
	[DataContract(Name = "UccServerConnectionState")]
	public enum UccServerConnectionState
	{
		/// <summary>
		/// User logged out from UCI server
		/// </summary>
		[EnumMember]
		ConnectionStateLoggedOut,

		/// <summary>
		/// Application tries to connect to UCI server
		/// </summary>
		[EnumMember]
		ConnectionStateConnectingUci,

		/// <summary>
		/// The UCI connection could not be established
		/// </summary>
		[EnumMember]
		ConnectionStateUciConnectionFailed,

		/// <summary>
		/// User logged in on UCI server
		/// </summary>
		[EnumMember]
		ConnectionStateLoggedIn
	}

	/// <summary>
	/// PJSUA Enumerations from pjsua_aud.h
	/// </summary>
	internal enum UccSipAudioMediaState
	{
		/// <summary>
		/// PJSUA_CALL_MEDIA_NONE
		/// </summary>
		PJSUA_CALL_MEDIA_NONE,

		/// <summary>
		/// PJSUA_CALL_MEDIA_ACTIVE
		/// </summary>
		PJSUA_CALL_MEDIA_ACTIVE,

		/// <summary>
		/// PJSUA_CALL_MEDIA_LOCAL_HOLD
		/// </summary>
		PJSUA_CALL_MEDIA_LOCAL_HOLD,

		/// <summary>
		/// PJSUA_CALL_MEDIA_REMOTE_HOLD
		/// </summary>
		PJSUA_CALL_MEDIA_REMOTE_HOLD,

		/// <summary>
		/// PJSUA_CALL_MEDIA_ERROR
		/// </summary>
		PJSUA_CALL_MEDIA_ERROR
	}

	/// <summary>
	/// SIP connection state.
	/// </summary>
	[DataContract(Name = "UccSipConnectionState")]
	public enum UccSipConnectionState
	{
		/// <summary>
		/// User logged out from SIP server
		/// </summary>
		[EnumMember]
		SipConnectionStateLoggedOut,

		/// <summary>
		/// Application tries to connect to SIP server
		/// </summary>
		[EnumMember]
		SipConnectionStateConnecting,

		/// <summary>
		/// SIP connect failed
		/// </summary>
		[EnumMember]
		SipConnectionStateFailed,

		/// <summary>
		/// User logged in on SIP server
		/// </summary>
		[EnumMember]
		SipConnectionStateLoggedIn
	}

	/// <summary>
	/// Skin element type.
	/// </summary>
	internal enum UccSkinElementType
	{
		/// <summary>
		/// UccSkinElementUnknown
		/// </summary>
		UccSkinElementUnknown,

		/// <summary>
		/// UccSkinElementPng
		/// </summary>
		UccSkinElementPng,

		/// <summary>
		/// UccSkinElementIco
		/// </summary>
		UccSkinElementIco,

		/// <summary>
		/// UcSkinElementGif
		/// </summary>
		UcSkinElementGif
	}

	/// <summary>
	/// User state enum.
	/// </summary>
	[DataContract(Name = "UccTelephonyUserState")]
	public enum UccTelephonyUserState
	{
		/// <summary>
		/// User state
		/// </summary>
		[EnumMember]
		Unavailable,

		/// <summary>
		/// User state
		/// </summary>
		[EnumMember]
		Available,

		/// <summary>
		/// User state
		/// </summary>
		[EnumMember]
		Ringing,

		/// <summary>
		/// User state
		/// </summary>
		[EnumMember]
		Active,

		/// <summary>
		/// User state
		/// </summary>
		[EnumMember]
		QueuePause
	}

	/// <summary>
	/// The enum contains PJSIP error codes for the certificate validation.
	/// </summary>
	[DataContract(Name = "UccTlsState")]
	public enum UccTlsState
	{
		/// <summary>
		/// The connection is secure
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_ESUCCESS = 0,

		/// <summary>
		/// The certificate issuer is not found
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_EISSUER_NOT_FOUND = 1,

		/// <summary>
		/// The certificate issuer is not trusted
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_EUNTRUSTED = 2,

		/// <summary>
		/// The validation period is too short
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_EVALIDITY_PERIOD = 4,

		/// <summary>
		/// The format is invalid
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_EINVALID_FORMAT = 8,

		/// <summary>
		/// The purpose is invalid
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_EINVALID_PURPOSE = 16,

		/// <summary>
		/// The issuer doesn't match
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_EISSUER_MISMATCH = 32,

		/// <summary>
		/// The CRL failure occurred
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_ECRL_FAILURE = 64,

		/// <summary>
		/// The certificate is revoked
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_EREVOKED = 128,

		/// <summary>
		/// The certificate chain is too long
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_ECHAIN_TOO_LONG = 256,

		/// <summary>
		/// The identy doesn't match
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_EIDENTITY_NOT_MATCH = 512,

		/// <summary>
		/// An other error occurred
		/// </summary>
		[EnumMember]
		PJ_SSL_CERT_EUNKNOWN = 1024
	}

	/// <summary>
	/// Video Quality.
	/// </summary>
	[DataContract(Name = "UccVideoQuality")]
	public enum UccVideoQuality
	{
		/// <summary>
		/// Video quality
		/// </summary>
		[EnumMember]
		UccVideo240P10FPS = 0,

		/// <summary>
		/// Video quality
		/// </summary>
		[EnumMember]
		UccVideo480P10FPS = 1,

		/// <summary>
		/// Video quality
		/// </summary>
		[EnumMember]
		UccVideo576P10FPS = 2,

		/// <summary>
		/// Video quality
		/// </summary>
		[EnumMember]
		UccVideo720P15FPS = 3
	}

	/// <summary>
	/// Folder enum.
	/// </summary>
	[DataContract(Name = "UccVoicemailFolder")]
	public enum UccVoicemailFolder
	{
		/// <summary>
		/// Voicemail folder
		/// </summary>
		[EnumMember]
		VoicemailInbox,

		/// <summary>
		/// Voicemail folder
		/// </summary>
		[EnumMember]
		VoicemailPrivate,

		/// <summary>
		/// Voicemail folder
		/// </summary>
		[EnumMember]
		VoicemailOld
	}

	/// <summary>
	/// Property enum. For accessing voicemail list properties.
	/// </summary>
	[DataContract(Name = "UccVoicemailListEntryProperties")]
	public enum UccVoicemailListEntryProperties
	{
		/// <summary>
		/// The enum contains voicemail properties
		/// </summary>
		[EnumMember]
		VoicemailId,

		/// <summary>
		/// The enum contains voicemail properties
		/// </summary>
		[EnumMember]
		MailboxId,

		/// <summary>
		/// The enum contains voicemail properties
		/// </summary>
		[EnumMember]
		MailboxName,

		/// <summary>
		/// The enum contains voicemail properties
		/// </summary>
		[EnumMember]
		VoicemailFolder,

		/// <summary>
		/// The enum contains voicemail properties
		/// </summary>
		[EnumMember]
		CalledNumber,

		/// <summary>
		/// The enum contains voicemail properties
		/// </summary>
		[EnumMember]
		CallerNumber,

		/// <summary>
		/// The enum contains voicemail properties
		/// </summary>
		[EnumMember]
		CallDescription,

		/// <summary>
		/// The enum contains voicemail properties
		/// </summary>
		[EnumMember]
		StartTime,

		/// <summary>
		/// The enum contains voicemail properties
		/// </summary>
		[EnumMember]
		Duration,

		/// <summary>
		/// The enum contains voicemail properties
		/// </summary>
		[EnumMember]
		GroupId
	}

	/// <summary>
	/// Wave playback state.
	/// </summary>
	[DataContract(Name = "UccWavePlaybackState")]
	public enum UccWavePlaybackState
	{
		/// <summary>
		/// Pjsua state
		/// </summary>
		[EnumMember]
		PlaybackStopped,

		/// <summary>
		/// Pjsua state
		/// </summary>
		[EnumMember]
		Playing,

		/// <summary>
		/// Pjsua state
		/// </summary>
		[EnumMember]
		Paused
	}

	/// <summary>
	/// Presence state enum.
	/// </summary>
	[DataContract(Name = "UccXmppPresenceState")]
	public enum UccXmppPresenceState
	{
		/// <summary>
		/// Precence state
		/// </summary>
		[EnumMember]
		Unavailable,

		/// <summary>
		/// Precence state
		/// </summary>
		[EnumMember]
		Available,

		/// <summary>
		/// Precence state
		/// </summary>
		[EnumMember]
		FreeForChat,

		/// <summary>
		/// Precence state
		/// </summary>
		[EnumMember]
		Away,

		/// <summary>
		/// Precence state
		/// </summary>
		[EnumMember]
		ExtendedAway,

		/// <summary>
		/// Precence state
		/// </summary>
		[EnumMember]
		DoNotDisturb
	}

	/// <summary>
	/// pjsip invitation state.
	/// </summary>
	internal enum pjsip_inv_state
	{
		/// <summary>
		/// pjsip invitation state
		/// </summary>
		PJSIP_INV_STATE_NULL,

		/// <summary>
		/// pjsip invitation state
		/// </summary>
		PJSIP_INV_STATE_CALLING,

		/// <summary>
		/// pjsip invitation state
		/// </summary>
		PJSIP_INV_STATE_INCOMING,

		/// <summary>
		/// pjsip invitation state
		/// </summary>
		PJSIP_INV_STATE_EARLY,

		/// <summary>
		/// pjsip invitation state
		/// </summary>
		PJSIP_INV_STATE_CONNECTING,

		/// <summary>
		/// pjsip invitation state
		/// </summary>
		PJSIP_INV_STATE_CONFIRMED,

		/// <summary>
		/// pjsip invitation state
		/// </summary>
		PJSIP_INV_STATE_DISCONNECTED
	}
}
