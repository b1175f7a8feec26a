namespace FaxDriverPlugIn.UccServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallListEntryProperties", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccCallListEntryProperties : int {
        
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
}
