/*
 * Shared helpers and three public calls of the Service class. Each public method checks its ids
 * with ValidateUtil and, when tokens are enabled, adds a token header from the static
 * PublicTokenService._publicToken. It then either issues a GET built from GetRestUrl and reads a
 * Response<T> envelope, or opens a browser window. Validation, token, server and exception
 * failures all end in ResponseError, which marks the response unsuccessful and logs it, so callers
 * get an object back rather than an exception. SearchStateById differs: it throws instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;

namespace Elmetro.Di.Api.Contract.Impl
{
    /// <summary>
    /// 여러 조각이 함께 쓰는 도우미와, 어느 조각에도 없던 IService 멤버
    /// </summary>
    public partial class Service : IService, IDisposable
    {
        /// <summary>
        /// 회송대상기관 조회 (기관 상세: 병상, 진료과목, 의사, 장비)
        /// </summary>
        public HRespYadmInfo HRespYadmInfo(string yadmId, string rcvYadmId)
        {
            // The response is created before the try so the validation, token, server and catch
            // paths all fill and return this one instance.
            HRespYadmInfo response = new HRespYadmInfo();
            try
            {
                List<ValidationResult> vrs = ValidateUtil.VerifyYadmValidation(yadmId, rcvYadmId);
                // Any validation result stops the call before a request is sent. The list goes in
                // as validationResults and is copied into the response.
                if (vrs.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vrs.ToArray()), null, vrs);
                }

                HttpUtil httpUtil = new HttpUtil();
                // NonTLS is also the type passed to GetRestUrl below, so the transport setting and
                // the base URL agree.
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                if (_useToken)
                {
                    // The shared token is passed by ref, so SetRequestHeader can replace
                    // PublicTokenService._publicToken for every Service that reads it. A failed
                    // token step returns the token step's own code and message.
                    HResp tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    if (!tokenResponse.Success)
                    {
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }
                // The receiving institution's id, not the caller's yadmId, fills ykiho. For
                // example, rcvYadmId 12345678 gives .../rv/yadmInfo?ykiho=12345678.
                httpUtil.Url = string.Format("{0}?ykiho={1}", GetRestUrl(httpUtil.SecurityType, "rv/yadmInfo"), rcvYadmId);
                // URLs go through SaveErrorLog at DEBUG level, the same channel used for error and
                // success lines.
                _logUtil.SaveErrorLog("url = " + httpUtil.Url, logger, "DEBUG");

                Response<HYadmInfo> receipt = JsonUtil.DeserializeJS<Response<HYadmInfo>>(httpUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false));
                // Success needs a SUCCESS result and at least one data row. A SUCCESS result with
                // empty data falls into the error branch with whatever ErrorCode and ErrorMessage
                // the server sent.
                if (receipt.Result.Equals(HResultEnum.SUCCESS) && receipt.Data != null && receipt.Data.Count > 0)
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");
                    response.Success = true;
                    // Only the first row is kept; any further rows are ignored.
                    response.YadmInfo = receipt.Data[0];
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), receipt.ErrorCode, receipt.ErrorMessage);
                }
            }
            catch (Exception e)
            {
                // Network, JSON and any other exceptions become Unknown_Error, with the full
                // exception text logged.
                return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", e.Message, e);
            }
            return response;
        }

        /// <summary>
        /// 의뢰/회송 문서 화면 열기 (key: 의뢰회송중계번호, target: 화면)
        /// </summary>
        public HResp HOpenView(string yadmId, string key, string target)
        {
            HResp response = new HResp();
            try
            {
                // The key is checked with the same validator used for a reply lookup's relay
                // number.
                List<ValidationResult> vrs = ValidateUtil.HSrchRpyMngrIdValidation(yadmId, key);
                if (vrs.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vrs.ToArray()), null, vrs);
                }

                // The screen URL always uses the NonTLS base and carries yadmId, key and target as
                // given.
                string url = string.Format("{0}?ykiho={1}&key={2}&target={3}", GetRestUrl(HSecurityTypeEnum.NonTLS, "referral/view"), yadmId, key, target);
                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                // The window opens modelessly with target as its title and key as its form name.
                // Success is reported once Show returns, not when the page finishes loading.
                APIWebBrowser view = new APIWebBrowser(url, target, key);
                view.Show();

                SuccessLog(MethodBase.GetCurrentMethod(), "Success");
                response.Success = true;
                // The opened URL is handed back in StringValue.
                response.StringValue = url;
            }
            catch (Exception e)
            {
                return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", e.Message, e);
            }
            return response;
        }

        /// <summary>
        /// 회신 내용 조회 (HUpdRpy 로 등록한 회신)
        /// </summary>
        public HResp HSrchRpyMngrId(string yadmId, string reqSdbkRlyNo)
        {
            HResp response = new HResp();
            try
            {
                List<ValidationResult> vrs = ValidateUtil.HSrchRpyMngrIdValidation(yadmId, reqSdbkRlyNo);
                if (vrs.Count > 0)
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(vrs.ToArray()), null, vrs);
                }

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                if (_useToken)
                {
                    HResp tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    if (!tokenResponse.Success)
                    {
                        return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), tokenResponse.ErrorCode, tokenResponse.ErrorMessage);
                    }
                }
                httpUtil.Url = string.Format("{0}?reqSdbkRlyNo={1}&ykiho={2}", GetRestUrl(httpUtil.SecurityType, "referral/search/rpy"), reqSdbkRlyNo, yadmId);
                _logUtil.SaveErrorLog("url = " + httpUtil.Url, logger, "DEBUG");

                Response<HParamReqSdbkRmkUpd> receipt = JsonUtil.DeserializeJS<Response<HParamReqSdbkRmkUpd>>(httpUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false));
                // Unlike HRespYadmInfo, a SUCCESS result alone is enough here. Empty data still
                // succeeds, with StringValue left null.
                if (receipt.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");
                    response.Success = true;
                    // Only the Comment of the first row is returned.
                    response.StringValue = receipt.Data != null && receipt.Data.Count > 0 ? receipt.Data[0].Comment : null;
                }
                else
                {
                    return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), receipt.ErrorCode, receipt.ErrorMessage);
                }
            }
            catch (Exception e)
            {
                return ResponseError(response, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", e.Message, e);
            }
            return response;
        }

        /// <summary>
        /// The empty body means using blocks around Service release nothing.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 오류 응답: 코드, 메시지, 검증 결과를 담고 로그에 남긴다 (resp 가 null 이면 새로 만든다).
        /// 검증 결과는 조각마다 validationResults / valResults / exceptions 이름으로 넘긴다.
        /// </summary>
        private T ResponseError<T>(T resp, HErrorType errorType, MethodBase method, string errorCode, string errorMessage,
            Exception ex = null, List<ValidationResult> validationResults = null, List<ValidationResult> valResults = null, List<ValidationResult> exceptions = null)
            where T : HResp, new()
        {
            // A null resp is replaced by new T(), which the new() constraint allows, so callers
            // still receive a typed response.
            if (resp == null)
            {
                resp = new T();
            }
            // The three list parameters are alternatives. The first non-null one wins, in the
            // order validationResults, valResults, exceptions, and the rest are ignored.
            List<ValidationResult> results = validationResults ?? valResults ?? exceptions;

            resp.Success = false;
            resp.ErrorCode = errorCode;
            resp.ErrorMessage = errorMessage;
            // ValidationResults is set only when a list was given. Token and server errors leave
            // it as it was.
            if (results != null)
            {
                resp.ValidationResults = results.ToArray();
            }

            // For example, method HOpenView, code Validate_Error and message M log "[HOpenView]
            // Validate_Error : M", plus a newline and the exception text when ex is given. The
            // level is the error type's name in upper case, so HErrorType.Error logs as ERROR.
            _logUtil.SaveErrorLog(string.Format("[{0}] {1} : {2}{3}", method != null ? method.Name : string.Empty, errorCode, errorMessage,
                ex != null ? Environment.NewLine + ex.ToString() : string.Empty), logger, errorType.ToString().ToUpper());
            return resp;
        }

        private void SuccessLog(MethodBase method, string message)
        {
            // Success lines use the same log at INFO level, for example "[HRespYadmInfo] Success".
            _logUtil.SaveErrorLog(string.Format("[{0}] {1}", method != null ? method.Name : string.Empty, message), logger, "INFO");
        }

        /// <summary>
        /// FHIR id 로 의뢰/회송 1건의 상태(ReqSdbkStat, SmitTpCd) 조회
        /// </summary>
        private HReqSdbkRcv SearchStateById(string yadmId, string id)
        {
            // Unlike the public methods, this helper throws on token failure, server failure or
            // missing data, so its callers must catch.
            HttpUtil httpUtil = new HttpUtil();
            httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
            if (_useToken)
            {
                HResp tokenResponse = _tokenUtil.SetRequestHeader(httpUtil, yadmId, _applicationId, ref PublicTokenService._publicToken);
                if (!tokenResponse.Success)
                {
                    throw new Exception(tokenResponse.ErrorMessage);
                }
            }
            // The FHIR id goes in as resrId, next to the institution's ykiho.
            httpUtil.Url = string.Format("{0}?resrId={1}&ykiho={2}", GetRestUrl(httpUtil.SecurityType, "referral/search"), id, yadmId);
            _logUtil.SaveErrorLog("url = " + httpUtil.Url, logger, "DEBUG");

            Response<HReqSdbkRcv> receipt = JsonUtil.DeserializeJS<Response<HReqSdbkRcv>>(httpUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false));
            if (!receipt.Result.Equals(HResultEnum.SUCCESS) || receipt.Data == null || receipt.Data.Count == 0)
            {
                // A failed or empty result throws with the server's message, or with a fixed
                // Korean "no data to look up" text when the server sent none.
                throw new Exception(string.IsNullOrEmpty(receipt.ErrorMessage) ? "조회할 자료가 없습니다." : receipt.ErrorMessage);
            }
            // Only the first match is returned.
            return receipt.Data[0];
        }
    }
}
