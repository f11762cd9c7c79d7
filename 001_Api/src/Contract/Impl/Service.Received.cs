/*
 * Queries referral and return-referral records from a REST backend for the receiving institution,
 * either as paged lists or as a single record. Each public method follows the same sequence. It
 * normalizes or validates its inputs, creates an HttpUtil set to NonTLS and optionally attaches a
 * token header. It then resolves the address with GetRestUrl, sends the request, and copies the
 * payload into its response object only when the server's Result is SUCCESS. Inside the try
 * blocks, validation failures, token failures, server errors and exceptions all leave through
 * ResponseError with the same response instance. Calls share the static
 * PublicTokenService._publicToken, which is handed to the token helper by reference.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;

using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Util;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Model.Validation;

namespace Elmetro.Di.Api.Contract.Impl
{
    /// <summary>
    /// ELMETRO 서비스
    /// </summary>
    public partial class Service : IService
    {
        /// <summary>
        /// 의뢰/회송관리 수신 조회
        /// </summary>
        /// <param name="yadmId">요양기관ID</param>
        /// <param name="yadmNm">요양기관명</param>
        /// <param name="sndYadmId">의뢰기관ID</param>
        /// <param name="sndYadmNm">의뢰기관명</param>
        /// <param name="sndRcvTpCd">발신직역구분</param>
        /// <param name="ptntNm">수신환자명</param>
        /// <param name="ptntBth">수신환자생년월일</param>
        /// <param name="lcsNo">면허번호</param>
        /// <param name="staDd">조회기간 시작</param>
        /// <param name="endDd">조회기간 종료</param>
        /// <param name="reqSdbkStat">의뢰/회송상태</param>
        /// <param name="reqSdbkTp">의뢰/회송구분코드</param>
        /// <param name="creationPath">작성경로(제출유형)</param>
        /// <param name="reqSdbkNo">의뢰/회송번호</param>
        /// <param name="sortStd">정렬기준</param>
        /// <param name="rcvChrgpNm">접수담당자</param>
        /// <param name="rpyReq">회신요구사항</param>
        /// <param name="emgyReqYn">응급요청여부(전체:공백, 일반:0, 응급:1)</param>
        /// <param name="apndFileYn">첨부파일 유무(전체:공백, 없음:0, 있음:1)</param>
        /// <param name="apndEformYn">첨부서식 유무(전체:공백, 없음:0, 있음:1)</param>
        /// <param name="curPageNo">페이지 번호</param>
        /// <returns>의뢰/회송관리 수신 조회</returns>
        public HRespReqSdbkRcvs HSrchReqSdbkRcvList(string yadmId, string yadmNm, string sndYadmId, string sndYadmNm,
                                                    string sndRcvTpCd, string ptntNm, string ptntBth, string lcsNo,
                                                    DateTime staDd, DateTime endDd, HReqSdbkStatEnum reqSdbkStat,
                                                    HReqSdbkTpEnum reqSdbkTp, string creationPath, string reqSdbkNo,
                                                    HSortStdEnum sortStd, string rcvChrgpNm, HRpyReqEnum rpyReq,
                                                    string emgyReqYn, string apndFileYn, string apndEformYn, string curPageNo)
        {
            // This log call runs before the try block. A failure here or in the reqSdbkNo
            // normalization below reaches the caller as an exception rather than as an
            // Unknown_Error response.
            _logUtil.SaveErrorLog(TimeLogUtil.SetLog("[Start Service]"), logger, "DEBUG");

            // GetNumber runs only for a non-empty number. Null or empty is stored in the parameter
            // object unchanged, and validation decides whether that is acceptable.
            if (!string.IsNullOrEmpty(reqSdbkNo))
            {
                reqSdbkNo = reqSdbkNo.GetNumber();
            }

            // The response is created before the try block, so every early return and the catch
            // block hand this same instance to ResponseError.
            HRespReqSdbkRcvs response = new HRespReqSdbkRcvs();

            try
            {
                // Sender and receiver are crossed here. The caller's yadmId becomes RcvYadmId and
                // yadmNm becomes RecpYadmNm, while the sending institution's sndYadmId fills
                // YadmId. Keep this mapping when adding fields.
                HParamReqSdbk hParamReqSdbk = new HParamReqSdbk();
                hParamReqSdbk.YadmId = sndYadmId;
                hParamReqSdbk.RcvYadmId = yadmId;
                hParamReqSdbk.SndYadmNm = sndYadmNm;
                hParamReqSdbk.RecpYadmNm = yadmNm;
                hParamReqSdbk.SndRcvTpCd = sndRcvTpCd;
                hParamReqSdbk.PtntNm = ptntNm;
                hParamReqSdbk.PtntBth = ptntBth;
                hParamReqSdbk.LcsNo = lcsNo;
                // Only the date part is sent, as eight digits of year, month and day. Any time of
                // day in staDd or endDd is discarded, so the server sees whole days at both ends
                // of the range.
                hParamReqSdbk.FromDate = staDd.ToString("yyyyMMdd");
                hParamReqSdbk.ToDate = endDd.ToString("yyyyMMdd");
                // The status, type, sort and reply-requirement enums are sent as the strings
                // ToStringValue produces, not as the enum values themselves.
                hParamReqSdbk.ReqSdbkStat = reqSdbkStat.ToStringValue();
                hParamReqSdbk.ReqSdbkTp = reqSdbkTp.ToStringValue();
                hParamReqSdbk.SmitTpCd = creationPath;
                hParamReqSdbk.ReqSdbkNo = reqSdbkNo;
                hParamReqSdbk.SortStdCd = sortStd.ToStringValue();
                hParamReqSdbk.RcvChrgpNm = rcvChrgpNm;
                hParamReqSdbk.RpyReq = rpyReq.ToStringValue();
                // A null flag is replaced by an empty string. Leaving out any of these three
                // filters therefore sends the same value as the blank choice listed in the
                // parameter docs.
                hParamReqSdbk.EmgyReqYn = (emgyReqYn == null ? "" : emgyReqYn);
                hParamReqSdbk.ApndFileYn = (apndFileYn == null ? "" : apndFileYn);
                hParamReqSdbk.ApndEformYn = (apndEformYn == null ? "" : apndEformYn);
                // The page number is forwarded as text without parsing. The page size is fixed at
                // 50 records and cannot be set by the caller.
                hParamReqSdbk.CurrentPage = curPageNo;
                hParamReqSdbk.RecordCountPerPage = "50";

                // Validition receives yadmId separately as well as the filled object. Any returned
                // result stops the call before an HttpUtil is made or a token is requested.
                List<ValidationResult> vrs = hParamReqSdbk.Validition(yadmId, hParamReqSdbk);

                if (vrs.Count > 0)
                {
                    // All messages are joined by ValidateUtil.GetMessage under the code
                    // Validate_Error, and the individual results are passed along as the last
                    // argument.
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vrs.ToArray()), null, vrs);
                }

                // A fresh HttpUtil is made for each call. SecurityType must be set before
                // GetRestUrl, which receives it together with the path.
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                // When tokens are enabled, the helper sets its header on this HttpUtil. Because
                // PublicTokenService._publicToken is passed by ref, the helper may replace the
                // static token that later calls also read.
                if (_useToken == true)
                {
                    var  tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    // Set Request Header

                    if (tokenResponse.Success == false)
                    {
                        // A token failure ends the call with the helper's own error code and
                        // message, and no request is sent.
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }

                httpUtil.Url = GetRestUrl(httpUtil.SecurityType, "referral/search");

                _logUtil.SaveErrorLog("", logger, "DEBUG");
                _logUtil.SaveErrorLog("[Url]", logger, "DEBUG");
                _logUtil.SaveErrorLog(httpUtil.Url, logger, "DEBUG");
                _logUtil.SaveErrorLog(TimeLogUtil.SetLog("[RequestMessage]"), logger, "DEBUG");

                // The generic Request overload takes the parameter object itself as a JSON POST
                // body and returns the reply already typed as Response<HReqSdbkRcv>. The by-SSN
                // and by-id methods below instead receive a raw string and deserialize it with
                // JsonUtil.
                Response<HReqSdbkRcv> receipt = httpUtil.Request<HParamReqSdbk, Response<HReqSdbkRcv>>(hParamReqSdbk, HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson);

                // Only a Result equal to SUCCESS fills the response. Any other result returns the
                // server's ErrorCode and ErrorMessage unchanged.
                if (receipt.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");

                    response.Success = true;
                    // Referrals ends up holding the array built by ToArray from Data. If Data is
                    // null, Count throws ArgumentNullException, which the catch below reports as
                    // Unknown_Error.
                    response.Referrals = new HReqSdbkRcv[receipt.Data.Count()];
                    response.Referrals = receipt.Data.ToArray();
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), receipt.ErrorCode, receipt.ErrorMessage);
                }
            }
            catch (Exception exe)
            {
                // Any exception inside the try block, whether from the HTTP call, reading the
                // reply or the steps above, becomes an Unknown_Error carrying both the message and
                // the exception.
                return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", exe.Message, exe);
            }

            // This line is reached only after a SUCCESS result, because every other path has
            // already returned.
            return response;
        }

        /// <summary>
        /// 의뢰/회송관리 수신 조회
        /// </summary>
        /// <param name="yadmId">요양기관ID</param>
        /// <param name="yadmNm">요양기관명</param>
        /// <param name="sndYadmId">의뢰기관ID</param>
        /// <param name="sndYadmNm">의뢰기관명</param>
        /// <param name="sndRcvTpCd">발신직역구분</param>
        /// <param name="ptntNm">수신환자명</param>
        /// <param name="ptntBth">수신환자생년월일</param>
        /// <param name="lcsNo">면허번호</param>
        /// <param name="staDd">조회기간 시작</param>
        /// <param name="endDd">조회기간 종료</param>
        /// <param name="reqSdbkStat">의뢰/회송상태</param>
        /// <param name="reqSdbkTp">의뢰/회송구분코드</param>
        /// <param name="creationPath">작성경로(제출유형)</param>
        /// <param name="reqSdbkNo">의뢰/회송번호</param>
        /// <param name="sortStd">정렬기준</param>
        /// <param name="curPageNo">페이지 번호</param>
        /// <returns>의뢰/회송관리 수신 조회</returns>
        public HRespReqSdbkRcvs HSrchReqSdbkRcvList(string yadmId, string yadmNm, string sndYadmId, string sndYadmNm, string sndRcvTpCd, string ptntNm, string ptntBth, string lcsNo, DateTime staDd, DateTime endDd, HReqSdbkStatEnum reqSdbkStat, HReqSdbkTpEnum reqSdbkTp, string creationPath, string reqSdbkNo, HSortStdEnum sortStd, string curPageNo)
        {
            // This overload runs the same flow as the one above but omits the receiving-staff,
            // reply-requirement, emergency and attachment filters. Those HParamReqSdbk properties
            // keep whatever value a new object starts with. Changes to the shared steps have to be
            // made in both overloads.
            _logUtil.SaveErrorLog(TimeLogUtil.SetLog("[Start Service]"), logger, "DEBUG");

            if (!string.IsNullOrEmpty(reqSdbkNo))
            {
                reqSdbkNo = reqSdbkNo.GetNumber();
            }

            HRespReqSdbkRcvs response = new HRespReqSdbkRcvs();

            try
            {
                HParamReqSdbk hParamReqSdbk = new HParamReqSdbk();
                // The sender and receiver crossover is the same as in the longer overload: the
                // caller's own id goes to RcvYadmId.
                hParamReqSdbk.YadmId = sndYadmId;
                hParamReqSdbk.RcvYadmId = yadmId;
                hParamReqSdbk.SndYadmNm = sndYadmNm;
                hParamReqSdbk.RecpYadmNm = yadmNm;
                hParamReqSdbk.SndRcvTpCd = sndRcvTpCd;
                hParamReqSdbk.PtntNm = ptntNm;
                hParamReqSdbk.PtntBth = ptntBth;
                hParamReqSdbk.LcsNo = lcsNo;
                hParamReqSdbk.FromDate = staDd.ToString("yyyyMMdd");
                hParamReqSdbk.ToDate = endDd.ToString("yyyyMMdd");
                hParamReqSdbk.ReqSdbkStat = reqSdbkStat.ToStringValue();
                hParamReqSdbk.ReqSdbkTp = reqSdbkTp.ToStringValue();
                hParamReqSdbk.SmitTpCd = creationPath;
                hParamReqSdbk.ReqSdbkNo = reqSdbkNo;
                hParamReqSdbk.SortStdCd = sortStd.ToStringValue();
                hParamReqSdbk.CurrentPage = curPageNo;
                // The page size is fixed at 50 here as well, so both overloads page identically.
                hParamReqSdbk.RecordCountPerPage = "50";

                List<ValidationResult> vrs = hParamReqSdbk.Validition(yadmId, hParamReqSdbk);

                if (vrs.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vrs.ToArray()), null, vrs);
                }

                HttpUtil httpUtil = new HttpUtil();
                // SecurityType is set before the token header and before GetRestUrl, as in the
                // other methods.
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken == true)
                {
                    var tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    // Set Request Header

                    if (tokenResponse.Success == false)
                    {
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }

                httpUtil.Url = GetRestUrl(httpUtil.SecurityType, "referral/search");


                _logUtil.SaveErrorLog("", logger, "DEBUG");
                _logUtil.SaveErrorLog("[Url]", logger, "DEBUG");
                _logUtil.SaveErrorLog(httpUtil.Url, logger, "DEBUG");
                _logUtil.SaveErrorLog(TimeLogUtil.SetLog("[RequestMessage]"), logger, "DEBUG");

                // The request is posted as the typed parameter object. The reply is treated
                // exactly as in the longer overload.
                Response<HReqSdbkRcv> receipt = httpUtil.Request<HParamReqSdbk, Response<HReqSdbkRcv>>(hParamReqSdbk, HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson);

                if (receipt.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");

                    response.Success = true;
                    response.Referrals = new HReqSdbkRcv[receipt.Data.Count()];
                    response.Referrals = receipt.Data.ToArray();
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), receipt.ErrorCode, receipt.ErrorMessage);
                }
            }
            catch (Exception exe)
            {
                // Any exception becomes Unknown_Error, carrying the exception itself as well as
                // its message.
                return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", exe.Message, exe);
            }

            return response;
        }

        /// <summary>
        /// 의뢰/회송 미배정 목록 조회(대학병원 전용)
        /// </summary>
        /// <param name="yadmId">요양기관ID</param>
        /// <param name="ssn">요양기관기호</param>
        /// <param name="curPageNo">Page Index</param>
        /// <returns>의뢰/회송 미배정 목록 조회</returns>
        public HRespReqSdbkRcvs HSrchReqSdbkRcvListBySSN(string yadmId, string ssn, string curPageNo)
        {
            // Lists unassigned records for the institution identified by yadmId and ssn. Unlike
            // the list searches, ssn is normalized inside the try block, so an exception from
            // GetNumber becomes an Unknown_Error response.
            HRespReqSdbkRcvs response = new HRespReqSdbkRcvs();

            try
            {
                if (!string.IsNullOrEmpty(ssn))
                {
                    ssn = ssn.GetNumber();
                }

                // ValidateUtil checks the three values directly, after ssn normalization, instead
                // of validating through a parameter object.
                List<ValidationResult> vrs = ValidateUtil.HSrchReqSdbkRcvListBySSNValidation(yadmId, ssn, curPageNo);

                if (vrs.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vrs.ToArray()), null, vrs);
                }

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken == true)
                {
                    var tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    // Set Request Header

                    if (tokenResponse.Success == false)
                    {
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }

                // This method uses the unassign path, a different endpoint from the one the search
                // methods call.
                httpUtil.Url = GetRestUrl(httpUtil.SecurityType, "referral/search/unassign");

                _logUtil.SaveErrorLog(@"url = " + httpUtil.Url, logger, "DEBUG");

                // The JSON body is built by hand. The braces come in as arguments {3} and {4},
                // because bare braces in a format string would be read as placeholders. With ssn
                // 123, yadmId A1 and page 2 the body is
                // {"jno":"123","ykiho":"A1","curPageNo":"2"}. A null argument becomes an empty
                // string between the quotes.
                string parameters = string.Format("{3}\"jno\":\"{0}\",\"ykiho\":\"{1}\",\"curPageNo\":\"{2}\"{4}", ssn, yadmId, curPageNo, "{", "}");

                // This overload returns the raw reply text instead of a typed object.
                string result = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, parameters, false);

                // The text is read into the same Response<HReqSdbkRcv> shape that the list
                // searches return.
                var receipt = JsonUtil.DeserializeJS<Response<HReqSdbkRcv>>(result);

                if (receipt.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");

                    response.Success = true;
                    // As in the list search, Referrals ends up holding every record in Data, and a
                    // null Data surfaces as Unknown_Error.
                    response.Referrals = new HReqSdbkRcv[receipt.Data.Count()];
                    response.Referrals = receipt.Data.ToArray();
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), receipt.ErrorCode, receipt.ErrorMessage);
                }
            }
            catch (Exception exe)
            {
                return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", exe.Message, exe);
            }

            return response;
        }

        /// <summary>
        /// 의뢰/회송 송신 조회
        /// </summary>
        /// <param name="yadmId">요양기관ID</param>
        /// <param name="reqSdbkRlyNo">의뢰/회송 회신 번호</param>
        /// <returns>의뢰/회송 송신 조회</returns>
        public HRespReqSdbkSnd HSrchReqSdbkSndById(string yadmId, string reqSdbkRlyNo)
        {
            // Fetches one sending-side record by its relay number. It uses the same validation as
            // HSrchReqSdbkRcvById and differs from it only in the sndRecpTpCd value and the record
            // type read back.
            HRespReqSdbkSnd response = new HRespReqSdbkSnd();

            try
            {
                List<ValidationResult> vrs = ValidateUtil.HSrchReqSdbkRcvByIdValidation(yadmId, reqSdbkRlyNo);

                if (vrs.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vrs.ToArray()), null, vrs);
                }

                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                // ykiho is added only for a non-empty yadmId, so an empty id is left out of the
                // query string entirely.
                dictionary.Add("sndRecpTpCd", "1");

                if (!string.IsNullOrEmpty(yadmId))
                {
                    dictionary.Add("ykiho", yadmId);
                }

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken == true)
                {
                    var tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    // Set Request Header

                    if (tokenResponse.Success == false)
                    {
                        // A token failure returns before the URL is built.
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }

                // GetParameterString renders the dictionary, and the result is appended after an
                // ampersand. reqSdbkRlyNo is placed in the URL exactly as given, with no encoding
                // in this method. For relay number R1, the URL reads base?reqSdbkRlyNo=R1&
                // followed by the rendered pairs.
                string parameter = GetParameterString(dictionary);
                string url = string.Format(@"{0}?reqSdbkRlyNo={1}&{2}", GetRestUrl(httpUtil.SecurityType, "referral/search"), reqSdbkRlyNo, parameter);

                httpUtil.Url = url;

                _logUtil.SaveErrorLog(@"url = " + url, logger, "DEBUG");

                // This is a GET with no body, so the content is null and the type is PlainText.
                string result = httpUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false);

                var receipt = JsonUtil.DeserializeJS<Response<HReqSdbkSnd>>(result);

                if (receipt.Result.Equals(HResultEnum.SUCCESS))
                {
                    // The success log reports how many records came back, even though only the
                    // first is kept.
                    SuccessLog(MethodBase.GetCurrentMethod(), string.Format("Success Count : {0}", receipt.Data.Count().ToString()));

                    response.Success = true;

                    HReqSdbkSnd[] hReqSdbkSnds = new HReqSdbkSnd[receipt.Data.Count()];
                    hReqSdbkSnds = receipt.Data.ToArray();

                    // Referral starts as an empty HReqSdbkSnd, so an empty Data list yields a
                    // blank record rather than null. Otherwise the first record is kept and any
                    // others are dropped.
                    response.Referral = new HReqSdbkSnd();

                    if (hReqSdbkSnds.Length > 0)
                    {
                        response.Referral = hReqSdbkSnds[0];
                    }
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), receipt.ErrorCode, receipt.ErrorMessage);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the request or from reading the reply end up here as
                // Unknown_Error.
                return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", e.Message, e);
            }

            return response;
        }

        /// <summary>
        /// 의뢰/회송자유양식서 송신 1건 조회(RESR01 접수번호기준 조회)
        /// </summary>
        /// <param name="yadmId">요양기관ID</param>
        /// <param name="reqSdbkRlyNo">의뢰/회송 회신 번호</param>
        /// <returns>의뢰/회송자유양식서 송신 1건 조회</returns>
        private HRespReqSdbkSnd SearchSendingReferrlByReferralRequestId(string yadmId, string reqSdbkRlyNo)
        {
            // Private lookup by receipt number through the resrId query. It has no input
            // validation and no sndRecpTpCd or ykiho filter, and yadmId is used only to request
            // the token.
            HRespReqSdbkSnd response = new HRespReqSdbkSnd();

            try
            {
                _logUtil.SaveErrorLog(@"의뢰/회송 송신 1건 조회 (method : SearchSendingReferral(string referralRelayNumber, string sendingOrganizationID))", logger, "DEBUG");

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken == true)
                {
                    var tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    // Set Request Header

                    if (tokenResponse.Success == false)
                    {
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }

                // resrId is the only pair in the query string, and the value is inserted as given.
                string url = string.Format(@"{0}?resrId={1}", GetRestUrl(httpUtil.SecurityType, "referral/search"), reqSdbkRlyNo);

                httpUtil.Url = url;

                _logUtil.SaveErrorLog(@"url = " + url, logger, "DEBUG");

                string result = httpUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false);

                // The reply is read as sending-side records, the same shape HSrchReqSdbkSndById
                // expects.
                var receipt = JsonUtil.DeserializeJS<Response<HReqSdbkSnd>>(result);

                if (receipt.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");

                    HReqSdbkSnd[] hReqSdbkSnds = new HReqSdbkSnd[receipt.Data.Count()];
                    hReqSdbkSnds = receipt.Data.ToArray();

                    response.Success = true;
                    // The same empty-record default applies: an empty result gives a blank
                    // Referral, and otherwise the first record is used.
                    response.Referral = new HReqSdbkSnd();

                    if (hReqSdbkSnds.Length > 0)
                    {
                        response.Referral = hReqSdbkSnds[0];
                    }
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), receipt.ErrorCode, receipt.ErrorMessage);
                }
            }
            catch (Exception e)
            {
                // Exceptions are reported as Unknown_Error with the exception attached.
                return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", e.Message, e);
            }

            return response;
        }

        /// <summary>
        /// 의뢰/회송 수신 조회
        /// </summary>
        /// <param name="yadmId">요양기관ID</param>
        /// <param name="reqSdbkRlyNo">의뢰/회송 회신 번호</param>
        /// <returns>의뢰/회송 수신 조회</returns>
        public HRespReqSdbkRcv HSrchReqSdbkRcvById(string yadmId, string reqSdbkRlyNo)
        {
            // Receiving-side counterpart of HSrchReqSdbkSndById. It keeps the same validation, URL
            // shape and first-record rule, but reads HReqSdbkRcv records.
            HRespReqSdbkRcv response = new HRespReqSdbkRcv();

            try
            {
                List<ValidationResult> vrs = ValidateUtil.HSrchReqSdbkRcvByIdValidation(yadmId, reqSdbkRlyNo);

                if (vrs.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vrs.ToArray()), null, vrs);
                }

                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                // Type code 2 here, versus 1 in HSrchReqSdbkSndById, is the only query difference
                // between the two lookups.
                dictionary.Add("sndRecpTpCd", "2");

                if (!string.IsNullOrEmpty(yadmId))
                {
                    dictionary.Add("ykiho", yadmId);
                }

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken == true)
                {
                    var tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    // Set Request Header

                    if (tokenResponse.Success == false)
                    {
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }

                string parameter = GetParameterString(dictionary);
                // The URL is built the same way as in the sending-side lookup: the relay number
                // comes first, then the rendered dictionary after an ampersand.
                string url = string.Format(@"{0}?reqSdbkRlyNo={1}&{2}", GetRestUrl(httpUtil.SecurityType, "referral/search"), reqSdbkRlyNo, parameter);

                httpUtil.Url = url;


                _logUtil.SaveErrorLog(@"url = " + url, logger, "DEBUG");

                // This is a bodiless GET, and the raw text is deserialized on the next line.
                string result = httpUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false);

                var receipt = JsonUtil.DeserializeJS<Response<HReqSdbkRcv>>(result);

                if (receipt.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");

                    HReqSdbkRcv[] hReqSdbkRcvs = new HReqSdbkRcv[receipt.Data.Count()];
                    hReqSdbkRcvs = receipt.Data.ToArray();

                    response.Success = true;
                    // Referral defaults to an empty HReqSdbkRcv, so callers get a blank record,
                    // not null, when Data is empty.
                    response.Referral = new HReqSdbkRcv();

                    if (hReqSdbkRcvs.Length > 0)
                    {
                        response.Referral = hReqSdbkRcvs[0];
                    }
                }
                else
                {
                    // A non-SUCCESS result returns the server's error code and message.
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), receipt.ErrorCode, receipt.ErrorMessage);
                }
            }
            catch (Exception e)
            {
                return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", e.Message, e);
            }

            // This line is reached only on SUCCESS, with Referral holding either the first record
            // or a blank one.
            return response;
        }
    }
}
