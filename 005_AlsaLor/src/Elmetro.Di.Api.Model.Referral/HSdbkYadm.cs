namespace Elmetro.Di.Api.Model.Referral
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HSdbkYadm", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Referral")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class HSdbkYadm : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AddrField;
        
        private string CurPageField;
        
        private string RowCntPerPageField;
        
        private string RowNoField;
        
        private string TelNoField;
        
        private string TotCntField;
        
        private string YadmIdField;
        
        private string YadmNmField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Addr
        {
            get
            {
                return this.AddrField;
            }
            set
            {
                this.AddrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurPage
        {
            get
            {
                return this.CurPageField;
            }
            set
            {
                this.CurPageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RowCntPerPage
        {
            get
            {
                return this.RowCntPerPageField;
            }
            set
            {
                this.RowCntPerPageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RowNo
        {
            get
            {
                return this.RowNoField;
            }
            set
            {
                this.RowNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TelNo
        {
            get
            {
                return this.TelNoField;
            }
            set
            {
                this.TelNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotCnt
        {
            get
            {
                return this.TotCntField;
            }
            set
            {
                this.TotCntField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string YadmId
        {
            get
            {
                return this.YadmIdField;
            }
            set
            {
                this.YadmIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string YadmNm
        {
            get
            {
                return this.YadmNmField;
            }
            set
            {
                this.YadmNmField = value;
            }
        }
    }
}
