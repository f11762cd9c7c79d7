/*
 * Forwards a caller's JSON body by HTTP POST to a caller-given URL and returns the response text
 * with every backslash removed. When the Server.UseToken setting is Y, SetUserToken first asks
 * TokenUtil to put an authorization header on the request, keyed by ykiho and the application id.
 * If that fails, the failure is logged and returned as a serialized failure Response instead of
 * sending. The token lives in a static field passed by reference, so TokenUtil can read and
 * replace one token shared by all instances. The constructor reads all settings once and picks the
 * token issuer URL by server type.
 */
using Elmetro.Di.Api.Constant;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Util;
using Elmetro.Token;
using Elmetro.Token.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.ServiceModel;

namespace Elmetro.Di.Api.Contract.Impl.AdscService
{
    [Guid("C39AF4DA-D989-435A-AE13-145D68C7495C")]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DynamicAdscService
    {
        [DllImport("AxELMETRO_C_Module.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr C_InitPwd();

        [DllImport("KAccessCSAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int fnLogOut();

        #region 토큰 관련
        private static AuthToken _serviceToken;
        private TokenUtil _tokenUtil;
        private bool _useToken = false;

        /// <summary>
        /// Returns true without touching the request when token use is off; otherwise it returns
        /// false only after filling errResponse with the code and message from SetRequestHeader and
        /// logging them.
        /// </summary>
        private bool SetUserToken(HttpUtil httpUtil, string ykiho, ref Response<DBNull> errResponse)
        {
            if (_useToken)
            {
                HResp setRequestHeaderResp = _tokenUtil.SetRequestHeader(httpUtil, ykiho, _applicationId, ref _serviceToken);

                if (!setRequestHeaderResp.Success)
                {
                    errResponse = new Response<DBNull>();
                    errResponse.Result = HResultEnum.FAILURE;
                    errResponse.ErrorCode = setRequestHeaderResp.ErrorCode;
                    errResponse.ErrorMessage = setRequestHeaderResp.ErrorMessage;
                    string errMessage = errResponse.ErrorCode + " : " + errResponse.ErrorMessage;
                    _logUtil.SaveErrorLog(errMessage, logger, "ERROR");

                    return false;
                }
            }
            return true;
        }
        #endregion

        public DynamicAdscService()
        {
            string tokenIssuerUrl = string.Empty;

            // ConfigurationManager.AppSettings returns null for a missing key, so a missing
            // Server.Type or Server.UseToken setting makes the constructor throw.
            if (ConfigurationManager.AppSettings["Server.Type"].Equals("Tst"))
            {
                tokenIssuerUrl = string.Format("http://{0}:{1}/rm/rly/auth/", ConfigurationManager.AppSettings["Server.Tst.IPAddress"], ConfigurationManager.AppSettings["Server.Tst.Port"]);
            }
            else
            {
                // Any server type other than Tst, including an unknown one, uses this fixed issuer
                // URL.
                tokenIssuerUrl = "https://auth-server.example:8443/rm/rly/auth/";
            }

            _tokenUtil = new TokenUtil(tokenIssuerUrl);
            // Field initializers run before the constructor body, so this setting replaces the
            // "IE" default; a missing key leaves null here.
            _applicationId = ConfigurationManager.AppSettings["Server.ApplicationId"];

            if (ConfigurationManager.AppSettings["Server.UseToken"].ToUpper().Equals("Y"))
            {
                _useToken = true;
            }
        }

        private string strRestUrl = string.Empty;
        /// <summary>
        /// GetSafeUninitializedObject creates the LogUtil without running any of its constructors,
        /// so its fields start at their default values.
        /// </summary>
        private LogUtil _logUtil = System.Runtime.Serialization.FormatterServices.GetSafeUninitializedObject(typeof(LogUtil)) as LogUtil;
        private readonly string logger = "AdscDynamic";
        private string _applicationId = "IE";

        /// <summary>
        /// SecurityType is set to NonTLS for every request, and a token failure returns before any
        /// HTTP call is made.
        /// </summary>
        public string requestData(string ykiho, string json, string url)
        {
            HttpUtil httpUtil = new HttpUtil();
            httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
            Response<DBNull> errResponse = null;

            if (!SetUserToken(httpUtil, ykiho, ref errResponse))
            {
                return JsonConvert.SerializeObject(errResponse);
            }

            httpUtil.Url = url;
            _logUtil.SaveErrorLog("requestData(request): " + json, logger, "DEBUG");
            string jsonResult = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, json, false);
            _logUtil.SaveErrorLog("requestData(response): " + jsonResult, logger, "DEBUG");
            // Removing every backslash turns escaped quotes into bare ones, e.g. {\"a\":\"b\"}
            // becomes {"a":"b"}, but it also drops backslashes that were part of string values.
            jsonResult = jsonResult.Replace("\\", "");
            return jsonResult;
        }
    }
}
