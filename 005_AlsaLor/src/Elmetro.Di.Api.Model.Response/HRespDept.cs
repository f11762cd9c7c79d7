namespace Elmetro.Di.Api.Model.Response {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="HRespDept", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Response")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class HRespDept : global::Elmetro.Di.Api.Model.Response.HResp {
        
        private global::Elmetro.Di.Api.Model.Referral.HDept[] HDepartmentsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::Elmetro.Di.Api.Model.Referral.HDept[] HDepartments {
            get {
                return this.HDepartmentsField;
            }
            set {
                this.HDepartmentsField = value;
            }
        }
    }
}
