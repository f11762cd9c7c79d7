/*
 * Forwards statistics, institution verification and duplicate-count operations of the WCF service
 * to a REST back end and wraps each reply in an H-prefixed response object. Each request method
 * builds an HttpUtil marked NonTLS, optionally attaches a token header, composes its URL from
 * GetRestUrl, sends the request and maps the deserialized reply onto the result; all except
 * CountDupByReferralID first validate input through ValidateUtil. Token-using calls pass the
 * static PublicTokenService._publicToken by reference, so that token is state shared by every
 * call. Exceptions raised inside each try block become an Unknown_Error response instead of
 * propagating.
 */
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Model.File;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;
using Elmetro.Token;
using Hl7.Fhir.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;

namespace Elmetro.Di.Api.Contract.Impl
{
    public partial class Service : IService, IDisposable
    {
        #region --------WCF API---------
        /// <summary>
        /// [GPS2601R32]순위별 의료기관 정보 리턴
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="reqSend"></param>
        /// <param name="recpSnd"></param>
        /// <param name="staDd"></param>
        /// <param name="endDd"></param>
        /// <returns></returns>
        public HRespRankYadm HSrchRankYadm(string yadmId, string reqSend, string recpSnd, DateTime staDd, DateTime endDd)
        {
            // Created before the try so the catch block can still fill in and return the same
            // response object.
            var retVal = new HRespRankYadm();
            try
            {
                // Checks the institution id and the date range; any result stops the call with
                // Validate_Error, passing both the joined messages and the raw results on.
                var valResults = ValidateUtil.HSrchRankYadmValidation(yadmId, staDd, endDd);
                if (valResults.Count > 0)
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valResults.ToArray()), null, valResults: valResults);

                var http = new HttpUtil();
                // GetRestUrl picks http or https from the Server.Secure setting, not from this
                // property.
                http.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken)
                {
                    // The shared static token goes in by ref, so SetRequestHeader may replace the
                    // token that every later call sees; a failed header returns its own error code
                    // and message and nothing is sent.
                    var respHeader = _tokenUtil.SetRequestHeader(http, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    if (!respHeader.Success)
                        return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), respHeader.ErrorCode, respHeader.ErrorMessage);
                }

                // reqSend and recpSnd become path segments after referral/search/statistics, while
                // yadmId, staDd and endDd go in the query; both dates are eight-digit yyyyMMdd
                // strings.
                var url = string.Format("{0}/{1}/{2}?ykiho={3}&fromDate={4}&toDate={5}", GetRestUrl(http.SecurityType, "referral/search/statistics"), reqSend, recpSnd, yadmId, staDd.ToString("yyyyMMdd"), endDd.ToString("yyyyMMdd"));
                http.Url = url;
                // SaveErrorLog with level DEBUG is the trace channel used throughout this class,
                // not an error report.
                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                // The reply is read as a JSON Response envelope whose Data holds HRankYadm rows.
                var data = JsonUtil.DeserializeJS<Response<HRankYadm>>(http.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText));
                // Only a SUCCESS result fills the response; any other result returns the back
                // end's own ErrorCode and ErrorMessage.
                if (data.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodInfo.GetCurrentMethod(), string.Format("Success Count : {0}", data.Data.Count().ToString()));
                    retVal.Success = true;
                    retVal.HRankYadm = data.Data.ToArray();
                    return retVal;
                }
                else
                {
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), data.ErrorCode, data.ErrorMessage);
                }
            }
            catch (Exception e)
            {
                // A failed request, unparsable JSON or null Data all end here as Unknown_Error
                // with the exception attached.
                return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", e.Message, e);
            }
        }

        /// <summary>
        /// [GPS2601R34]요양기관 별 월간 통계 리턴
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="staDd"></param>
        /// <param name="endDd"></param>
        /// <param name="reqSdbkStat"></param>
        /// <param name="curPageNo"></param>
        /// <returns></returns>
        public HRespYadmStc HSrchYadmStcByMonth(string yadmId, DateTime staDd, DateTime endDd, HReqSdbkStatEnum reqSdbkStat, string curPageNo)
        {
            var retVal = new HRespYadmStc();
            try
            {
                // Same validation shape as the ranking call, here through HSrchPeriodStcByMonth.
                var valResults = ValidateUtil.HSrchPeriodStcByMonth(yadmId, staDd, endDd); 
                if (valResults.Count > 0)
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valResults.ToArray()), null, valResults: valResults);

                var http = new HttpUtil();
                http.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken)
                {
                    var respHeader = _tokenUtil.SetRequestHeader(http, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    if(!respHeader.Success)
                        return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), respHeader.ErrorCode, respHeader.ErrorMessage);
                }
                // The query carries the date range, the request status as its ToStringValue
                // string, the caller's page number unchanged and a fixed page size of 50, so
                // reading further rows means calling again with the next curPageNo.
                var addBody = string.Format("{0}?ykiho={1}&fromDate={2}&toDate={3}&reqSdbkStat={4}&curPageNo={5}&recordCountPerPage={6}", GetRestUrl(http.SecurityType, "referral/search/statisticsByMonth"), yadmId, staDd.ToString("yyyyMMdd"), endDd.ToString("yyyyMMdd"), reqSdbkStat.ToStringValue(), curPageNo, "50");
                var url = addBody;
                http.Url = url;
                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                // Rows arrive as HYadmStc, the same type the daily method uses, so both fill
                // HRespYadmStc.HYadmStc.
                var data = JsonUtil.DeserializeJS<Response<HYadmStc>>(http.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText));
                if (data.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodInfo.GetCurrentMethod(), string.Format("Success Count : {0}", data.Data.Count().ToString()));
                    retVal.Success = true;
                    retVal.HYadmStc = data.Data.ToArray();
                    return retVal;
                }
                else
                {
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), data.ErrorCode, data.ErrorMessage);
                }
            }
            catch (Exception e)
            {
                // Any exception in the request or mapping becomes Unknown_Error.
                return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", e.Message, e);
            }
        }

        /// <summary>
        /// [GPS2601R34]요양기관 별 일간 통계 리턴
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="srchDt"></param>
        /// <param name="reqSdbkStat"></param>
        /// <returns></returns>
        public HRespYadmStc HSrchYadmStcByDay(string yadmId, DateTime srchDt, HReqSdbkStatEnum reqSdbkStat)
        {
            var retVal = new HRespYadmStc();
            try
            {
                // Validates the institution id and the single search date.
                var valResults = ValidateUtil.HSrchPeriodStcByDay(yadmId, srchDt);
                if (valResults.Count > 0)
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valResults.ToArray()), null, valResults: valResults);

                var http = new HttpUtil();
                http.SecurityType = HSecurityTypeEnum.NonTLS;

                if (_useToken)
                {
                    var respHeader = _tokenUtil.SetRequestHeader(http, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    if (!respHeader.Success)
                        return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), respHeader.ErrorCode, respHeader.ErrorMessage);
                }
                // srchDt is formatted as yyyyMM, six digits holding only year and month, so any
                // two days of the same month produce the same URL.
                var addBody = string.Format("{0}?ykiho={1}&srchDt={2}&reqSdbkStat={3}", GetRestUrl(http.SecurityType, "referral/search/statisticsByDay"), yadmId, srchDt.ToString("yyyyMM"), reqSdbkStat.ToStringValue());
                var url = addBody;
                http.Url = url;
                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                var data = JsonUtil.DeserializeJS<Response<HYadmStc>>(http.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText));
                // As with the monthly call, a non-SUCCESS result returns the back end's error code
                // and message unchanged.
                if (data.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodInfo.GetCurrentMethod(), string.Format("Success Count : {0}", data.Data.Count().ToString()));
                    retVal.Success = true;
                    retVal.HYadmStc = data.Data.ToArray();
                    return retVal;
                }
                else
                {
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), data.ErrorCode, data.ErrorMessage);
                }
            }
            catch (Exception e)
            {
                return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", e.Message, e);
            }
        }

        /// <summary>
        /// Looks up inqYadmId on the back end and returns the first matching institution's name in
        /// StringValue; yadmId only identifies the caller for the token header.
        /// </summary>
        public HResp HVerifyYadm(string yadmId, string inqYadmId)
        {
            // The using block disposes the HttpUtil on every return path, including the early
            // validation return.
            using (var http = new HttpUtil())
            {
                var retVal = new HResp();
                var valResults = ValidateUtil.VerifyYadmValidation(yadmId, inqYadmId);

                // A null result list counts as passing; this check runs before the try, so an
                // exception thrown by the validator reaches the caller.
                if (valResults != null && valResults.Count > 0)
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valResults.ToArray()), null, valResults: valResults);

                try
                {
                    http.SecurityType = HSecurityTypeEnum.NonTLS;

                    if (_useToken)
                    {
                        var respHeader = _tokenUtil.SetRequestHeader(http, yadmId, _applicationId, ref PublicTokenService._publicToken);
                        if (!respHeader.Success)
                            return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), respHeader.ErrorCode, respHeader.ErrorMessage);
                    }

                    #region 테스트로 인한 임시 처리
                    // When the shared token's EamUgrpCode equals UGRP000004 and Server.Type is
                    // anything other than Ope, the method returns success with the token's EamName
                    // and never contacts the back end.
                    var serviceType = ConfigurationManager.AppSettings["Server.Type"];
                    // The null checks come first because the shared token may not have been set by
                    // any call yet.
                    if (PublicTokenService._publicToken != null
                        && PublicTokenService._publicToken.EamUgrpCode != null
                        && PublicTokenService._publicToken.EamUgrpCode.Equals("UGRP000004")
                        && !serviceType.Equals("Ope")
                        )
                    {
                        SuccessLog(MethodInfo.GetCurrentMethod(), "Success");
                        retVal.Success = true;
                        retVal.StringValue = PublicTokenService._publicToken.EamName;
                        return retVal;
                    }
                    #endregion

                    // inqYadmId, not yadmId, is sent as the ykiho query value.
                    var url = string.Format("{0}?ykiho={1}", GetRestUrl(http.SecurityType, "rv/verifyYadm"), inqYadmId);
                    http.Url = url;
                    _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");
                    _logUtil.SaveErrorLog(string.Format("{0} [{1}]", "verifyYadm Request start", inqYadmId), logger, "DEBUG");

                    var data = JsonUtil.DeserializeJS<Response<HYadm>>(http.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText));
                    // Success needs both a SUCCESS result and at least one row; a successful but
                    // empty reply falls to the error branch with whatever ErrorCode and
                    // ErrorMessage the envelope carried.
                    if (data.Result.Equals(HResultEnum.SUCCESS) && data.Data != null && data.Data.Count > 0)
                    {
                        SuccessLog(MethodInfo.GetCurrentMethod(), "Success");
                        retVal.Success = true;
                        // Only the first row's Name is returned even if several rows match.
                        retVal.StringValue = data.Data[0].Name;
                    }
                    else
                    {
                        return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), 
                            data.ErrorCode, data.ErrorMessage);
                    }

                    return retVal;
                }
                catch (Exception e)
                {
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", e.Message, e);
                }
            }
        }

        string GetRestUrl(HSecurityTypeEnum securityType, string addUrl)
        {
            // The Ope values read first act as defaults that the typed lookup below overwrites.
            var serverIp = ConfigurationManager.AppSettings["Server.Ope.IPAddress"];
            var serverPort = ConfigurationManager.AppSettings["Server.Ope.Port"];
            var serverType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                // Key names are built from Server.Type, so type Ope reads Server.Ope.IPAddress and
                // Server.Ope.Port.
                serverIp = ConfigurationManager.AppSettings[string.Format("Server.{0}.IPAddress", serverType)];
                serverPort = ConfigurationManager.AppSettings[string.Format("Server.{0}.Port", serverType)];
            }
            catch
            {
                serverIp = ConfigurationManager.AppSettings["Server.Ope.IPAddress"];
                serverPort = ConfigurationManager.AppSettings["Server.Ope.Port"];
            }

            var serverRest = string.Empty;
            // Only type Brk has its own REST path setting; every other type shares Server.Rest.
            if (serverType.Equals("Brk"))
            {
                serverRest = ConfigurationManager.AppSettings["Server.Brk.Rest"];
            }
            else
            {
                serverRest = ConfigurationManager.AppSettings["Server.Rest"];
            }
            var serverSecure = ConfigurationManager.AppSettings["Server.Secure"];
            
            var protocolType = string.Empty;
            // Exactly Y or y selects https; any other value, such as N, gives http.
            if (serverSecure.Equals("Y")
                || serverSecure.Equals("y"))
                protocolType = "https";
            else
                protocolType = "http";

            return string.Format("{0}://{1}:{2}/{3}/{4}", protocolType, serverIp, serverPort, serverRest, addUrl);
        }

        /// <summary>
        /// Joins pairs as key=value separated by ampersands in dictionary enumeration order, with
        /// no encoding; for example a→1 and b→2 give a=1&amp;b=2, and an empty dictionary gives an
        /// empty string.
        /// </summary>
        string GetParameterString(Dictionary<string,string> parameters)
        {
            string retVal = string.Empty;
            if(parameters.Count > 0)
            {
                foreach(KeyValuePair<string,string> item in parameters)
                {
                    retVal += item.Key + "=" + item.Value + "&";
                }
                // Removes the single trailing ampersand the loop leaves after the last pair.
                retVal = retVal.Remove(retVal.LastIndexOf("&"), 1);
            }
            return retVal;
        }

        /// <summary>
        /// Resolves host, port and scheme the same way as GetRestUrl, but takes the path from
        /// Server.File, or Server.Brk.File when Server.Type is Brk.
        /// </summary>
        string GetFileUrl(HSecurityTypeEnum securityType, string addUrl = null)
        {
            var serverIp = ConfigurationManager.AppSettings["Server.Ope.IPAddress"];
            var serverPort = ConfigurationManager.AppSettings["Server.Ope.Port"];
            var serverType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                serverIp = ConfigurationManager.AppSettings[string.Format("Server.{0}.IPAddress", serverType)];
                serverPort = ConfigurationManager.AppSettings[string.Format("Server.{0}.Port", serverType)];
            }
            catch
            {
                serverIp = ConfigurationManager.AppSettings["Server.Ope.IPAddress"];
                serverPort = ConfigurationManager.AppSettings["Server.Ope.Port"];
            }

            var serverRest = string.Empty;
            if (serverType.Equals("Brk"))
            {
                serverRest = ConfigurationManager.AppSettings["Server.Brk.File"];
            }
            else
            {
                serverRest = ConfigurationManager.AppSettings["Server.File"];
            }
            var serverSecure = ConfigurationManager.AppSettings["Server.Secure"];

            var protocolType = string.Empty;
            if (serverSecure.Equals("Y")
                || serverSecure.Equals("y"))
                protocolType = "https";
            else
                protocolType = "http";

            // With no addUrl the URL ends at the file path, with no trailing slash.
            if(addUrl == null)
            {
                return string.Format("{0}://{1}:{2}/{3}", protocolType, serverIp, serverPort, serverRest);
            }
            return string.Format("{0}://{1}:{2}/{3}/{4}", protocolType, serverIp, serverPort, serverRest, addUrl);
        }

        /// <summary>
        /// Asks the back end how many records exist for the given ssn and date and returns that
        /// count in IntValue.
        /// </summary>
        public HResp HCntDupByDateAndSSN(string yadmId, DateTime dd, string ssn)
        {
            using (var http = new HttpUtil())
            {
                var retVal = new HResp();

                _logUtil.SaveErrorLog(string.Format("{0}", "CountDutByDateAndSSN validation start"), logger, "DEBUG");
                // Validates the institution id, the date and the ssn before any request is built.
                var results = ValidateUtil.HCntDupByDateAndSSNValidation(yadmId, dd, ssn);
                if (results.Count > 0)
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(results.ToArray()), null, valResults: results);
                    
                try
                {
                    http.SecurityType = HSecurityTypeEnum.NonTLS;
                    // This call is a POST with no query string; its parameters travel in the JSON
                    // body built below.
                    http.Url = GetRestUrl(http.SecurityType, "referral/search/count/patient");

                    if (_useToken)
                    {
                        var respHeader = _tokenUtil.SetRequestHeader(http, yadmId, _applicationId, ref PublicTokenService._publicToken);
                        if (!respHeader.Success)
                            return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), respHeader.ErrorCode, respHeader.ErrorMessage);
                    }

                    var date = dd.ToString("yyyyMMdd");
                    // The body sends the ssn as jno and the date as wrtYms in eight-digit yyyyMMdd
                    // form.
                    var body = JsonConvert.SerializeObject(new { jno = ssn, wrtYms = date });
                    _logUtil.SaveErrorLog(string.Format("{0} [{1}]", "CountDutByDateAndSSN Request start", dd.ToString()), logger, "DEBUG");
                    var data = JsonUtil.DeserializeJS<Response<string>>(http.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, body));
                    if (data.Result.Equals(HResultEnum.SUCCESS))
                    {
                        SuccessLog(MethodInfo.GetCurrentMethod(), "Success");
                        retVal.Success = true;
                        // The first Data element is parsed as an integer, so a reply of 5 gives
                        // IntValue 5; empty Data or non-numeric text throws and is returned as
                        // Unknown_Error.
                        retVal.IntValue = Convert.ToInt32(data.Data[0].ToString());
                    }
                    else
                    {
                        return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), data.ErrorCode, data.ErrorMessage);
                    }
                    _logUtil.SaveErrorLog("CountDutByDateAndSSN Request end", logger, "DEBUG");
                    return retVal;
                }
                catch (Exception e)
                {
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", e.Message, e);
                }
            }
        }

        /// <summary>
        /// Checks whether the referral number reqSdbkNo is already in use; Success reports only
        /// that the check ran, while BoolValue true means the number is free.
        /// </summary>
        private HResp CountDupByReferralID(string yadmId, string reqSdbkNo)
        {
            var retVal = new HResp();
            using (var http = new HttpUtil())
            {
                _logUtil.SaveErrorLog("CountDupByReferralID start", logger, "DEBUG");
                http.SecurityType = HSecurityTypeEnum.NonTLS;

                // The token step and URL building sit outside the try, so an exception there
                // reaches the caller instead of becoming Unknown_Error.
                if (_useToken)
                {
                    var respHeader = _tokenUtil.SetRequestHeader(http, yadmId, _applicationId, ref PublicTokenService._publicToken);
                    if (!respHeader.Success)
                        return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), respHeader.ErrorCode, respHeader.ErrorMessage);
                }                

                // reqSdbkNo is appended as the final path segment after referral/search/count.
                http.Url = string.Format("{0}/{1}"
                    , GetRestUrl(http.SecurityType, "referral/search/count")
                    , reqSdbkNo);
                _logUtil.SaveErrorLog("url : " + http.Url, logger, "DEBUG");
                try
                {
                    // The raw response text, not a JSON envelope, is read directly as the count.
                    var data = http.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText);

                    // An empty or null reply returns Fhir_Server_Error with a message saying the
                    // duplicate check of the referral or return number failed.
                    if(string.IsNullOrEmpty(data))
                    {
                        return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Fhir_Server_Error", "의뢰 / 회송번호 중복체크 오류");
                    }
                    else
                    {
                        // A reply of 3 gives Success true, BoolValue false, StringValue 3 and
                        // ErrorCode Validate_Error, so callers must test BoolValue; a reply of 0
                        // gives BoolValue true, and non-numeric text throws and becomes
                        // Unknown_Error.
                        if (Convert.ToInt32(data) > 0)
                        {
                            retVal.Success = true;
                            retVal.BoolValue = false;
                            retVal.StringValue = data;
                            retVal.ErrorCode = "Validate_Error";
                            retVal.ErrorMessage = "의뢰/회송 번호 중복";
                        }
                        else
                        {
                            SuccessLog(MethodInfo.GetCurrentMethod(), "Success");
                            retVal.Success = true;
                            retVal.BoolValue = true;
                            retVal.StringValue = data;
                        }
                    }

                    _logUtil.SaveErrorLog("CountDupByReferralID end", logger, "DEBUG");
                    return retVal;
                }
                
                catch (Exception e)
                {
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", e.Message, e);
                }
            }
        }

        /// <summary>
        /// 인증번호 조회
        /// </summary>
        private HResp GetPatientReferenceBySsn(string yadmId, string ssn, HInsuredTpEnum insuredTp = HInsuredTpEnum.NHIS)
        {
            // Posts the ssn and insured type to rv/patient/insured and returns the first Data
            // element as a string in StringValue; insuredTp defaults to NHIS.
            using (var http = new HttpUtil())
            {
                var retVal = new HResp();
                _logUtil.SaveErrorLog("GetPatientReferenceBySsn validation start", logger, "DEBUG");
                // Validation covers only ssn and insuredTp; yadmId is used only for the token
                // header.
                var results = ValidateUtil.GetPatientReferenceBySsn(ssn, insuredTp);
                if (results.Count > 0)
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(results.ToArray()), null, valResults: results);

                try
                {
                    _logUtil.SaveErrorLog("GetPatientReferenceBySsn start", logger, "DEBUG");
                    http.SecurityType = HSecurityTypeEnum.NonTLS;
                    if (_useToken)
                    {
                        var respHeader = _tokenUtil.SetRequestHeader(http, yadmId, _applicationId, ref PublicTokenService._publicToken);
                        if (!respHeader.Success)
                            return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), respHeader.ErrorCode, respHeader.ErrorMessage);
                    }

                    http.Url = GetRestUrl(http.SecurityType, "rv/patient/insured");

                    // insuredTp is sent as its ToStringValue string rather than its enum name or
                    // number.
                    var body = JsonConvert.SerializeObject(new { ssn = ssn, insuredTp = insuredTp.ToStringValue() });
                    var data = JsonUtil.DeserializeJS<Response<string>>(http.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, body));
                    if (data.Result.Equals(HResultEnum.SUCCESS))
                    {
                        SuccessLog(MethodInfo.GetCurrentMethod(), "Success");
                        retVal.Success = true;
                        // An empty Data list makes this index throw, which the catch returns as
                        // Unknown_Error.
                        retVal.StringValue = data.Data[0].ToString();
                    }
                    else
                    {
                        return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), data.ErrorCode, data.ErrorMessage);
                    }
                    _logUtil.SaveErrorLog("GetPatientReferenceBySsn end", logger, "DEBUG");
                    return retVal;
                }
                catch (Exception e)
                {
                    return ResponseError(retVal, HErrorType.Error, MethodInfo.GetCurrentMethod(), "Unknown_Error", e.Message, e);
                }
            }
        }
        #endregion
    }
}
