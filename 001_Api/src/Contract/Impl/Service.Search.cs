/*
 * Forwards four search requests to REST endpoints and maps their replies onto response objects:
 * receiving care institutions, insured organizations, diseases, and sent or received referrals.
 * Each public method follows the same steps. It validates the inputs, builds a parameter object or
 * query dictionary, and creates an HttpUtil with NonTLS security. When _useToken is set, it
 * attaches a token header through _tokenUtil, which also updates the shared static
 * PublicTokenService._publicToken by ref. It then sends the request and copies the returned Data
 * into the response, or returns early through ResponseError on a validation, token, server or
 * unexpected failure.
 */
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Util;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.ServiceModel;

namespace Elmetro.Di.Api.Contract.Impl
{
    public partial class Service : IService
    {
        /// <summary>
        /// 수신요양기관상세조회
        /// </summary>
        /// <param name="yadmId">요양기관기호</param>
        /// <param name="rcvYadmId">검색할 요양기관기호</param>
        /// <param name="rcvYadmNm">검색할 기관명</param>
        /// <param name="sidoCd">시도코드</param>
        /// <param name="sgguCd">시군구코드</param>
        /// <param name="emdongNm">읍면동명</param>
        /// <param name="emdongTp">읍면동구분</param>
        /// <param name="dgsbjtCd">진료과목코드 , []</param>
        /// <param name="oftDivCd">종별코드 , []</param>
        /// <param name="insuredTp">보험자종별</param>
        /// <param name="clbtYn">협진여부</param>
        /// <param name="curPage">현재페이지</param>
        /// <returns></returns>
        public HRespSdbkYadm HSrchSdbkYadmList(string yadmId, string rcvYadmId, string rcvYadmNm, string sidoCd, string sgguCd, string emdongNm, string emdongTp, string[] dgsbjtCd, string[] oftDivCd, HInsuredTpEnum insuredTp, bool clbtYn, string curPage)
        {
            // Created before the try block so every error path, including the outer catch, can
            // fill in and return the same object.
            HRespSdbkYadm response = new HRespSdbkYadm();

            try
            {
                HParamSdbkYadmInfo param = new HParamSdbkYadmInfo();
                // Validation runs on the raw arguments, before any blank value is turned into null
                // below. Any finding stops the call before a request is sent.
                List<Model.Validation.ValidationResult> validationResult = param.Validition(rcvYadmId, rcvYadmNm, sidoCd, sgguCd, emdongNm, emdongTp, dgsbjtCd, oftDivCd, yadmId, insuredTp, clbtYn, curPage);
                if (validationResult.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(validationResult.ToArray()), exceptions: validationResult);
                }

                // Empty strings become null, so the parameter object only holds values the caller
                // actually supplied.
                param.RcvYadmId = ifEmptyThenNull(rcvYadmId);
                param.RcvYadmNm = ifEmptyThenNull(rcvYadmNm);
                param.SidoCd = ifEmptyThenNull(sidoCd);
                param.SgguCd = ifEmptyThenNull(sgguCd);
                param.EmdongNm = ifEmptyThenNull(emdongNm);
                param.EmdongTp = ifEmptyThenNull(emdongTp);
                // The array overload changes the caller's array in place. Blank entries become
                // null, and an array made up only of blanks becomes null as a whole.
                param.OftDivCd = ifEmptyThenNull(oftDivCd);
                param.DgsbjtCd = ifEmptyThenNull(dgsbjtCd);
                param.ReqYadmId = ifEmptyThenNull(yadmId);
                // The enum is turned into its string code through the ToStringValue extension
                // before it is put in the request body.
                param.InsuredTp = insuredTp.ToStringValue();
                // The boolean is sent as the text flag "Y" or "N", so clbtYn = true gives ClbtYn
                // "Y".
                if (clbtYn)
                {
                    param.ClbtYn = "Y";
                }
                else
                {
                    param.ClbtYn = "N";
                }
                param.CurrentPage = curPage;
                // Page size is fixed at 50 records, and only the page number comes from the
                // caller.
                param.RecordCountPerPage = "50";

                // Read on every call from the application config, and used only in the override
                // check below.
                string isLiveServer = ConfigurationManager.AppSettings["Server.Type"];
                // The request institution id is replaced with a fixed value only when all three
                // conditions hold: a shared public token exists, its EamUgrpCode equals the listed
                // code, and Server.Type is not "Ope". In every other case the caller's yadmId,
                // already blank-to-null converted, is kept.
                if (PublicTokenService._publicToken != null && PublicTokenService._publicToken.EamUgrpCode != null && PublicTokenService._publicToken.EamUgrpCode.Equals("UGRP000004"))
                {
                    if (!isLiveServer.Equals("Ope"))
                    {
                        param.ReqYadmId = "33333333";
                    }
                }
                // Written through SaveErrorLog but tagged with the DEBUG level.
                _logUtil.SaveErrorLog("수신요양기관상세조회 (method : searchHospitalParam)", logger, "DEBUG");

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                // In this method alone, an exception thrown while setting the token header is
                // caught here. It is reported as "Certificate_Error" rather than falling through
                // to the outer "Unknown_Error" handler.
                if (_useToken)
                {
                    try
                    {
                        // The ref argument lets SetRequestHeader replace the shared static token,
                        // so later calls on any method in this class see the updated value.
                        HResp tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                        if (!tokenResponse.Success)
                        {
                            return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Fills the response by hand instead of going through ResponseError, and
                        // returns it with Success false.
                        _logUtil.SaveErrorLog(ex.Message, logger, "ERROR");
                        response.Success = false;
                        response.ErrorCode = "Certificate_Error";
                        response.ErrorMessage = ex.Message;
                        return response;
                    }
                }

                // The URL is built from the same SecurityType set above, so the endpoint and the
                // connection mode stay consistent.
                httpUtil.Url = GetRestUrl(httpUtil.SecurityType, "rv/searchSdbkYadmPaging");
                _logUtil.SaveErrorLog("url = " + httpUtil.Url, logger, "DEBUG");

                // The parameter object is sent as a JSON POST body, and the reply is deserialized
                // straight into the generic Response wrapper.
                Model.Common.Response<HSdbkYadm> result = httpUtil.Request<HParamSdbkYadmInfo, Model.Common.Response<HSdbkYadm>>(param, HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson);
                // Only a SUCCESS result fills HospitalList; any other result passes the server's
                // own ErrorCode and ErrorMessage on to the caller.
                if (result.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodInfo.GetCurrentMethod(), string.Format("Success Count : {0}", result.Data.Count().ToString()));
                    response.Success = true;
                    // The array sized by Count is replaced at once by the ToArray result on the
                    // next line, so HospitalList ends up as the returned data.
                    response.HospitalList = new HSdbkYadm[result.Data.Count()];
                    response.HospitalList = result.Data.ToArray();
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), result.ErrorCode, result.ErrorMessage);
                }

            }
            catch (Exception ex)
            {
                // Any exception not handled above, including one from the HTTP call or from
                // deserialization, becomes an "Unknown_Error" carrying the exception message.
                return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", ex.Message, ex);
            }

            return response;
        }

        /// <summary>
        /// 보장기관조회
        /// </summary>
        /// <param name="yadmId">요양기관기호</param>
        /// <param name="inqNumber">등록번호(보장기관번호)</param>
        /// <param name="inqOrgNm">기관명</param>
        /// <param name="curPageNo">현재페이지</param>
        /// <returns></returns>
        public HRespYadm HSrchInsuredOrgList(string yadmId, string inqNumber, string inqOrgNm, string curPageNo)
        {
            // Unlike the receiving-institution search, this search sends its parameters as a GET
            // query string rather than as a JSON body.
            HRespYadm response = new HRespYadm();

            try
            {

                // Validation is delegated to ValidateUtil with the raw arguments, and any finding
                // returns "Validate_Error" before a request is built.
                List<Model.Validation.ValidationResult> vr = ValidateUtil.HSrchInsuredOrgList(yadmId, inqNumber, inqOrgNm, curPageNo);
                if (vr.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vr.ToArray()), exceptions: vr);
                }

                _logUtil.SaveErrorLog("보장기관조회(의료급여)", logger, "DEBUG");

                // Only non-empty arguments become query keys, so an omitted filter is absent from
                // the URL rather than sent empty.
                Dictionary<string, string> param = new Dictionary<string, string>();
                // The clbtDiagTpCd key is always added, and takes its value from the Request
                // member of HReqSdbkTpEnum.
                param.Add("clbtDiagTpCd", HReqSdbkTpEnum.Request.ToStringValue());

                if (!string.IsNullOrEmpty(yadmId))
                {
                    param.Add("ykiho", yadmId);
                }
                if (!string.IsNullOrEmpty(inqNumber))
                {
                    param.Add("inqNumber", inqNumber);
                }
                if (!string.IsNullOrEmpty(inqOrgNm))
                {
                    param.Add("inqOrgNm", inqOrgNm);
                }
                if (!string.IsNullOrEmpty(curPageNo))
                {
                    param.Add("curPageNo", curPageNo);
                }
                // Page size is fixed at 50, the same as in the other searches in this class.
                param.Add("recordCountPerPage", "50");

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                // The query text is built before the token step, but the token header does not
                // depend on it. Only the URL built afterwards uses it.
                string req = GetParameterString(param);

                // Here an exception from SetRequestHeader is not caught locally, so it reaches the
                // outer catch as "Unknown_Error".
                if (_useToken)
                {
                    HResp tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    if (!tokenResponse.Success)
                    {
                        return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }

                // The endpoint and the parameter string are joined with "?". If the dictionary
                // held only the two fixed keys, the query would carry just those.
                string url = string.Format("{0}?{1}", GetRestUrl(httpUtil.SecurityType, "rv/searchInsuredOrgPaging"), req);
                httpUtil.Url = url;
                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                // The GET reply is read as plain text and then deserialized with JsonUtil, instead
                // of using the typed Request overload used for the POST calls.
                Model.Common.Response<HYadm> responseResult = JsonUtil.DeserializeJS<Model.Common.Response<HYadm>>(httpUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false));
                if (responseResult.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodInfo.GetCurrentMethod(), "Success");
                    response.Success = true;
                    // Results go to HHospital. The array is taken from Data only on success.
                    response.HHospital = responseResult.Data.ToArray();
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), responseResult.ErrorCode, responseResult.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                // Same catch-all as the other methods. Any error returns the partly filled
                // response with "Unknown_Error".
                return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", ex.Message, ex);
            }

            return response;
        }

        /// <summary>
        /// Normalizes an optional text filter: null and "" both give null, and any other string,
        /// even whitespace, is returned unchanged.
        /// </summary>
        private string ifEmptyThenNull(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            return s;
        }
        /// <summary>
        /// Normalizes an optional list of codes. A null array is returned as null. Blank entries
        /// are set to null in the same array, and the whole array becomes null if every entry was
        /// blank.
        /// </summary>
        private string[] ifEmptyThenNull(string[] s)
        {
            // Counts how many entries were blank, so the check after the loop can tell whether
            // anything real is left.
            int count = 0;
            if (s == null)
            {
                return s;
            }
            for (int i = 0; i < s.Length; i++)
            {
                if (string.IsNullOrEmpty(s[i]))
                {
                    s[i] = null;
                    count++;
                }
            }

            // For example, ["", null] gives count 2, which equals the length, so null is returned.
            // ["", "01"] gives count 1, so [null, "01"] is returned. An empty array has count 0
            // and length 0, so it also becomes null.
            if (s.Length == count)
            {
                s = null;
            }

            return s;
        }

        /// <summary>
        /// 상병조회
        /// </summary>
        /// <param name="yadmId">요양기관기호</param>
        /// <param name="sickSym">상병기호</param>
        /// <param name="fromCode">범위시작코드</param>
        /// <param name="toCode">범위종료코드</param>
        /// <param name="korNm">한글상병명</param>
        /// <param name="engNm">영문상병명</param>
        /// <returns></returns>
        public HRespSick HSrchSickList(string yadmId, string sickSym, string fromCode, string toCode, string korNm, string engNm)
        {
            // Disease search, built like the insured-organization search: a GET request with a
            // query string.
            HRespSick response = new HRespSick();

            try
            {
                // yadmId is validated here, but it is not added to the query. It is used only in
                // the token header.
                List<Model.Validation.ValidationResult> vr = ValidateUtil.HSrchSickListValidation(yadmId, sickSym, fromCode, toCode, korNm, engNm);
                if (vr.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vr.ToArray()), exceptions: vr);
                }

                // Every filter is optional at this point. Only non-empty ones become query keys,
                // and no page size or page number is sent.
                Dictionary<string, string> param = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(sickSym))
                {
                    param.Add("sickSym", sickSym);
                }
                if (!string.IsNullOrEmpty(fromCode))
                {
                    param.Add("fromCode", fromCode);
                }
                if (!string.IsNullOrEmpty(toCode))
                {
                    param.Add("toCode", toCode);
                }
                if (!string.IsNullOrEmpty(korNm))
                {
                    param.Add("korNm", korNm);
                }
                if (!string.IsNullOrEmpty(engNm))
                {
                    param.Add("engNm", engNm);
                }

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                // The token step comes before the query string is built in this method. Its
                // exceptions are left to the outer catch.
                if (_useToken)
                {
                    HResp tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    if (!tokenResponse.Success)
                    {
                        return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }

                string req = GetParameterString(param);

                // The joined query string is sent to the "rv/sick" endpoint.
                string url = string.Format("{0}?{1}", GetRestUrl(httpUtil.SecurityType, "rv/sick"), req);
                httpUtil.Url = url;
                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                // The reply is read as plain text and deserialized into a Response of HSick. On
                // success its Data fills HDiagnosis.
                Model.Common.Response<HSick> responseResult = JsonUtil.DeserializeJS<Model.Common.Response<HSick>>(httpUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false));
                if (responseResult.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodInfo.GetCurrentMethod(), "Success");
                    response.Success = true;
                    response.HDiagnosis = responseResult.Data.ToArray();
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), responseResult.ErrorCode, responseResult.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors map to "Unknown_Error", as in the other methods.
                return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", ex.Message, ex);
            }

            return response;
        }

        /// <summary>
        ///  진료의뢰서 전송목록을 조회합니다
        /// </summary>
        /// <param name="yadmId">요양기관 기호</param>
        /// <param name="yadmNm">의뢰여부신청기관명</param>
        /// <param name="rcvYadmId">검색할 요양기관기호</param>
        /// <param name="rcvYadmNm">검색할 기관명</param>
        /// <param name="sndRcvTpCd">송수신구분(SND:전송,RCV:접수)</param>
        /// <param name="ptntNm">의뢰여부대상자성명</param>
        /// <param name="ptntBth">의뢰여부대상자생년월일(YYYYMMDD)</param>
        /// <param name="lcsNo">의뢰여부대상자 미수급권자 관리번호</param>
        /// <param name="staDd">의뢰여부등록조회기간 시작일</param>
        /// <param name="endDd">의뢰여부등록조회기간 종료일</param>
        /// <param name="reqSdbkStat">의뢰여부상태코드(00:전체, 01:수신대기, 02:수신확인, 03:자동폐지, 04:수동폐지, 05:만료)</param>
        /// <param name="reqSdbkTp">의뢰여부구분(00:전체, 01:의뢰, 02:의뢰의뢰)</param>
        /// <param name="creationPath">전자의뢰생성경로(eRefer)</param>
        /// <param name="reqSdbkNo">의뢰여부번호</param>
        /// <param name="sortStd">정렬구분(01 : 의뢰일시순, 02 : 만료일시순)</param>
        /// <param name="curPageNo">현재페이지</param>
        /// <returns></returns>
        public HRespReqSdbkSnds HSrchReqSdbkSndList(string yadmId, string yadmNm, string rcvYadmId, string rcvYadmNm, string sndRcvTpCd, string ptntNm, string ptntBth, string lcsNo, DateTime staDd, DateTime endDd, HReqSdbkStatEnum reqSdbkStat, HReqSdbkTpEnum reqSdbkTp, string creationPath, string reqSdbkNo, HSortStdEnum sortStd, string curPageNo)
        {
            // The referral number goes through StringExtension.GetNumber only when it is
            // non-empty, so null or "" reach the parameter object unchanged.
            if (!string.IsNullOrEmpty(reqSdbkNo))
            {
                reqSdbkNo = StringExtension.GetNumber(reqSdbkNo);
            }
            HRespReqSdbkSnds response = new HRespReqSdbkSnds();
            try
            {
                // Here the request object is filled first and then validated as a whole, unlike
                // the receiving-institution search, which validates the raw arguments.
                HParamReqSdbk param = new HParamReqSdbk();
                param.YadmId = yadmId;
                param.RcvYadmId = rcvYadmId;
                param.SndYadmNm = yadmNm;
                param.RecpYadmNm = rcvYadmNm;
                param.SndRcvTpCd = sndRcvTpCd;
                param.PtntNm = ptntNm;
                param.PtntBth = ptntBth;
                param.LcsNo = lcsNo;
                // Both ends of the date range are sent as eight-digit year-month-day strings, and
                // the time of day is dropped.
                param.FromDate = staDd.ToString("yyyyMMdd");
                param.ToDate = endDd.ToString("yyyyMMdd");
                // The status, type and sort enums are sent as their ToStringValue codes.
                param.ReqSdbkStat = reqSdbkStat.ToStringValue();
                param.ReqSdbkTp = reqSdbkTp.ToStringValue();
                param.SmitTpCd = creationPath;
                param.ReqSdbkNo = reqSdbkNo;
                param.SortStdCd = sortStd.ToStringValue();
                param.CurrentPage = curPageNo;
                // Fixed page size of 50, shared with the other paged searches.
                param.RecordCountPerPage = "50";

                // Validition gets both yadmId and the filled parameter object, so it checks the
                // values that will actually be sent.
                List<Model.Validation.ValidationResult> vr = param.Validition(yadmId, param);
                if (vr.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vr.ToArray()), exceptions: vr);
                }

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                // Both overloads of this search post to the same "referral/search" endpoint. They
                // differ only in which fields of the parameter object are set.
                httpUtil.Url = GetRestUrl(httpUtil.SecurityType, "referral/search");

                // The token header is set after the URL, and a failure returns the token's own
                // error code.
                if (_useToken)
                {
                    HResp tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    if (!tokenResponse.Success)
                    {
                        return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }

                // The whole request body, including patient name and birth date, is serialized to
                // the DEBUG log before it is sent.
                _logUtil.SaveErrorLog(JsonUtil.SerializerJS(param), logger, "DEBUG");
                // A JSON POST of the parameter object. The reply is deserialized into a Response
                // of HReqSdbkSnd.
                Model.Common.Response<HReqSdbkSnd> result = httpUtil.Request<HParamReqSdbk, Model.Common.Response<HReqSdbkSnd>>(param, HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson);
                if (result.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodInfo.GetCurrentMethod(), "Success");
                    response.Success = true;
                    response.Referrals = new HReqSdbkSnd[result.Data.Count()];
                    response.Referrals = result.Data.ToArray();
                    // The guard skips the loop when the server returned no referrals.
                    if (response.Referrals != null && response.Referrals.Length > 0)
                    {
                        // 비고는 삭제처리
                        foreach (var referal in response.Referrals)
                        {
                            // The remark field of every returned referral is blanked before the
                            // list reaches the caller. This matches the existing note above the
                            // loop.
                            referal.Rmk = string.Empty;
                        }
                    }
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), result.ErrorCode, result.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", ex.Message, ex);
            }

            return response;
        }

        /// <summary>
        ///  진료의뢰서 전송목록을 조회합니다
        /// </summary>
        /// <param name="yadmId">요양기관 기호</param>
        /// <param name="yadmNm">의뢰여부신청기관명</param>
        /// <param name="rcvYadmId">검색할 요양기관기호</param>
        /// <param name="rcvYadmNm">검색할 기관명</param>
        /// <param name="sndRcvTpCd">송수신구분(SND:전송,RCV:접수)</param>
        /// <param name="ptntNm">의뢰여부대상자성명</param>
        /// <param name="ptntBth">의뢰여부대상자생년월일(YYYYMMDD)</param>
        /// <param name="lcsNo">의뢰여부대상자 미수급권자 관리번호</param>
        /// <param name="staDd">의뢰여부등록조회기간 시작일</param>
        /// <param name="endDd">의뢰여부등록조회기간 종료일</param>
        /// <param name="reqSdbkStat">의뢰여부상태코드(00:전체, 01:수신대기, 02:수신확인, 03:자동폐지, 04:수동폐지, 05:만료)</param>
        /// <param name="reqSdbkTp">의뢰여부구분(00:전체, 01:의뢰, 02:의뢰의뢰)</param>
        /// <param name="creationPath">전자의뢰생성경로(eRefer)</param>
        /// <param name="reqSdbkNo">의뢰여부번호</param>
        /// <param name="sortStd">정렬구분(01 : 의뢰일시순, 02 : 만료일시순)</param>
        /// <param name="sndDeptCd">송신처소속과구분코드</param>
        /// <param name="smePlcYn">동일처진료여부(Y , N , 빈값)</param>
        /// <param name="apndFileYn">첨부파일여부(Y , N , 빈값)</param>
        /// <param name="apndEformYn">전자의뢰서여부(Y , N , 빈값)</param>
        /// <param name="curPageNo">현재페이지</param>
        /// <returns></returns>
        public HRespReqSdbkSnds HSrchReqSdbkSndList(string yadmId, string yadmNm, string rcvYadmId, string rcvYadmNm, string sndRcvTpCd, string ptntNm, string ptntBth, string lcsNo, DateTime staDd, DateTime endDd, HReqSdbkStatEnum reqSdbkStat, HReqSdbkTpEnum reqSdbkTp, string creationPath, string reqSdbkNo, HSortStdEnum sortStd, string sndDeptCd, string smePlcYn, string apndFileYn, string apndEformYn, string curPageNo)
        {
            // The extended overload repeats the base overload step for step, and adds four
            // filters: sending department, same-place, attachment and e-form flags.
            if (!string.IsNullOrEmpty(reqSdbkNo))
            {
                reqSdbkNo = StringExtension.GetNumber(reqSdbkNo);
            }
            HRespReqSdbkSnds response = new HRespReqSdbkSnds();
            try
            {
                HParamReqSdbk param = new HParamReqSdbk();
                param.YadmId = yadmId;
                param.RcvYadmId = rcvYadmId;
                param.SndYadmNm = yadmNm;
                param.RecpYadmNm = rcvYadmNm;
                param.SndRcvTpCd = sndRcvTpCd;
                param.PtntNm = ptntNm;
                param.PtntBth = ptntBth;
                param.LcsNo = lcsNo;
                param.FromDate = staDd.ToString("yyyyMMdd");
                param.ToDate = endDd.ToString("yyyyMMdd");
                param.ReqSdbkStat = reqSdbkStat.ToStringValue();
                param.ReqSdbkTp = reqSdbkTp.ToStringValue();
                param.SmitTpCd = creationPath;
                param.ReqSdbkNo = reqSdbkNo;
                param.SortStdCd = sortStd.ToStringValue();
                // The department code is passed as given, and can be null.
                param.SndDeptCd = sndDeptCd;
                // The three Y/N flags become "" when null, so these fields are never null in the
                // serialized body. Any other value, including "Y" or "N", is passed through as is.
                param.SmePlcYn = smePlcYn == null ? "" : smePlcYn;
                param.ApndFileYn = apndFileYn == null ? "" : apndFileYn;
                param.ApndEformYn = apndEformYn == null ? "" : apndEformYn;
                param.CurrentPage = curPageNo;
                param.RecordCountPerPage = "50";

                // Validation covers the flags set above, because it runs on the completed
                // parameter object.
                List<Model.Validation.ValidationResult> vr = param.Validition(yadmId, param);
                if (vr.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vr.ToArray()), exceptions: vr);
                }

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Url = GetRestUrl(httpUtil.SecurityType, "referral/search");

                if (_useToken)
                {
                    HResp tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    if (!tokenResponse.Success)
                    {
                        return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }

                _logUtil.SaveErrorLog(JsonUtil.SerializerJS(param), logger, "DEBUG");
                // Same endpoint and reply type as the base overload. Only the request body carries
                // extra fields.
                Model.Common.Response<HReqSdbkSnd> result = httpUtil.Request<HParamReqSdbk, Model.Common.Response<HReqSdbkSnd>>(param, HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson);
                if (result.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodInfo.GetCurrentMethod(), "Success");
                    response.Success = true;
                    response.Referrals = new HReqSdbkSnd[result.Data.Count()];
                    response.Referrals = result.Data.ToArray();
                    if (response.Referrals != null && response.Referrals.Length > 0)
                    {
                        // 비고는 삭제처리
                        foreach (var referal in response.Referrals)
                        {
                            // Remarks are cleared here too, so both overloads return referrals
                            // with an empty Rmk.
                            referal.Rmk = string.Empty;
                        }
                    }
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), result.ErrorCode, result.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                return ResponseError(response, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", ex.Message, ex);
            }

            // This point is reached only after a successful reply, since every failure path
            // returns earlier.
            return response;
        }
    }
}
