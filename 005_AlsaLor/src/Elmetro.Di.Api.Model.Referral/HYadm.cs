namespace Elmetro.Di.Api.Model.Referral {
    using Elmetro.Di.Api.Model.Abstract;
    using System.Runtime.Serialization;
    using System;
    using Elmetro.Di.Api.Enum;
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HYadm", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Referral")]
    public class HYadm : Elmetro.Di.Api.Model.Abstract.AbstractResource {
        
        private string AddressField;
        
        private string CityField;
        
        private string CodeField;
        
        private string NameField;
        
        private string StateField;
        
        private string TelecomField;
        
        private Elmetro.Di.Api.Enum.HYadmTpEnum YadmTpEnumField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Telecom {
            get {
                return this.TelecomField;
            }
            set {
                this.TelecomField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HYadmTpEnum YadmTpEnum {
            get {
                return this.YadmTpEnumField;
            }
            set {
                this.YadmTpEnumField = value;
            }
        }
    }
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HSick", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Referral")]
    public class HSick : Elmetro.Di.Api.Model.Abstract.AbstractResource {
        
        private string CodeField;
        
        private string EditNameField;
        
        private string EngNameField;
        
        private string KorNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EditName {
            get {
                return this.EditNameField;
            }
            set {
                this.EditNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EngName {
            get {
                return this.EngNameField;
            }
            set {
                this.EngNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KorName {
            get {
                return this.KorNameField;
            }
            set {
                this.KorNameField = value;
            }
        }
    }
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HYadmStc", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Referral")]
    public class HYadmStc : Elmetro.Di.Api.Model.Abstract.AbstractResource {
        
        private int RecpReqCntField;
        
        private int RecpSdbkCntField;
        
        private int SndReqCntField;
        
        private int SndSdbkCntField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RecpReqCnt {
            get {
                return this.RecpReqCntField;
            }
            set {
                this.RecpReqCntField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RecpSdbkCnt {
            get {
                return this.RecpSdbkCntField;
            }
            set {
                this.RecpSdbkCntField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SndReqCnt {
            get {
                return this.SndReqCntField;
            }
            set {
                this.SndReqCntField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SndSdbkCnt {
            get {
                return this.SndSdbkCntField;
            }
            set {
                this.SndSdbkCntField = value;
            }
        }
    }
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HReq", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Referral")]
    public class HReq : Elmetro.Di.Api.Model.Abstract.AbstractResource {
        
        private string AnmnHotmTxtField;
        
        private HApndFile[] ApndFilesField;
        
        private HChrgDr ChrgDrField;
        
        private bool CotntRstrcYnField;
        
        private bool DiagRcdApndYnField;
        
        private Elmetro.Di.Api.Enum.HDiagReqCliRsEnum DiagReqCliRsField;
        
        private string DiagReqCliRsTxtField;
        
        private Elmetro.Di.Api.Enum.HDiagReqNonCliRsEnum DiagReqNonCliRsField;
        
        private string DiagReqNonCliRsTxtField;
        
        private string EtcApndTxtField;
        
        private bool EtcApndYnField;
        
        private string EtcDlvrTxtField;
        
        private string FamHistAlrgTxtField;
        
        private bool ImgApndYnField;
        
        private HPtnt PtntField;
        
        private Elmetro.Di.Api.Enum.HPtntCurStatEnum PtntCurStatField;
        
        private HYadm RcvYadmField;
        
        private string ReqRsTxtField;
        
        private string ReqSdbkNoField;
        
        private Elmetro.Di.Api.Enum.HReqSdbkStatEnum ReqSdbkStatField;
        
        private Elmetro.Di.Api.Enum.HRpyReqEnum RpyReqCdField;
        
        private HSick SickField;
        
        private HDept SndDeptField;
        
        private HDept SndDeptDtlField;
        
        private HYadm SndYadmField;
        
        private string TretExmHistTxtField;
        
        private bool TstRstApndYnField;
        
        private string YadmIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AnmnHotmTxt {
            get {
                return this.AnmnHotmTxtField;
            }
            set {
                this.AnmnHotmTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HApndFile[] ApndFiles {
            get {
                return this.ApndFilesField;
            }
            set {
                this.ApndFilesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HChrgDr ChrgDr {
            get {
                return this.ChrgDrField;
            }
            set {
                this.ChrgDrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CotntRstrcYn {
            get {
                return this.CotntRstrcYnField;
            }
            set {
                this.CotntRstrcYnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DiagRcdApndYn {
            get {
                return this.DiagRcdApndYnField;
            }
            set {
                this.DiagRcdApndYnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HDiagReqCliRsEnum DiagReqCliRs {
            get {
                return this.DiagReqCliRsField;
            }
            set {
                this.DiagReqCliRsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiagReqCliRsTxt {
            get {
                return this.DiagReqCliRsTxtField;
            }
            set {
                this.DiagReqCliRsTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HDiagReqNonCliRsEnum DiagReqNonCliRs {
            get {
                return this.DiagReqNonCliRsField;
            }
            set {
                this.DiagReqNonCliRsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiagReqNonCliRsTxt {
            get {
                return this.DiagReqNonCliRsTxtField;
            }
            set {
                this.DiagReqNonCliRsTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EtcApndTxt {
            get {
                return this.EtcApndTxtField;
            }
            set {
                this.EtcApndTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EtcApndYn {
            get {
                return this.EtcApndYnField;
            }
            set {
                this.EtcApndYnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EtcDlvrTxt {
            get {
                return this.EtcDlvrTxtField;
            }
            set {
                this.EtcDlvrTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FamHistAlrgTxt {
            get {
                return this.FamHistAlrgTxtField;
            }
            set {
                this.FamHistAlrgTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ImgApndYn {
            get {
                return this.ImgApndYnField;
            }
            set {
                this.ImgApndYnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HPtnt Ptnt {
            get {
                return this.PtntField;
            }
            set {
                this.PtntField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HPtntCurStatEnum PtntCurStat {
            get {
                return this.PtntCurStatField;
            }
            set {
                this.PtntCurStatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HYadm RcvYadm {
            get {
                return this.RcvYadmField;
            }
            set {
                this.RcvYadmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReqRsTxt {
            get {
                return this.ReqRsTxtField;
            }
            set {
                this.ReqRsTxtField = value;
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
        public Elmetro.Di.Api.Enum.HReqSdbkStatEnum ReqSdbkStat {
            get {
                return this.ReqSdbkStatField;
            }
            set {
                this.ReqSdbkStatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HRpyReqEnum RpyReqCd {
            get {
                return this.RpyReqCdField;
            }
            set {
                this.RpyReqCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HSick Sick {
            get {
                return this.SickField;
            }
            set {
                this.SickField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HDept SndDept {
            get {
                return this.SndDeptField;
            }
            set {
                this.SndDeptField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HDept SndDeptDtl {
            get {
                return this.SndDeptDtlField;
            }
            set {
                this.SndDeptDtlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HYadm SndYadm {
            get {
                return this.SndYadmField;
            }
            set {
                this.SndYadmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TretExmHistTxt {
            get {
                return this.TretExmHistTxtField;
            }
            set {
                this.TretExmHistTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TstRstApndYn {
            get {
                return this.TstRstApndYnField;
            }
            set {
                this.TstRstApndYnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string YadmId {
            get {
                return this.YadmIdField;
            }
            set {
                this.YadmIdField = value;
            }
        }
    }
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HApndFile", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Referral")]
    public class HApndFile : Elmetro.Di.Api.Model.Abstract.AbstractResource {
        
        private string ExtensionField;
        
        private string FileNmField;
        
        private string FileSzField;
        
        private Elmetro.Di.Api.Enum.HFileTpEnum FileTpField;
        
        private string FileViewSzField;
        
        private string LocalFilePathField;
        
        private string ServerFilePathField;
        
        private string UrlField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Extension {
            get {
                return this.ExtensionField;
            }
            set {
                this.ExtensionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileNm {
            get {
                return this.FileNmField;
            }
            set {
                this.FileNmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileSz {
            get {
                return this.FileSzField;
            }
            set {
                this.FileSzField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HFileTpEnum FileTp {
            get {
                return this.FileTpField;
            }
            set {
                this.FileTpField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileViewSz {
            get {
                return this.FileViewSzField;
            }
            set {
                this.FileViewSzField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LocalFilePath {
            get {
                return this.LocalFilePathField;
            }
            set {
                this.LocalFilePathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerFilePath {
            get {
                return this.ServerFilePathField;
            }
            set {
                this.ServerFilePathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Url {
            get {
                return this.UrlField;
            }
            set {
                this.UrlField = value;
            }
        }
    }
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HChrgDr", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Referral")]
    public class HChrgDr : Elmetro.Di.Api.Model.Abstract.AbstractResource {
        
        private string LicenseField;
        
        private Elmetro.Di.Api.Model.HElement.HHumanName NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string License {
            get {
                return this.LicenseField;
            }
            set {
                this.LicenseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Model.HElement.HHumanName Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HPtnt", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Referral")]
    public class HPtnt : Elmetro.Di.Api.Model.Abstract.AbstractResource {
        
        private string BthField;
        
        private Elmetro.Di.Api.Enum.HGenderEnum GenderField;
        
        private Elmetro.Di.Api.Model.HElement.HHumanName NameField;
        
        private string SsnField;
        
        private Elmetro.Di.Api.Model.HElement.HTelecom TelNoField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bth {
            get {
                return this.BthField;
            }
            set {
                this.BthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HGenderEnum Gender {
            get {
                return this.GenderField;
            }
            set {
                this.GenderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Model.HElement.HHumanName Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ssn {
            get {
                return this.SsnField;
            }
            set {
                this.SsnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Model.HElement.HTelecom TelNo {
            get {
                return this.TelNoField;
            }
            set {
                this.TelNoField = value;
            }
        }
    }
}
