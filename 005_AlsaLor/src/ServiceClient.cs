#pragma warning disable 1591

[System.Runtime.InteropServices.ComVisible(false)]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class ServiceClient : System.ServiceModel.ClientBase<Elmetro.Di.Api.Contract.IService> {
    
    public ServiceClient() {
    }
    
    public ServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public ServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public ServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }

    public void HClearToken() {
        base.Channel.HClearToken();
    }

    public bool HTest() {
        return base.Channel.HTest();
    }

    public Elmetro.Di.Api.Model.Response.HResp HServiceTest(string yadmId) {
        return base.Channel.HServiceTest(yadmId);
    }

    public Elmetro.Di.Api.Model.Response.HRespYadm HSrchReqRcvYadmList(string yadmId, string rcvYadmNm) {
        return base.Channel.HSrchReqRcvYadmList(yadmId, rcvYadmNm);
    }

    public Elmetro.Di.Api.Model.Response.HRespSdbkYadmInfo HSrchSdbkYadmInfoList(string yadmId) {
        return base.Channel.HSrchSdbkYadmInfoList(yadmId);
    }

    public Elmetro.Di.Api.Model.Response.HRespSdbkYadmAddrCity HSrchSdbkYadmAddrCityList(string yadmId, string sidoCd) {
        return base.Channel.HSrchSdbkYadmAddrCityList(yadmId, sidoCd);
    }

    public Elmetro.Di.Api.Model.Response.HRespSdbkYadmAddrDtl HSrchSdbkYadmAddrDtlList(string yadmId, string cityNm) {
        return base.Channel.HSrchSdbkYadmAddrDtlList(yadmId, cityNm);
    }

    public Elmetro.Di.Api.Model.Response.HRespSdbkYadm HSrchSdbkYadmList(string yadmId, string rcvYadmId, string rcvYadmNm, string sidoCd, string sgguCd, string emdongNm, string emdongTp, string[] dgsbjtCd, string[] oftDivCd, Elmetro.Di.Api.Enum.HInsuredTpEnum insuredTp, bool clbtYn, string curPage) {
        return base.Channel.HSrchSdbkYadmList(yadmId, rcvYadmId, rcvYadmNm, sidoCd, sgguCd, emdongNm, emdongTp, dgsbjtCd, oftDivCd, insuredTp, clbtYn, curPage);
    }

    public Elmetro.Di.Api.Model.Response.HRespSick HSrchSickList(string yadmId, string sickSym, string fromCode, string toCode, string korNm, string engNm) {
        return base.Channel.HSrchSickList(yadmId, sickSym, fromCode, toCode, korNm, engNm);
    }

    public Elmetro.Di.Api.Model.Response.HRespReqSdbkSnds HSrchReqSdbkSndList(string yadmId, string yadmNm, string rcvYadmId, string rcvYadmNm, string sndRcvTpCd, string ptntNm, string ptntBth, string lcsNo, System.DateTime staDd, System.DateTime endDd, Elmetro.Di.Api.Enum.HReqSdbkStatEnum reqSdbkStat, Elmetro.Di.Api.Enum.HReqSdbkTpEnum reqSdbkTp, string creationPath, string reqSdbkNo, Elmetro.Di.Api.Enum.HSortStdEnum sortStd, string curPageNo) {
        return base.Channel.HSrchReqSdbkSndList(yadmId, yadmNm, rcvYadmId, rcvYadmNm, sndRcvTpCd, ptntNm, ptntBth, lcsNo, staDd, endDd, reqSdbkStat, reqSdbkTp, creationPath, reqSdbkNo, sortStd, curPageNo);
    }

    public Elmetro.Di.Api.Model.Response.HRespReqSdbkRcvs HSrchReqSdbkRcvList(string yadmId, string yadmNm, string sndYadmId, string sndYadmNm, string sndRcvTpCd, string ptntNm, string ptntBth, string lcsNo, System.DateTime staDd, System.DateTime endDd, Elmetro.Di.Api.Enum.HReqSdbkStatEnum reqSdbkStat, Elmetro.Di.Api.Enum.HReqSdbkTpEnum reqSdbkTp, string creationPath, string reqSdbkNo, Elmetro.Di.Api.Enum.HSortStdEnum sortStd, string curPageNo) {
        return base.Channel.HSrchReqSdbkRcvList(yadmId, yadmNm, sndYadmId, sndYadmNm, sndRcvTpCd, ptntNm, ptntBth, lcsNo, staDd, endDd, reqSdbkStat, reqSdbkTp, creationPath, reqSdbkNo, sortStd, curPageNo);
    }

    public Elmetro.Di.Api.Model.Response.HRespReqSdbkRcvs HSrchReqSdbkRcvListBySSN(string yadmNm, string ssn, string curPageNo) {
        return base.Channel.HSrchReqSdbkRcvListBySSN(yadmNm, ssn, curPageNo);
    }

    public Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd HSrchReqSdbkSndById(string yadmId, string reqSdbkRlyNo) {
        return base.Channel.HSrchReqSdbkSndById(yadmId, reqSdbkRlyNo);
    }

    public Elmetro.Di.Api.Model.Response.HRespReqSdbkRcv HSrchReqSdbkRcvById(string yadmId, string reqSdbkRlyNo) {
        return base.Channel.HSrchReqSdbkRcvById(yadmId, reqSdbkRlyNo);
    }

    public Elmetro.Di.Api.Model.Response.HResp HUpdReqSdbkStat(string yadmId, Elmetro.Di.Api.Enum.HReqSdbkStatEnum reqSdbkStat, string rmk, string reqSdbkRlyNo, string ssn, Elmetro.Di.Api.Enum.HSndRcvTpEnum sndRcvTp, string rcvName) {
        return base.Channel.HUpdReqSdbkStat(yadmId, reqSdbkStat, rmk, reqSdbkRlyNo, ssn, sndRcvTp, rcvName);
    }

    public Elmetro.Di.Api.Model.Response.HResp HUpdReqSdbkRmk(string yadmId, string reqSdbkRlyNo, string rmk, Elmetro.Di.Api.Enum.HSndRcvTpEnum sndRcvTp, Elmetro.Di.Api.Enum.HReqSdbkStatEnum reqSdbkStat) {
        return base.Channel.HUpdReqSdbkRmk(yadmId, reqSdbkRlyNo, rmk, sndRcvTp, reqSdbkStat);
    }

    public Elmetro.Di.Api.Model.Response.HResp HChcInsu(string yadmId, string ssn) {
        return base.Channel.HChcInsu(yadmId, ssn);
    }

    public Elmetro.Di.Api.Model.Response.HRespDept HSrchDeptList(string yadmId, string detailYN) {
        return base.Channel.HSrchDeptList(yadmId, detailYN);
    }

    public Elmetro.Di.Api.Model.Response.HRespYadmStc HSrchYadmStc(string yadmId, System.DateTime staDd, System.DateTime endDd, Elmetro.Di.Api.Enum.HReqSdbkStatEnum reqSdbkStat) {
        return base.Channel.HSrchYadmStc(yadmId, staDd, endDd, reqSdbkStat);
    }

    public Elmetro.Di.Api.Model.Response.HRespRankYadm HSrchRankYadm(string yadmId, string reqSend, string recpSnd, System.DateTime staDd, System.DateTime endDd) {
        return base.Channel.HSrchRankYadm(yadmId, reqSend, recpSnd, staDd, endDd);
    }

    public Elmetro.Di.Api.Model.Response.HResp HCntDupByDateAndSSN(string yadmId, System.DateTime dd, string ssn) {
        return base.Channel.HCntDupByDateAndSSN(yadmId, dd, ssn);
    }

    public Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd HCreReq(string yadmId, Elmetro.Di.Api.Model.Referral.HReq req) {
        return base.Channel.HCreReq(yadmId, req);
    }

    public Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd HUpdReq(string yadmId, Elmetro.Di.Api.Model.Referral.HReq req) {
        return base.Channel.HUpdReq(yadmId, req);
    }

    public Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd HCreSdbk(string yadmId, Elmetro.Di.Api.Model.Referral.HSdbk sdbk) {
        return base.Channel.HCreSdbk(yadmId, sdbk);
    }

    public Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd HUpdSdbk(string yadmId, Elmetro.Di.Api.Model.Referral.HSdbk sdbk) {
        return base.Channel.HUpdSdbk(yadmId, sdbk);
    }

    public Elmetro.Di.Api.Model.Response.HResp HDwnApndFileById(string yadmId, string fileNo, string dwnFullPth) {
        return base.Channel.HDwnApndFileById(yadmId, fileNo, dwnFullPth);
    }

    public Elmetro.Di.Api.Model.Response.HResp HDownload(string yadmId, string serverFilePath, string downloadPath) {
        return base.Channel.HDownload(yadmId, serverFilePath, downloadPath);
    }

    public Elmetro.Di.Api.Model.Response.HRespReq HSrchReqMngrId(string yadmId, string reqSdbkRlyNo) {
        return base.Channel.HSrchReqMngrId(yadmId, reqSdbkRlyNo);
    }

    public Elmetro.Di.Api.Model.Response.HRespSdbk HSrchSdbkMngrId(string yadmId, string reqSdbkRlyNo) {
        return base.Channel.HSrchSdbkMngrId(yadmId, reqSdbkRlyNo);
    }

    public Elmetro.Di.Api.Model.Response.HResp HVerifyYadm(string yadmId, string inqYadmId) {
        return base.Channel.HVerifyYadm(yadmId, inqYadmId);
    }
}

#pragma warning restore 1591
