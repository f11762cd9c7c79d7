/*
 * Declares the WCF contract shared by the client proxy and the service, with every member marked
 * as an operation, so changing any member or parameter list changes the wire contract and both
 * sides must be rebuilt together. Most operations pass filters, page numbers and payloads as plain
 * strings and return a string the caller parses itself. A few instead return bool, return nothing,
 * or fill a DataSet and an error message through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.Data;

/// <summary>
/// The namespace below goes into the contract's message and action names, so changing it breaks
/// callers built against the current value; ComVisible(false) keeps the interface out of COM even
/// though it carries a fixed Guid.
/// </summary>
[ComVisible(false)]
[ServiceContract(Namespace = "http://ef.elmetro.or.kr/emrmgr")]
[Guid("BDC224A3-F32C-47B4-A14C-80944A2C89AE")]
public interface IDocService
{
    /// <summary>
    /// Unlike most later list queries, the page number and page size here are int, so WCF sends
    /// them as numbers; each From/To pair is sent as two separate bounds.
    /// </summary>
    [OperationContract]
    string selectDocList(string ykiho, string rcvYr, string patNm, string patAge, string smitYn, string delYn, string suplDataFomCd, string connYn, string rcvNo, string spSnoFrom, string spSnoTo, string hospRno, string smitDtFrom, string smitDtTo, int currentPage, int recordCountPerPage);

    /// <summary>
    /// The document content travels as one string in the json argument next to ykiho, and the
    /// string result is whatever the service reports back.
    /// </summary>
    [OperationContract]
    string createDoc(string ykiho, string json);

    [OperationContract]
    string createTmpDoc(string ykiho, string json);

    [OperationContract]
    string selectDoc(string ykiho, string docNo);

    [OperationContract]
    string updateTmpDoc(string ykiho, string json);

    [OperationContract]
    string updateTmpDocStat(string ykiho, string docNo);

    [OperationContract]
    string updateSmitDocCncl(string ykiho, string docNo);

    [OperationContract]
    string deleteTmpDoc(string ykiho, string docNo);

    [OperationContract]
    string downloadFile(string ykiho, string apndDataNo, string fileNo, string downloadPath);

    /// <summary>
    /// Takes the same apndGrpDocNo that selectRvStdInqFileList uses, plus apndFileId, so a caller
    /// can list a group's files there and then download one here; unlike downloadFile it takes no
    /// ykiho.
    /// </summary>
    [OperationContract]
    string downRvStdInqFile(string apndGrpDocNo, string apndFileId, string downloadPath);

    /// <summary>
    /// Here currentPage and recordCountPerPage are strings, so the caller converts paging to text,
    /// e.g. page 2 with 20 rows is sent as "2" and "20".
    /// </summary>
    [OperationContract]
    string selectRevReqDocList(string reqGb, string insupTpCd, string ykiho, string rcvNo, string rcvYr, string ipatOpatTpCd, string spSnoFrom, string spSnoTo, string reRvRcvId, string reRvMgmtId, string currentPage, string recordCountPerPage);

    [OperationContract]
    string selectAsmReqDocList(string reqGb, string ykiho, string asmCzitmCd, string asmTgtYr, string exttOno, string patNm, string patBth, string quesID, string invtSno, string currentPage, string recordCountPerPage);

    [OperationContract]
    string selectDmtReqDocList(string reqGb, string ykiho, string patNm, string patJno, string patBth, string hospRno, string diagTpCd, string diagFrDd, string diagEndDd, string currentPage, string recordCountPerPage);

    [OperationContract]
    string selectDrgReqDocList(string reqGb, string ykiho, string ddType, string ddTypeFrom, string ddTypeTo, string rcvNo, string drgReqDataTpCd, string prsStat, string currentPage, string recordCountPerPage);

    [OperationContract]
    string selectNdrgAsmReqList(string ykiho, string asmYm, string rcvNo, string dmdNo, string spSno, string insupTpCd, string patNm, string hospRno, string smitYn, string currentPage, string recordCountPerPage);

    [OperationContract]
    string efomNtfcList(string reqDataNo, string ykiho, string ntfcTySym);

    [OperationContract]
    string updateReqDocStat(string ykiho, string reqDataNo);
    

    /// <summary>
    /// Takes no arguments, so the reply depends only on the service side.
    /// </summary>
    [OperationContract]
    string getServerType();

    /// <summary>
    /// 사용자 토큰 검증
    /// </summary>
    [OperationContract]
    Boolean userToken(string ykiho);


    [OperationContract]
    string WebViewer(string callpage);

    /// <summary>
    /// 검증 데이터 가져오기
    /// </summary>
    [OperationContract]
    bool GetStdVldData(ref DataSet dsData, ref string strErrMsg);

    /// <summary>
    /// 에러메세지 로그에 Save 하기
    /// </summary>
    [OperationContract]
    void SaveErrorLog(List<string> lstErrMsg);

    [OperationContract]
    string selectRvStdInqList(string openStDt, string openEdDt, string subject, string gubun1, string gubun2, string sysTpCd, string currentPage, string recordCountPerPage);

    [OperationContract]
    string selectRvStdInqDetail(string openDt, string seqNo, string matrSeqNo);

    [OperationContract]
    string selectRvStdInqFileList(string apndGrpDocNo);

    /// <summary>
    /// 요청서 조회
    /// </summary>
    [OperationContract]
    string selectRSDocList(string ykiho, string sndRcvTp, string inqYkiho, string inqYadmNm, string reqSdbkTp, string reqDataNo, string reqSdbkStat
        , string patNm, string patBirth, string patSex, string smitYn, string delYn, string suplDataFomCd, string creDtFrom, string creDtTo, int currentPage, int recordCountPerPage);

    /// <summary>
    /// 요청서 번호 저장
    /// </summary>
    [OperationContract]
    string updateTmpDocReqSdbkNo(string ykiho, string docNo, string reqDataNo);

    
    /// <summary>
    /// 연계테이블 조회 
    /// </summary>
    [OperationContract]
    string selectLink(string ykiho, string json);

    
    /// <summary>
    /// 연계테이블 문서를 조회 
    /// </summary>
    [OperationContract]
    string selectDocLink(string ykiho, string json);


    /// <summary>
    /// 링크테이블 조회
    /// </summary>
    [OperationContract]
    string selectLinkList(string biztxt);

    /// <summary>
    /// Follows the same pattern as the other list queries after selectDocList: ymFrom and ymTo
    /// bound the range as text, and paging is passed as strings.
    /// </summary>
    [OperationContract]
    string selectNdrgMntrReqList(string ykiho, string trmTpCd, string ymFrom, string ymTo, string drgReqDataTpCd, string rcvNo, string smitYn, string currentPage, string recordCountPerPage);
}
