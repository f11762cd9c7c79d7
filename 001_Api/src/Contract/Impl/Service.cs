/*
 * Exposes the referral and return-referral lookups as a WCF service that runs as a single shared
 * instance, so every client call uses the same fields and, with WCF's default concurrency, calls
 * are handled one at a time. Each public lookup follows the same path: validate the arguments with
 * ValidateUtil, optionally attach a token header through TokenUtil, build a query from a
 * dictionary, send a GET to a REST address from GetRestUrl, and turn the JSON Response<T> into an
 * H* response object. The static PublicTokenService._publicToken is shared by all calls and handed
 * to TokenUtil by reference, so one call may replace the token the next one sees. Validation
 * failures, server-reported failures and exceptions all leave through ResponseError.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;

namespace Elmetro.Di.Api.Contract.Impl
{
    /// <summary>
    /// 의뢰회송 API Services Class
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public partial class Service : IService, IDisposable
    {
        
        /// <summary>
        /// Set once in the constructor by resolving a namespace-qualified type name; renaming this
        /// class or its namespace makes Type.GetType return null here without any compile error.
        /// </summary>
        private Type _serviceType;
        /// <summary>
        /// Public and static, so one value is shared by every instance and every caller in the
        /// process, not per request.
        /// </summary>
        public static string _yadmidSignedDatapath;

        /// <summary>
        /// Token Util
        /// </summary>
        private TokenUtil _tokenUtil;

        /// <summary>
        /// Token 사용여부
        /// </summary>
        private bool _useToken = false;
        /// <summary>
        /// The Win32 WM_COPYDATA message id, which goes with the SendMessage import below, whose
        /// last parameter is passed by reference.
        /// </summary>
        public const int WM_COPYDATA = 0x4A;

        /// <summary>
        /// 공단 전송파일 genuineci 라이브러리 함수 선언
        /// </summary>
        /// <returns></returns>
        [DllImport("AxELMETRO_C_Module.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr C_InitPwd(); //인증서 비밀번호 설정

        /// <summary>
        /// Native entry point bound by name with the Cdecl convention; the exported symbol and
        /// calling convention must match the library exactly or the call fails at run time.
        /// </summary>
        [DllImport("KAccessCSAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int fnLogOut(); //인증서 로그아웃

        /// <summary>
        /// Win32 lookup of a top-level window by class name and/or title; it returns IntPtr.Zero
        /// when no window matches, so callers must check the handle before sending to it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string IpClassName, string IpWindowName);

        /// <summary>
        /// Synchronous Win32 send: it blocks until the target window's procedure returns, and the
        /// struct is passed by ref so the receiver gets a pointer to it for the duration of the
        /// call.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint wMsg, IntPtr wParam, ref CDS IParam);

        /// <summary>
        /// Returns a message id that is unique system-wide for the given string; every process
        /// registering the same string gets the same id.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint RegisterWindowMessage(string IpString);

        /// <summary>
        /// Default only until the constructor overwrites it with the Server.ApplicationId setting;
        /// if that key is absent, AppSettings yields null and this field becomes null.
        /// </summary>
        private string _applicationId = "IE";

        /// <summary>
        /// 생성자
        /// </summary>
        public Service()
        {
            // Type.GetType with a name that has no assembly part searches only the calling
            // assembly and mscorlib.
            this._serviceType = Type.GetType("Elmetro.Di.Api.Contract.Impl.Service");

            // The token service address is always built for the non-TLS scheme, matching the
            // scheme every request method below uses.
            HSecurityTypeEnum securityType = HSecurityTypeEnum.NonTLS;

            string url = string.Format("{0}", GetRestUrl(securityType, "auth"));

            // TokenUtil is bound to the auth address at construction, so a change to that address
            // takes effect only when the service instance is recreated.
            this._tokenUtil = new TokenUtil(url);

            this._applicationId = ConfigurationManager.AppSettings["Server.ApplicationId"];


            // The Server.UseToken key must be present, since ToUpper is called on its value; "Y"
            // or "y" turns token headers on, and any other value leaves them off.
            if (ConfigurationManager.AppSettings["Server.UseToken"].ToUpper().Equals("Y"))
            {
                this._useToken = true;
            }
        }


        /// <summary>
        /// DI API 서버체크 
        /// </summary>
        public bool HTest()
        {
            // Returns true without contacting the REST server, so it only shows that this WCF host
            // answers.
            return true;
        }

        /// <summary>
        /// DI API 서버접속 테스트 
        /// </summary>
        public HResp HServiceTest(string yadmId)
        {
            // Declared to return HResp but builds an HRespYadm, which the return type accepts, so
            // callers see only the base fields.
            HRespYadm returnValue = new HRespYadm();

            try
            {
                // PARAMETER VALIDATION
                List<ValidationResult> valitdationResult = ValidateUtil.HServiceTestValidation(yadmId);
                // Any validation message stops the call before logging or network use, and the
                // full result list is passed on with the combined message.
                if (valitdationResult.Count > 0)
                {
                    // RESULT CODE RETURN
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valitdationResult.ToArray()), null, valitdationResult);
                }

                // Goes through SaveErrorLog with a "DEBUG" tag; the level is chosen by that
                // string, not by the method name.
                _logUtil.SaveErrorLog("Service Test", logger, "DEBUG");

                HttpUtil restUtil = new HttpUtil();

                restUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                // With tokens off, the request goes out with no auth header and the shared token
                // is neither read nor refreshed.
                if (this._useToken)
                {
                    // The shared static token is passed by ref so SetRequestHeader can store a
                    // newly issued token for every later call; a failed result is returned to the
                    // client with its own code and message unchanged.
                    HResp validation = this._tokenUtil.SetRequestHeader(restUtil, yadmId, this._applicationId, ref PublicTokenService._publicToken);

                    if (!validation.Success)
                    {
                        return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), validation.ErrorCode, validation.ErrorMessage, null, null);
                    }
                }

                string url = GetRestUrl(restUtil.SecurityType, "referral/test");

                restUtil.Url = url;


                // Success requires the plain-text body to equal "test" exactly; string.Equals is
                // ordinal and case-sensitive, so "Test" or "test\n" is reported as a failed
                // connection.
                if (restUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false).Equals("test"))
                {
                    _logUtil.SaveErrorLog("result Server Connect Test Success", logger, "INFO");
                    returnValue.Success = true;
                }

                else
                {
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", "result Server Connect Test False", null, null);
                }
            }
            catch (Exception ex)
            {
                // Network errors, timeouts and any other exception become Unknown_Error, with the
                // exception object handed to ResponseError alongside its message.
                return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }

            return returnValue;
        }
        /// <summary>
        /// 의뢰 수신요양기관 조회 (HSrchReqRcvYadmList) 오버라이딩
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="rcvYadmNm"></param>
        /// <returns></returns>
        public HRespYadm HSrchReqRcvYadmList(string yadmId, string rcvYadmNm)
        {


            // Only HHospital and the success flag are filled on the success path.
            HRespYadm returnValue = new HRespYadm();
            try
            {
                // PARAMETER VALIDATION
                List<ValidationResult> valitdationResult = ValidateUtil.HSrchReqRcvYadmListValidation(yadmId, rcvYadmNm);
                if (valitdationResult.Count > 0)
                {
                    // RESULT CODE RETURN
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valitdationResult.ToArray()), null, valitdationResult);
                }

                _logUtil.SaveErrorLog("의뢰 수신요양기관 조회 (HSrchReqRcvYadmList)", logger, "DEBUG");
                // Dictionary.Add throws on a repeated key, so each query key is added at most once
                // here.
                Dictionary<string, string> requestData = new Dictionary<string, string>();
                // The collaboration type is always sent as the Request value of HReqSdbkTpEnum,
                // whatever the caller passes.
                requestData.Add("clbtDiagTpCd", HReqSdbkTpEnum.Request.ToStringValue());
                // 의뢰기관조회
                if (!string.IsNullOrEmpty(yadmId))
                {
                    // Null or empty ids are left out of the query rather than sent as empty
                    // values.
                    requestData.Add("ykiho", yadmId); //의뢰 or 회송 기관암호화 요양기관번호 조회시 필수
                }
                if (!string.IsNullOrEmpty(rcvYadmNm))
                {                    
                    requestData.Add("yadmNm", rcvYadmNm); //의뢰 or 회송 요양기관명 조회시 입력
                }
                // This overload always sends the None insured type; the other overload lets the
                // caller choose it.
                requestData.Add("insuredTp", HInsuredTpEnum.None.ToStringValue());

                HttpUtil restUtil = new HttpUtil();

                restUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                // The query string is built before the token step, which is safe because the token
                // goes into the request headers, not into this dictionary.
                string parameter = GetParameterString(requestData);

                if (this._useToken)
                {
                    HResp validation = this._tokenUtil.SetRequestHeader(restUtil, yadmId, this._applicationId, ref PublicTokenService._publicToken);

                    if (!validation.Success)
                    {
                        return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), validation.ErrorCode, validation.ErrorMessage, null, null);
                    }
                }

                #region 상급종합병원 선정 결과물(OPE 운영서버에 존재하지 않습니다.)
                // 상급종합병원 동적 클릭으로 결과지 생성 시
                // Ope 서버에는 상급종합병원 리스트가 없으므로 Local 일떄만 아래 소스를 실행하도록 구현해달라.
                // - 공단보완사항 27번

                string serverType = ConfigurationManager.AppSettings["Server.Type"];
                // Runs after the token step, so it sees a token SetRequestHeader may just have
                // replaced; with tokens off it sees whatever token an earlier call left. The null
                // checks come first so the short-circuit keeps EamUgrpCode.Equals from running on
                // null. When the group code matches and the server type is not "Ope", a fixed
                // one-hospital list is returned and the REST endpoint is never called.
                if (PublicTokenService._publicToken != null && PublicTokenService._publicToken.EamUgrpCode != null && PublicTokenService._publicToken.EamUgrpCode.Equals("UGRP000004") && !serverType.Equals("Ope"))
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");
                    returnValue.Success = true;
                    // Builds exactly one HYadm record, so callers on this path always get a
                    // one-element array.
                    HYadm[] hosList = new HYadm[1];
                    HYadm hos = new HYadm();
                    hos.Code = "55555555";
                    hos.Name = "예시상급종합병원";
                    hos.State = "예시도";
                    hos.City = "예시시";
                    hos.Telecom = "000-0000-0000";
                    hos.Address = "예시도 예시시 예시로 1";

                    hosList[0] = hos;

                    returnValue.HHospital = hosList;

                    return returnValue;
                }
                #endregion 상급종합병원 선정 결과물(OPE 운영서버에 존재하지 않습니다.)

                // The parameter string is appended after a literal "?", so it must not carry its
                // own leading "?".
                string url = string.Format("{0}?{1}", GetRestUrl(restUtil.SecurityType, "rv/searchReqYadmPaging"), parameter);

                restUtil.Url = url;

                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                // The whole body is deserialized as Response<HYadm>; a non-JSON body throws and
                // ends in the Unknown_Error branch.
                Model.Common.Response<HYadm> result = JsonUtil.DeserializeJS<Model.Common.Response<HYadm>>(restUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false));

                if (result.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");
                    returnValue.Success = true;
                    // ToArray throws when Data is null, so a success reply without data also ends
                    // in the Unknown_Error branch.
                    returnValue.HHospital = result.Data.ToArray();
                }

                else
                {
                    // Server-side failures are relayed with the server's own error code and
                    // message, without an exception.
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), result.ErrorCode, result.ErrorMessage, null, null);
                }
            }
            catch (Exception ex)
            {
                return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }
            return returnValue;
        }

        /// <summary>
        /// 의뢰 수신요양기관 조회 (HSrchReqRcvYadmList) Overloading
        /// 상급종합병원 조회 조건 : 신청기관 암호화 요양기관번호(yadmId)
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="inqYkiho"></param>
        /// <param name="inqYadmNm"></param>
        /// <param name="smePlcYn"></param>
        /// <param name="rcvYadmTp"></param>
        /// <param name="insuredTp"></param>
        /// <param name="curPageNo"></param>
        /// <returns></returns>
        public HRespYadm HSrchReqRcvYadmList(string yadmId, string inqYkiho, string inqYadmNm, string smePlcYn, HRcvYadmTpEnum rcvYadmTp, HInsuredTpEnum insuredTp, string curPageNo)
        {
            // Same endpoint and same fixed-result shortcut as the two-argument overload, but with
            // paging and more search filters.
            HRespYadm returnValue = new HRespYadm();
            try
            {
                // PARAMETER VALIDATION
                List<ValidationResult> valitdationResult = ValidateUtil.HSrchReqRcvYadmListValidation(yadmId, insuredTp, curPageNo);
                if (valitdationResult.Count > 0)
                {
                    // RESULT CODE RETURN
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valitdationResult.ToArray()), null, valitdationResult);
                }

                _logUtil.SaveErrorLog("의뢰 수신요양기관 조회 (HSrchReqRcvYadmList)", logger, "DEBUG");
                Dictionary<string, string> requestData = new Dictionary<string, string>();
                // As in the other overload, the collaboration type is always the Request value.
                requestData.Add("clbtDiagTpCd", HReqSdbkTpEnum.Request.ToStringValue());

                #region 검색
                // 의뢰기관조회
                if (!string.IsNullOrEmpty(yadmId))
                {
                    requestData.Add("ykiho", yadmId); //의뢰 or 회송 기관암호화 요양기관번호 조회시 필수
                }
                if (!string.IsNullOrEmpty(inqYkiho))
                {
                    // inqYkiho is sent under its own key, separate from ykiho, which carries the
                    // caller's id.
                    requestData.Add("inqYkiho",inqYkiho); //요양기관번호 (조회시 입력)
                }

                if (!string.IsNullOrEmpty(inqYadmNm))
                {
                    // The name filter goes out as "inqYadmNm" here, while the two-argument
                    // overload sends the name as "yadmNm".
                    requestData.Add("inqYadmNm", inqYadmNm); //의뢰 or 회송 요양기관명 조회시 입력
                }

                if (!string.IsNullOrEmpty(smePlcYn))
                {
                    
                    // Passed through as given; this code does not limit the value to Y or N.
                    requestData.Add("smePlcYn", smePlcYn); //중소병원여부 조회조건(Y/N)
                }

                // Both enum filters are always sent, even at their default values, because they
                // are added without an emptiness check.
                requestData.Add("rcvYadmTp", rcvYadmTp.ToStringValue());//수신요양기관유형코드

                requestData.Add("insuredTp", insuredTp.ToStringValue());

                if (!string.IsNullOrEmpty(curPageNo))
                {
                    // Left out when empty; the page number is sent as the caller's raw string.
                    requestData.Add("curPageNo", curPageNo); ; //조회페이지 수(없을경우 1)
                }

                // Page size is fixed at 50 per request; callers cannot change it through this
                // method.
                requestData.Add("recordCountPerPage", "50");

                #endregion 검색


                #region send
                HttpUtil restUtil = new HttpUtil();

                restUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                string parameter = GetParameterString(requestData);

                if (this._useToken)
                {
                    // Same shared-token handling as the other lookups: a refreshed token is
                    // written back to the static field for every later call.
                    HResp validation = this._tokenUtil.SetRequestHeader(restUtil, yadmId, this._applicationId, ref PublicTokenService._publicToken);

                    if (!validation.Success)
                    {
                        return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), validation.ErrorCode, validation.ErrorMessage, null, null);
                    }
                }

                #region 상급종합병원 선정 결과물(OPE 운영서버에 존재하지 않습니다.)
                // 상급종합병원 동적 클릭으로 결과지 생성 시
                // Ope 서버에는 상급종합병원 리스트가 없으므로 Local 일떄만 아래 소스를 실행하도록 구현해달라.
                // - 공단보완사항 27번

                string serverType = ConfigurationManager.AppSettings["Server.Type"];
                // Same four-part check as the other overload, so both overloads return the
                // identical fixed record under the same conditions.
                if (PublicTokenService._publicToken != null && PublicTokenService._publicToken.EamUgrpCode != null && PublicTokenService._publicToken.EamUgrpCode.Equals("UGRP000004") && !serverType.Equals("Ope"))
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");
                    returnValue.Success = true;
                    HYadm[] hosList = new HYadm[1];
                    HYadm hos = new HYadm();
                    hos.Code = "55555555";
                    hos.Name = "예시상급종합병원";
                    hos.State = "예시도";
                    hos.City = "예시시";
                    hos.Telecom = "000-0000-0000";
                    hos.Address = "예시도 예시시 예시로 1";

                    hosList[0] = hos;

                    returnValue.HHospital = hosList;

                    return returnValue;
                }
                #endregion 상급종합병원 선정 결과물(OPE 운영서버에 존재하지 않습니다.)

                // Same address as the two-argument overload; only the query keys differ.
                string url = string.Format("{0}?{1}", GetRestUrl(restUtil.SecurityType, "rv/searchReqYadmPaging"), parameter);

                restUtil.Url = url;

                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                // The request and deserialization are the same as in the first overload, so the
                // same failure paths apply.
                Model.Common.Response<HYadm> result = JsonUtil.DeserializeJS<Model.Common.Response<HYadm>>(restUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false));
                #endregion send

                if (result.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), "Success");
                    returnValue.Success = true;
                    // HHospital holds only the page the server returned, at most what
                    // recordCountPerPage asked for if the server honors it.
                    returnValue.HHospital = result.Data.ToArray();
                }
                else
                {
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), result.ErrorCode, result.ErrorMessage, null, null);
                }
            }
            catch (Exception ex)
            {
                return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }
            return returnValue;
        }

        /// <summary>
        /// 회송 수신요양기관 상세조회 : 시/도, 진료과목록, 보유장비목록
        /// </summary>
        /// <param name="yadmId"></param>
        /// <returns></returns>
        public HRespSdbkYadmInfo HSrchSdbkYadmInfoList(string yadmId)
        {
             // On success only SearchParams is set.
             HRespSdbkYadmInfo returnValue = new HRespSdbkYadmInfo();
            try
            {
                // PARAMETER VALIDATION
                List<ValidationResult> valitdationResult = ValidateUtil.HSrchSdbkYadmInfoListValidation(yadmId);
                // yadmId is used only for validation and the token header; it is not sent as a
                // query parameter.
                if (valitdationResult.Count > 0)
                {
                    // RESULT CODE RETURN
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valitdationResult.ToArray()), null, valitdationResult);
                }

                _logUtil.SaveErrorLog("회송 수신요양기관 상세조회 : 시/도, 진료과목록, 보유장비목록 (searchHospitalParam())", logger, "DEBUG");

                HttpUtil restUtil = new HttpUtil();

                restUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                if (this._useToken)
                {
                    HResp validation = this._tokenUtil.SetRequestHeader(restUtil, yadmId, this._applicationId, ref PublicTokenService._publicToken);

                    if (!validation.Success)
                    {
                        return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), validation.ErrorCode, validation.ErrorMessage, null, null);
                    }
                }

                // No query string is attached; this endpoint is called with the bare address.
                string url = string.Format("{0}", GetRestUrl(restUtil.SecurityType, "rv/searchParam"));

                restUtil.Url = url;

                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                // Data is read as a collection of HSdbkYadmInfo even though only one entry is kept
                // below.
                Model.Common.Response<HSdbkYadmInfo> result = JsonUtil.DeserializeJS<Model.Common.Response<HSdbkYadmInfo>>(restUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false));

                if (result.Result.Equals(HResultEnum.SUCCESS))
                {
                    // The logged count is the number of entries the server sent, which can differ
                    // from the single entry kept.
                    SuccessLog(MethodBase.GetCurrentMethod(), string.Format("Success Count : {0}", result.Data.Count().ToString()));
                    returnValue.Success = true;
                    // FirstOrDefault keeps only the first entry; an empty list leaves SearchParams
                    // null while Success is still true.
                    returnValue.SearchParams = result.Data.FirstOrDefault();
                }

                else
                {
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), result.ErrorCode, result.ErrorMessage, null, null);
                }
            }
            catch (Exception ex)
            {
                return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }
            return returnValue;
        }

        /// <summary>
        /// 회송 수신요양기관 주소 시군구 조회 : 수신요양기관 상세조회가 선행되어야 함
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="sidoCd"></param>
        /// <returns></returns>
        public HRespSdbkYadmAddrCity HSrchSdbkYadmAddrCityList(string yadmId, string sidoCd)
        {
            // On success only City is set, with one entry per returned item.
            HRespSdbkYadmAddrCity returnValue = new HRespSdbkYadmAddrCity();
            try
            {
                // PARAMETER VALIDATION
                List<ValidationResult> valitdationResult = ValidateUtil.HSrchSdbkYadmAddrCityListValidation(yadmId, sidoCd);
                if (valitdationResult.Count > 0)
                {
                    // RESULT CODE RETURN
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valitdationResult.ToArray()), null, valitdationResult);
                }

                Dictionary<string, string> requestData = new Dictionary<string, string>();
                // sidoCd is sent as given, including null or empty if validation lets it through.
                requestData.Add("sidoCd", sidoCd);


                HttpUtil restUtil = new HttpUtil();

                restUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                // The token step comes before the query is built here, unlike the referral
                // lookups; the order does not matter because the header and the query are
                // independent.
                if (this._useToken)
                {
                    HResp validation = this._tokenUtil.SetRequestHeader(restUtil, yadmId, this._applicationId, ref PublicTokenService._publicToken);

                    if (!validation.Success)
                    {
                        return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), validation.ErrorCode, validation.ErrorMessage, null, null);
                    }
                }

                string parameter = GetParameterString(requestData);

                // Nothing in this method checks that the detail lookup ran first; the order in the
                // summary is up to the caller.
                string url = string.Format("{0}?{1}", GetRestUrl(restUtil.SecurityType, "rv/searchParamSgguCd"), parameter);

                restUtil.Url = url;

                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                Model.Common.Response<HSdbkYadmAddrCity> result = JsonUtil.DeserializeJS<Model.Common.Response<HSdbkYadmAddrCity>>(restUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false));

                if (result.Result.Equals(HResultEnum.SUCCESS))
                {
                    // Count() walks the data once for the log, then ToArray copies it again into
                    // the response.
                    SuccessLog(MethodBase.GetCurrentMethod(), string.Format("Success Count : {0}", result.Data.Count().ToString()));
                    returnValue.Success = true;
                    returnValue.City = result.Data.ToArray();
                }
                else
                {
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), result.ErrorCode, result.ErrorMessage, null, null);
                }
            }
            catch (Exception ex)
            {
                return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }

            return returnValue;
        }

        /// <summary>
        /// 회송 수신요양기관 주소 상세(읍면동/도로명) 조회 : 시군구 조회가 선행되어야 함
        /// </summary>
        /// <param name="yadmId"></param>
        /// <param name="cityNm"></param>
        /// <returns></returns>
        public HRespSdbkYadmAddrDtl HSrchSdbkYadmAddrDtlList(string yadmId, string cityNm)
        {
            // On success only DetailAddress is set.
            HRespSdbkYadmAddrDtl returnValue = new HRespSdbkYadmAddrDtl();
            try
            {
                // PARAMETER VALIDATION
                List<ValidationResult> valitdationResult = ValidateUtil.HSrchSdbkYadmAddrDtlListValidation(yadmId, cityNm);
                if (valitdationResult.Count > 0)
                {
                    // RESULT CODE RETURN
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Validate_Error", ValidateUtil.GetMessage(valitdationResult.ToArray()), null, valitdationResult);
                }

                Dictionary<string, string> requestData = new Dictionary<string, string>();
                // The caller's cityNm is sent under the server key "sgguNm", so the parameter name
                // and the wire name differ.
                requestData.Add("sgguNm", cityNm);

                HttpUtil restUtil = new HttpUtil();

                restUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                if (this._useToken)
                {
                    HResp validation = this._tokenUtil.SetRequestHeader(restUtil, yadmId, this._applicationId, ref PublicTokenService._publicToken);

                    if (!validation.Success)
                    {
                        return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), validation.ErrorCode, validation.ErrorMessage, null, null);
                    }
                }

                string parameter = GetParameterString(requestData);

                // As with the city lookup, nothing here checks that the city lookup ran first.
                string url = string.Format("{0}?{1}", GetRestUrl(restUtil.SecurityType, "rv/searchParamEmdongRo"), parameter);

                restUtil.Url = url;

                _logUtil.SaveErrorLog("url = " + url, logger, "DEBUG");

                Model.Common.Response<HSdbkYadmAddrDtl> result = JsonUtil.DeserializeJS<Model.Common.Response<HSdbkYadmAddrDtl>>(restUtil.Request(HHttpRequestMethodEnum.GET, HContentTypeEnum.PlainText, null, false));

                if (result.Result.Equals(HResultEnum.SUCCESS))
                {
                    SuccessLog(MethodBase.GetCurrentMethod(), string.Format("Success Count : {0}", result.Data.Count().ToString()));
                    returnValue.Success = true;
                    // An empty Data list gives an empty array with Success true, not an error.
                    returnValue.DetailAddress = result.Data.ToArray();
                }
                else
                {
                    return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), result.ErrorCode, result.ErrorMessage, null, null);
                }
            }
            catch (Exception ex)
            {
                return this.ResponseError(returnValue, HErrorType.Error, MethodBase.GetCurrentMethod(), "Unknown_Error", ex.Message, ex, null);
            }

            // Reached only when the server reported success; every failure path has already
            // returned through ResponseError.
            return returnValue;
        }
    }
}
