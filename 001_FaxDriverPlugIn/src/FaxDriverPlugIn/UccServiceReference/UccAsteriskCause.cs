namespace FaxDriverPlugIn.UccServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccAsteriskCause", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccAsteriskCause : int {
        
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
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AST_CAUSE_INTERWORKING = 127,
    }
}
