namespace Elmetro.Di.Api.Model.Abstract {
    using Elmetro.Di.Api.Model.Referral;
    using System.Runtime.Serialization;
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AbstractResource", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Abstract")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Elmetro.Di.Api.Model.Referral.HSick))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Elmetro.Di.Api.Model.Referral.HYadmStc))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Elmetro.Di.Api.Model.Referral.HReq))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Elmetro.Di.Api.Model.Referral.HApndFile))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Elmetro.Di.Api.Model.Referral.HChrgDr))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Elmetro.Di.Api.Model.Referral.HPtnt))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Elmetro.Di.Api.Model.Referral.HSdbk))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Elmetro.Di.Api.Model.Referral.HYadm))]
    public class AbstractResource : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string IdField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
    }
}
