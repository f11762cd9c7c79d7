namespace Elmetro.Di.Api.Model.Referral
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HSdbk", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Referral")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class HSdbk : Elmetro.Di.Api.Model.Abstract.AbstractResource
    {
        
        private HApndFile[] ApndFilesField;
        
        private HChrgDr ChrgDrField;
        
        private bool CotntRstrcYnField;
        
        private bool DiagRcdApndYnField;
        
        private Elmetro.Di.Api.Enum.HDiagSdbkCliRsEnum DiagSdbkCliRsField;
        
        private Elmetro.Di.Api.Enum.HDiagSdbkNonCliRsEnum DiagSdbkNonCliRsField;
        
        private string DiagSdbkNonCliRsTxtField;
        
        private string EtcApndTxtField;
        
        private bool EtcApndYnField;
        
        private string EtcDlvrTxtField;
        
        private bool ImgApndYnField;
        
        private string PatStatDiagOpinTxtField;
        
        private HPtnt PtntField;
        
        private HYadm[] RcvYadmsField;
        
        private string ReqSdbkNoField;
        
        private Elmetro.Di.Api.Enum.HReqSdbkStatEnum ReqSdbkStatField;
        
        private Elmetro.Di.Api.Enum.HSdbkTpEnum SdbkTpField;
        
        private HSick SickField;
        
        private HDept SndDeptField;
        
        private HDept SndDeptDtlField;
        
        private HYadm SndYadmField;
        
        private bool TstRstApndYnField;
        
        private Elmetro.Di.Api.Enum.HVstTpEnum VstTpField;
        
        private string YadmIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public HApndFile[] ApndFiles
        {
            get
            {
                return this.ApndFilesField;
            }
            set
            {
                this.ApndFilesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public HChrgDr ChrgDr
        {
            get
            {
                return this.ChrgDrField;
            }
            set
            {
                this.ChrgDrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CotntRstrcYn
        {
            get
            {
                return this.CotntRstrcYnField;
            }
            set
            {
                this.CotntRstrcYnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DiagRcdApndYn
        {
            get
            {
                return this.DiagRcdApndYnField;
            }
            set
            {
                this.DiagRcdApndYnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HDiagSdbkCliRsEnum DiagSdbkCliRs
        {
            get
            {
                return this.DiagSdbkCliRsField;
            }
            set
            {
                this.DiagSdbkCliRsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HDiagSdbkNonCliRsEnum DiagSdbkNonCliRs
        {
            get
            {
                return this.DiagSdbkNonCliRsField;
            }
            set
            {
                this.DiagSdbkNonCliRsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiagSdbkNonCliRsTxt
        {
            get
            {
                return this.DiagSdbkNonCliRsTxtField;
            }
            set
            {
                this.DiagSdbkNonCliRsTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EtcApndTxt
        {
            get
            {
                return this.EtcApndTxtField;
            }
            set
            {
                this.EtcApndTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EtcApndYn
        {
            get
            {
                return this.EtcApndYnField;
            }
            set
            {
                this.EtcApndYnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EtcDlvrTxt
        {
            get
            {
                return this.EtcDlvrTxtField;
            }
            set
            {
                this.EtcDlvrTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ImgApndYn
        {
            get
            {
                return this.ImgApndYnField;
            }
            set
            {
                this.ImgApndYnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PatStatDiagOpinTxt
        {
            get
            {
                return this.PatStatDiagOpinTxtField;
            }
            set
            {
                this.PatStatDiagOpinTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HPtnt Ptnt
        {
            get
            {
                return this.PtntField;
            }
            set
            {
                this.PtntField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HYadm[] RcvYadms
        {
            get
            {
                return this.RcvYadmsField;
            }
            set
            {
                this.RcvYadmsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReqSdbkNo
        {
            get
            {
                return this.ReqSdbkNoField;
            }
            set
            {
                this.ReqSdbkNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HReqSdbkStatEnum ReqSdbkStat
        {
            get
            {
                return this.ReqSdbkStatField;
            }
            set
            {
                this.ReqSdbkStatField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HSdbkTpEnum SdbkTp
        {
            get
            {
                return this.SdbkTpField;
            }
            set
            {
                this.SdbkTpField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HSick Sick
        {
            get
            {
                return this.SickField;
            }
            set
            {
                this.SickField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HDept SndDept
        {
            get
            {
                return this.SndDeptField;
            }
            set
            {
                this.SndDeptField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HDept SndDeptDtl
        {
            get
            {
                return this.SndDeptDtlField;
            }
            set
            {
                this.SndDeptDtlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public HYadm SndYadm
        {
            get
            {
                return this.SndYadmField;
            }
            set
            {
                this.SndYadmField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TstRstApndYn
        {
            get
            {
                return this.TstRstApndYnField;
            }
            set
            {
                this.TstRstApndYnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Elmetro.Di.Api.Enum.HVstTpEnum VstTp
        {
            get
            {
                return this.VstTpField;
            }
            set
            {
                this.VstTpField = value;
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
    }
}
