namespace Elmetro.Di.Api.Model.HElement {
    using System.Runtime.Serialization;
    using System;
    using Elmetro.Di.Api.Enum;
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HTelecom", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.HElement")]
    public class HTelecom : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Elmetro.Di.Api.Enum.HContactPointSystemEnum SystemField;
        
        private Elmetro.Di.Api.Enum.HContactPointUseEnum UseField;
        
        private string ValueField;
        
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HContactPointSystemEnum System {
            get {
                return this.SystemField;
            }
            set {
                this.SystemField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HContactPointUseEnum Use {
            get {
                return this.UseField;
            }
            set {
                this.UseField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
    }
}
