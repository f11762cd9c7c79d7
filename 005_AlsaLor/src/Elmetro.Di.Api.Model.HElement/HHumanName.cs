namespace Elmetro.Di.Api.Model.HElement {
    using System.Runtime.Serialization;
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HHumanName", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.HElement")]
    public class HHumanName : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string FamilyField;
        
        private string GivenField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Family {
            get {
                return this.FamilyField;
            }
            set {
                this.FamilyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Given {
            get {
                return this.GivenField;
            }
            set {
                this.GivenField = value;
            }
        }
    }
}
