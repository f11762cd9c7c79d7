/*
 * Exposes a single-instance WCF service that forwards chuna record requests to a REST backend and
 * returns the backend's reply text unchanged. Every public operation follows the same sequence: it
 * creates its own HttpUtil, optionally attaches a user token through SetUserToken, builds the
 * endpoint with GetRestUrl, posts either a JSON body or an escaped query string, and logs the
 * request and the response. The config-driven fields are set once in the constructor and shared by
 * all calls. Failures never escape to the caller; they come back as serialized error objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Elmetro.Di.Api.Contract;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Configuration;
using System.Net;
using Elmetro.Di.Api.Util;
using Elmetro.Token;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Model.Common;
namespace Elmetro.Di.Api.Contract.Impl
{
    /// <summary>
    /// With InstanceContextMode.Single, one object serves every call, so the constructor runs once
    /// and the fields below are shared across concurrent requests; per-request state is kept in
    /// locals such as HttpUtil.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single), Guid("5AF5F8F4-2DB6-4D8D-91B0-79F94280B79B")]
    public class ChunaService : IChunaService
    {
        private Type _serviceType;
        private TokenUtil _tokenUtil;
        private bool _useToken = false;

        /// <summary>
        /// Cdecl must match the native export's calling convention, or the stack is left unbalanced
        /// after the call.
        /// </summary>
        [DllImport("AxELMETRO_C_Module.dll", EntryPoint = "C_InitPwd", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr C_InitPwd();

        [DllImport("KAccessCSAPI.dll", EntryPoint = "fnLogOut", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int fnLogOut();

        /// <summary>
        /// Replaced in the constructor by Server.ApplicationId, so this initializer only holds
        /// until construction; a missing key leaves the field null.
        /// </summary>
        private string _applicationId = "IE";

        /// <summary>
        /// Its GetStdVldData runs once in the constructor, before any catch block asks it for a
        /// message through SetMessage.
        /// </summary>
        private MessageUtil messageUtil = new MessageUtil();

        public ChunaService()
        {

            _serviceType = Type.GetType("Elmetro.Di.Api.Contract.Impl.ChunaService");
            // The token endpoint uses the same base address as the data calls, with "auth" as the
            // last path segment.
            string tokenApiUrl = string.Format("{0}", this.GetRestUrl("auth"));
            _tokenUtil = new TokenUtil(tokenApiUrl);
            _applicationId = ConfigurationManager.AppSettings["Server.ApplicationId"];

            // Server.UseToken must be present: ToUpper on a missing (null) setting throws, and the
            // single service instance is then never created. Only "y" or "Y" turns tokens on.
            if (ConfigurationManager.AppSettings["Server.UseToken"].ToUpper().Equals("Y"))
            {
                _useToken = true;
            }

            messageUtil.GetStdVldData();
        }

        /// <summary>
        /// 사용자 토큰 등록
        /// </summary>
        private bool SetUserToken(HttpUtil httpUtil, string ykiho, ref Elmetro.Di.Api.Model.Common.Response<DBNull> errResponse)
        {
            if (_useToken)
            {
                // The shared PublicTokenService._publicToken is passed by reference, so
                // SetRequestHeader can replace the token that every later call reuses.
                HResp hResponse = _tokenUtil.SetRequestHeader(httpUtil, ykiho, _applicationId, ref PublicTokenService._publicToken);

                // On failure, the backend error code and message are copied into errResponse so
                // the caller can serialize them; the request itself is never sent.
                if (!hResponse.Success)
                {
                    errResponse = new Model.Common.Response<DBNull>();
                    errResponse.Result = HResultEnum.FAILURE;
                    errResponse.ErrorCode = hResponse.ErrorCode;
                    errResponse.ErrorMessage = hResponse.ErrorMessage;

                    // Logged as "code : message" under the "Chuna" logger.
                    string msg = errResponse.ErrorCode + " : " + errResponse.ErrorMessage;
                    _logUtil.SaveErrorLog(msg, logger, "ERROR");

                    return false;
                }
            }
            // When tokens are off, this returns true without touching errResponse, which stays
            // null.
            return true;
        }

        private string GetRestUrl(string addUrl)
        {
            string protocol;
            string ip = "";
            string port = "";
            // Server.Type picks which ChunaServer.{type}.* keys are read. It must be set, because
            // type.Equals below would throw on null.
            string type = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                ip = ConfigurationManager.AppSettings[String.Format("ChunaServer.{0}.IPAddress", type)];
                port = ConfigurationManager.AppSettings[String.Format("ChunaServer.{0}.Port", type)];
            }
            catch
            {
                // The message names both keys that were being looked up, for example
                // ChunaServer.Brk.IPAddress and ChunaServer.Brk.Port.
                throw new InvalidOperationException("config 파일에서 " + String.Format("ChunaServer.{0}.IPAddress", type) + " 또는 " + String.Format("ChunaServer.{0}.Port", type) + " 에 해당하는 값을 찾을 수 없습니다.");
            }

            string svrName = String.Empty;
            // The comparison is case-sensitive: only "Brk" exactly uses the Brk-specific path
            // segment, and every other type falls back to ChunaServer.Rest.
            if (type.Equals("Brk"))
            {
                svrName = ConfigurationManager.AppSettings["ChunaServer.Brk.Rest"];
            }
            else
            {
                svrName = ConfigurationManager.AppSettings["ChunaServer.Rest"];
            }

            string isSecure = ConfigurationManager.AppSettings["Server.Secure"];
            // Only "Y" or "y" selects https. Any other value, including "yes", gives http, and a
            // missing setting throws on Equals.
            if (isSecure.Equals("Y") || isSecure.Equals("y"))
            {
                protocol = "https";
            }
            else
            {
                protocol = "http";
            }

            return String.Format("{0}://{1}:{2}/{3}/{4}", protocol, ip, port, svrName, addUrl);
        }

        /// <summary>
        /// Null becomes an empty value, so the parameter name is still sent. Otherwise the value is
        /// percent-encoded; for example "a b&amp;c" becomes "a%20b%26c", so an embedded '&amp;' or
        /// '=' cannot split the query.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value == null ? String.Empty : Uri.EscapeDataString(value);
        }

        /// <summary>
        /// Forwards the caller's JSON unchanged as the POST body; ykiho is used only to pick the
        /// token. The backend reply string is returned as is.
        /// </summary>
        public string createChunaData(string ykiho, string json)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                // Stays null unless SetUserToken fails and fills it in.
                Model.Common.Response<DBNull> errResponse = null;
                if (!this.SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(errResponse);
                }

                httpUtil.Url = GetRestUrl("createChunaData");

                // Despite the method name, this writes a DEBUG entry, and the full request JSON
                // goes into the log.
                _logUtil.SaveErrorLog("createChunaData(request): " + json, logger, "DEBUG");
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, json, false);
                _logUtil.SaveErrorLog("createChunaData(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                // This error shape (DocSingleResponse with Result false) differs from the
                // token-failure shape (Response with HResultEnum.FAILURE), so callers must handle
                // both.
                DocSingleResponse<DBNull> result = new DocSingleResponse<DBNull>();
                result.Result = false;
                result.ErrorCode = "error.chuna.save";
                _logUtil.SaveErrorLog(messageUtil.SetMessage(result.ErrorCode), logger, "ERROR");
                return Newtonsoft.Json.JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// Same flow as createChunaData, but posts to updateChunaData and reports
        /// "error.chuna.update" on failure.
        /// </summary>
        public string updateChunaData(string ykiho, string json)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                Model.Common.Response<DBNull> errResponse = null;
                if (!this.SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(errResponse);
                }

                httpUtil.Url = GetRestUrl("updateChunaData");

                _logUtil.SaveErrorLog("updateChunaData(request): " + json, logger, "DEBUG");
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, json, false);
                _logUtil.SaveErrorLog("updateChunaData(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> result = new DocSingleResponse<DBNull>();
                result.Result = false;
                result.ErrorCode = "error.chuna.update";
                _logUtil.SaveErrorLog(messageUtil.SetMessage(result.ErrorCode), logger, "ERROR");
                return Newtonsoft.Json.JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// Identifies the record by five key values sent as a query string instead of JSON.
        /// </summary>
        public string deleteChunaData(string ykiho, string patJno, string diagDd, string insupTpCd, string acdtRcvNo)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                Elmetro.Di.Api.Model.Common.Response<DBNull> errResponse = null;
                if (!this.SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(errResponse);
                }

                // Parameters are appended in a fixed order. For example, ykiho "A1" with patJno
                // null gives "ykiho=A1&patJno=&diagDd=..." because null is sent as an empty value.
                var query = new StringBuilder();
                query.AppendFormat("ykiho={0}", EscapeQueryValue(ykiho));
                query.AppendFormat("&patJno={0}", EscapeQueryValue(patJno));
                query.AppendFormat("&diagDd={0}", EscapeQueryValue(diagDd));
                query.AppendFormat("&insupTpCd={0}", EscapeQueryValue(insupTpCd));
                query.AppendFormat("&acdtRcvNo={0}", EscapeQueryValue(acdtRcvNo));

                // The same query string is both appended to the URL and sent again as the
                // plain-text POST body.
                httpUtil.Url = String.Format("{0}?{1}", GetRestUrl("deleteChunaData"), query.ToString());
                _logUtil.SaveErrorLog("deleteChunaData(request): " + query.ToString(), logger, "DEBUG");
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, query.ToString(), false);
                _logUtil.SaveErrorLog("deleteChunaData(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> result = new DocSingleResponse<DBNull>();
                result.Result = false;
                result.ErrorCode = "error.chuna.delete";
                _logUtil.SaveErrorLog(messageUtil.SetMessage(result.ErrorCode), logger, "ERROR");
                return Newtonsoft.Json.JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// Writes the caller's messages under the fixed "Chuna" logger at ERROR level, independent
        /// of any request.
        /// </summary>
        public void SaveErrorLog(List<string> lstErrMsg)
        {
            _logUtil.SaveErrorLog(lstErrMsg, "Chuna", "ERROR");
        }

        /// <summary>
        /// Looks up records by date and patient value, passing ykiho last.
        /// </summary>
        public string selectChunaData(string ykiho, string diagDd, string patHpin)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                Model.Common.Response<DBNull> errResponse = null;
                if (!this.SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(errResponse);
                }

                var query = new StringBuilder();
                // Every parameter here, including the first, is prefixed with '&', so the query
                // starts as "&diagDd=...".
                query.AppendFormat("&diagDd={0}", EscapeQueryValue(diagDd));
                query.AppendFormat("&patHpin={0}", EscapeQueryValue(patHpin));
                query.AppendFormat("&ykiho={0}", EscapeQueryValue(ykiho));

                httpUtil.Url = String.Format("{0}?{1}", GetRestUrl("selectChunaData"), query.ToString());
                _logUtil.SaveErrorLog("selectChunaData(request): " + query.ToString(), logger, "DEBUG");
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, query.ToString(), false);
                _logUtil.SaveErrorLog("selectChunaData(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> result = new DocSingleResponse<DBNull>();
                result.Result = false;
                // The failure code is shared with selectPatChunaCnt and selectYadmChunaList, so
                // the code alone does not show which lookup failed.
                result.ErrorCode = "error.chuna.select";
                _logUtil.SaveErrorLog(messageUtil.SetMessage(result.ErrorCode), logger, "ERROR");
                return Newtonsoft.Json.JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// Here patJno is the first parameter and ykiho the second, unlike deleteChunaData, which
        /// starts with ykiho.
        /// </summary>
        public string selectPatChunaCnt(string patJno, string ykiho, string diagYr, string insupTpCd, string acdtRcvNo)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                Model.Common.Response<DBNull> errResponse = null;
                if (!this.SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(errResponse);
                }

                var query = new StringBuilder();
                query.AppendFormat("patJno={0}", EscapeQueryValue(patJno));
                query.AppendFormat("&ykiho={0}", EscapeQueryValue(ykiho));
                query.AppendFormat("&diagYr={0}", EscapeQueryValue(diagYr));
                query.AppendFormat("&insupTpCd={0}", EscapeQueryValue(insupTpCd));
                query.AppendFormat("&acdtRcvNo={0}", EscapeQueryValue(acdtRcvNo));

                httpUtil.Url = String.Format("{0}?{1}", GetRestUrl("selectPatChunaCnt"), query.ToString());
                _logUtil.SaveErrorLog("selectPatChunaCnt(request): " + query.ToString(), logger, "DEBUG");
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, query.ToString(), false);
                _logUtil.SaveErrorLog("selectPatChunaCnt(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> result = new DocSingleResponse<DBNull>();
                result.Result = false;
                result.ErrorCode = "error.chuna.select";
                _logUtil.SaveErrorLog(messageUtil.SetMessage(result.ErrorCode), logger, "ERROR");
                return Newtonsoft.Json.JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// All twelve filters, including the paging values currentPage and recordCountPerPage, are
        /// passed through as strings without any range checks; the backend decides how empty values
        /// are treated.
        /// </summary>
        public string selectYadmChunaList(string ykiho, string patJno, string patNm, string diagYr, string patBth, string searchGubun, string insupTpCd, string acdtRcvNo, string diagDdFrom, string diagDdTo, string currentPage, string recordCountPerPage)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;

                Model.Common.Response<DBNull> errResponse = null;
                if (!this.SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(errResponse);
                }

                var query = new StringBuilder();
                query.AppendFormat("ykiho={0}", EscapeQueryValue(ykiho));
                query.AppendFormat("&patJno={0}", EscapeQueryValue(patJno));
                query.AppendFormat("&patNm={0}", EscapeQueryValue(patNm));
                query.AppendFormat("&diagYr={0}", EscapeQueryValue(diagYr));
                query.AppendFormat("&patBth={0}", EscapeQueryValue(patBth));
                query.AppendFormat("&searchGubun={0}", EscapeQueryValue(searchGubun));
                query.AppendFormat("&insupTpCd={0}", EscapeQueryValue(insupTpCd));
                query.AppendFormat("&acdtRcvNo={0}", EscapeQueryValue(acdtRcvNo));
                query.AppendFormat("&diagDdFrom={0}", EscapeQueryValue(diagDdFrom));
                query.AppendFormat("&diagDdTo={0}", EscapeQueryValue(diagDdTo));
                query.AppendFormat("&currentPage={0}", EscapeQueryValue(currentPage));
                query.AppendFormat("&recordCountPerPage={0}", EscapeQueryValue(recordCountPerPage));

                httpUtil.Url = String.Format("{0}?{1}", GetRestUrl("selectYadmChunaList"), query.ToString());
                // The patient name and birth value end up in the DEBUG log in their escaped form.
                _logUtil.SaveErrorLog("selectYadmChunaList(request): " + query.ToString(), logger, "DEBUG");
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, query.ToString(), false);
                _logUtil.SaveErrorLog("selectYadmChunaList(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> result = new DocSingleResponse<DBNull>();
                result.Result = false;
                result.ErrorCode = "error.chuna.select";
                _logUtil.SaveErrorLog(messageUtil.SetMessage(result.ErrorCode), logger, "ERROR");
                return Newtonsoft.Json.JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// GetSafeUninitializedObject creates a LogUtil without running any of its constructors, so
        /// its fields keep their default values. As a static field, it is ready before the instance
        /// constructor first runs.
        /// </summary>
        private static LogUtil _logUtil = FormatterServices.GetSafeUninitializedObject(typeof(LogUtil)) as LogUtil;
        /// <summary>
        /// Logger name passed to every SaveErrorLog call in this class.
        /// </summary>
        private static readonly string logger = "Chuna";
    }
}
