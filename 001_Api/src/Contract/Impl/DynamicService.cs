/*
 * Routes JSON requests from a single shared service instance to back-end servers, choosing the
 * route from the FNCT_NM field under "elements". The constructor reads configuration and fetches
 * two lists from the document server: the form/menu list behind dtSelectMenu and the link menu
 * kept in the static DynamicMenu. requestData sends document-link, lookup and download tasks to
 * DocService and serves selectLinkList from DynamicMenu. Every other task is looked up in
 * dtSelectMenu; when that row marks a standard form, the request is validated first and then
 * forwarded by business type. Validation flattens the request into the ValueData table and checks
 * each rule row against it, marking every value it reads. Values left unmarked are reported as
 * keys with no rule. Because InstanceContextMode.Single keeps one object for all calls,
 * _tblValueData, _lstErrMsg and dtVldData are shared between requests.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Configuration;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Util;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Model.Common;
using System.Data;
using System.Text.RegularExpressions;
using Elmetro.Di.Api.Contract;
using Elmetro.Di.Api.Contract.Impl.McService;
using Elmetro.Di.Api.Contract.Impl.AdscService;
using System.Linq;

namespace Elmetro.Di.Api.Contract.Impl
{
    /// <summary>
    /// 동적 서비스 
    /// </summary>
    [System.Runtime.InteropServices.Guid("9157D4E1-0375-4728-BA39-BC6F1DCFA51B")]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class DynamicService : IDynamicService
    {
        /// <summary>
        /// 지정된 이름을 모듈을 외부에서 읽습니다. 
        /// </summary>
        [DllImport("AxELMETRO_C_Module.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern System.IntPtr C_InitPwd();

        /// <summary>
        /// fnLogOut
        /// </summary>
        [DllImport("KAccessCSAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int fnLogOut();

        /// <summary>
        /// 서비스 타입
        /// </summary>
        private Type _serviceType;

        /// <summary>
        /// 어플리케이션 ID
        /// </summary>
        private string _applicationId = "IE";

        /// <summary>
        /// 토큰 유틸리티
        /// </summary>
        private TokenUtil _tokenUtil;

        /// <summary>
        /// Token 사용여부
        /// </summary>
        private bool _useToken;

        /// <summary>
        /// 로그 유틸리티
        /// </summary>
        private static LogUtil _logUtil = FormatterServices.GetSafeUninitializedObject(typeof(LogUtil)) as LogUtil;

        /// <summary>
        /// 로거 이름
        /// </summary>
        private static readonly string logger = "Dynamic";

        /// <summary>
        /// MessageUtil
        /// </summary>
        MessageUtil messageUtil = new MessageUtil();

        /// <summary>
        /// 표준검증 오류메시지 리스트
        /// </summary>
        private List<string> _lstErrMsg = new List<string>();

        /// <summary>
        /// 표준검증 대상 값 테이블
        /// </summary>
        private DataTable _tblValueData = new DataTable();

        /// <summary>
        /// http의 timeout 지정 값
        /// </summary> 
        private int _timeout;

        /// <summary>
        /// 표준 FormId 목록
        /// </summary>
        public static string stdFomList;

        /// <summary>
        /// 메뉴별 정보를 가지고있는 테이블
        /// </summary>
        private System.Data.DataTable dtSelectMenu = null;

        /// <summary>
        /// 표준검증테이블 
        /// </summary>
        private System.Data.DataTable dtVldData = null;

        /// <summary>
        /// 동적 메뉴
        /// </summary>
        public static string DynamicMenu;

        /// <summary>
        /// Chooses which columns the validation helpers read. High makes VldExistKey look up the
        /// parent item (hiTblFomCzitmCd/hiFomCzitmCd) and makes VldData use lwrnCzitmRstrcTxt with
        /// no size check. Essential makes an empty value an error. NonEssential applies only the
        /// size and pattern checks.
        /// </summary>
        private enum EssentialType
        {
            /// <summary>
            /// 높은필수여부구분
            /// </summary>
            High = 0,

            /// <summary>
            /// 필수여부구분
            /// </summary>
            Essential = 1,

            /// <summary>
            /// 비필수 여부 구분
            /// </summary>
            NonEssential = 2,
        }

        /// <summary>
        /// 생성자
        /// </summary>
        public DynamicService()
        {
            // Resolves the type by its full name string; Type.GetType returns null rather than
            // throwing when the name cannot be resolved.
            _serviceType = Type.GetType("Elmetro.Di.Api.Contract.Impl.DynamicService");

            // tokenUtil
            string tokenUri = string.Format("{0}", GetRestUrl("auth"));
            _tokenUtil = new TokenUtil(tokenUri);

            // config app sender
            _applicationId = ConfigurationManager.AppSettings["Server.ApplicationId"];
            string useToken = ConfigurationManager.AppSettings["Server.UseToken"];
            // TryParse leaves _timeout at 0 when the setting is missing or not a number, and the
            // check below falls back from there.
            int.TryParse(ConfigurationManager.AppSettings["DynamicService.Timeout"], out _timeout);
            if (_timeout <= 0)
            {
                // The value is in milliseconds, so a missing or non-positive setting becomes
                // 120000, which is two minutes.
                _timeout = 120 * 1000; //기본 120초
            }

            // The comparison ignores case, so "y" and "Y" both turn token headers on; any other
            // value leaves _useToken false.
            if (useToken.ToUpper().Equals("Y"))
            {
                _useToken = true;
            }

            //표준검증 데이터 조회
            messageUtil.GetStdVldData();

            // http Util
            HttpUtil httpUtil = new HttpUtil() { Timeout = _timeout, SecurityType = HSecurityTypeEnum.NonTLS };
            // The same HttpUtil and response variable are reused for both start-up calls; each
            // call overwrites Url and response.
            string response = string.Empty;

            #region 서버상에 존재하는 서식목록을 조회 한 후 변수에 저장
            // 서식목록 서버 조회
            httpUtil.Url = string.Format("{0}", GetDocRestUrl("selectStdFomList"));
            httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
            // A POST with no body; the raw response text is kept and logged before any parsing.
            response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, null, false);
            _logUtil.SaveErrorLog("selectStdFomList(response): " + response.Replace("\\", ""), logger, "DEBUG");
            // Every backslash is removed before parsing, so escaped quotes inside the body become
            // plain quotes and the text can be read as a JSON object.
            stdFomList = response.Replace("\\", "");
            // Parses the same text as JsonResponse; malformed text throws here, and the exception
            // leaves the constructor.
            var json = JsonConvert.DeserializeObject<JsonResponse>(stdFomList);

            // data 속성 유무 확인
            JObject jsonObj = JObject.Parse(stdFomList);
            // dtSelectMenu is only filled when "data" exists and has values; otherwise it stays
            // null.
            if (jsonObj["data"] != null &&
                jsonObj.GetValue("data").HasValues &&
                jsonObj.ContainsKey("data"))
            {
                JArray array = (JArray)jsonObj["data"];
                // Converts the "data" array to a DataTable whose columns come from the objects'
                // property names. requestData and requestSimpleData later filter it by funcNm and
                // read bizTpCd, urlAddr and fomChcTpCd from it.
                dtSelectMenu = JsonConvert.DeserializeObject<System.Data.DataTable>(array.ToString());
            }
            #endregion

            #region 동적 메뉴 조회
            httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
            // Fetches the link menu, which pairs service ids with URLs; only the
            // backslash-stripped text is kept, and it is parsed again on every selectLinkList
            // call.
            httpUtil.Url = string.Format("{0}", GetDocRestUrl("selectLinkUrl")); //서비스아이디랑 URL을 반환하여 IF 테이블에 넣어줄 준비를 함.
            httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
            response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, null, false);
            _logUtil.SaveErrorLog("selectLinkUrl(response): " + response.Replace("\\", ""), logger, "DEBUG");
            response = response.Replace("\\", "");
            // DynamicMenu is static, so every instance of the class sees the text from the most
            // recent construction.
            DynamicMenu = response;
            #endregion
        }

        /// <summary>
        /// 사용자인증에 필요한 Token 셋팅
        /// </summary>
        /// <param name="httpUtil">HttpUtil 객체</param>
        /// <param name="ykiho">요양기호</param>
        /// <param name="errResponse">토큰생성에 대한 오류 응답</param>
        /// <returns>요청 성공 여부</returns>
        private bool SetUserToken(HttpUtil httpUtil, string ykiho, ref Response<System.DBNull> errResponse)
        {
            // With tokens turned off the request headers are left alone and the method reports
            // success.
            if (_useToken)
            {
                // The shared PublicTokenService._publicToken is passed by ref, so the token
                // utility may replace it for every later caller.
                HResp tokenResp = _tokenUtil.SetRequestHeader(httpUtil, ykiho, _applicationId, ref PublicTokenService._publicToken);

                if (!tokenResp.Success)
                {
                    // errResponse is only assigned on failure; on success the caller's variable
                    // keeps whatever it held, null in requestData.
                    errResponse = new Response<DBNull>();
                    errResponse.Result = HResultEnum.FAILURE;
                    errResponse.ErrorCode = tokenResp.ErrorCode;
                    errResponse.ErrorMessage = tokenResp.ErrorMessage;
                    // The log line joins the code and message, for example "E01 : expired".
                    string Error = errResponse.ErrorCode + " : " + errResponse.ErrorMessage;
                    _logUtil.SaveErrorLog(Error, logger, "ERROR");
                    return false;
                }
            }

            // Success means either that tokens are off or that the header was set.
            return true;
        }

        /// <summary>
        /// Rest Uri 조회
        /// </summary>
        /// <param name="addUrl">사용자정의Url</param>
        /// <returns>Rest Uri</returns>
        private string GetRestUrl(string addUrl)
        {
            // Builds the dynamic server URL from settings keyed by Server.Type; GetDocRestUrl
            // follows the same steps with DocServer keys.
            string protocol;
            string ipAddress = "";
            string port = "";

            //서버 타입 TEST, Brk, REAL
            string serverType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                // The key names carry the server type, for example "DynamicServer.REAL.IPAddress"
                // when Server.Type is "REAL".
                ipAddress = ConfigurationManager.AppSettings[string.Format("DynamicServer.{0}.IPAddress", serverType)];
                port = ConfigurationManager.AppSettings[string.Format("DynamicServer.{0}.Port", serverType)];
            }
            catch
            {
                // Any exception while reading either key is replaced by one
                // InvalidOperationException that names both keys.
                throw new InvalidOperationException("config 파일에서 " + string.Format("DynamicServer.{0}.IPAddress", serverType)
                    + " 또는 " + string.Format("DynamicServer.{0}.Port", serverType) + " 에 해당하는 값을 찾을 수 없습니다.");
            }

            //Rest
            string rest = string.Empty;
            // Only the exact, case-sensitive type "Brk" uses its own rest path key; every other
            // type shares DynamicServer.Rest.
            if (serverType.Equals("Brk"))
            {
                rest = ConfigurationManager.AppSettings["DynamicServer.Brk.Rest"];
            }
            else
            {
                rest = ConfigurationManager.AppSettings["DynamicServer.Rest"];
            }

            string secure = ConfigurationManager.AppSettings["Server.Secure"];

            // Only "Y" or "y" switches to https; any other value gives http.
            if (secure.Equals("Y") || secure.Equals("y"))
            {
                protocol = "https";
            }
            else
            {
                protocol = "http";
            }

            return string.Format("{0}://{1}:{2}/{3}/{4}", protocol, ipAddress, port, rest, addUrl);
        }

        /// <summary>
        /// Rest Uri 조회(DocRest 경로)
        /// </summary>
        /// <param name="addUrl">사용자정의Url</param>
        /// <returns>Rest Uri</returns>
        private string GetDocRestUrl(string addUrl)
        {
            // Same steps as GetRestUrl, but the address, port and rest path come from DocServer.*
            // keys, so document calls can go to a different host.
            string protocol;
            string ipAddress = "";
            string port = "";

            //서버 타입 TEST, Brk, REAL
            string serverType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                ipAddress = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)];
                port = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", serverType)];
            }
            catch
            {
                throw new InvalidOperationException("config 파일에서 " + string.Format("DocServer.{0}.IPAddress", serverType)
                    + " 또는 " + string.Format("DocServer.{0}.Port", serverType) + " 에 해당하는 값을 찾을 수 없습니다.");
            }

            //Rest
            string rest = string.Empty;
            // The same case-sensitive "Brk" rule picks DocServer.Brk.Rest over DocServer.Rest.
            if (serverType.Equals("Brk"))
            {
                rest = ConfigurationManager.AppSettings["DocServer.Brk.Rest"];
            }
            else
            {
                rest = ConfigurationManager.AppSettings["DocServer.Rest"];
            }

            string secure = ConfigurationManager.AppSettings["Server.Secure"];

            if (secure.Equals("Y") || secure.Equals("y"))
            {
                protocol = "https";
            }
            else
            {
                protocol = "http";
            }

            return string.Format("{0}://{1}:{2}/{3}/{4}", protocol, ipAddress, port, rest, addUrl);
        }

        /// <summary>
        /// 신고서식에 따른 FormType 및 보충자료 별 신고서식에 따른 FormType 셋팅
        /// 신고서식에 따라 기록 시 서식에 따른 보충자료도 구분이 필요하여 비표준에 사용됨
        /// </summary>
        /// <param name="tmpJObject">JObject</param>
        private void SetFormType(ref JObject tmpJObject)
        {
            // Starts at "IE" and gets a suffix from the common-code table; a value still equal to
            // "IE" later means no suffix was found.
            var formType = "IE";

            JObject metadataObj = tmpJObject.GetValue("metadata") as JObject;
            JObject elementsObj = tmpJObject.GetValue("elements") as JObject;

            // Both "metadata" and "elements" must be objects; otherwise the JSON is left
            // unchanged.
            if (metadataObj != null && elementsObj != null)
            {
                string strSuplDataFomCd = metadataObj.GetValue("SUPL_DATA_FOM_CD")?.ToString();
                string strInsupTpCd = metadataObj.GetValue("INSUP_TP_CD")?.ToString();
                string strFomRefBizTpCd = metadataObj.GetValue("FOM_REF_BIZ_TP_CD")?.ToString();
                // All three metadata codes are needed because each one is copied onto every
                // attachment item; if any is missing or empty, nothing changes.
                if (string.IsNullOrEmpty(strSuplDataFomCd) || string.IsNullOrEmpty(strInsupTpCd) || string.IsNullOrEmpty(strFomRefBizTpCd))
                {
                    return;
                }
                // Only the APND_DATA_NO array in elements is rewritten; requests without it are
                // left as they are.
                if (elementsObj.GetValue("APND_DATA_NO") != null)
                {
                    JArray itemsArray = elementsObj.GetValue("APND_DATA_NO") as JArray;

                    DataRow[] drForms = null;
                    if (messageUtil.DsData.Tables[1] != null)
                    {
                        // Table 1 of messageUtil.DsData is queried as a common-code table,
                        // matching the row whose code type is SUPL_DATA_FOM_CD and whose code
                        // equals the supplementary form code from metadata.
                        drForms = messageUtil.DsData.Tables[1].Select(String.Format("COMM_TY_CD = 'SUPL_DATA_FOM_CD' and COMM_CD = '{0}'", strSuplDataFomCd));
                    }
                    if (drForms.Length != 0)
                    {
                        // Only the first matching row counts; for example, a REF_CD of "02" makes
                        // formType "IE02".
                        formType += drForms[0]["REF_CD"].ToString();
                    }

                    // No matching common code leaves "IE", and the items are not touched.
                    if (formType.Equals("IE"))
                    {
                        return;
                    }

                    // Each item is changed in place, and because tmpJObject is the caller's
                    // object, the caller's JSON text built afterwards carries the new fields.
                    foreach (JToken item in itemsArray)
                    {
                        // The cast expects every array entry to be a JSON object.
                        JObject itemObj = (JObject)item;

                        itemObj["FORM_TYPE"] = formType;
                        itemObj["INSUP_TP_CD"] = strInsupTpCd;
                        itemObj["FOM_REF_BIZ_TP_CD"] = strFomRefBizTpCd;

                        // Missing item fields get defaults, "apnd_data" for TYPE and "" for the
                        // file fields, so every item carries the same set of keys; fields that
                        // already exist keep their values.
                        if (itemObj["TYPE"] == null)
                        {
                            itemObj["TYPE"] = "apnd_data";
                        }
                        if (itemObj["APND_DATA_NO"] == null)
                        {
                            itemObj["APND_DATA_NO"] = "";
                        }
                        if (itemObj["FILE_NO"] == null)
                        {
                            itemObj["FILE_NO"] = "";
                        }
                        if (itemObj["APND_FILE_NM"] == null)
                        {
                            itemObj["APND_FILE_NM"] = "";
                        }
                        if (itemObj["APND_FILE_SZ"] == null)
                        {
                            itemObj["APND_FILE_SZ"] = "";
                        }
                        if (itemObj["APND_FILE_TBL_CZITM_CD"] == null)
                        {
                            itemObj["APND_FILE_TBL_CZITM_CD"] = "";
                        }
                        if (itemObj["APND_FILE_FOM_CZITM_CD"] == null)
                        {
                            itemObj["APND_FILE_FOM_CZITM_CD"] = "";
                        }

                    }
                }
            }
        }
        #region IDynamicService 멤버
        /// <summary>
        /// 요청자료 처리 
        /// </summary>
        /// <param name="ykiho">요양기호</param>
        /// <param name="json">요청 json</param>
        /// <returns>응답 string </returns>
        public string requestData(string ykiho, string json)
        {
                // Every branch below assigns result or returns early; the catch returns its own
                // error JSON.
                string result;

                try
                {
                    #region json 데이터정리
                    var task = "";
                    var fntion_ver = "";
                    var gnl_data_fom = "";
                    // These start empty and stay empty when the request has no "elements" object.
                    var web_viwer_status = "";       // WebViewer 주입구분 (0:실행안함, 1:기간만삽입, 2:기간실제값삽입)
                    var wrtn_stle = "";              // 기재양식 (0 : 보건복지부(구), 1:보건복지부(신) 2.보건복지가족부)

                    var serverType = ConfigurationManager.AppSettings["Server.Type"];
                    // A body that is not valid JSON throws here and ends in the catch, which
                    // returns error.agent.saveError.
                    var reqElementsObj = JObject.Parse(json);

                    if (reqElementsObj["elements"] != null &&
                        reqElementsObj.GetValue("elements").HasValues)
                    {
                        var itemObj = (JObject)reqElementsObj.GetValue("elements");
                        // A missing FNCT_NM gives an empty task, which skips the named branches
                        // and goes to the menu lookup.
                        task = (string)itemObj["FNCT_NM"] ?? string.Empty;
                        // An absent or empty FOM_ID becomes "EF000001" and an absent or empty
                        // FNCT_VER becomes "001"; both become part of the validation rule filter.
                        gnl_data_fom = string.IsNullOrEmpty((string)itemObj["FOM_ID"]) ? "EF000001" : (string)itemObj["FOM_ID"];
                        fntion_ver = string.IsNullOrEmpty((string)itemObj["FNCT_VER"]) ? "001" : (string)itemObj["FNCT_VER"];
                        web_viwer_status = (string)itemObj["WEB_VIWER_STATUS"] ?? string.Empty;
                        wrtn_stle = (string)itemObj["BIZ_TXT"] ?? string.Empty;
                        // A YKIHO inside elements replaces the ykiho argument for every later
                        // call.
                        ykiho = (string)itemObj["YKIHO"] ?? ykiho;
                    }

                    if (reqElementsObj["metadata"] != null &&
                        reqElementsObj.GetValue("metadata").HasValues)
                    {
                        var itemObj = (JObject)reqElementsObj.GetValue("metadata");

                        // This runs after the elements block, so a YKIHO in metadata wins over
                        // both the elements value and the argument.
                        ykiho = (string)itemObj["YKIHO"] ?? ykiho;
                    }

                    #endregion

                    #region if문

                    string url_addr = string.Empty;
                    string biz_tp_cd = string.Empty;
                    string fomChcTpCd = string.Empty;

                    #region 문서객체 신규생성
                    // Dispatch is by exact, case-sensitive task name.
                    if (task == "selectDocLink")
                    {
                        JObject tmpObj = (JObject)reqElementsObj.GetValue("elements");

                        // tmpObj is the same object held inside reqElementsObj, so removing
                        // FNCT_NM here also removes it from the text sent to DocService.
                        tmpObj.Remove("FNCT_NM"); // 조회테스트를 위해 FNCT_NM를 제거

                        // The isValid flag is added at the top level, beside elements, only when
                        // DOC_NO is absent or empty.
                        if (tmpObj["DOC_NO"] == null || (tmpObj["DOC_NO"] != null && string.IsNullOrEmpty(tmpObj["DOC_NO"].ToString())))
                        {
                            reqElementsObj.Add("isValid", "True");
                        }
                        DocService docService = new DocService();
                        result = docService.selectDocLink(ykiho, reqElementsObj.ToString());
                    }
                    #endregion


                    #region 문서조회
                    else if (task == "selectLink")//문서조회
                    {
                        JObject tmpObj = (JObject)reqElementsObj.GetValue("elements");
                        tmpObj.Remove("FNCT_NM"); // 조회테스트를 위해 FNCT_NM를 제거
                        DocService docService = new DocService();
                        // Same removal as above; selectLink receives the whole request text
                        // without FNCT_NM.
                        result = docService.selectLink(ykiho, reqElementsObj.ToString());
                    }
                    #endregion

                    #region 보건증명서용 메뉴조회
                    else if (task == "selectLinkList")//동적 메뉴조회 biztxt 파라미터 필요
                    {
                        // wrtn_stle comes from BIZ_TXT; an empty value returns every menu entry
                        // that has a URL.
                        result = selectLinkList(wrtn_stle);
                    }
                    #endregion
                    #region 문서파일 다운로드
                    else if (task == "downloadFile")
                    {
                        string apnd_data_no = "";
                        string file_no = "";
                        string download_path = "";
                        JObject tmpObj = (JObject)reqElementsObj.GetValue("elements");
                        tmpObj.Remove("FNCT_NM"); // 조회테스트를 위해 FNCT_NM를 제거
                        tmpObj.TryGetValue("APND_DATA_NO", out var node);
                        // A missing APND_DATA_NO, FILE_NO or DOWNLOAD_PATH is passed on as an
                        // empty string.
                        apnd_data_no = node != null ? node.ToString() : "";
                        tmpObj.TryGetValue("FILE_NO", out var node1);
                        file_no = node1 != null ? node1.ToString() : "";
                        tmpObj.TryGetValue("DOWNLOAD_PATH", out var node2);
                        download_path = node2 != null ? node2.ToString() : "";
                        DocService docService = new DocService();
                        result = docService.downloadFile(ykiho, apnd_data_no, file_no, download_path);
                    }
                    #endregion


                    #region 비표준
                    else
                    {
                        DataTable dtDynamicMenu = null;
                        // The task name is placed inside single quotes in a DataTable filter on
                        // the funcNm column of the form list read at construction.
                        DataRow[] drDynamicMenu = dtSelectMenu.Select(String.Format("funcNm ='{0}' ", task));//task 변수 FUNCT_NM 를 담음

                        // An unknown task returns error.agent.notExistService without any network
                        // call.
                        if (drDynamicMenu.Count() == 0)
                        {
                            DocSingleResponse<DBNull> jsonData = new DocSingleResponse<DBNull>();
                            jsonData.Result = false;
                            jsonData.ErrorCode = "error.agent.notExistService";

                            _logUtil.SaveErrorLog(messageUtil.SetMessage(jsonData.ErrorCode), logger, "ERROR");

                            result = JsonConvert.SerializeObject(jsonData);
                            return result;
                        }

                        // Here the LINQ CopyToDataTable is used, which is safe because the
                        // zero-row case has already returned. If several rows match, the loop
                        // keeps the values of the last one.
                        dtDynamicMenu = drDynamicMenu.CopyToDataTable(); //Linq로 추출된 한행 데이터 doctable로 변경
                        if (dtDynamicMenu.Rows.Count >= 1)
                        {
                            foreach (System.Data.DataRow dr in dtDynamicMenu.Rows)
                            {
                                biz_tp_cd = dr["bizTpCd"].ToString();
                                url_addr = dr["urlAddr"].ToString();
                                fomChcTpCd = dr["fomChcTpCd"].ToString();
                            }
                        }

                        #region 표준 검증데이터 조회
                        // Only form choice type "01" runs standard validation; every other type
                        // goes straight to the service call.
                        if (fomChcTpCd.Equals("01"))//비표준은 만들지 않아도 됨
                        {
                            #region 전역 dtVldData 설정
                            // The validation rules are fetched once and cached in dtVldData; with
                            // a single shared instance, later requests reuse them. An empty "data"
                            // array leaves it null, so the next standard request fetches again.
                            if (dtVldData == null)
                            {
                                var httpUtil = new HttpUtil() { SecurityType = HSecurityTypeEnum.NonTLS, Timeout = _timeout };
                                var responseVld = String.Empty;

                                httpUtil.Url = String.Format("{0}", GetDocRestUrl("selectStdFomVldList"));
                                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                                responseVld = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, null, false);
                                _logUtil.SaveErrorLog("selectStdFomVldList(response): " + responseVld, logger, "DEBUG");

                                // data 속성 유무 확인
                                var jsonObjVld = JObject.Parse(responseVld);
                                if (jsonObjVld["data"] != null &&
                                    jsonObjVld.GetValue("data").HasValues &&
                                    jsonObjVld.ContainsKey("data"))
                                {



                                    JArray array = (JArray)jsonObjVld["data"];
                                    dtVldData = JsonConvert.DeserializeObject<System.Data.DataTable>(array.ToString());
                                }


                            }
                            #endregion
                            // Rules are matched on form id, form version fixed at "001", function
                            // name, function version and choice type. The class's own
                            // CopyToDataTable is used because it returns an empty table, rather
                            // than throwing, when nothing matches.
                            System.Data.DataTable drVldData = CopyToDataTable(dtVldData.Select(String.Format("fomId = '{0}' and fomVer = '{1}' and funcNm = '{2}' and funcVer = '{3}' and fomChcTpCd = '{4}'", gnl_data_fom, "001", task, fntion_ver, fomChcTpCd)));
                            // A standard form without any rule rows is refused with
                            // error.agent.stdVldDataRequired.
                            if (drVldData.Rows.Count < 1)
                            {

                                DocResponse<DBNull> jsonData = new DocResponse<DBNull>();
                                jsonData.Result = false;
                                jsonData.ErrorCode = "error.agent.stdVldDataRequired";

                                _logUtil.SaveErrorLog(messageUtil.SetMessage(jsonData.ErrorCode), logger, "ERROR");

                                result = JsonConvert.SerializeObject(jsonData);
                                return result;
                            }

                            StringBuilder sbErrMsg = new StringBuilder();
                            List<string> lstErrMsg = new List<string>();
                            // Validation runs on the original json argument, flattened by
                            // SetValueData. On failure every message line is joined into
                            // ErrorMessage and the list is logged.
                            if (!ValidationCheck(drVldData, SetValueData(json), sbErrMsg, ref lstErrMsg))
                            {
                                _logUtil.SaveErrorLog(lstErrMsg, logger, "ERROR");

                                result = JsonConvert.SerializeObject(new DocResponse<DBNull>() { Result = false, ErrorMessage = sbErrMsg.ToString() });
                                return result;
                            }
                        }
                        #endregion

                        #region 메뉴타입에 따른 서비스 호출
                        // Business type "03" goes to DynamicMcService with the web viewer flag,
                        // "04" goes to DynamicAdscService, and every other type is posted directly
                        // to the menu URL.
                        if (biz_tp_cd == "03")//Meancare
                        {
                            var mcService = new DynamicMcService();
                            result = mcService.requestData(ykiho, json, url_addr, web_viwer_status);
                        }
                        else if (biz_tp_cd == "04")//보건증명서 
                        {

                            var adscService = new DynamicAdscService();
                               result = adscService.requestData(ykiho, json, url_addr);

                        }
                        else //일반문서
                        {
                            var httpUtil01 = new HttpUtil();
                            httpUtil01.SecurityType = HSecurityTypeEnum.NonTLS;
                            httpUtil01.Timeout = _timeout;
                            // errResponse is only filled when token setup fails, and it is then
                            // returned as the reply.
                            Response<System.DBNull> errResponse = null;
                            if (!SetUserToken(httpUtil01, ykiho, ref errResponse))
                            {
                                result = JsonConvert.SerializeObject(errResponse);
                                return result;
                            }

                            string response = String.Empty;

                            JObject elementsObj = (JObject)reqElementsObj.GetValue("elements");
                            // Only checked when RECORD_COUNT_PER_PAGE is present and non-empty. A
                            // non-numeric value parses to 0 and passes.
                            if (elementsObj["RECORD_COUNT_PER_PAGE"] != null && !string.IsNullOrEmpty(elementsObj["RECORD_COUNT_PER_PAGE"].ToString()))
                            {
                                int countPage;
                                int.TryParse(elementsObj["RECORD_COUNT_PER_PAGE"].ToString(), out countPage);
                                // 300 passes and 301 throws; the exception ends in the catch below
                                // as error.agent.saveError.
                                if (countPage > 300)
                                {
                                    throw new Exception("RECORD_COUNT_PER_PAGE는 300 이상의 값을 사용할 수 없습니다.\n");
                                }
                            }

                            // Create and temporary-save tasks re-parse the original json so that
                            // SetFormType and the isValid flag apply to a fresh object. The result
                            // then replaces json for the upload step and the POST.
                            if (task == "createDoc" || task == "createTmpDoc" || task == "updateTmpDoc")
                            {
                                JObject tmpObj = JObject.Parse(json);
                                //신고서식에 따른 FormType 및 보충자료 별 신고서식에 따른 FormType 셋팅
                                SetFormType(ref tmpObj);

                                tmpObj.Add("isValid", "True");
                                json = tmpObj.ToString();

                                DocService docService = new DocService();
                                // "1" is passed for createDoc and "2" for the two temporary tasks;
                                // json goes by ref, so FindAndUploadFiles may rewrite the body
                                // that is posted next.
                                docService.FindAndUploadFiles(ykiho, task == "createDoc" ? "1" : "2", ref json);
                            }

                            // On a "Brk" server every call goes to the dynamic server's
                            // requestData endpoint; otherwise the menu's urlAddr is the target.
                            if (serverType == "Brk")
                            {
                                httpUtil01.Url = String.Format("{0}", GetRestUrl("requestData"));
                            }
                            else
                            {
                                httpUtil01.Url = url_addr;
                            }

                            _logUtil.SaveErrorLog("requestData(request): " + json, logger, "DEBUG");
                            // The server's reply is returned unchanged as the result.
                            response = httpUtil01.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, json, false);
                            _logUtil.SaveErrorLog("requestData(response): " + response, logger, "DEBUG");
                            result = response;
                        }
                        #endregion


                    }
                    #endregion

                    #endregion


                }
                catch (Exception e)
                {
                    // Any exception from the steps above is turned into error.agent.saveError,
                    // with the message and stack trace in ErrorMessage.
                    DocSingleResponse<DBNull> jsonData = new DocSingleResponse<DBNull>();
                    jsonData.Result = false;
                    jsonData.ErrorCode = "error.agent.saveError";
                    jsonData.ErrorMessage = e.Message + "\n" + e.StackTrace;
                    // MessageBox.Show is modal, so the log entry and the return wait until the box
                    // is closed.
                    MessageBox.Show(jsonData.ErrorMessage);
                    _logUtil.SaveErrorLog(messageUtil.SetMessage(jsonData.ErrorCode), logger, "ERROR");

                    return JsonConvert.SerializeObject(jsonData);
                }

            
           return result; 
        }
        /// <summary>
        /// 요청자료 처리 간편조회 서비스
        /// </summary> 
        /// <param name="json">요청 json</param>
        /// <returns>응답 string</returns>
        public string requestSimpleData(string json)
        {

            // A reduced path that looks up the URL by task name and posts the body unchanged, with
            // no token, no validation and no special task names.
            string url_addr = String.Empty;
            string task = string.Empty;
            string serverType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                JObject tmpJson = JObject.Parse(json);
                if (tmpJson["elements"] != null &&
                    tmpJson.GetValue("elements").HasValues)
                {
                    // Scans the elements properties for FNCT_NM; without it, task stays empty and
                    // the lookup below finds no service.
                    foreach (var item in (JObject)tmpJson.GetValue("elements"))
                    {
                        if (item.Key == "FNCT_NM")
                        {
                            task = item.Value.ToString();
                        }
                    }
                }

                DataTable dtDynamicMenu = null;
                // Same funcNm filter as requestData; no match returns error.agent.notExistService.
                DataRow[] drDynamicMenu = dtSelectMenu.Select(String.Format("funcNm ='{0}' ", task));
                if (drDynamicMenu.Count() == 0)
                {
                    DocSingleResponse<DBNull> jsonData = new DocSingleResponse<DBNull>();
                    jsonData.Result = false;
                    jsonData.ErrorCode = "error.agent.notExistService";

                    _logUtil.SaveErrorLog(messageUtil.SetMessage(jsonData.ErrorCode), logger, "ERROR");

                    return JsonConvert.SerializeObject(jsonData);
                }

                dtDynamicMenu = drDynamicMenu.CopyToDataTable();
                if (dtDynamicMenu.Rows.Count >= 1)
                {
                    // When several rows match, the last row's urlAddr is used.
                    foreach (var dr in dtDynamicMenu.Rows)
                    {
                        url_addr = ((System.Data.DataRow)dr)["urlAddr"].ToString();
                    }
                }

                var httpUtil01 = new HttpUtil();
                httpUtil01.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil01.Timeout = _timeout;

                if (serverType == "Brk")
                {
                    // On "Brk" the call goes to the dynamic server's requestSimpleData endpoint
                    // instead of the menu URL.
                    httpUtil01.Url = String.Format("{0}", GetRestUrl("requestSimpleData"));
                }
                else
                {
                    httpUtil01.Url = url_addr;
                }

                _logUtil.SaveErrorLog("requestSimpleData(request): " + json, logger, "DEBUG");
                // The reply text is returned as it stands.
                var response = httpUtil01.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, json, false);
                _logUtil.SaveErrorLog("requestSimpleData(response): " + response, logger, "DEBUG");
                return response;
            }

            catch (Exception)
            {
                // Unlike requestData, this catch keeps only the error code and adds no exception
                // text or dialog.
                DocSingleResponse<DBNull> jsonData = new DocSingleResponse<DBNull>();
                jsonData.Result = false;
                jsonData.ErrorCode = "error.agent.saveError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(jsonData.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(jsonData);
            }
        }
        /// <summary>
        /// 보건증명서 전용 메뉴리스트 호출
        /// </summary>
        /// <param name="biztxt">요청 biztxt</param>
        /// <returns>응답 string </returns>
        public string selectLinkList(string biztxt)
        {
            string jsonResult;

            try
            {
                string resultDynamicMenu;
                DataTable dtDynamicMenu = null;
                // Parses the static menu text from the constructor on each call; text that is not
                // JSON throws and ends as error.agent.wrongurl.
                JObject reqJsonObj = JObject.Parse(DynamicMenu);

                if (reqJsonObj["data"] != null &&
                    reqJsonObj.GetValue("data").HasValues &&
                    reqJsonObj.ContainsKey("data"))
                {
                    JArray array = (JArray)reqJsonObj["data"];
                    dtDynamicMenu = JsonConvert.DeserializeObject<System.Data.DataTable>(array.ToString());

                    DataRow[] drDynamicMenu = null;

                    // An empty biztxt keeps every row with a menu URL; otherwise rows must also
                    // have that biztxt, placed inside quotes in the filter.
                    if (biztxt == "")
                    {
                        drDynamicMenu = dtDynamicMenu.Select(String.Format(@"menuUrlAddr is not null"));
                    }
                    else
                    {
                        string str = String.Format(@"menuUrlAddr is not null and biztxt = {0}", "'" + biztxt + "'");
                        drDynamicMenu = dtDynamicMenu.Select(str);
                    }

                    // The LINQ CopyToDataTable throws when no row matches, so an unknown biztxt
                    // also returns error.agent.wrongurl. Matches are reduced to the columns
                    // menuId, biztxt and menunm.
                    dtDynamicMenu = drDynamicMenu.CopyToDataTable().DefaultView.ToTable(false, "menuId", "biztxt", "menunm");
                }

                // Builds a fixed success envelope with empty error fields and placeholder keys.
                JObject jObj = new JObject();
                jObj.Add("result", "true");
                jObj.Add("errorCode", "");
                jObj.Add("errorMessage", "");
                jObj.Add("_rtnDic", "");
                jObj.Add("Data", "");
                jObj.Add("RtnDic", "");

                // The table is serialized to a JSON string and stored as a string value. ListData
                // therefore holds JSON text inside JSON, and "null" when the menu had no data
                // array.
                resultDynamicMenu = JsonConvert.SerializeObject(dtDynamicMenu);
                jObj.Add("ListData", resultDynamicMenu);

                jsonResult = JsonConvert.SerializeObject(jObj);
                return jsonResult;
            }
           
            catch
            {
                DocResponse<DBNull> jsonData = new DocResponse<DBNull>();
                jsonData.Result = false;
                jsonData.ErrorCode = "error.agent.wrongurl";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(jsonData.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(jsonData);
            }
        }
        /// <summary>
        /// 표준 조회서비스
        /// </summary>
        /// <param name="dsData"> 표준점검 데이터셋 </param>
        /// <param name="strErrMsg"> 오류메시지 </param>
        /// <returns> 표준 조회 성공유무 </returns>
        public Boolean GetStdVldData(ref DataSet dsData, ref string strErrMsg)
        {
            //조회완료처리용
            if (!messageUtil.HasFreeData)
            {
                //재조회부터 시작
                messageUtil.GetFreeData();
            }

            // When HasFreeData is false, messageUtil reloads through GetFreeData first. The method
            // then returns messageUtil's data set and error text through the ref parameters and
            // its connection flag as the result.
            dsData = messageUtil.DsData;
            strErrMsg = messageUtil.StrErrMsg;
            return messageUtil.IsConnected;
        }

        /// <summary>
        /// 표준유효성검사 오류로그
        /// </summary>
        /// <param name="lstErrMsg">표준유효성검사 오류메시지 리스트</param>
        public void SaveErrorLog(List<String> lstErrMsg)
        {
            // Writes the list under the same "Dynamic" logger name as the rest of the class.
            _logUtil.SaveErrorLog(lstErrMsg, "Dynamic", "ERROR");
        }
        /// <summary>
        /// 표준검증 유효성 체크
        /// </summary>
        /// <param name="dtKeyData">데이터테이블</param>
        /// <param name="dsData">메신저로 부터 수집되어진 데이터셋 (Key값, Value값)</param>
        /// <param name="sbErrMsg">오류 메시지</param>
        /// <param name="lstErrMsg">오류 메시지 리스트</param>
        /// <returns>유효성 검사 성공유무</returns>
        public Boolean ValidationCheck(DataTable dtKeyData, DataSet dsData, StringBuilder sbErrMsg, ref List<String> lstErrMsg)
        {
            // intCnt counts failed checks; the method returns true only when it stays 0.
            int intCnt = 0;
            DataTable dtTbl = new DataTable();

            // Clearing the previous call's table and error list before the swap keeps messages
            // from one request out of the next, since these fields belong to the shared instance.
            _tblValueData.Clear();
            _lstErrMsg.Clear();
            _tblValueData = dsData.Tables["ValueData"];
            // The key is made of table code, item code, row index and END_GB. VldExistKey's
            // three-column filter finds the row, and the leftover scan looks for END_GB 'N'.
            _tblValueData.PrimaryKey = new DataColumn[] {  _tblValueData.Columns["TBL_FOM_CZITM_CD"] , _tblValueData.Columns["FOM_CZITM_CD"], _tblValueData.Columns["ROWINDEX"],
                                                            _tblValueData.Columns["END_GB"]};

            // An empty rule table gives one unenrolledKey message and fails at once.
            if (dtKeyData.Rows.Count < 1)
            {
                string strResMsg = messageUtil.SetMessage("error.agent.unenrolledKey");
                lstErrMsg.Add(strResMsg);
                sbErrMsg.AppendLine(strResMsg);
                return false;
            }


            for (int i = 0; i < dtKeyData.Rows.Count; i++)
            {
                DataRow drKey = dtKeyData.Rows[i];

                String FomCzitmCd = drKey["fomCzitmCd"].ToString();
                String TblFomCzitmCd_tmp = drKey["tblFomCzitmCd"].ToString();

                // Rules for top-level elements are checked once each, with the default row index
                // -1 that SetValueData gives element values.
                if (TblFomCzitmCd_tmp.Equals("ELEMENTS"))
                {
                    intCnt += VldEssData(drKey, ref sbErrMsg);
                }
                else
                {
                    dtTbl.Clear();

                    // All rules that belong to the same table are gathered so that they can be
                    // applied to each row of that table.
                    DataRow[] drFind = dtKeyData.Select(String.Format("tblFomCzitmCd = '{0}'", TblFomCzitmCd_tmp));

                    dtTbl = CopyToDataTable(drFind);

                    DataRow[] drTable = null;
                    drTable = _tblValueData.Select(String.Format("TBL_FOM_CZITM_CD = '{0}'", TblFomCzitmCd_tmp));
                    int rowCount = 1;
                    // ROWCNT is read from the first value row of the table. If the request has no
                    // such table, rowCount stays 1, so each rule is checked against row 0 and
                    // required fields report missing keys.
                    if (drTable.Length != 0)
                    {
                        int.TryParse(drTable[0]["ROWCNT"].ToString(), out rowCount);
                    }

                    int dtTblRowCnt = dtTbl.Rows.Count;

                    // For example, a table with 3 rows and 4 rules gives 12 checks, with j from 0
                    // to 2.
                    for (int j = 0; j < rowCount; j++)
                    {
                        for (int tblDataRow = 0; tblDataRow < dtTblRowCnt; tblDataRow++)
                        {
                            intCnt += VldEssData((DataRow)dtTbl.Rows[tblDataRow], ref sbErrMsg, j);
                        }
                    }

                    //표준키중 중복된 테이블키는 제외
                    i += dtTblRowCnt - 1;
                }
            }

            //전문필드에 해당하지 않는 경우 오류 발생
            foreach (DataRow drExistKey in _tblValueData.Select("END_GB = 'N'"))
            {
                string tblFomCzitmCd = drExistKey["TBL_FOM_CZITM_CD"].ToString();
                string fomCzitmCd = drExistKey["FOM_CZITM_CD"].ToString();
                // ROWINDEX is "-1" for elements, so SetPatInfoMsg prints no row number for them.
                int rowIndex = int.Parse(drExistKey["ROWINDEX"].ToString());

                string PatInfoMsg = SetPatInfoMsg(tblFomCzitmCd, fomCzitmCd, rowIndex: rowIndex);
                var strErrMsg = messageUtil.SetMessage("error.agent.unenrolledKey", PatInfoMsg);
                intCnt++;
                _lstErrMsg.Add(strErrMsg);
                sbErrMsg.AppendLine(strErrMsg);
            }


            //표준검증 오류로그
            foreach (string strMsg in _lstErrMsg)
            {
                lstErrMsg.Add(strMsg);
            }

            // Success only when no check failed; sbErrMsg and lstErrMsg then hold no new lines
            // from the checks.
            return intCnt.Equals(0);
        }

        /// <summary>
        /// 필수입력 데이터 검증
        /// </summary>
        /// <param name="drKey">데이터로우</param>
        /// <param name="sbErrMsg">메시지</param>
        /// <param name="rowIndex">인덱스 값</param>
        /// <returns>유효성 체크 결과값</returns>
        private Int32 VldEssData(DataRow drKey, ref StringBuilder sbErrMsg, int rowIndex = -1)
        {
            // Picks the check by essYnTpCd: "E" is required, "C" is conditional or optional, and
            // "A" depends on a parent item when hiFomCzitmCd is set.
            int intCnt = 0;
            String essYnTpCd = drKey["essYnTpCd"].ToString();
            String TblFomCzitmCd = drKey["tblFomCzitmCd"].ToString();
            String TblFomCzitmNm = drKey["tblFomCzitmNm"].ToString();
            String FomCzitmCd = drKey["fomCzitmCd"].ToString();
            String FomCzitmNm = drKey["fomCzitmNm"].ToString();
            string hiFomCzitmCd = drKey["hiFomCzitmCd"].ToString().Trim();
            String hiFomCzitmNm = drKey["hiFomCzitmNm"].ToString();
            string value = string.Empty;
            string strErrorCode = string.Empty;
            string strResMsg = string.Empty;

            //필수구분에 따라서 필드 유효성 검증처리 진행
            if (essYnTpCd.Equals("E"))
            {
                // A required item must be present, non-empty and valid in size and pattern.
                intCnt = VldEssEgbData(drKey, EssentialType.Essential, ref sbErrMsg, rowIndex);
            }
            else if (essYnTpCd.Equals("A"))
            {
                if (string.IsNullOrEmpty(hiFomCzitmCd))
                {
                    // "A" with no parent item is checked like "C": only a non-empty value is
                    // validated.
                    intCnt = VldEssCgbData(drKey, ref sbErrMsg, rowIndex);
                }
                else
                {
                    // Reads the parent item's value; for a parent in ELEMENTS the row index is
                    // ignored. The parent's row is marked as read.
                    VldExistKey(drKey, EssentialType.High, rowIndex, ref value, ref strErrorCode);

                    //높은 필수여부 구분에 따른 검증
                    if (VldData(drKey, value, EssentialType.High, ref sbErrMsg, ref strErrorCode))
                    {
                        //필수여부 구분에 따른 검증
                        intCnt = VldEssEgbData(drKey, EssentialType.Essential, ref sbErrMsg, rowIndex);
                    }
                    else if (VldExistKey(drKey, EssentialType.NonEssential, rowIndex, ref value, ref strErrorCode))
                    {
                        // When the parent does not match, the child may be present but must be
                        // empty; a value here gives unenrolledValue naming the parent item.
                        if (!string.IsNullOrEmpty(value))
                        {
                            string PatInfoMsg = SetPatInfoMsg(TblFomCzitmCd, FomCzitmCd, TblFomCzitmNm, FomCzitmNm, value, rowIndex);
                            strResMsg = messageUtil.SetMessage("error.agent.unenrolledValue", PatInfoMsg, hiFomCzitmNm);
                            intCnt = 1;
                            _lstErrMsg.Add(strResMsg);
                            sbErrMsg.AppendLine(strResMsg);
                        }
                    }

                }
            }
            else if (essYnTpCd.Equals("C"))
            {
                intCnt = VldEssCgbData(drKey, ref sbErrMsg, rowIndex);
            }
            else
            {
                // An essYnTpCd outside E, A and C counts as one failure.
                intCnt = 1;
                strResMsg = messageUtil.SetMessage("error.agent.unknownEssentialGb");
                _lstErrMsg.Add(strResMsg);
                sbErrMsg.AppendLine(strResMsg);
            }

            return intCnt;
        }

        /// <summary>
        /// 필수여부구분에 따른 검증
        /// </summary>
        /// <param name="drKey">필드객체</param>
        /// <param name="essentialType">필수타입</param>
        /// <param name="sbErrMsg">오류메시지</param>
        /// <param name="rowIndex">행인덱스</param>
        /// <returns>유효성 체크 결과값</returns>
        private Int32 VldEssEgbData(DataRow drKey, EssentialType essentialType, ref StringBuilder sbErrMsg, int rowIndex = -1)
        {
            int intCnt = 0;
            String TblFomCzitmCd = drKey["tblFomCzitmCd"].ToString();
            String TblFomCzitmNm = drKey["tblFomCzitmNm"].ToString();
            String FomCzitmCd = drKey["fomCzitmCd"].ToString();
            String FomCzitmNm = drKey["fomCzitmNm"].ToString();
            String hiFomCzitmNm = drKey["hiFomCzitmNm"].ToString();
            // First built without the value; both error paths rebuild it with the value read by
            // VldExistKey.
            string PatInfoMsg = SetPatInfoMsg(TblFomCzitmCd, FomCzitmCd, TblFomCzitmNm, FomCzitmNm, rowIndex: rowIndex);
            string value = string.Empty;
            string strErrorCode = string.Empty;
            string strResMsg = string.Empty;

            //key 존재 체크
            if (!VldExistKey(drKey, essentialType, rowIndex, ref value, ref strErrorCode))
            {
                PatInfoMsg = SetPatInfoMsg(TblFomCzitmCd, FomCzitmCd, TblFomCzitmNm, FomCzitmNm, value, rowIndex);
                strResMsg = messageUtil.SetMessage(strErrorCode, PatInfoMsg, hiFomCzitmNm);
                _lstErrMsg.Add(strResMsg);
                sbErrMsg.AppendLine(strResMsg);
                intCnt = 1;
                return intCnt;
            }

            // A present key is then checked for emptiness, byte size and pattern.
            if (!VldData(drKey, value, essentialType, ref sbErrMsg, ref strErrorCode))
            {
                intCnt = 1;
                PatInfoMsg = SetPatInfoMsg(TblFomCzitmCd, FomCzitmCd, TblFomCzitmNm, FomCzitmNm, value, rowIndex);
                strResMsg = messageUtil.SetMessage(strErrorCode, PatInfoMsg);
                _lstErrMsg.Add(strResMsg);
                sbErrMsg.AppendLine(strResMsg);

            }

            return intCnt;
        }

        /// <summary>
        /// 조건필수와 비필수 설정공간
        /// </summary>
        /// <param name="drKey">필드객체</param>
        /// <param name="sbErrMsg">오류메시지</param>
        /// <param name="rowIndex">행인덱스</param>
        /// <returns>유효성 체크 결과값</returns>
        private Int32 VldEssCgbData(DataRow drKey, ref StringBuilder sbErrMsg, int rowIndex = -1)
        {
            // A missing key or an empty value passes; only a non-empty value is checked for size
            // and pattern.
            int intCnt = 0;
            String TblFomCzitmCd = drKey["tblFomCzitmCd"].ToString();
            String TblFomCzitmNm = drKey["tblFomCzitmNm"].ToString();
            String FomCzitmCd = drKey["fomCzitmCd"].ToString();
            String FomCzitmNm = drKey["fomCzitmNm"].ToString();
            string PatInfoMsg = SetPatInfoMsg(TblFomCzitmCd, FomCzitmCd, TblFomCzitmNm, FomCzitmNm, rowIndex: rowIndex);
            string value = string.Empty;
            string strErrorCode = string.Empty;

            //key 존재 체크
            if (VldExistKey(drKey, EssentialType.NonEssential, rowIndex, ref value, ref strErrorCode))
            {
                if (!string.IsNullOrEmpty(value))
                {
                    //value 유효성 체크
                    if (!VldData(drKey, value, EssentialType.NonEssential, ref sbErrMsg, ref strErrorCode))
                    {
                        intCnt = 1;
                        PatInfoMsg = SetPatInfoMsg(TblFomCzitmCd, FomCzitmCd, TblFomCzitmNm, FomCzitmNm, value, rowIndex);
                        string strResMsg = messageUtil.SetMessage(strErrorCode, PatInfoMsg);
                        _lstErrMsg.Add(strResMsg);
                        sbErrMsg.AppendLine(strResMsg);
                    }
                }
            }


            return intCnt;
        }



        /// <summary>
        /// key에 대한 체크 로직 설정 공간
        /// </summary>
        /// <param name="drKey">필드객체</param>
        /// <param name="essentialType">필수타입</param>
        /// <param name="rowIndex">행인덱스</param>
        /// <param name="value">JSON value 저장공간</param>
        /// <param name="strErrorCode">오류메시지</param>
        /// <returns>유효성 체크 결과값</returns>
        private Boolean VldExistKey(DataRow drKey, EssentialType essentialType, int rowIndex, ref string value, ref string strErrorCode)
        {
            bool retVal = false;
            // The ref outputs are reset first, so a miss returns an empty value and only the error
            // code is set.
            value = string.Empty;
            strErrorCode = string.Empty;

            //테이블명
            string findTblFomCzitmCd = essentialType.Equals(EssentialType.High) ? drKey["hiTblFomCzitmCd"].ToString() : drKey["tblFomCzitmCd"].ToString();
            String findFomCzitmCd = essentialType.Equals(EssentialType.High) ? drKey["hiFomCzitmCd"].ToString() : drKey["fomCzitmCd"].ToString();

            // A parent stored in ELEMENTS has ROWINDEX -1, so a child in table row 2 still finds
            // it by looking up -1.
            if (findTblFomCzitmCd.Equals("ELEMENTS") && essentialType.Equals(EssentialType.High))
            {
                rowIndex = -1;
            }

            // ROWINDEX is quoted because SetValueData's columns hold strings, so row 0 is matched
            // as '0'.
            DataRow[] drFind = _tblValueData.Select(String.Format("TBL_FOM_CZITM_CD = '{0}' and FOM_CZITM_CD = '{1}' and ROWINDEX = '{2}'", findTblFomCzitmCd, findFomCzitmCd, rowIndex.ToString()));
            if (drFind.Length != 0)
            {
                retVal = true;
                value = drFind[0]["VALUE"].ToString();
                // Marking END_GB 'Y' tells the leftover scan in ValidationCheck that this value
                // was read by a rule.
                drFind[0]["END_GB"] = "Y";
            }
            else
            {
                // Essential misses get keyRequiredEGb; High and NonEssential misses get
                // keyRequiredAGb.
                strErrorCode = essentialType.Equals(EssentialType.Essential) ? "error.agent.keyRequiredEGb" : "error.agent.keyRequiredAGb";
            }

            return retVal;
        }

        /// <summary>
        /// 필드에 대한 체크 로직 설정 공간
        /// </summary>
        /// <param name="drKey">필드객체</param>
        /// <param name="value">JSON value</param>
        /// <param name="essentialType">필수여부구분</param>
        /// <param name="sbErrMsg">오류메시지</param>
        /// <param name="strErrorCode">오류코드</param>
        /// <returns>유효성 체크 결과값</returns>
        private Boolean VldData(DataRow drKey, string value, EssentialType essentialType, ref StringBuilder sbErrMsg, ref string strErrorCode)
        {
            int dataSz = 0;
            // A missing or non-numeric dataSz stays 0, so any non-empty value fails the size check
            // for that rule.
            int.TryParse(drKey["dataSz"].ToString(), out dataSz);

            // High checks the parent value against lwrnCzitmRstrcTxt; the other types use
            // vldValTxt.
            string regex = essentialType.Equals(EssentialType.High) ? drKey["lwrnCzitmRstrcTxt"].ToString() : drKey["vldValTxt"].ToString();

            // Only Essential rejects an empty value here; the optional paths never pass one in.
            if (essentialType.Equals(EssentialType.Essential) && string.IsNullOrEmpty(value))
            {
                strErrorCode = "error.agent.keyRequiredEGb";
                return false;
            }

            // Size is counted in bytes under Encoding.Default, so a character can count as more
            // than one; with dataSz 8, an 8-byte value passes and a 9-byte one fails.
            if (!essentialType.Equals(EssentialType.High) && Encoding.Default.GetByteCount(value) > dataSz)
            {
                strErrorCode = "error.agent.unavailableSize";
                return false;
            }

            try
            {
                // IsMatch removes line breaks first and is not anchored, so the pattern may match
                // any part of the value.
                if (!IsMatch(regex, value))
                {
                    strErrorCode = "error.agent.unavailableValue";
                    return false;
                }
            }
            catch
            {
                // A pattern that cannot be built adds its own message here, and the method reports
                // false with no error code set.
                string strResMsg = messageUtil.SetMessage("error.agent.unknownRegexPattern");
                _lstErrMsg.Add(strResMsg);
                sbErrMsg.AppendLine(strResMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 환자정보성 메시지 셋팅
        /// </summary>
        /// <param name="strTblFomCzitmCd">테이블 서식항목코드</param>
        /// <param name="strFomCzitmCd">서식 항목코드</param>
        /// <param name="strTblFomCzitmNm">테이블 서식항목명</param>
        /// <param name="strFomCzitmNm">서식 항목명</param>
        /// <param name="strValue">입력값</param>
        /// <param name="rowIndex">행인덱스</param>
        /// <returns>셋팅된 메시지</returns>
        private string SetPatInfoMsg(string strTblFomCzitmCd, string strFomCzitmCd, string strTblFomCzitmNm = "", string strFomCzitmNm = "", string strValue = "", int rowIndex = -1)
        {
            StringBuilder sbMsg = new StringBuilder();

            // Outside ELEMENTS the message starts with the table code, its name in brackets and a
            // 1-based row, for example "T1(Items)테이블 1행 " for rowIndex 0.
            if (!strTblFomCzitmCd.Equals("ELEMENTS"))
            {
                sbMsg.Append(strTblFomCzitmCd + (string.IsNullOrEmpty(strTblFomCzitmNm) ? "" : "(" + strTblFomCzitmNm + ")") + "테이블" + (rowIndex.Equals(-1) ? "" : " " + (rowIndex + 1).ToString() + "행 "));
            }

            // The item part is added for elements, or for table rows that have an index; a table
            // with row -1 gets only the table part.
            if (strTblFomCzitmCd.Equals("ELEMENTS") || rowIndex > -1)
            {
                // For example, item "AMT" named "Amount" with value "12" gives "AMT(Amount) / 입력값
                // [12]".
                sbMsg.Append(strFomCzitmCd + (string.IsNullOrEmpty(strFomCzitmNm) ? "" : "(" + strFomCzitmNm + ")") + " / 입력값 [" + strValue + "]");
            }

            return sbMsg.ToString();
        }

        /// <summary>
        /// 표준검증 대상항목 중 지정된 데이터 조회
        /// </summary>
        /// <param name="tblData">데이터 테이블</param>
        /// <param name="tblFomCzitmCd">테이블 서식항목코드</param>
        /// <param name="fomCzitmCd">서식 항목코드</param>
        /// <param name="columnName">조회 필드명(TBL_FOM_CZITM_CD, FOM_CZITM_CD, VALUE, ROWINDEX, ROWCNT)</param>
        /// <returns>조회된 데이터</returns>
        private string GetValueData(DataTable tblData, string tblFomCzitmCd, string fomCzitmCd, string columnName)
        {
            // Returns the named column of the first row matching the table and item codes, or an
            // empty string when none matches.
            string retVal = string.Empty;
            DataRow[] drFind = tblData.Select(String.Format("TBL_FOM_CZITM_CD = '{0}' and FOM_CZITM_CD = '{1}'", tblFomCzitmCd, fomCzitmCd));
            if (drFind.Length != 0)
            {
                retVal = drFind[0][columnName].ToString();
            }
            return retVal;
        }
        #endregion

        #region DataSet ValueData 설정
        /// <summary>
        /// ValueData 형식 셋팅
        /// </summary>
        /// <param name="json">JSON</param>
        /// <returns>ValueData 테이블을 담은 데이터셋</returns>
        protected DataSet SetValueData(string json)
        {
            // Flattens the request into one ValueData table that the validation helpers search by
            // table code, item code and row index.
            DataSet dsData = new DataSet();

            DataTable dtValueData = new DataTable("ValueData");

            // The columns are created without a type, so every cell is a string and the filters
            // compare quoted text.
            dtValueData.Columns.Add("TBL_FOM_CZITM_CD");
            dtValueData.Columns.Add("FOM_CZITM_CD");
            dtValueData.Columns.Add("VALUE");
            dtValueData.Columns.Add("ROWINDEX");
            dtValueData.Columns.Add("ROWCNT");
            dtValueData.Columns.Add("END_GB");

            JObject identifiers = JObject.Parse(json);


            //elements
            if (identifiers.ContainsKey("elements"))
            {
                // Each element other than FNCT_NM becomes one row, with table code ELEMENTS,
                // ROWINDEX and ROWCNT "-1", and END_GB "N" until a rule reads it.
                foreach (JProperty element in identifiers["elements"])
                {
                    if (!element.Name.Equals("FNCT_NM"))
                    {
                        dtValueData.Rows.Add("ELEMENTS", element.Name, element.Value, "-1", "-1", "N");
                    }
                }
            }

            //tables
            int curIndex = 0;
            if (identifiers.ContainsKey("tables"))
            {
                // Each property under "tables" must be an array of row objects; the row index
                // restarts at 0 for every table.
                foreach (JProperty table in identifiers["tables"])
                {
                    var tableName = table.Name;
                    curIndex = 0;

                    foreach (JObject rows in table.Value as JArray)
                    {
                        foreach (JProperty row in rows.Properties())
                        {
                            // One row per field. For example, "T":[{"a":1,"b":2},{"a":3}] gives
                            // (T,a,0), (T,b,0) and (T,a,1), each with ROWCNT 2, the array length.
                            dtValueData.Rows.Add(tableName, row.Name, row.Value, curIndex.ToString(), (table.Value as JArray).Count, "N");
                        }
                        curIndex++;
                    }
                }
            }
            dsData.Tables.Add(dtValueData);

            return dsData;
        }

        #endregion
        #region Linq select 행 to DataTable;

        /// <summary>
        /// Linq select 행 to DataTable;
        /// </summary>
        /// <param name="dataRows">복사할 데이터로우 배열</param>
        /// <returns>DataTable</returns>
        public System.Data.DataTable CopyToDataTable(DataRow[] dataRows)
        {
            // Unlike the LINQ extension, an empty array returns an empty table without columns
            // instead of throwing.
            DataTable dataTable = new DataTable();

            if (dataRows.Length != 0)
            {
                // The schema is cloned from the first row's table, so all rows are expected to
                // share that schema; the values are copied into new rows.
                dataTable = dataRows[0].Table.Clone();
            }
            for (int i = 0; i < dataRows.Length; ++i)
                dataTable.Rows.Add(dataRows[i].ItemArray);

            return dataTable;
        }
        #endregion
        /// <summary>
        /// RegularExpressions 유효성 체크 처리(공백, 개행값은 제거후 실행)
        /// </summary>
        /// <param name="pattern">패턴</param>
        /// <param name="value">필드 값</param>
        /// <returns>유효성 체크 결과값</returns>
        public static Boolean IsMatch(string pattern, string value)
        {
            Boolean IsMatch = false;
            try
            {
                // Removes CRLF, CR and LF, so "12\r\n34" is tested as "1234".
                Regex replace = new Regex("(\r\n|\r|\n)");
                value = replace.Replace(value, string.Empty);

                Regex regex = new Regex(pattern);
                // Regex.IsMatch finds a match anywhere unless the pattern has its own anchors, and
                // an empty pattern matches every value.
                IsMatch = regex.IsMatch(value);
            }
            catch
            {
                // Any failure, such as an invalid pattern, is rethrown as a plain
                // ArgumentException; VldData catches it and reports unknownRegexPattern.
                throw new ArgumentException();
            }
            return IsMatch;
        }





    }
}
