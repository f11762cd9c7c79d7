namespace Elmetro.Di.Api.Model.Response {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="HResp", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Response")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespYadm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespSdbkYadmInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespSdbkYadmAddrCity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespSdbkYadmAddrDtl))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespSdbkYadm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespSick))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespReqSdbkSnds))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespReqSdbkRcvs))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespReqSdbkRcv))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespDept))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespYadmStc))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespRankYadm))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespReq))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(global::Elmetro.Di.Api.Model.Response.HRespSdbk))]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class HResp : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool BoolValueField;
        
        private string ErrorCodeField;
        
        private string ErrorMessageField;
        
        private int IntValueField;
        
        private string StringValueField;
        
        private bool SuccessField;
        
        private Elmetro.Di.Api.Model.Validation.ValidationResult[] ValidationResultsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool BoolValue {
            get {
                return this.BoolValueField;
            }
            set {
                this.BoolValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                this.ErrorMessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IntValue {
            get {
                return this.IntValueField;
            }
            set {
                this.IntValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StringValue {
            get {
                return this.StringValueField;
            }
            set {
                this.StringValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                this.SuccessField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Model.Validation.ValidationResult[] ValidationResults {
            get {
                return this.ValidationResultsField;
            }
            set {
                this.ValidationResultsField = value;
            }
        }
    }
}
