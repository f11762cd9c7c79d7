namespace Elmetro.Di.Api.Model.Referral {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="HReqSdbkRcv", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Referral")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class HReqSdbkRcv : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string CurrentPageNumberField;
        
        private string DeptCdField;
        
        private string DeptDtlCdField;
        
        private string DeptDtlNmField;
        
        private string DeptNmField;
        
        private string DrNmField;
        
        private string FomVerField;
        
        private string LcsNoField;
        
        private System.DateTime PatBthField;
        
        private Elmetro.Di.Api.Enum.HGenderEnum PatGenderField;
        
        private string PatNmField;
        
        private string PatTelNoField;
        
        private string RcvYadmIdField;
        
        private string RcvYadmNmField;
        
        private string RecordCountNumberPerPageField;
        
        private System.DateTime RegDtField;
        
        private string ReqSdbkNoField;
        
        private string ReqSdbkRlyNoField;
        
        private Elmetro.Di.Api.Enum.HReqSdbkStatEnum ReqSdbkStatField;
        
        private Elmetro.Di.Api.Enum.HReqSdbkTpEnum ReqSdbkTpField;
        
        private string ResrIdField;
        
        private string ResrVerNoField;
        
        private string RmkField;
        
        private string RowNumberField;
        
        private Elmetro.Di.Api.Enum.HSmitTpEnum SmitTpField;
        
        private string SmitTpCdField;
        
        private string SndYadmIdField;
        
        private string SndYadmNmField;
        
        private string TotalCountField;
        
        private Elmetro.Di.Api.Enum.HVstTpEnum VstTpField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrentPageNumber {
            get {
                return this.CurrentPageNumberField;
            }
            set {
                this.CurrentPageNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeptCd {
            get {
                return this.DeptCdField;
            }
            set {
                this.DeptCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeptDtlCd {
            get {
                return this.DeptDtlCdField;
            }
            set {
                this.DeptDtlCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeptDtlNm {
            get {
                return this.DeptDtlNmField;
            }
            set {
                this.DeptDtlNmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeptNm {
            get {
                return this.DeptNmField;
            }
            set {
                this.DeptNmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DrNm {
            get {
                return this.DrNmField;
            }
            set {
                this.DrNmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FomVer {
            get {
                return this.FomVerField;
            }
            set {
                this.FomVerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LcsNo {
            get {
                return this.LcsNoField;
            }
            set {
                this.LcsNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PatBth {
            get {
                return this.PatBthField;
            }
            set {
                this.PatBthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HGenderEnum PatGender {
            get {
                return this.PatGenderField;
            }
            set {
                this.PatGenderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PatNm {
            get {
                return this.PatNmField;
            }
            set {
                this.PatNmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PatTelNo {
            get {
                return this.PatTelNoField;
            }
            set {
                this.PatTelNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RcvYadmId {
            get {
                return this.RcvYadmIdField;
            }
            set {
                this.RcvYadmIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RcvYadmNm {
            get {
                return this.RcvYadmNmField;
            }
            set {
                this.RcvYadmNmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordCountNumberPerPage {
            get {
                return this.RecordCountNumberPerPageField;
            }
            set {
                this.RecordCountNumberPerPageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RegDt {
            get {
                return this.RegDtField;
            }
            set {
                this.RegDtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReqSdbkNo {
            get {
                return this.ReqSdbkNoField;
            }
            set {
                this.ReqSdbkNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReqSdbkRlyNo {
            get {
                return this.ReqSdbkRlyNoField;
            }
            set {
                this.ReqSdbkRlyNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HReqSdbkStatEnum ReqSdbkStat {
            get {
                return this.ReqSdbkStatField;
            }
            set {
                this.ReqSdbkStatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HReqSdbkTpEnum ReqSdbkTp {
            get {
                return this.ReqSdbkTpField;
            }
            set {
                this.ReqSdbkTpField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResrId {
            get {
                return this.ResrIdField;
            }
            set {
                this.ResrIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResrVerNo {
            get {
                return this.ResrVerNoField;
            }
            set {
                this.ResrVerNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rmk {
            get {
                return this.RmkField;
            }
            set {
                this.RmkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RowNumber {
            get {
                return this.RowNumberField;
            }
            set {
                this.RowNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HSmitTpEnum SmitTp {
            get {
                return this.SmitTpField;
            }
            set {
                this.SmitTpField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SmitTpCd {
            get {
                return this.SmitTpCdField;
            }
            set {
                this.SmitTpCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SndYadmId {
            get {
                return this.SndYadmIdField;
            }
            set {
                this.SndYadmIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SndYadmNm {
            get {
                return this.SndYadmNmField;
            }
            set {
                this.SndYadmNmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalCount {
            get {
                return this.TotalCountField;
            }
            set {
                this.TotalCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HVstTpEnum VstTp {
            get {
                return this.VstTpField;
            }
            set {
                this.VstTpField = value;
            }
        }
    }
}
