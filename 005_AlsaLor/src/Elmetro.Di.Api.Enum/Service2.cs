namespace Elmetro.Di.Api.Enum {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HValidationTypeEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HValidationTypeEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Null = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Type = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Length = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Value = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Size = 5,
    }
}
