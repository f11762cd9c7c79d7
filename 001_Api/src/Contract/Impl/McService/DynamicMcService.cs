/*
 * Sends a caller's JSON to a caller-given REST URL after uploading any new attachment files the
 * JSON lists, then strips the response and can open the returned link in a browser window.
 * requestData sets the token header through SetUserToken, which uses the static
 * PublicTokenService._publicToken, and then calls FindAndUploadFiles. That method walks
 * elements.APND_DATA_NO, hands each apnd_data entry to UploadFiles, and writes the JSON back only
 * when an entry changed. UploadFiles posts the file to the document server whose address
 * GetFileUrl builds from configuration, then stores the returned file and bundle numbers in the
 * entry in place. Upload failures throw instead of returning an error response.
 */
using Elmetro.Di.Api.Constant;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Model.File;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.ServiceModel;

namespace Elmetro.Di.Api.Contract.Impl.McService
{
    [Guid("C39AF4DA-D989-435A-AE13-145D68C7495C")]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DynamicMcService
    {      
        [DllImport("AxELMETRO_C_Module.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr C_InitPwd();

        [DllImport("KAccessCSAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern int fnLogOut();

        private Type _serviceType;

        #region 토큰 관련
        private TokenUtil _tokenUtil;
        private bool _useToken = false;

        private bool SetUserToken(HttpUtil httpUtil, string ykiho, ref Response<DBNull> errResponse)
        {
            if (_useToken)
            {
                // The shared public token is passed by reference, so whatever SetRequestHeader
                // stores there is seen by every user of PublicTokenService._publicToken.
                HResp setRequestHeaderResp = _tokenUtil.SetRequestHeader(httpUtil, ykiho, _applicationId, ref PublicTokenService._publicToken);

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

        /// <summary>
        /// Overwritten on each requestData call; the class runs as one shared instance with
        /// concurrent calls allowed, so the field holds whichever call set it last.
        /// </summary>
        private string strRestUrl = string.Empty;
        private LogUtil _logUtil = System.Runtime.Serialization.FormatterServices.GetSafeUninitializedObject(typeof(LogUtil)) as LogUtil;
        private readonly string logger = "McDynamic";
        private string _applicationId = "IE";
        MessageUtil messageUtil = new MessageUtil();

        public string requestData(string ykiho, string json,string restUrl, string WebView)
        {
            // The Korean label chosen here only appears in the browser window title; an unknown or
            // missing Server.Type leaves it empty.
            string ServerType = ConfigurationManager.AppSettings["Server.Type"];
            string ServerType_HAN = string.Empty;
            switch (ServerType)
            {
                case "Ope":
                    ServerType_HAN = "운영";
                    break;
                case "Dev":
                    ServerType_HAN = "검증";
                    break;
                case "Tst":
                    ServerType_HAN = "개발";
                    break;
            }

            strRestUrl = restUrl;
            string url = string.Empty;

            HttpUtil httpUtil = new HttpUtil();
            httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
            Response<DBNull> errResponse = null;

            if (!SetUserToken(httpUtil, ykiho, ref errResponse))
            {
                return JsonConvert.SerializeObject(errResponse);
            }

            // doc_type is always "1" on this path. The call may rewrite json with server-assigned
            // FILE_NO and APND_DATA_NO values before it is sent, and any upload failure throws out
            // of requestData.
            FindAndUploadFiles(ykiho, "1", ref json);

            httpUtil.Url = restUrl.ToString();
            _logUtil.SaveErrorLog("requestData(request): " + json, logger, "DEBUG");
            string jsonResult = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, json, false);
            _logUtil.SaveErrorLog("requestData(response): " + jsonResult, logger, "DEBUG");
            // All backslashes are removed before parsing, so the response must still be valid JSON
            // after that.
            jsonResult = jsonResult.Replace("\\", "");

            JObject o = JObject.Parse(jsonResult);
            // A JSON boolean false prints as "False", so this returns a failed result unchanged; a
            // response with no result property throws here.
            if (o["result"].ToString() == "False") return jsonResult; // 전송실패일 경우 그대로 회신

            // Only the first ListData entry is read. Its url is taken out and blanked, so the
            // returned JSON never carries the link, whatever WebView is.
            JObject urlObj = (o.GetValue("ListData") as JArray)[0] as JObject;
            url = urlObj["url"].ToString();
            urlObj["url"] = "";
            jsonResult = JsonConvert.SerializeObject(o);

            // With WebView "P" and a non-empty url, the link opens in a window titled with ykiho
            // and the server label; every branch returns the same jsonResult.
            if (WebView == "P")
            {
                if (url != "")
                {
                    APIWebBrowser webForm = new APIWebBrowser(url, "시범사업", "");
                    webForm.Text = "시범사업" + " - " + "현재기관기호(" + ykiho + ") - " + ServerType_HAN;
                    webForm.lbTitle.Text = "시범사업";
                    webForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    // Show returns at once, so requestData does not wait for the window to close.
                    webForm.Show();

                    return jsonResult;
                }
                return jsonResult;
            }

            return jsonResult;
        }

        /// <summary>
        /// 요청전문 분석하여 파일 정보가 존재하면 파일도 같이 업로드하는 처리 수행한다.
        /// </summary>
        /// <param name="ykiho">요양기관기호</param>
        /// <param name="doc_type">문서유형: 7(기타분류)</param>
        /// <param name="json">요청전문(파일경로 정보가 변경되는 경우 변경됩니다)</param>
        public void FindAndUploadFiles(string ykiho, string doc_type, ref string json)
        {
            // Parsing throws if json is not a JSON object.
            JObject jo = JObject.Parse(json);
            bool isChanged = false;

            // Nothing is uploaded unless elements exists, has values and holds an APND_DATA_NO
            // key.
            if (jo["elements"] != null && jo.GetValue("elements").HasValues)
            {
                JObject elements = jo.GetValue("elements") as JObject;
                if (elements.ContainsKey("APND_DATA_NO"))
                {
                    JArray arrApndInfo = elements["APND_DATA_NO"] as JArray;

                    for (int i = 0; i < arrApndInfo.Count; i++)
                    {
                        string strBefApndDataNo = string.Empty;
                        JObject apndFileObj = arrApndInfo[i] as JObject;
                        JObject apndObj = apndFileObj;

                        // From the second entry on, the bundle number is read from the first
                        // entry, which UploadFiles has already updated in place. For example, if
                        // the server gave the first file ApndDataNo "77", later files are sent
                        // with "77" instead of "0".
                        if (i > 0)
                        {
                            strBefApndDataNo = arrApndInfo[0][((string)"APND_DATA_NO")].ToString();
                        }

                        // Entries whose TYPE is missing or not apnd_data are left as they are.
                        if (apndFileObj.ContainsKey("TYPE") && ((string)apndFileObj["TYPE"]).ToString().Equals("apnd_data"))
                        {
                            if (UploadFiles(ykiho, strBefApndDataNo, doc_type, ref apndObj))
                                isChanged = true;
                        }
                    }
                }
            }

            // Reserializing only on change keeps the caller's original text untouched when nothing
            // was uploaded.
            if (isChanged)
            {
                json = JsonConvert.SerializeObject(jo);
            }
        }

        /// <summary>
        /// 전송전 파일 업로드가 필요한 경우 대상 파일을 업로드한다.
        /// </summary>
        /// <param name="ykiho">요양기관기호</param>
        /// <param name="strBefApndDataNo">파일명이 동일한 영상 묶음에서 첫번째 파일 또는 기록이미지 인 경우(기록이미지파일은 여러개의 파일일 수 있음) 최초에 생성된 첨부파일묶음번호를 설정합니다.</param>
        /// <param name="doc_type">문서유형: 7(기타분류)</param>
        /// <param name="apndObj">파일정보</param>
        /// <returns>업로드 처리 여부</returns>
        private bool UploadFiles(string ykiho, string strBefApndDataNo, string doc_type, ref JObject apndObj)
        {
            // Returns false and uploads nothing when ROW_STAT is not C in either case; otherwise
            // it uploads and returns true, or throws. A missing ROW_STAT throws at the check.
            bool isChanged = false;

            //전송정보 초기화
            DocFileUpDownloader fileUpDownloader = new DocFileUpDownloader();
            fileUpDownloader.SecurityType = HSecurityTypeEnum.NonTLS;
            fileUpDownloader.Url = GetFileUrl("upload");
            string strApndDataNo = strBefApndDataNo;
            // Convert.ToString yields an empty string when a property is absent, so FORM_TYPE,
            // INSUP_TP_CD and FOM_REF_BIZ_TP_CD may be missing.
            string formtype = System.Convert.ToString(apndObj.GetValue("FORM_TYPE"));
            string InsupTpCd = System.Convert.ToString(apndObj.GetValue("INSUP_TP_CD"));
            string FomRefBizTpCd = System.Convert.ToString(apndObj.GetValue("FOM_REF_BIZ_TP_CD"));

            // 1. 추가된 경우만 업로드 수행
            if (((string)apndObj.GetValue("ROW_STAT")).ToString().ToUpper().Equals("C"))
            {
                // 업로드 할 파일 경로 확인
                string strFile = "";
                var fileElement = apndObj.Property("LOCAL_FILE_PTH");
                if (fileElement != null)
                {
                    strFile = (string)fileElement.Value;
                }
                if (string.IsNullOrEmpty(strFile))
                {
                    throw new InvalidOperationException("업로드할 파일이 지정되지 않아 파일 업로드를 실패하였습니다.");
                }

                // FileInfo does not check that the file exists; only the path text is used here
                // for the full path and name.
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(strFile);

                //파일 업로드
                DocFileInfo file = new DocFileInfo();
                // A first file, which has no bundle number yet, is sent with "0".
                file.ApndDataNo = string.IsNullOrEmpty(strApndDataNo) ? "0" : strApndDataNo;
                file.LocalFilePth = fileInfo.FullName;
                file.ApndFileNm = fileInfo.Name;
                file.formtype = formtype;
                file.DocType = doc_type;
                file.InsupTpCd = InsupTpCd;
                file.FomRefBizTpCd = FomRefBizTpCd;

                Response<DBNull> errResponse = null;

                // The token header is set on the uploader itself, which SetUserToken takes as an
                // HttpUtil; a token failure becomes a thrown exception carrying its message.
                if (!SetUserToken(fileUpDownloader, ykiho, ref errResponse))
                {
                    throw new Exception(errResponse.ErrorMessage);
                }

                DocSingleResponse<DocFileInfo> response = fileUpDownloader.Upload<DocSingleResponse<DocFileInfo>>(file);

                // A failed upload throws with the server's message, so the whole request stops
                // before the main JSON is sent.
                if (!response.Result)
                {
                    throw new Exception(response.ErrorMessage);
                }

                // 첨부파일트랜잭션 묶음번호 변경 저장
                apndObj.Property("FILE_NO").Value = (JToken)response.Data.FileNo;
                // FILE_NO and APND_DATA_NO must already exist in the entry, because Property
                // returns null for a missing name and the assignment then throws.
                apndObj.Property("APND_DATA_NO").Value = (string)response.Data.ApndDataNo;
                // 첫번째 파일이었던 경우 두번째 파일부터는 이 값을 첨부파일 묶음번호로서 전송
                strApndDataNo = response.Data.ApndDataNo;

                // result 내용 일부 변경되었으므로 Changed에 대한 flag setting
                isChanged = true;
            }
            return isChanged;
        }

        /// <summary>
        /// Repeats UploadFiles step for step, with the same upload URL, checks and write-back.
        /// </summary>
        private bool UploadFiles_Brk(string ykiho, string strBefApndDataNo, string doc_type, ref JObject apndObj)
        {
            bool isChanged = false;

            //전송정보 초기화
            DocFileUpDownloader fileUpDownloader = new DocFileUpDownloader();
            fileUpDownloader.SecurityType = HSecurityTypeEnum.NonTLS;
            fileUpDownloader.Url = GetFileUrl("upload");
            string strApndDataNo = strBefApndDataNo;
            string formtype = System.Convert.ToString(apndObj.GetValue("FORM_TYPE"));
            string InsupTpCd = System.Convert.ToString(apndObj.GetValue("INSUP_TP_CD"));
            string FomRefBizTpCd = System.Convert.ToString(apndObj.GetValue("FOM_REF_BIZ_TP_CD"));

            // 1. 추가된 경우만 업로드 수행
            if (((string)apndObj.GetValue("ROW_STAT")).ToString().ToUpper().Equals("C"))
            {
                // 업로드 할 파일 경로 확인
                string strFile = "";
                var fileElement = apndObj.Property("LOCAL_FILE_PTH");
                if (fileElement != null)
                {
                    strFile = (string)fileElement.Value;
                }
                if (string.IsNullOrEmpty(strFile))
                {
                    throw new InvalidOperationException("업로드할 파일이 지정되지 않아 파일 업로드를 실패하였습니다.");
                }

                System.IO.FileInfo fileInfo = new System.IO.FileInfo(strFile);

                //파일 업로드
                DocFileInfo file = new DocFileInfo();
                file.ApndDataNo = string.IsNullOrEmpty(strApndDataNo) ? "0" : strApndDataNo;
                file.LocalFilePth = fileInfo.FullName;
                file.ApndFileNm = fileInfo.Name;
                file.formtype = formtype;
                file.DocType = doc_type;
                file.InsupTpCd = InsupTpCd;
                file.FomRefBizTpCd = FomRefBizTpCd;

                Response<DBNull> errResponse = null;

                if (!SetUserToken(fileUpDownloader, ykiho, ref errResponse))
                {
                    throw new Exception(errResponse.ErrorMessage);
                }

                DocSingleResponse<DocFileInfo> response = fileUpDownloader.Upload<DocSingleResponse<DocFileInfo>>(file);

                if (!response.Result)
                {
                    throw new Exception(response.ErrorMessage);
                }

                // 첨부파일트랜잭션 묶음번호 변경 저장
                apndObj.Property("FILE_NO").Value = (JToken)response.Data.FileNo;
                apndObj.Property("APND_DATA_NO").Value = (string)response.Data.ApndDataNo;
                // 첫번째 파일이었던 경우 두번째 파일부터는 이 값을 첨부파일 묶음번호로서 전송
                strApndDataNo = response.Data.ApndDataNo;

                // result 내용 일부 변경되었으므로 Changed에 대한 flag setting
                isChanged = true;
            }
            return isChanged;
        }

        private string GetFileUrl(string addUrl = null)
        {
            string protocol;
            string ipAddress = "";
            string port = "";
            // Address keys are named after Server.Type; for example, type Dev reads
            // DocServer.Dev.IPAddress and DocServer.Dev.Port, while the service path key differs
            // only for Brk.
            string serverType = ConfigurationManager.AppSettings["Server.Type"];

            #region IP 정보 확인
            try
            {
                ipAddress = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)];
                port = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", serverType)];
            }
            catch
            {
                throw new InvalidOperationException("config 파일에서 " + string.Format("DocServer.{0}.IPAddress", serverType) + " 또는 " + string.Format("DocServer.{0}.Port", serverType) + " 에 해당하는 값을 찾을 수 없습니다.");
            }
            #endregion
            #region service 경로
            string servicePath = string.Empty;

            if (serverType.Equals("Brk"))
            {
                servicePath = ConfigurationManager.AppSettings["DocServer.Brk.File"];
            }
            else
            {
                servicePath = ConfigurationManager.AppSettings["DocServer.File"];
            }
            #endregion
            #region 프로토콜 확인
            string secure = ConfigurationManager.AppSettings["Server.Secure"];
            // Only Y or y selects https and any other value selects http; a missing Server.Secure
            // setting throws here.
            if (secure.Equals("Y") || secure.Equals("y"))
            {
                protocol = "https";
            }
            else
            {
                protocol = "http";
            }
            #endregion
            // The result has the form {protocol}://{ipAddress}:{port}/{servicePath}/{addUrl}, e.g.
            // with addUrl "upload" the last segment is upload; with no addUrl that segment is left
            // off.
            if (addUrl == null)
            {
                return string.Format("{0}://{1}:{2}/{3}", protocol, ipAddress, port, servicePath);
            }
            else
            {
                return string.Format("{0}://{1}:{2}/{3}/{4}", protocol, ipAddress, port, servicePath, addUrl);
            }
        }
    }
}
