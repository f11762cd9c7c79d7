namespace Elmetro.Di.Api.Model.Response {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="HRespSdbk", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Response")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class HRespSdbk : global::Elmetro.Di.Api.Model.Response.HResp {
        
        private global::Elmetro.Di.Api.Model.Referral.HSdbk HSendbackField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::Elmetro.Di.Api.Model.Referral.HSdbk HSendback {
            get {
                return this.HSendbackField;
            }
            set {
                this.HSendbackField = value;
            }
        }
    }
}
