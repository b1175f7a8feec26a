namespace FaxDriverPlugIn.UccServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UccCallInfoState", Namespace="http://schemas.datacontract.org/2004/07/UccAPI")]
    public enum UccCallInfoState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ringing = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnHold = 2,
    }
}
