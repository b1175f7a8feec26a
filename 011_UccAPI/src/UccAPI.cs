/*
 * Declares the WCF contracts for fax, voicemail, monitor-list, redirect, function-key and
 * soft-phone operations, along with the enums, settings struct and delegates they use. Each of the
 * eight service contracts requires a session, so a caller opens one channel per contract and makes
 * request-reply calls on it. Only IUccServerConnection adds a callback: after RegisterCallback,
 * the service can push UccEventBase objects to the caller's OnUccEvent. Data contracts travel by
 * DataContractSerializer rules, so contract, operation, parameter and enum member names together
 * form the wire format both sides must share.
 */
namespace UccAPI {
    
    
    /// <summary>
    /// The explicit Name and Namespace fix this contract's identity on the wire, not the CLR
    /// interface name. Renaming IUccFaxListRequests is therefore harmless, but editing either
    /// attribute value breaks existing clients. SessionMode.Required makes WCF reject a binding
    /// that cannot carry a session, such as BasicHttpBinding, when the host or proxy opens.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", Name="UccFaxListRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IUccFaxListRequests {
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccFaxListEntry> GetFaxList(System.DateTime endDate, System.DateTime startDate, UccAPI.UccFaxFolder folder, string groupRestriction, UccAPI.UccFaxListEntryProperties orderBy, UccAPI.UccOrderDirection orderDirection, int startOffset, int requestCount);
        
        /// <summary>
        /// This is request-reply even though it returns void: the caller waits for the service's
        /// reply, so a service fault surfaces here as an exception. DeleteFaxListEntries removes
        /// several ids in one call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteFaxListEntry(string entryId);
        
        /// <summary>
        /// The List&lt;string&gt; is serialized and rebuilt as a new list on the service side, so
        /// changes made there never reach the caller's list.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteFaxListEntries(System.Collections.Generic.List<string> entryIds);
        
        /// <summary>
        /// The destination folder is given once for all ids. MoveFaxListEntry below takes the same
        /// folder argument for a single id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void MoveFaxListEntries(System.Collections.Generic.List<string> entryIds, UccAPI.UccFaxFolder folder);
        
        [System.ServiceModel.OperationContractAttribute()]
        void MoveFaxListEntry(string entryId, UccAPI.UccFaxFolder folder);
        
        /// <summary>
        /// Answers with a string rather than content; GetFaxFile below returns the file itself as a
        /// Stream.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        string GetFaxFileUrl(string entryId);
        
        /// <summary>
        /// The parameter is named voicemailId, but this operation fetches a fax entry; pass the
        /// same id that GetFaxFileUrl takes. The file is returned as a Stream, which WCF carries as
        /// the message body.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.IO.Stream GetFaxFile(string voicemailId);
    }

    /// <summary>
    /// Groups sending a fax with querying its progress. Both SendFax forms take the same four
    /// strings in the same order.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", Name="UccFaxRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IUccFaxRequests {

        /// <summary>
        /// All four arguments are strings, so nothing in the types tells an address from an id or a
        /// file argument; a swapped order compiles and is sent as is.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        string SendFax(string calledAddress, string faxId, string textFile, string pdfFile);

        /// <summary>
        /// Despite the suffix, this is an ordinary operation. It returns void but is not marked
        /// IsOneWay, so the caller still blocks for the reply, receives faults, and gets no result
        /// from this call. Because it returns void rather than a Task, WCF treats it as its own
        /// operation named SendFaxAsync, not as an asynchronous twin of SendFax.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void SendFaxAsync(string calledAddress, string faxId, string textFile, string pdfFile);

        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<string> GetFaxIds();

        /// <summary>
        /// Takes a faxId, the same parameter name SendFax and SendFaxAsync use, and returns the
        /// state as a UccFax data object.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        UccAPI.UccFax GetFaxState(string faxId);
    }

    /// <summary>
    /// Function-key search comes in matching sets for a plain term, a Jabber id and an email. Each
    /// has a request-reply form returning UccFunctionKeySearchResult and a void Async form. All
    /// receive a caller-passed searchId, which TerminateSearchRequest also takes.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", Name="UccFunctionKeyRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IUccFunctionKeyRequests {

        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccFunctionKey> GetFunctionKeys();

        /// <summary>
        /// searchTerm and searchId are both strings, so swapping them compiles without error. The
        /// ByJabberId and ByEmail variants below keep the same order.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        UccAPI.UccFunctionKeySearchResult SearchFunctionKeys(string searchTerm, string searchId);

        [System.ServiceModel.OperationContractAttribute()]
        UccAPI.UccFunctionKeySearchResult SearchFunctionKeysByJabberId(string searchTerm, string searchId);

        [System.ServiceModel.OperationContractAttribute()]
        UccAPI.UccFunctionKeySearchResult SearchFunctionKeysByEmail(string searchTerm, string searchId);

        /// <summary>
        /// Like SendFaxAsync, these three return void without IsOneWay. The caller waits for the
        /// reply, gets no search result from the call, and each one is a separate wire operation
        /// under its Async-suffixed name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void SearchFunctionKeysAsync(string searchTerm, string searchId);

        [System.ServiceModel.OperationContractAttribute()]
        void SearchFunctionKeysByJabberIdAsync(string searchTerm, string searchId);

        [System.ServiceModel.OperationContractAttribute()]
        void SearchFunctionKeysByEmailAsync(string searchTerm, string searchId);

        /// <summary>
        /// Takes only a searchId, the one identifier that all six search operations also receive.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void TerminateSearchRequest(string searchId);

        /// <summary>
        /// param is a free string sent along with the key id; its format is not fixed by the
        /// contract type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void PressKey(string functionKeyId, string param);

        /// <summary>
        /// Void and request-reply, like the other Async-named operations.
        /// GetRedirectionSettingsForKey below is the form that returns the
        /// List&lt;UccRedirectSetting&gt;.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void GetRedirectionSettingsForKeyAsync(string functionKeyId);

        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccRedirectSetting> GetRedirectionSettingsForKey(string functionKeyId);

        /// <summary>
        /// Same pattern here: GetCallInfoForKey returns List&lt;UccCallInfo&gt;, while this form
        /// returns nothing. GetContactInfoForKey, between them, has no void counterpart.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void GetCallInfoForKeyAsync(string functionKeyId);

        [System.ServiceModel.OperationContractAttribute()]
        UccAPI.UccContactInfo GetContactInfoForKey(string functionKeyId);

        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccCallInfo> GetCallInfoForKey(string functionKeyId);

        /// <summary>
        /// System.Drawing.Image is abstract and not a data contract type, so this only works when
        /// the caller shares the process.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Drawing.Image GetImageForKey(string functionKeyId);
    }

    /// <summary>
    /// Unlike the fax and voicemail list contracts, this one has no Move operations, and
    /// GetMonitorList takes no folder argument.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", Name="UccMonitorListRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IUccMonitorListRequests {
        
        /// <summary>
        /// Again endDate precedes startDate. Keep that order when calling, since both are DateTime
        /// and a swap is not caught by the compiler.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccMonitorListEntry> GetMonitorList(System.DateTime endDate, System.DateTime startDate, UccAPI.UccMonitorListEntryProperties orderBy, UccAPI.UccOrderDirection orderDirection, int startOffset, int requestCount);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteMonitorListEntry(string entryId);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteMonitorListEntries(System.Collections.Generic.List<string> entryIds);
        
        [System.ServiceModel.OperationContractAttribute()]
        string GetMonitorFileUrl(string entryId);
        
        /// <summary>
        /// The parameter is named voicemailId here too. WCF uses parameter names as element names
        /// in the message body, so renaming it changes the wire format even though positional C#
        /// callers would still compile. Dispose the returned Stream once it has been read.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.IO.Stream GetMonitorFile(string voicemailId);
    }

    /// <summary>
    /// GetRedirectSettings orders its result with a bool sortAscending, unlike the list contracts,
    /// which take UccOrderDirection.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", Name="UccRedirectRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IUccRedirectRequests {
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccRedirectSetting> GetRedirectSettings(UccAPI.UccRedirectSettingType redirType, string groupId, UccAPI.UccRedirectSettingsProperties sortBy, bool sortAscending);
        
        [System.ServiceModel.OperationContractAttribute()]
        void SetRedirectSetting(UccAPI.UccRedirectSetting redirSetting);
        
        /// <summary>
        /// SetRedirectSetting and SetRedirectSettings differ only in sending one setting or a list.
        /// The list is serialized, so the service works on its own copies, and edits made there do
        /// not reach the caller's objects.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void SetRedirectSettings(System.Collections.Generic.List<UccAPI.UccRedirectSetting> redirSettings);
    }

    /// <summary>
    /// CallbackContract makes this a duplex contract, so the binding must support duplex
    /// communication, for example NetTcpBinding. Callers open it through a duplex channel factory
    /// or proxy, with an InstanceContext wrapping an IUccServerConnectionCallback implementation.
    /// Duplex contracts need a session, which SessionMode.Required guarantees.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", Name="UccServerConnection", SessionMode=System.ServiceModel.SessionMode.Required, CallbackContract=typeof(UccAPI.IUccServerConnectionCallback))]
    public interface IUccServerConnection {
        
        /// <summary>
        /// One-way: the call returns once the message is sent, with no reply and no fault from the
        /// service, so a failed registration is not reported here. IsCallbackRegistered is the
        /// request-reply way to check. One-way operations must return void; giving this one a
        /// return type makes WCF reject the contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void RegisterCallback(int filter);
        
        /// <summary>
        /// Also one-way, so the caller gets no confirmation. IsCallbackRegistered can be asked
        /// afterwards on the same session.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void UnRegisterCallback();
        
        [System.ServiceModel.OperationContractAttribute()]
        bool IsCallbackRegistered();
        
        /// <summary>
        /// Request-reply, so the returned UccServerConnectionState is the one the service reports
        /// at the time of its reply.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        UccAPI.UccServerConnectionState ConnectionState();
    }

    /// <summary>
    /// The callback contract carries no ServiceContractAttribute of its own. WCF reaches it through
    /// IUccServerConnection's CallbackContract property, and its methods still need
    /// OperationContractAttribute to be callable.
    /// </summary>
    public interface IUccServerConnectionCallback {
        
        /// <summary>
        /// One-way, so the service does not wait for the client to handle the event, and exceptions
        /// thrown in the client's handler never reach the service. The UccEventHandler delegate at
        /// the end of the namespace has the same signature, so an implementation can forward each
        /// event to such a delegate.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void OnUccEvent(UccAPI.UccEventBase uccEvent);
    }

    /// <summary>
    /// Call-level operations here take a uciCallId string, while the cached-list operations take
    /// days and maxCount integers.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", Name="UccSoftPhone", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IUccSoftPhone {
        
        [System.ServiceModel.OperationContractAttribute()]
        void AcceptCall(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool CanAcceptCalls();
        
        [System.ServiceModel.OperationContractAttribute()]
        void AddVideo(string uciCallId, UccAPI.UccVideoQuality uccVideoQuality);
        
        [System.ServiceModel.OperationContractAttribute()]
        void AcceptVideoRequest(string uciCallId, UccAPI.UccVideoQuality uccVideoQuality);
        
        [System.ServiceModel.OperationContractAttribute()]
        void RejectVideoRequest(string uciCallId);
        
        [System.ServiceModel.OperationContractAttribute()]
        void RemoveVideo(string uciCallId);
        
        /// <summary>
        /// width and height are ref parameters, so WCF sends their values with the request and
        /// copies the service's values back into the caller's variables on reply, alongside the int
        /// return value.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        int ShowPreviewWindow(int captureDeviceId, ref int width, ref int height);
        
        [System.ServiceModel.OperationContractAttribute()]
        void ClosePreviewWindow(int captureDeviceId);
        
        /// <summary>
        /// Takes no captureDeviceId, unlike ClosePreviewWindow above.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void CloseAnyPreviewWindow();
        
        /// <summary>
        /// Takes the same five parameters, in the same order, as PrintToFaxDialogEventHandler, so
        /// an implementation can raise that delegate with the arguments unchanged.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void SendFaxShowDialog(string calledAddress, string faxId, string textFile, string pdfFile, bool deletePdfAfterSent);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccRedirectSetting> GetCachedRedirectSettings();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccRedialInfo> GetRedialList();
        
        /// <summary>
        /// direction and result accept CdrDirectionBoth and CdrResultBoth as well as the single
        /// values. days and maxCount are plain ints with no bounds set by the contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccCallListEntry> GetCachedCallList(UccAPI.UccCdrCallDirection direction, UccAPI.UccCdrCallResult result, string groupId, int days, int maxCount);
        
        /// <summary>
        /// Identical to GetCachedCallList except for the trailing noDuplicates flag. Because it is
        /// a separate operation rather than a new parameter, GetCachedCallList's message shape
        /// stays untouched.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccCallListEntry> GetCachedCallListEx(UccAPI.UccCdrCallDirection direction, UccAPI.UccCdrCallResult result, string groupId, int days, int maxCount, bool noDuplicates);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccVoicemailListEntry> GetCachedVoicemailList(UccAPI.UccVoicemailFolder voicemailFolder, string mailboxId, int days, int maxCount);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccMonitorListEntry> GetCachedMonitorList(int days, int maxCount);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccFaxListEntry> GetCachedFaxList(UccAPI.UccFaxFolder faxFolder, string groupId, int days, int maxCount);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccGroupSetting> GetCachedGroupSettings();
        
        [System.ServiceModel.OperationContractAttribute()]
        void ShowFax(string faxId);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccCall> GetActiveCalls();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<string> GetPhoneIds();
        
        /// <summary>
        /// Takes no call id, so the digit string is not tied to any uciCallId in the request.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void PlayDtmfIntoActiveCall(string dtmfDigits);

        /// <summary>
        /// Returns a string, and the number is sent along with a UccPhoneNumberSource value.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        string PlaceCallEx(string phoneNumber, UccAPI.UccPhoneNumberSource phoneNumberSource);

        /// <summary>
        /// The getters from here to the end of the contract each take no argument and return one
        /// value per round trip, so a caller needing several values makes several calls.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        int GetLogLevel();

        [System.ServiceModel.OperationContractAttribute()]
        int GetMaxCountArchiveFiles();

        [System.ServiceModel.OperationContractAttribute()]
        bool RequestSoftPhoneLicense();

        [System.ServiceModel.OperationContractAttribute()]
        string GetPublicAccessPrefix();

        [System.ServiceModel.OperationContractAttribute()]
        string GetCountryCode();

        [System.ServiceModel.OperationContractAttribute()]
        string GetAreaCode();

        [System.ServiceModel.OperationContractAttribute()]
        int GetInternalNumberLength();

        [System.ServiceModel.OperationContractAttribute()]
        string GetUiCulture();
    }

    /// <summary>
    /// Mirrors the fax list operations, with mailbox and voicemail call operations added.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cyteren/ucclient", Name="UccVoicemailListRequests", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IUccVoicemailListRequests {
        
        /// <summary>
        /// endDate precedes startDate here as well, and mailboxFilter, a string, comes before
        /// folder. All eight arguments are positional, so order errors between same-typed ones
        /// compile.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccVoicemailListEntry> GetVoicemailList(System.DateTime endDate, System.DateTime startDate, string mailboxFilter, UccAPI.UccVoicemailFolder folder, UccAPI.UccVoicemailListEntryProperties orderBy, UccAPI.UccOrderDirection orderDirection, int startOffset, int requestCount);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteVoicemailListEntry(string entryId);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteVoicemailListEntries(System.Collections.Generic.List<string> entryIds);
        
        [System.ServiceModel.OperationContractAttribute()]
        void MoveVoicemailListEntries(System.Collections.Generic.List<string> entryIds, UccAPI.UccVoicemailFolder folder);
        
        [System.ServiceModel.OperationContractAttribute()]
        void MoveVoicemailListEntry(string entryId, UccAPI.UccVoicemailFolder folder);
        
        [System.ServiceModel.OperationContractAttribute()]
        string GetVoicemailFileUrl(string entryId);
        
        /// <summary>
        /// As with GetMonitorFile, the parameter is voicemailId while the list operations above use
        /// entryId, and that name is part of the message.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.IO.Stream GetVoicemailFile(string voicemailId);
        
        /// <summary>
        /// The four Call operations pair a target, either a mailbox or a single voicemail, with a
        /// calling side given either as an originating number or as a phoneId. All are
        /// request-reply and return nothing.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void CallMailboxWithNumber(string mailboxId, string originatingNumber);
        
        [System.ServiceModel.OperationContractAttribute()]
        void CallMailboxWithPhone(string mailboxId, string phoneId);
        
        [System.ServiceModel.OperationContractAttribute()]
        void CallVoicemailWithNumber(string voicemailId, string originatingNumber);
        
        [System.ServiceModel.OperationContractAttribute()]
        void CallVoicemailWithPhone(string voicemailId, string phoneId);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Collections.Generic.List<UccAPI.UccMailbox> GetMailboxes();
    }

    /// <summary>
    /// Matches IUccSoftPhone.SendFaxShowDialog parameter for parameter; deletePdfAfterSent is the
    /// only non-string argument.
    /// </summary>
    public delegate void PrintToFaxDialogEventHandler(string calledAddress, string faxId, string textFile, string pdfFile, bool deletePdfAfterSent);

    /// <summary>
    /// Each member carries EnumMember with no Value, so DataContractSerializer writes the member
    /// name, not the number. Renaming a member therefore changes the wire format, while the numbers
    /// matter for casts and stored ints. The numbering has gaps, for example nothing for 4 or for 9
    /// to 13, and serializing a value with no member throws a SerializationException.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UccAsteriskCause")]
    public enum UccAsteriskCause {
        
        /// <summary>
        /// 0 is both AST_CAUSE_UNKNOWN and default(UccAsteriskCause), so an unset field of this
        /// type reads as unknown.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_UNKNOWN = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_UNALLOCATED = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_NO_ROUTE_TRANSIT_NET = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_NO_ROUTE_DESTINATION = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_MISDIALLED_TRUNK_PREFIX = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_CHANNEL_UNACCEPTABLE = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_CALL_AWARDED_DELIVERED = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_PRE_EMPTED = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_NUMBER_PORTED_NOT_HERE = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_NORMAL_CLEARING = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_USER_BUSY = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_NO_USER_RESPONSE = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_NO_ANSWER = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_SUBSCRIBER_ABSENT = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_CALL_REJECTED = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_NUMBER_CHANGED = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_REDIRECTED_TO_NEW_DESTINATION = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_ANSWERED_ELSEWHERE = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_DESTINATION_OUT_OF_ORDER = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_INVALID_NUMBER_FORMAT = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_FACILITY_REJECTED = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_RESPONSE_TO_STATUS_ENQUIRY = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_NORMAL_UNSPECIFIED = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_NORMAL_CIRCUIT_CONGESTION = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_NETWORK_OUT_OF_ORDER = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_NORMAL_TEMPORARY_FAILURE = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_SWITCH_CONGESTION = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_ACCESS_INFO_DISCARDED = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_REQUESTED_CHAN_UNAVAIL = 44,
        
        /// <summary>
        /// This is a separate member from AST_CAUSE_PRE_EMPTED (8). The suffix keeps the names
        /// distinct, and since the name is what travels, the two never collide on the wire.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_PRE_EMPTED2 = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_FACILITY_NOT_SUBSCRIBED = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_OUTGOING_CALL_BARRED = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_INCOMING_CALL_BARRED = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_BEARERCAPABILITY_NOTAUTH = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_BEARERCAPABILITY_NOTAVAIL = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_BEARERCAPABILITY_NOTIMPL = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_CHAN_NOT_IMPLEMENTED = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_FACILITY_NOT_IMPLEMENTED = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_INVALID_CALL_REFERENCE = 81,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_INCOMPATIBLE_DESTINATION = 88,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_INVALID_MSG_UNSPECIFIED = 95,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_MANDATORY_IE_MISSING = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_MESSAGE_TYPE_NONEXIST = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_WRONG_MESSAGE = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_IE_NONEXIST = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_INVALID_IE_CONTENTS = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_WRONG_CALL_STATE = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_RECOVERY_ON_TIMER_EXPIRE = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_MANDATORY_IE_LENGTH_ERROR = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_PROTOCOL_ERROR = 111,
        
        /// <summary>
        /// 127 is the highest value; any number above it, like any number in a gap, has no member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_INTERWORKING = 127,
    }

    /// <summary>
    /// Internal, so it cannot appear in the public contracts of this namespace. With no explicit
    /// values, its members are 0 to 3 in declaration order.
    /// </summary>
    internal enum UccBusyLightMode {
        
        UccBusylightOff,
        
        UccBusylightBusy,
        
        UccBusylightFree,
        
        UccBusyLightRinging,
    }

    /// <summary>
    /// Not marked as a data contract. Members are numbered 0 to 4 implicitly, so inserting one
    /// shifts every later value.
    /// </summary>
    public enum UccBusyLightType {
        
        UccBusyLightNone,
        
        UccBusyLightLync,
        
        UccBusyLightUc,
        
        UccBusyLightLyncBootloaderSample,
        
        /// <summary>
        /// This is the last member, so its value, 4, equals the number of members before it; adding
        /// a member earlier raises it by one.
        /// </summary>
        UccBusyLightMax,
    }

    /// <summary>
    /// default(UccCallInfoState) is Ringing, because Ringing is 0.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallInfoState")]
    public enum UccCallInfoState {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ringing = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnHold = 2,
    }

    /// <summary>
    /// Values 0 to 9 follow declaration order, each member named after one field of a call record.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallListEntryProperties")]
    public enum UccCallListEntryProperties {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrId = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrCalledNumber = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrCallerNumber = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrCallDescription = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrStartTime = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrDuration = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrDirection = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrResult = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrVoicemailId = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrGroupId = 9,
    }

    /// <summary>
    /// Values follow SIP response status numbers, grouped by hundreds: 1xx progress, 2xx success,
    /// 3xx redirection, and 4xx to 6xx failures. As with UccAsteriskCause, a number with no member
    /// cannot be serialized; for example, 409 falls between CallReasonRequestTimeout (408) and
    /// CallReasonGone (410).
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallReason")]
    public enum UccCallReason {
        
        /// <summary>
        /// CallReasonUnknown is 0, which is also the default value. No status number here is below
        /// 100, so 0 cannot be mistaken for one.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUnknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonTrying = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRinging = 180,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBeingForwarded = 181,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonQueued = 182,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonProgress = 183,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonOK = 200,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonMultipleChoices = 300,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonMovedPermanently = 301,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonMovedTemporarily = 302,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUseProxy = 305,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonAlternativeService = 380,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBadRequest = 400,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUnauthorized = 401,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonPaymentRequired = 402,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonForbidden = 403,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonNotFound = 404,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonMethodNotAllowed = 405,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonNotAcceptable = 406,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonProxyAuthenticationRequired = 407,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestTimeout = 408,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonGone = 410,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestEntity = 413,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestUriTooLong = 414,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUnsupportedMediaType = 415,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUnsupportedUriScheme = 416,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBadExtension = 420,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonExtensionRequired = 421,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonSessionTimerTooSmall = 422,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonInternalTooBrief = 423,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonTemporarilyUnavailable = 480,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonTsxDoesNotExist = 481,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonLoopDetected = 482,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonTooManyHops = 483,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonAddressIncomplete = 484,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonAmbiguous = 485,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBusyHere = 486,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestTerminated = 487,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonNotAcceptableHere = 488,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBadEvent = 489,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestUpdated = 490,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonRequestPending = 491,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonUndecipherable = 493,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonInternalServerError = 500,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonNotImplemented = 501,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBadGateway = 502,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonServiceUnavailable = 503,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonServerTimeout = 504,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonVersionNotSupported = 505,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonMessageTooLarge = 513,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonPreconditionFailure = 580,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonBusyEverywhere = 600,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonDecline = 603,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonDoesNotExistAnywhere = 604,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallReasonNotAcceptableAnywhere = 606,
    }

    /// <summary>
    /// CallStateNone is -1, not 0, so default(UccCallState) and any field never assigned read as
    /// CallStateIncoming. Code that means no state must set CallStateNone explicitly.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallState")]
    public enum UccCallState {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateNone = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateIncoming = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateOutgoing = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateRinging = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateRingback = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateConnected = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateParked = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateConferenceActive = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateLoginLogout = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateMusicOnHoldTest = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateVoicemailLinked = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateVoicemailMain = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateConsult = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateConferenceConsult = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateConferenceInactive = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateCCBS = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CallStateHangup = 15,
    }

    /// <summary>
    /// These are three distinct values, not flags: CdrDirectionBoth is 2, not 0 | 1. Bitwise tests
    /// mislead; for example, CdrDirectionBoth.HasFlag(CdrOutbound) checks 2 &amp; 1, which is 0,
    /// and returns false. Compare with == instead.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCdrCallDirection")]
    public enum UccCdrCallDirection {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrInbound = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrOutbound = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrDirectionBoth = 2,
    }

    /// <summary>
    /// Same shape as UccCdrCallDirection: CdrResultBoth is its own value 2, so
    /// CdrResultBoth.HasFlag(CdrMissed) is false, because 2 &amp; 1 is 0.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCdrCallResult")]
    public enum UccCdrCallResult {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrAnswered = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrMissed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CdrResultBoth = 2,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UccCdrTimespanFilter")]
    public enum UccCdrTimespanFilter {
        
        CdrToday = 0,
        
        CdrLast7Days = 1,
        
        CdrLast30Days = 2,
    }

    /// <summary>
    /// Member names travel on the wire; the values 0 to 8 follow declaration order.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UccChatSessionInfo")]
    public enum UccChatSessionInfo {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionCreated = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionClosed = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PeerStartedTyping = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PeerStoppedTyping = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PeerWentOffline = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionReOpened = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PeerJoinedMultiUserChat = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PeerLeftMultiUserChat = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModeratorClosedMultiUserChat = 8,
    }
    
    /// <summary>
    /// Because this is a struct, assignment copies every field, but AvailableServerAddresses is a
    /// reference, so the copies share one list. DataMember without Order makes
    /// DataContractSerializer write the members in alphabetical order. None is marked IsRequired,
    /// so a member missing from the message deserializes to its default.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UccConnectionSettings")]
    public struct UccConnectionSettings {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NetworkHost;
        
        /// <summary>
        /// default(UccConnectionSettings) leaves both ports at 0 and every string null. Nothing in
        /// the struct checks port ranges.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UciPort;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SipPort;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoginId;
        
        /// <summary>
        /// Password and PhonePassword are ordinary string data members, serialized the same way as
        /// the other fields.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SipRealm;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneName;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhonePassword;
        
        /// <summary>
        /// All bool members default to false, so a default-constructed value has UseSoftPhone and
        /// UseChatClient off.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseSslForXmpp;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseSoftPhone;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseSoftPhoneEncryption;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SelectSoftPhoneOnLogin;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SelectSoftPhoneOnAcceptingCall;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UccAPI.UccNatMode NatMode;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseChatClient;
        
        /// <summary>
        /// This is null in a default struct, so code that enumerates it has to allow for null as
        /// well as for an empty list.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> AvailableServerAddresses;
    }

    /// <summary>
    /// Has the same signature as IUccServerConnectionCallback.OnUccEvent, so events received there
    /// can be passed on to handlers of this type.
    /// </summary>
    public delegate void UccEventHandler(UccEventBase uccEvent);
}
