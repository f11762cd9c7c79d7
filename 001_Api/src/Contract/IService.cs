using Elmetro.Di.Api.Model.Response;
using System;
using System.ServiceModel;

using Elmetro.Di.Api.Model.Referral;

using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Util;

namespace Elmetro.Di.Api.Contract
{
    /// <summary>
    /// Unlike the other contracts here, this one returns typed response objects and carries no
    /// Guid. The Namespace is part of every message, so changing it breaks existing clients.
    /// </summary>
    [ServiceContract(Namespace = "http://referral-service.example/rm")]
    public interface IService
    {
            #region <<< 토큰 처리 >>>

            /// <summary>
            /// 토큰 제거 
            /// </summary>
            [OperationContract]
            void HClearToken();
            
            /// <summary>
            /// Returns a bare bool, not an HResp, so no error code or message reaches the caller.
            /// </summary>
            [OperationContract]
            bool HTest();


            #endregion

            #region <<< 테스트 >>>

            /// <summary>
            /// 서비스 사용 테스트를 수행합니다.
            /// </summary>
            /// 
            [OperationContract]
            HResp HServiceTest(string yadmId);

            #endregion

            #region >>>접수처관련<<<

            /// <summary>
            /// 2. 접수처 목록 조회(Agent에서 사용하는 메소드)
            /// </summary>
            /// <param name="yadmId">요양기관 ID</param>
            /// <param name="rcvYadmNm">조회시 사용할 접수처명</param>
            /// <returns></returns>
            [OperationContract(Name = "HSrchReqRcvYadmList")]
            HRespYadm HSrchReqRcvYadmList(string yadmId, string rcvYadmNm);

            /// <summary>
            /// 2. 접수처 목록 조회 (H-DLAS 2.0만 쓰는 메소드)
            /// </summary>
            /// <param name="yadmId">요양기관코드</param>
            /// <param name="inqYkiho">조회요양기관코드</param>
            /// <param name="inqYadmNm">조회요양기관명</param>
            /// <param name="smePlcYn">동일장소기관여부</param>
            /// <returns>HRespYadm</returns>
            [OperationContract(Name = "HSrchReqRcvYadmList1")]
            HRespYadm HSrchReqRcvYadmList(string yadmId, string inqYkiho, string inqYadmNm, string smePlcYn, HRcvYadmTpEnum rcvYadmTp, HInsuredTpEnum insuredTp, string curPageNo);

        #endregion

        #region >>>진료회송기관관련<<<

        /// <summary>
        /// 37. 진료회송기관 목록 조회(회송기관 본인의 정보 조회용)
        /// </summary>
        /// <param name="yadmId">요양기관코드</param>
        /// <returns></returns>
        [OperationContract]
        HRespSdbkYadmInfo HSrchSdbkYadmInfoList(string yadmId);

        /// <summary>
        /// 38. 진료회송기관 주소지 시도 검색(회송기관 검색용)
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="sidoCd"></param>
        /// <returns></returns>
        [OperationContract]
        HRespSdbkYadmAddrCity HSrchSdbkYadmAddrCityList(string yadmId, string sidoCd);

        /// <summary>
        /// 39. 진료회송기관 주소지 시군구 검색(회송기관 검색용)
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="cityNm"></param>
        /// <returns></returns>
        [OperationContract]
        HRespSdbkYadmAddrDtl HSrchSdbkYadmAddrDtlList(string yadmId, string cityNm);

        /// <summary>
        /// 30. 진료회송기관 목록 검색(회송작성용)
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="rcvYadmId"></param>
        /// <param name="rcvYadmNm"></param>
        /// <param name="sidoCd"></param>
        /// <param name="sgguCd"></param>
        /// <param name="emdongNm"></param>
        /// <param name="emdongTp"></param>
        /// <param name="dgsbjtCd"></param>
        /// <param name="oftDivCd"></param>
        /// <param name="insuredTp"></param>
        /// <param name="clbtYn"></param>
        /// <param name="curPage"></param>
        /// <returns></returns>
        [OperationContract]
        HRespSdbkYadm HSrchSdbkYadmList(string yadmId, string rcvYadmId, string rcvYadmNm, string sidoCd, string sgguCd, string emdongNm, string emdongTp, string[] dgsbjtCd, string[] oftDivCd, HInsuredTpEnum insuredTp, bool clbtYn, string curPage);

        #endregion

        #region >>> 상병 <<<

        /// <summary>
        /// 50. 상병 검색
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="sickSym"></param>
        /// <param name="fromCode"></param>
        /// <param name="toCode"></param>
        /// <param name="korNm"></param>
        /// <param name="engNm"></param>
        /// <returns></returns>
        [OperationContract]
        HRespSick HSrchSickList(string yadmId, string sickSym, string fromCode, string toCode, string korNm, string engNm);

        #endregion

        #region <<< 회송대상기관 조회>>>

        /// <summary>
        /// 35 . 회송대상기관 조회  회송을 보낼때 회송대상기관을 고르는 메소드
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="rcvYadmId"></param>
        /// <returns></returns>
        [OperationContract]
        HRespYadmInfo HRespYadmInfo(string yadmId, string rcvYadmId);


        #endregion

        #region <<< 회송 >>>

        /// <summary>
        /// 6. 회송메인리스트
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="yadmNm"></param>
        /// <param name="rcvYadmId"></param>
        /// <param name="rcvYadmNm"></param>
        /// <param name="sndRcvTpCd"></param>
        /// <param name="ptntNm"></param>
        /// <param name="ptntBth"></param>
        /// <param name="lcsNo"></param>
        /// <param name="staDd"></param>
        /// <param name="endDd"></param>
        /// <param name="reqSdbkStat"></param>
        /// <param name="reqSdbkTp"></param>
        /// <param name="creationPath"></param>
        /// <param name="reqSdbkNo"></param>
        /// <param name="sortStd"></param>
        /// <param name="curPageNo"></param>
        /// <returns></returns>
        [OperationContract(Name = "HSrchReqSdbkSndList")]
        HRespReqSdbkSnds HSrchReqSdbkSndList(
            string yadmId,
            string yadmNm,
            string rcvYadmId,
            string rcvYadmNm,
            string sndRcvTpCd,
            string ptntNm,
            string ptntBth,
            string lcsNo,
            DateTime staDd,
            DateTime endDd,
            HReqSdbkStatEnum reqSdbkStat,
            HReqSdbkTpEnum reqSdbkTp,
            string creationPath,
            string reqSdbkNo,
            HSortStdEnum sortStd,
            string sndDeptCd,
            string smePlcYn,
            string apndFileYn,
            string apndEformYn,
            string curPageNo);

        /// <summary>
        /// Overloads need distinct wire names. This one is exposed as HSrchReqSdbkSndList1 and
        /// lacks sndDeptCd, smePlcYn, apndFileYn and apndEformYn. Clients call by that Name, so
        /// renaming either overload breaks them.
        /// </summary>
        [OperationContract(Name = "HSrchReqSdbkSndList1")]
        HRespReqSdbkSnds HSrchReqSdbkSndList(
            string yadmId,
            string yadmNm,
            string rcvYadmId,
            string rcvYadmNm,
            string sndRcvTpCd,
            string ptntNm,
            string ptntBth,
            string lcsNo,
            DateTime staDd,
            DateTime endDd,
            HReqSdbkStatEnum reqSdbkStat,
            HReqSdbkTpEnum reqSdbkTp,
            string creationPath,
            string reqSdbkNo,
            HSortStdEnum sortStd,
            string curPageNo);

        /// <summary>
        /// Receive-side counterpart of the send list. It filters by sndYadmId/sndYadmNm instead of
        /// rcvYadmId/rcvYadmNm and adds rcvChrgpNm, rpyReq and emgyReqYn.
        /// </summary>
        [OperationContract(Name = "HSrchReqSdbkRcvList")]
        HRespReqSdbkRcvs HSrchReqSdbkRcvList(
            string yadmId,
            string yadmNm,
            string sndYadmId,
            string sndYadmNm,
            string sndRcvTpCd,
            string ptntNm,
            string ptntBth,
            string lcsNo,
            DateTime staDd,
            DateTime endDd,
            HReqSdbkStatEnum reqSdbkStat,
            HReqSdbkTpEnum reqSdbkTp,
            string creationPath,
            string reqSdbkNo,
            HSortStdEnum sortStd,
            string rcvChrgpNm,
            HRpyReqEnum rpyReq,
            string emgyReqYn,
            string apndFileYn,
            string apndEformYn,
            string curPageNo);
     
        /// <summary>
        /// Exposed as HSrchReqSdbkRcvList1. It drops rcvChrgpNm, rpyReq, emgyReqYn, apndFileYn and
        /// apndEformYn from the full overload.
        /// </summary>
        [OperationContract(Name = "HSrchReqSdbkRcvList1")]
        HRespReqSdbkRcvs HSrchReqSdbkRcvList(
            string yadmId,
            string yadmNm,
            string sndYadmId,
            string sndYadmNm,
            string sndRcvTpCd,
            string ptntNm,
            string ptntBth,
            string lcsNo,
            DateTime staDd,
            DateTime endDd,
            HReqSdbkStatEnum reqSdbkStat,
            HReqSdbkTpEnum reqSdbkTp,
            string creationPath,
            string reqSdbkNo,
            HSortStdEnum sortStd,
            string curPageNo);

        /// <summary>
        /// Takes yadmNm and ssn but no yadmId, unlike the other list lookups.
        /// </summary>
        [OperationContract]
        HRespReqSdbkRcvs HSrchReqSdbkRcvListBySSN(
            string yadmNm,
            string ssn,
            string curPageNo);
        /// <summary>
        /// 7. 회송상세조회
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="reqSdbkRlyNo"></param>
        /// <returns></returns>
        [OperationContract]
        HRespReqSdbkSnd HSrchReqSdbkSndById(string yadmId, string reqSdbkRlyNo);

        /// <summary>
        /// 43. 회송 상세 검색(의뢰용)
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="reqSdbkRlyNo"></param>
        /// <returns></returns>
        [OperationContract]
        HRespReqSdbkRcv HSrchReqSdbkRcvById(string yadmId, string reqSdbkRlyNo);

        /// <summary>
        /// 8. 회송상태처리
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="reqSdbkStat"></param>
        /// <param name="rmk"></param>
        /// <param name="reqSdbkRlyNo"></param>
        /// <param name="ssn"></param>
        /// <returns></returns>
        [OperationContract]
        HResp HUpdReqSdbkStat(
            string yadmId,
            HReqSdbkStatEnum reqSdbkStat,
            string rmk,
            string reqSdbkRlyNo,
            string ssn,
            HSndRcvTpEnum sndRcvTp,
            string rcvName);

        /// <summary>
        /// 9. 회송비고처리
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="reqSdbkRlyNo"></param>
        /// <param name="rmk"></param>
        /// <returns></returns>
        [OperationContract]
        HResp HUpdReqSdbkRmk(
            string yadmId,
            string reqSdbkRlyNo,
            string rmk,
            HSndRcvTpEnum sndRcvTp,
            HReqSdbkStatEnum reqSdbkStat);

        /// <summary>
        /// 10. 회신처리
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="reqSdbkRlyNo"></param>
        /// <param name="rpyTxt"></param>
        /// <returns></returns>
        [OperationContract]
        HResp HUpdRpy(
            string yadmId,
            string reqSdbkRlyNo,
            string rpyTxt);

        /// <summary>
        /// 42. 자격 검색(승인전)(회송작성용)
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="ssn"></param>
        /// <returns></returns>
        [OperationContract]
        HResp HChcInsu(string yadmId, string ssn);

        #endregion

        #region <<< 진료과 >>>

        /// <summary>
        /// 14. 진료과목코드 목록
        /// </summary>
        /// <param name="yadmId"></param>
        /// <returns></returns>
        [OperationContract]
        HRespDept HSrchDeptList(string yadmId, string detailYN);

        #endregion

        #region <<< 송수신 분석 >>>

        /// <summary>
        /// The statistics operations take DateTime ranges, while the list operations page with
        /// curPageNo as a string.
        /// </summary>
        [OperationContract]
        HRespYadmStc HSrchYadmStc( //보낸접수건
            string yadmId,
            DateTime staDd,
            DateTime endDd,
            HReqSdbkStatEnum reqSdbkStat);

        /// <summary>
        /// reqSend and recpSnd are plain strings, not enums like the status filters elsewhere.
        /// </summary>
        [OperationContract]
        HRespRankYadm HSrchRankYadm(
            string yadmId,
            string reqSend,
            string recpSnd,
            DateTime staDd,
            DateTime endDd);

        /// <summary>
        /// Same filters as HSrchYadmStc plus curPageNo, so monthly results come back one page at a
        /// time.
        /// </summary>
        [OperationContract]
        HRespYadmStc HSrchYadmStcByMonth(
    string yadmId,
    DateTime staDd,
    DateTime endDd,
    HReqSdbkStatEnum reqSdbkStat,
    string curPageNo);

        /// <summary>
        /// Takes a single srchDt instead of a range.
        /// </summary>
        [OperationContract]
        HRespYadmStc HSrchYadmStcByDay(string yadmId, DateTime srchDt, HReqSdbkStatEnum reqSdbkStat);

        /// <summary>
        /// Returns a plain HResp rather than a typed response.
        /// </summary>
        [OperationContract]
        HResp HCntDupByDateAndSSN(string yadmId, DateTime dd, string ssn);

        #endregion

        #region <<< 회송 + 회신 >>>

        /// <summary>
        /// Create and update for both HReq and HSdbk share HRespReqSdbkSnd as their result type, so
        /// a change to that type affects all four.
        /// </summary>
        [OperationContract]
        HRespReqSdbkSnd HCreReq(string yadmId, HReq req);

        /// <summary>
        /// Updates take the same HReq type as creation and have no separate id parameter, so the
        /// record to update is identified only through the object.
        /// </summary>
        [OperationContract]
        HRespReqSdbkSnd HUpdReq(string yadmId, HReq req);

        [OperationContract]
        HRespReqSdbkSnd HCreSdbk(string yadmId, HSdbk sdbk);

        [OperationContract]
        HRespReqSdbkSnd HUpdSdbk(string yadmId, HSdbk sdbk);

        #endregion

        #region <<< 파일다운로드 >>>

        /// <summary>
        /// 31. 첨부파일 다운로드(fileNo)
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="fileNo"></param>
        /// <param name="dwnFullPth"></param>
        /// <returns></returns>
        [OperationContract]
        HResp HDwnApndFileById(string yadmId, string fileNo, string dwnFullPth);

        /// <summary>
        /// 32. 증면서 서버 파일 다운로드(ssn, realFile, logFileNm)
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="serverFilePath"></param>
        /// <param name="downloadPath"></param>
        /// <returns></returns>
        [OperationContract]
        HResp HDownload(string yadmId, string serverFilePath, string downloadPath);

        #endregion

        #region <<< 관리자용 lITE 추가 >>>
         /// <summary>
        /// 회송상세조회
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="reqSdbkRlyNo"></param>
        /// <returns></returns>
        [OperationContract]
        HRespReq HSrchReqMngrId(string yadmId, string reqSdbkRlyNo);

        /// <summary>
        /// 회송상세조회
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="reqSdbkRlyNo"></param>
        /// <returns></returns>
        [OperationContract]
        HRespSdbk HSrchSdbkMngrId(string yadmId, string reqSdbkRlyNo);
        #endregion

        #region <<< 추가 기능 >>>
        /// <summary>
        /// (사용X)
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="inqYadmId"></param>
        /// <returns></returns>
        [OperationContract]
        HResp HVerifyYadm(string yadmId, string inqYadmId);

        [OperationContract]
        HResp HOpenView(string yadmId, string key, string target);

        /// <summary>
        /// This is the only operation besides HClearToken and HTest with no parameters, not even
        /// yadmId.
        /// </summary>
        [OperationContract]
        HResp HOpenFileUpload();

        /// <summary>
        /// Returns a plain HResp, unlike HSrchReqMngrId and HSrchSdbkMngrId, which return typed
        /// responses.
        /// </summary>
        [OperationContract]
        HResp HSrchRpyMngrId(string yadmId, string reqSdbkRlyNo);

        #endregion
    }
}
