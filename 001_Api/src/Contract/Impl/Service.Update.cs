/*
 * Sends the referral and send-back state, remark and reply updates to a REST service, and runs the
 * insurance, department and statistics lookups that go with them. Each method validates its
 * arguments and builds its own HttpUtil marked NonTLS. When _useToken is set, it adds a token
 * header using the static PublicTokenService._publicToken, then resolves the URL with GetRestUrl,
 * sends the request and maps the Response envelope onto its result object. Errors inside the try
 * blocks come back through ResponseError rather than being thrown, and unexpected exceptions
 * become an "Unknown_Error" result. The state, remark and reply updates first read the record with
 * HSrchReqSdbkRcvById, and the state update may then change linked electronic forms through
 * DocService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;
using Newtonsoft.Json;
using TokenUtil = Elmetro.Di.Api.Util.TokenUtil;

namespace Elmetro.Di.Api.Contract.Impl
{
    public partial class Service : IService, IDisposable
    {
        /// <summary>
		/// [간이문서타입] 의뢰/회송상태 업데이트
		/// 의뢰회송상태를 업데이트 하기 위한 api입니다.
		/// 전자의무기록 간이문서타입(20026)으로 저장된 건만 업데이트 가능합니다.
		/// 간이문서서 상태가 '임시저장', '미동의'일 경우 전송에 실패합니다.
		/// </summary>
		public HResp HUpdReqSdbkStat(string yadmId, HReqSdbkStatEnum reqSdbkStat, string rmk, string reqSdbkRlyNo, string ssn, HSndRcvTpEnum sndRcvTp, string rcvName)
        {
            // res is only marked Success after the server reports SUCCESS; every failure path
            // passes it to ResponseError and returns that instead.
            var res = new HResp();
            // HReqSdbkTpEnum.All is the type passed to validation when the lookup succeeds but
            // returns no referral.
            HReqSdbkTpEnum reqSdbkTp = HReqSdbkTpEnum.All;
            // The record is read first because its ReqSdbkTp feeds validation and its ReqSdbkNo is
            // needed later to find linked forms. This call sits outside the try block, so an
            // exception from it reaches the caller instead of becoming an Unknown_Error result.
            var selectedData = this.HSrchReqSdbkRcvById(yadmId, reqSdbkRlyNo);
            if (selectedData.Success)
            {
                if (selectedData != null && selectedData.Referral != null)
                {
                    reqSdbkTp = selectedData.Referral.ReqSdbkTp;
                }
            }
            else
            {
                // A failed lookup stops the update before validation, passing the lookup's own
                // error code and message through.
                return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                    selectedData.ErrorCode, selectedData.ErrorMessage);
            }


            try
            {
                // Validation gets the stored record's type rather than a caller-supplied one, so
                // the same requested state can pass or fail depending on which record the relay
                // number names.
                var validationResults = ValidateUtil.HUpdReqSdbkStatValidation(yadmId, reqSdbkStat, rmk, reqSdbkRlyNo, ssn, sndRcvTp, reqSdbkTp);

                if (validationResults.Count > 0)
                {
                    return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                        "Validate_Error", ValidateUtil.GetMessage(validationResults.ToArray()), null, validationResults);
                }

                // Only the state code string from ToStringValue, the remark, relay number, ssn and
                // receiver name go to the server; sndRcvTp is used only for validation.
                var param = new HParamReqSdbkSteUpd();
                param.YadmId = yadmId;
                param.ReqSdbkStatCd = reqSdbkStat.ToStringValue();
                param.Rmk = rmk;
                param.ReqSdbkRlyNo = reqSdbkRlyNo;
                param.Ssn = ssn;
                param.RcvName = rcvName;

                // This entry is written at DEBUG level through the error-log writer, so it records
                // the call rather than a failure.
                _logUtil.SaveErrorLog(
                        "의뢰/회송 상태 업데이트 (method : UpdateReferralRequestSendbackState(string organizationID, string referralRequestSendbackState, string comment, string referralRelayNumber, string ssn, SendReceiveTypeEnum sendReceiveType))",
                        logger, "DEBUG");

                // NonTLS is set before GetRestUrl is called, because the URL is chosen from the
                // security type.
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                // When tokens are enabled, the static PublicTokenService._publicToken is passed by
                // ref, so SetRequestHeader can replace the token that all callers share. A failed
                // header step returns its error before any request is sent.
                if (_useToken)
                {
                    var tokenHeader = this._tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId,
                        ref PublicTokenService._publicToken);
                    if (!tokenHeader.Success)
                    {
                        return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                            tokenHeader.ErrorCode, tokenHeader.ErrorMessage);
                    }
                }
                httpUtil.Url = GetRestUrl(httpUtil.SecurityType, "referral/update/state");
                _logUtil.SaveErrorLog("url = " + httpUtil.Url, logger, "DEBUG");

                // The PUT sends param as JSON and expects Data entries of the same shape; the
                // first entry carries the record's previous state in BfReqSdbkStatCd.
                var response = httpUtil.Request<HParamReqSdbkSteUpd, Response<HParamReqSdbkSteUpd>>(param,
                    HHttpRequestMethodEnum.PUT, HContentTypeEnum.ApplicationJson);

                // Any Result other than SUCCESS returns the server's error code and message. On
                // success, the condition below reads response.Data[0], so it relies on the server
                // returning at least one entry.
                if (response.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Success");

                    // Success is set before the form updates below, and their return values are
                    // not read, so the method's result does not depend on them.
                    res.Success = true;

                    //상태가 '활성', '검토완료' 일 경우 전자문서서 상태를 업데이트 함(의료기관->의료기관)
                    if ((reqSdbkStat == HReqSdbkStatEnum.Active || reqSdbkStat == HReqSdbkStatEnum.Completed)
                        && response.Data[0].BfReqSdbkStatCd != HReqSdbkStatEnum.Draft.ToStringValue())
                    {
                        // This block runs only when the new state is Active or Completed and the
                        // previous state was not Draft. For example, Draft to Active skips it,
                        // while a record moving from any non-Draft state to Completed enters it.
                        var docService = new DocService();
                        // Forms are found by the ReqSdbkNo of the record read at the start, not by
                        // the relay number; when no forms come back, nothing more happens.
                        HEForm[] eforms = selectAndSetEFormList(yadmId, null, null, selectedData.Referral.ReqSdbkNo);
                        if (eforms.Length > 0)
                        {
                            //의뢰/회송상태가 검토완료일경우 전자문서서를 임시저장으로 업데이트 한다
                            if (reqSdbkStat == HReqSdbkStatEnum.Completed)
                            {
                                foreach (var eform in eforms)
                                {
                                    // Each form gets its own updateTmpDocStat call, keyed by
                                    // yadmId and its DocNo.
                                    docService.updateTmpDocStat(yadmId, eform.DocNo);
                                }
                            }
                            else if (reqSdbkStat == HReqSdbkStatEnum.Active)
                            {
                                foreach (var eform in eforms)
                                {
                                    // Active sends every linked form to updateSmitDocCncl instead,
                                    // again one call per DocNo.
                                    docService.updateSmitDocCncl(yadmId, eform.DocNo);
                                }
                            }
                        }
                    }
                }
                else
                {
                    return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                        response.ErrorCode, response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try, including one from the DocService calls, becomes
                // an Unknown_Error result that carries the exception.
                return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                    "Unknown_Error", ex.Message, ex);
            }

            return res;
        }

        /// <summary>
		/// [간이문서타입] 의뢰/회송 의견 업데이트
		/// 의뢰/회송 의견을 업데이트하기 위한 api입니다.
		/// 전자의무기록 간이문서타입(20026)으로 저장된 건만 업데이트 가능합니다.
		/// </summary>
		public HResp HUpdReqSdbkRmk(string yadmId, string reqSdbkRlyNo, string rmk, HSndRcvTpEnum sndRcvTp, HReqSdbkStatEnum reqSdbkStat)
        {
            var res = new HResp();
            try
            {
                // The request body holds only the relay number and the remark, carried as Comment;
                // yadmId is checked but not placed in the body.
                var param = new HParamReqSdbkRmkUpd();
                param.ReqSdbkRlyNo = reqSdbkRlyNo;
                param.Comment = rmk;


                // param.Validition checks the three raw arguments; any result stops the call
                // before the record lookup or any network request.
                var paramValidationResult = param.Validition(yadmId, reqSdbkRlyNo, rmk);
                if (paramValidationResult.Count > 0)
                {
                    return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                        "Validate_Error", ValidateUtil.GetMessage(paramValidationResult.ToArray()), null,
                        paramValidationResult);
                }

                //요양기관기호나 의뢰회송결번을 검증후 등록된 회송서만 처리가능하다.
                var selectedData = this.HSrchReqSdbkRcvById(yadmId, reqSdbkRlyNo);
                // A referral that is missing, or whose RcvYadmId differs from yadmId, is rejected
                // with the results of param.ValiditionReturn. Only the receiving side named on the
                // record can change its remark.
                if (selectedData.Success)
                {
                    var referral = selectedData.Referral;
                    if (referral == null)
                    {
                        var validationResults = param.ValiditionReturn();
                        return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(), "Validate_Error",
                            ValidateUtil.GetMessage(validationResults.ToArray()), null, validationResults);
                    }
                    else
                    {
                        if (referral.RcvYadmId != yadmId)
                        {
                            var validationResults = param.ValiditionReturn();
                            return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(), "Validate_Error",
                            ValidateUtil.GetMessage(validationResults.ToArray()), null, validationResults);
                        }
                    }
                }
                else
                {
                    // A failed lookup is copied into a fresh HResp, including its
                    // ValidationResults, before ResponseError is called, so those results reach
                    // the caller; res is not used on this path.
                    var result = new HResp();
                    result.Success = selectedData.Success;
                    result.ErrorCode = selectedData.ErrorCode;
                    result.ErrorMessage = selectedData.ErrorMessage;
                    result.ValidationResults = selectedData.ValidationResults;
                    return ResponseError(result, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
               result.ErrorCode, result.ErrorMessage);
                }
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                // The token step is the same as in the state update: a failed header returns
                // before the request, and the shared token may be replaced by ref.
                if (_useToken)
                {
                    var tokenHeader = this._tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId,
                        ref PublicTokenService._publicToken);
                    if (!tokenHeader.Success)
                    {
                        return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                            tokenHeader.ErrorCode, tokenHeader.ErrorMessage);
                    }
                }

                httpUtil.Url = GetRestUrl(httpUtil.SecurityType, "referral/update/comment");
                _logUtil.SaveErrorLog("url = " + httpUtil.Url, logger, "DEBUG");

                // The remark goes out as a JSON POST to referral/update/comment; only Result is
                // inspected and the returned Data is ignored.
                var response = httpUtil.Request<HParamReqSdbkRmkUpd, Response<HParamReqSdbkRmkUpd>>(param,
                    HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson);

                if (response.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Success");

                    res.Success = true;
                }
                else
                {
                    return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                        response.ErrorCode, response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                         "Unknown_Error", ex.Message, ex);
            }

            return res;
        }

        /// <summary>
		/// [간이문서타입] 회신의견 업데이트
		/// 회송회신답변을 업데이트하기 위한 api입니다.
		/// 전자의무기록 간이문서타입(20026)으로 저장된 건만 업데이트 가능합니다.
		/// </summary>
		public HResp HUpdRpy(string yadmId, string reqSdbkRlyNo, string rpyTxt)
        {
            var res = new HResp();
            try
            {
                // The reply reuses the remark request type, with rpyTxt carried in Comment, so it
                // passes through the same Validition rules as a remark.
                var param = new HParamReqSdbkRmkUpd();
                param.ReqSdbkRlyNo = reqSdbkRlyNo;
                param.Comment = rpyTxt;


                var paramValidationResult = param.Validition(yadmId, reqSdbkRlyNo, rpyTxt);
                if (paramValidationResult.Count > 0)
                {
                    return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                        "Validate_Error", ValidateUtil.GetMessage(paramValidationResult.ToArray()), null,
                        paramValidationResult);
                }

                //요양기관기호나 의뢰회송결번을 검증후 등록된 회송서만 처리가능하다.
                var selectedData = this.HSrchReqSdbkRcvById(yadmId, reqSdbkRlyNo);
                if (selectedData.Success)
                {
                    var referral = selectedData.Referral;
                    if (referral == null)
                    {
                        var validationResults = param.ValiditionReturn();
                        return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(), "Validate_Error",
                            ValidateUtil.GetMessage(validationResults.ToArray()), null, validationResults);
                    }
                    else
                    {
                        if (referral.RcvYadmId != yadmId)
                        {
                            var validationResults = param.ValiditionReturn();
                            return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(), "Validate_Error",
                            ValidateUtil.GetMessage(validationResults.ToArray()), null, validationResults);
                        }
                        else
                        {
                            // Besides the receiver check it shares with the remark update, this
                            // path also requires the record's FomVer to equal "091". Any other
                            // value, including null, is rejected with the same validation results.
                            if (referral.FomVer != "091")
                            {
                                var validationResults = param.ValiditionReturn();
                                return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(), "Validate_Error",
                                ValidateUtil.GetMessage(validationResults.ToArray()), null, validationResults);
                            }
                        }
                    }
                }
                else
                {
                    // As in the remark update, the lookup's error code, message and validation
                    // results are copied into a new HResp and returned through ResponseError.
                    var result = new HResp();
                    result.Success = selectedData.Success;
                    result.ErrorCode = selectedData.ErrorCode;
                    result.ErrorMessage = selectedData.ErrorMessage;
                    result.ValidationResults = selectedData.ValidationResults;
                    return ResponseError(result, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
               result.ErrorCode, result.ErrorMessage);
                }
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken)
                {
                    var tokenHeader = this._tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId,
                        ref PublicTokenService._publicToken);
                    if (!tokenHeader.Success)
                    {
                        return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                            tokenHeader.ErrorCode, tokenHeader.ErrorMessage);
                    }
                }
                // Only the endpoint, referral/update/rpy, differs from the remark update; the body
                // shape and POST method are the same.
                httpUtil.Url = GetRestUrl(httpUtil.SecurityType, "referral/update/rpy");
                _logUtil.SaveErrorLog("url = " + httpUtil.Url, logger, "DEBUG");

                var response = httpUtil.Request<HParamReqSdbkRmkUpd, Response<HParamReqSdbkRmkUpd>>(param,
                    HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson);

                if (response.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Success");

                    res.Success = true;
                }
                else
                {
                    return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                        response.ErrorCode, response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                    "Unknown_Error", ex.Message, ex);
            }

            return res;
        }


        /// <summary>
		/// [간이문서타입] 가입자확인조회
		/// 외래 간이서식지 작성 화면 조회
		/// </summary>
		public HResp HChcInsu(string yadmId, string ssn)
        {
            HResp res = new HResp();
            try
            {
                var org_ssn = ssn;

                // Only yadmId and ssn are checked; a non-empty result returns before any token or
                // HTTP work.
                var validationResults = ValidateUtil.HChcInsuValidation(yadmId, ssn);

                if (validationResults.Count > 0)
                {
                    return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                        "Validate_Error", ValidateUtil.GetMessage(validationResults.ToArray()), null, validationResults);
                }

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken)
                {
                    var tokenHeader = this._tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId,
                        ref PublicTokenService._publicToken);
                    if (!tokenHeader.Success)
                    {
                        return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                            tokenHeader.ErrorCode, tokenHeader.ErrorMessage);
                    }
                }
                httpUtil.Url = GetRestUrl(httpUtil.SecurityType, "rv/qualification");
                _logUtil.SaveErrorLog("url = " + httpUtil.Url, logger, "DEBUG");

                // The ssn string itself is sent as the POST body, and the reply text is parsed
                // into a Response of HInsurance records.
                var response = JsonUtil.DeserializeJS
                    <Response<HInsurance>>(httpUtil.Request(HHttpRequestMethodEnum.POST,
                        HContentTypeEnum.ApplicationJson, org_ssn, false));

                if (response.Result.Equals(HResultEnum.SUCCESS))
                {
                    // Only the first record's InsuranceTypeName decides the answer: an exact match
                    // with "건강보험" gives Success true and BoolValue true.
                    if (response.Data.FirstOrDefault().InsuranceTypeName.Equals("건강보험"))
                    {
                        SuccessLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Success");
                        res.Success = true;
                        res.BoolValue = true;
                        return res;
                    }
                    else
                    {
                        // Any other insurance type still ends with Success true but BoolValue
                        // false, after ResponseError has run with the server's code and message,
                        // which are kept on res.
                        res = ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                            response.ErrorCode, response.ErrorMessage);
                        res.Success = true;
                        res.BoolValue = false;
                        return res;
                    }
                }
                else
                {
                    // A failure whose message is exactly "Patient could not be found." becomes a
                    // normal negative answer: Success true, BoolValue false, and empty error
                    // fields. Callers therefore see no error text for an unknown patient.
                    if (response != null && response.ErrorMessage.Equals("Patient could not be found."))
                    {
                        res = ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                            response.ErrorCode, response.ErrorMessage);
                        res.Success = true;
                        res.BoolValue = false;
                        res.ErrorCode = "";
                        res.ErrorMessage = "";
                        return res;
                    }
                    else
                    {
                        // Every other failed Result is returned as an ordinary error with the
                        // server's code and message.
                        return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                            response.ErrorCode, response.ErrorMessage);
                    }
                }
            }
            catch (Exception exception)
            {
                return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                    "Unknown_Error", exception.Message, exception);
            }

        }


        /// <summary>
        /// 진료과목 조회
        /// 특정 요양기관에 등록된 종별 코드를 반환하는 api입니다.
        /// </summary>
        public HRespDept HSrchDeptList(string yadmId, string detailYN)
        {
            var res = new HRespDept();

            try
            {
                // Only yadmId is validated; detailYN is passed through unchecked.
                var validationResults = ValidateUtil.HSrchDeptListValidation(yadmId);
                if (validationResults.Count > 0)
                {
                    return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                        "Validate_Error", ValidateUtil.GetMessage(validationResults.ToArray()), null, validationResults);
                }

                Dictionary<string, string> paramMap = new Dictionary<string, string>();
                // detailYn is added to the query only when detailYN is non-empty; a null or empty
                // value leaves the map empty.
                if (!String.IsNullOrEmpty(detailYN))
                {
                    paramMap.Add("detailYn", detailYN);
                }

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken)
                {
                    var tokenHeader = this._tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId,
                        ref PublicTokenService._publicToken);
                    if (!tokenHeader.Success)
                    {
                        return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                            tokenHeader.ErrorCode, tokenHeader.ErrorMessage);
                    }
                }

                // The map is turned into a query string and appended after "?". The final URL is
                // the department endpoint, a question mark, and whatever GetParameterString
                // returns for the map.
                var param = GetParameterString(paramMap);
                var url = string.Format("{0}?{1}", GetRestUrl(httpUtil.SecurityType, "rv/department"), param);
                httpUtil.Url = url;
                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                // The GET carries no body; the JSON reply is parsed into HDept records.
                var response = JsonUtil.DeserializeJS
                    <Response<HDept>>(httpUtil.Request(HHttpRequestMethodEnum.GET,
                        HContentTypeEnum.PlainText, null, false));

                if (response.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Success");

                    res.Success = true;
                    // On success, every returned department is copied into HDepartments as an
                    // array.
                    res.HDepartments = response.Data.ToArray();


                }
                else
                {
                    return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                        response.ErrorCode, response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                    "Unknown_Error", ex.Message, ex);
            }
            return res;
        }
        /// <summary>
		/// [간이문서타입] 의뢰회송서 통계
		/// 요양기관 입장에서 의뢰회송서 현황을 조회하기 위한 api입니다.
		/// 해당 api는 전자의무기록 간이문서타입(20026)으로 저장한 경우만 조회 가능합니다.
		/// </summary>
		public HRespYadmStc HSrchYadmStc(string yadmId, DateTime staDd, DateTime endDd, HReqSdbkStatEnum reqSdbkStat)
        {
            HRespYadmStc res = new HRespYadmStc();

            try
            {
                // Validation covers yadmId and the two dates; reqSdbkStat is not checked here.
                var validationResults = ValidateUtil.HSrchYadmStcValidation(yadmId, staDd, endDd);

                if (validationResults.Count > 0)
                {
                    return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                        "Validate_Error", ValidateUtil.GetMessage(validationResults.ToArray()), null, validationResults);
                }
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                if (_useToken)
                {
                    var tokenHeader = this._tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId,
                        ref PublicTokenService._publicToken);
                    if (!tokenHeader.Success)
                    {
                        return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                            tokenHeader.ErrorCode, tokenHeader.ErrorMessage);
                    }
                }

                // All filters travel in the query string. Both dates are formatted as yyyyMMdd,
                // eight digits with no separators, and the state is sent as its ToStringValue
                // code.
                var url = string.Format("{0}?ykiho={1}&fromDate={2}&toDate={3}&reqSdbkStat={4}",
                    GetRestUrl(httpUtil.SecurityType, "referral/search/statistics"), yadmId,
                    staDd.ToString("yyyyMMdd"), endDd.ToString("yyyyMMdd"), reqSdbkStat.ToStringValue());

                httpUtil.Url = url;
                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                var response = JsonUtil.DeserializeJS
                    <Response<HYadmStc>>(httpUtil.Request(
                        HHttpRequestMethodEnum.GET,
                        HContentTypeEnum.PlainText, null, false));
                if (response.Result.Equals(HResultEnum.SUCCESS))
                {
                    // The success log records how many statistics rows came back, counted over
                    // response.Data before it is copied into HYadmStc.
                    SuccessLog(System.Reflection.MethodInfo.GetCurrentMethod(),
                        string.Format("Success Count : {0}", response.Data.Count().ToString()));
                    res.Success = true;
                    res.HYadmStc = response.Data.ToArray();

                    return res;
                }
                else
                {
                    // A failed Result returns the server's error code and message; like every
                    // branch in this method, it returns directly, so no final return follows the
                    // try block.
                    return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                        response.ErrorCode, response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                return ResponseError(res, HErrorType.Error, System.Reflection.MethodInfo.GetCurrentMethod(),
                    "Unknown_Error", ex.Message, ex);
            }
        }

    }
}
