[System.Runtime.InteropServices.ComVisibleAttribute(false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://di.elmetro.or.kr/rm", ConfigurationName="IService")]
public interface IService {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HClearToken", ReplyAction="http://di.elmetro.or.kr/rm/IService/HClearTokenResponse")]
    void HClearToken();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HTest", ReplyAction="http://di.elmetro.or.kr/rm/IService/HTestResponse")]
    bool HTest();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HServiceTest", ReplyAction="http://di.elmetro.or.kr/rm/IService/HServiceTestResponse")]
    Elmetro.Di.Api.Model.Response.HResp HServiceTest(string yadmId);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchReqRcvYadmList", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchReqRcvYadmListResponse")]
    Elmetro.Di.Api.Model.Response.HRespYadm HSrchReqRcvYadmList(string yadmId, string rcvYadmNm);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchSdbkYadmInfoList", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchSdbkYadmInfoListResponse")]
    Elmetro.Di.Api.Model.Response.HRespSdbkYadmInfo HSrchSdbkYadmInfoList(string yadmId);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchSdbkYadmAddrCityList", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchSdbkYadmAddrCityListResponse")]
    Elmetro.Di.Api.Model.Response.HRespSdbkYadmAddrCity HSrchSdbkYadmAddrCityList(string yadmId, string sidoCd);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchSdbkYadmAddrDtlList", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchSdbkYadmAddrDtlListResponse")]
    Elmetro.Di.Api.Model.Response.HRespSdbkYadmAddrDtl HSrchSdbkYadmAddrDtlList(string yadmId, string cityNm);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchSdbkYadmList", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchSdbkYadmListResponse")]
    Elmetro.Di.Api.Model.Response.HRespSdbkYadm HSrchSdbkYadmList(string yadmId, string rcvYadmId, string rcvYadmNm, string sidoCd, string sgguCd, string emdongNm, string emdongTp, string[] dgsbjtCd, string[] oftDivCd, bool clbtYn, string curPage);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchSickList", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchSickListResponse")]
    Elmetro.Di.Api.Model.Response.HRespSick HSrchSickList(string yadmId, string sickSym, string fromCode, string toCode, string korNm, string engNm);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchReqSdbkSndList", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchReqSdbkSndListResponse")]
    Elmetro.Di.Api.Model.Response.HRespReqSdbkSnds HSrchReqSdbkSndList(string yadmId, string yadmNm, string rcvYadmId, string rcvYadmNm, string sndRcvTpCd, string ptntNm, string ptntBth, string lcsNo, System.DateTime staDd, System.DateTime endDd, Elmetro.Di.Api.Enum.HReqSdbkStatEnum reqSdbkStat, Elmetro.Di.Api.Enum.HReqSdbkTpEnum reqSdbkTp, string creationPath, string reqSdbkNo, Elmetro.Di.Api.Enum.HSortStdEnum sortStd, string curPageNo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchReqSdbkRcvList", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchReqSdbkRcvListResponse")]
    Elmetro.Di.Api.Model.Response.HRespReqSdbkRcvs HSrchReqSdbkRcvList(string yadmId, string yadmNm, string sndYadmId, string sndYadmNm, string sndRcvTpCd, string ptntNm, string ptntBth, string lcsNo, System.DateTime staDd, System.DateTime endDd, Elmetro.Di.Api.Enum.HReqSdbkStatEnum reqSdbkStat, Elmetro.Di.Api.Enum.HReqSdbkTpEnum reqSdbkTp, string creationPath, string reqSdbkNo, Elmetro.Di.Api.Enum.HSortStdEnum sortStd, string curPageNo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchReqSdbkRcvListBySSN", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchReqSdbkRcvListBySSNResponse")]
    Elmetro.Di.Api.Model.Response.HRespReqSdbkRcvs HSrchReqSdbkRcvListBySSN(string yadmNm, string ssn);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchReqSdbkSndById", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchReqSdbkSndByIdResponse")]
    Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd HSrchReqSdbkSndById(string yadmId, string reqSdbkRlyNo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchReqSdbkRcvById", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchReqSdbkRcvByIdResponse")]
    Elmetro.Di.Api.Model.Response.HRespReqSdbkRcv HSrchReqSdbkRcvById(string yadmId, string reqSdbkRlyNo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HUpdReqSdbkStat", ReplyAction="http://di.elmetro.or.kr/rm/IService/HUpdReqSdbkStatResponse")]
    Elmetro.Di.Api.Model.Response.HResp HUpdReqSdbkStat(string yadmId, Elmetro.Di.Api.Enum.HReqSdbkStatEnum reqSdbkStat, string rmk, string reqSdbkRlyNo, string ssn, Elmetro.Di.Api.Enum.HSndRcvTpEnum sndRcvTp);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HUpdReqSdbkRmk", ReplyAction="http://di.elmetro.or.kr/rm/IService/HUpdReqSdbkRmkResponse")]
    Elmetro.Di.Api.Model.Response.HResp HUpdReqSdbkRmk(string yadmId, string reqSdbkRlyNo, string rmk, Elmetro.Di.Api.Enum.HSndRcvTpEnum sndRcvTp, Elmetro.Di.Api.Enum.HReqSdbkStatEnum reqSdbkStat);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HChcInsu", ReplyAction="http://di.elmetro.or.kr/rm/IService/HChcInsuResponse")]
    Elmetro.Di.Api.Model.Response.HResp HChcInsu(string yadmId, string ssn);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchDeptList", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchDeptListResponse")]
    Elmetro.Di.Api.Model.Response.HRespDept HSrchDeptList(string yadmId, string detailYN);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchYadmStc", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchYadmStcResponse")]
    Elmetro.Di.Api.Model.Response.HRespYadmStc HSrchYadmStc(string yadmId, System.DateTime staDd, System.DateTime endDd);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchRankYadm", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchRankYadmResponse")]
    Elmetro.Di.Api.Model.Response.HRespRankYadm HSrchRankYadm(string yadmId, string reqSend, string recpSnd, System.DateTime staDd, System.DateTime endDd);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HCntDupByDateAndSSN", ReplyAction="http://di.elmetro.or.kr/rm/IService/HCntDupByDateAndSSNResponse")]
    Elmetro.Di.Api.Model.Response.HResp HCntDupByDateAndSSN(string yadmId, System.DateTime dd, string ssn);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HCreReq", ReplyAction="http://di.elmetro.or.kr/rm/IService/HCreReqResponse")]
    Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd HCreReq(string yadmId, Elmetro.Di.Api.Model.Referral.HReq req);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HUpdReq", ReplyAction="http://di.elmetro.or.kr/rm/IService/HUpdReqResponse")]
    Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd HUpdReq(string yadmId, Elmetro.Di.Api.Model.Referral.HReq req);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HCreSdbk", ReplyAction="http://di.elmetro.or.kr/rm/IService/HCreSdbkResponse")]
    Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd HCreSdbk(string yadmId, Elmetro.Di.Api.Model.Referral.HSdbk sdbk);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HUpdSdbk", ReplyAction="http://di.elmetro.or.kr/rm/IService/HUpdSdbkResponse")]
    Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd HUpdSdbk(string yadmId, Elmetro.Di.Api.Model.Referral.HSdbk sdbk);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HDwnApndFileById", ReplyAction="http://di.elmetro.or.kr/rm/IService/HDwnApndFileByIdResponse")]
    Elmetro.Di.Api.Model.Response.HResp HDwnApndFileById(string yadmId, string fileNo, string dwnFullPth);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HDownload", ReplyAction="http://di.elmetro.or.kr/rm/IService/HDownloadResponse")]
    Elmetro.Di.Api.Model.Response.HResp HDownload(string yadmId, string serverFilePath, string downloadPath);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchReqMngrId", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchReqMngrIdResponse")]
    Elmetro.Di.Api.Model.Response.HRespReq HSrchReqMngrId(string yadmId, string reqSdbkRlyNo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HSrchSdbkMngrId", ReplyAction="http://di.elmetro.or.kr/rm/IService/HSrchSdbkMngrIdResponse")]
    Elmetro.Di.Api.Model.Response.HRespSdbk HSrchSdbkMngrId(string yadmId, string reqSdbkRlyNo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://di.elmetro.or.kr/rm/IService/HVerifyYadm", ReplyAction="http://di.elmetro.or.kr/rm/IService/HVerifyYadmResponse")]
    Elmetro.Di.Api.Model.Response.HResp HVerifyYadm(string yadmId, string inqYadmId);
}

namespace Elmetro.Di.Api.Enum {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HContactPointSystemEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HContactPointSystemEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Phone = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fax = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Email = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pager = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Url = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sms = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 6,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HContactPointUseEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HContactPointUseEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Home = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Work = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Temp = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Old = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mobile = 4,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HDiagReqCliRsEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HDiagReqCliRsEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Diagnosis = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Test = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Surgery = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InternalMedicine = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Etc = 5,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HDiagReqNonCliRsEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HDiagReqNonCliRsEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OutOfService = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Etc = 3,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HDiagSdbkCliRsEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HDiagSdbkCliRsEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PostSurgery = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GeneralManagement = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HDiagSdbkNonCliRsEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HDiagSdbkNonCliRsEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OutOfService = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Etc = 3,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HFileTpEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HFileTpEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Assessment = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MedicalRecordFile = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TestResultFile = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImageResultFile = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EtcFile = 5,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HGenderEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HGenderEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Male = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Female = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 3,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HPtntCurStatEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HPtntCurStatEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fit = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nonfit = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HReqSdbkStatEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HReqSdbkStatEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Suspended = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancelled = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 5,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HReqSdbkTpEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HReqSdbkTpEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sendback = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HRpyReqEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HRpyReqEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yes = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        No = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HSdbkTpEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HSdbkTpEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReturnOutPatient = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TransferOutpatient = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReturnInpatient = 3,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HSmitTpEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HSmitTpEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        W = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        D = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        H = 4,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HSndRcvTpEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HSndRcvTpEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sending = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Receiving = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HSortStdEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HSortStdEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReqSdbkTp = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReqSdbkNo = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RegDt = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatNm = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        YadmNm = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReqSdbkStat = 6,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HVstTpEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HVstTpEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Inpatient = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Outpatient = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HYadmTpEnum", Namespace="http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Enum")]
    public enum HYadmTpEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Request = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Recipient = 2,
    }
}
