/*
 * Turns each caller request into an HTTP call against a configured document server and returns the
 * server's JSON text unchanged, or a serialized failure object when anything in the call throws.
 * Most request methods build a key=value parameter string and use it as both the URL query and the
 * POST body. They then attach a user token through SetUserToken and log the request and the reply.
 * Server addresses come from the Url helpers, which read Server.Type, Server.Secure and per-type
 * host keys from configuration on every call. The static DynamicMenu, fetched once by the
 * constructor, feeds selectLink and selectLinkList, which open local browser windows instead of
 * returning server data. Document saves first pass their JSON through FindAndUploadFiles, which
 * uploads attached local files and writes the returned numbers back into that JSON.
 */
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Common;
using Elmetro.Di.Api.Model.File;
using Elmetro.Di.Api.Model.Response;
using Elmetro.Di.Api.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Concurrent;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Elmetro.Di.Api.Contract.Impl
{
    /// <summary>
    /// One WCF instance serves every call, and calls may run at the same time, so instance fields
    /// such as _tokenErrorResponse and _compress are shared by all concurrent callers; the Guid
    /// fixes the class identity seen through COM.
    /// </summary>
    [Guid("1BBB08FF-F51B-49CE-B30D-0EC2061B13FE")]
    [ServiceBehaviorAttribute(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DocService : IDocService
    {
        /// <summary>
        /// Native functions bound with the C calling convention; the library is located and loaded
        /// only when a function is first invoked, so a missing DLL shows up at that call rather
        /// than when the service starts.
        /// </summary>
        [DllImport("AxELMETRO_C_Module.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr C_InitPwd();

        [DllImport("KAccessCSAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        internal static extern Int32 fnLogOut();

        private Type _serviceType;
        /// <summary>
        /// Shared by every instance. GetSafeUninitializedObject allocates the LogUtil without
        /// running any of its constructors, so LogUtil field initialisers and constructor logic do
        /// not run; this class only ever calls SaveErrorLog on it.
        /// </summary>
        private static LogUtil _logUtil = FormatterServices.GetSafeUninitializedObject(typeof(LogUtil)) as LogUtil;
        /// <summary>
        /// Logger name handed to every log call in this class, so all request, response and error
        /// lines land under the same name.
        /// </summary>
        private static readonly string logger = "Eform";
        /// <summary>
        /// Built in the constructor from the auth endpoint URL; SetUserToken uses it to put the
        /// token header on requests, and the SSO paths in selectLink and selectDocLink read its
        /// YadmidSignedDatapath.
        /// </summary>
        private TokenUtil _tokenUtil;  
        /// <summary>
        /// Becomes true only when Server.UseToken is Y in either case; while it is false,
        /// SetUserToken adds no header and always reports success.
        /// </summary>
        private bool _useToken;
        /// <summary>
        /// Written only by userToken when token setup fails, and left untouched on success or
        /// exception; selectLink and selectDocLink read it from the separate instance they called
        /// userToken on.
        /// </summary>
        private Response<DBNull> _tokenErrorResponse;
        /// <summary>
        /// Timeout handed to every HttpUtil this class builds; the constructor guarantees it is
        /// positive before any request is made.
        /// </summary>
        private int _timeout;
        /// <summary>
        /// Raw menu JSON shared by all instances in the process; the constructor fills it only
        /// while it is empty, and selectLink and selectLinkList parse it afresh on every call.
        /// </summary>
        public static string DynamicMenu = string.Empty;

        public Response<DBNull> TokenErrorResponse
        {
            get { return _tokenErrorResponse; }
        }

        /// <summary>
        /// 압축 사용 여부
        /// </summary>
        public bool isCompress
        {
            // Re-reads gzip.compress on every access and stores the result in _compress. Only the
            // exact value Y enables compression, so a missing key (null), y or N all disable it,
            // while an exception from the configuration system turns it on. Only createDoc,
            // createTmpDoc and updateTmpDoc pass it to HttpUtil.Request.
            get
            {
                try
                {
                    if ("Y".Equals(ConfigurationManager.AppSettings["gzip.compress"]))
                    {
                        _compress = true;
                    }
                    else
                    {
                        _compress = false;
                    }
                }
                catch
                {
                    _compress = true;
                }
                return _compress;
            }
        }

        #region 문서 조회
        /// <summary>
        /// Replaced in the constructor by Server.ApplicationId, which becomes null if that key is
        /// absent; SetUserToken passes this value along when it sets the token header.
        /// </summary>
        string _applicationId = "IE";
        /// <summary>
        /// Supplies the text logged for every error code in the catch blocks and holds the standard
        /// data that GetStdVldData hands out.
        /// </summary>
        MessageUtil messageUtil = new MessageUtil();       
        private string currentPath = Path.Combine(Application.StartupPath);
        private bool _compress = true;

        /// <summary>
        /// Reads configuration and may make a network call, so every new DocService repeats the
        /// config reads, the TokenUtil setup and messageUtil.GetStdVldData. That includes the extra
        /// instances that selectLink and selectDocLink create.
        /// </summary>
        public DocService()
        {
            _serviceType = Type.GetType("Elmetro.Di.Api.Contract.Impl.DocService");
            // The auth endpoint is built first, so a missing Server.Type or Server.Secure key
            // makes GetRestUrl throw and the constructor fail before anything else is set.
            string authUrl = string.Format("{0}", GetRestUrl("auth"));
            _tokenUtil = new TokenUtil(authUrl);
            _applicationId = ConfigurationManager.AppSettings["Server.ApplicationId"];
            string useToken = ConfigurationManager.AppSettings["Server.UseToken"];
            string menuResponse = string.Empty;

            // TryParse leaves 0 when the value is missing or not a number, so the check below
            // covers that and explicit zero or negative entries alike; for example abc or -5 both
            // end up as 120000.
            int.TryParse(ConfigurationManager.AppSettings["DocService.Timeout"], out _timeout);
            if (_timeout <= 0)
            {
                _timeout = 120000;
            }

            // Server.UseToken must be present, because ToUpper on a missing (null) value throws
            // out of the constructor; y and Y both enable tokens, and any other value leaves them
            // off.
            if (useToken.ToUpper().Equals("Y"))
            {
                _useToken = true;
            }

            messageUtil.GetStdVldData();

            // The menu list is fetched only while the static field is empty, so the first instance
            // in the process makes the request and later instances reuse the text; an empty reply
            // leaves it empty, and the next construction asks again.
            if (string.IsNullOrEmpty(DynamicMenu))
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;
                // Uses GetRestUrlUpdate rather than GetRestUrl, so for the Brk server type the
                // host can fall back to the Server or ChunaServer keys when the DocServer key is
                // set but empty.
                httpUtil.Url = string.Format("{0}", GetRestUrlUpdate("selectLinkUrl"));

                // No token header is set and no body is sent; nothing here catches an exception,
                // so a network failure escapes the constructor and no instance is created.
                menuResponse = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, null, false);
                _logUtil.SaveErrorLog("selectLinkUrl(response): " + menuResponse.Replace("\\", ""), logger, "DEBUG");
                // Every backslash is dropped before storing, so an escaped quote written as
                // backslash-quote inside the reply becomes a bare quote before selectLink and
                // selectLinkList parse the text.
                menuResponse = menuResponse.Replace("\\", "");
                DynamicMenu = menuResponse;
            }
        }

        /// <summary>
        /// 문서 목록 조회
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="rcvYr"></param>
        /// <param name="patNm"></param>
        /// <param name="patAge"></param>
        /// <param name="smitYn"></param>
        /// <param name="delYn"></param>
        /// <param name="suplDataFomCd"></param>
        /// <param name="connYn"></param>
        /// <param name="rcvNo"></param>
        /// <param name="spSnoFrom"></param>
        /// <param name="spSnoTo"></param>
        /// <param name="hospRno"></param>
        /// <param name="smitDtFrom"></param>
        /// <param name="smitDtTo"></param>
        /// <param name="currentPage"></param>
        /// <param name="recordCountPerPage"></param>
        /// <returns></returns>
        public string selectDocList(string ykiho, string rcvYr, string patNm, string patAge, string smitYn, string delYn, string suplDataFomCd, string connYn,
                                    string rcvNo, string spSnoFrom, string spSnoTo, string hospRno, string smitDtFrom, string smitDtTo, int currentPage, int recordCountPerPage)
        {
            // Request shape shared by most methods below: a fresh HttpUtil, parameters joined as
            // key=value pairs, the same text used as URL query and plain-text POST body, a token
            // header, and then the server's reply returned as is.
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                // The text starts with an ampersand, so the URL reads selectDocList?&ykiho=... and
                // the body begins with & as well; every later method that starts with a bare key
                // does not have this leading separator.
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);
                paramBuilder.AppendFormat("&rcvYr={0}", rcvYr);
                paramBuilder.AppendFormat("&patNm={0}", patNm);
                paramBuilder.AppendFormat("&patAge={0}", patAge);
                paramBuilder.AppendFormat("&smitYn={0}", smitYn);
                paramBuilder.AppendFormat("&delYn={0}", delYn);
                paramBuilder.AppendFormat("&suplDataFomCd={0}", suplDataFomCd);
                paramBuilder.AppendFormat("&connYn={0}", connYn);
                paramBuilder.AppendFormat("&rcvNo={0}", rcvNo);
                paramBuilder.AppendFormat("&spSnoFrom={0}", spSnoFrom);
                paramBuilder.AppendFormat("&spSnoTo={0}", spSnoTo);
                paramBuilder.AppendFormat("&hospRno={0}", hospRno);
                paramBuilder.AppendFormat("&smitDtFrom={0}", smitDtFrom);
                paramBuilder.AppendFormat("&smitDtTo={0}", smitDtTo);
                paramBuilder.AppendFormat("&currentPage={0}", currentPage);
                paramBuilder.AppendFormat("&recordCountPerPage={0}", recordCountPerPage);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectDocList"), paramBuilder.ToString());


                _logUtil.SaveErrorLog("selectDocList(request): " + paramBuilder.ToString(), logger, "DEBUG");

                // Token setup comes after the URL is set but before the request, so a token
                // failure returns the serialized Response<DBNull> built by SetUserToken and no
                // call reaches the server.
                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }

                // Compression is off for these parameter requests, and the reply is not parsed, so
                // callers receive whatever JSON shape the server sends, including server-side
                // error objects.
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("selectDocList(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                // Any exception, including a network failure or a URL-building failure from
                // missing configuration, becomes a DocResponse with Result false and selectError;
                // the logged line is the message messageUtil maps to that code, not the exception
                // text.
                DocResponse<DBNull> docResponse = new DocResponse<DBNull>();
                docResponse.Result = false;
                docResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

        /// <summary>
        /// 문서 단건 조회
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="docNo"></param>
        /// <returns></returns>
        public string selectDoc(string ykiho, string docNo)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                // No leading ampersand here: the query and body read docNo=...&ykiho=..., with the
                // same text in both places.
                paramBuilder.AppendFormat("docNo={0}", docNo);
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectDoc"), paramBuilder.ToString());

                _logUtil.SaveErrorLog("selectDoc(request): " + paramBuilder.ToString(), logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("selectDoc(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                // Single-record calls report failure with DocSingleResponse, while the list
                // queries use DocResponse, so the failure JSON has the same outer type each method
                // uses elsewhere.
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }
        #endregion

        #region 문서 저장, 수정, 삭제
        /// <summary>
        /// 문서 저장
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public string createDoc(string ykiho, string json)
        {
            try
            {
                // Runs before the request so attached local files are uploaded and their returned
                // numbers are written into json first; doc type 1 goes with each upload. If json
                // lacks isValid True, or any upload or token step fails, the exception reaches the
                // catch below and the document itself is never sent.
                FindAndUploadFiles(ykiho, "1", ref json);
                
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;
                // No query string here: the whole document travels as the JSON body, which is why
                // the content type differs from the parameter requests.
                httpUtil.Url = GetRestUrl("createDoc");

                _logUtil.SaveErrorLog("createDoc(request): " + json, logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }                
               
                // Whether the body is compressed depends on gzip.compress, read again through
                // isCompress at this moment.
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, json, isCompress);
                _logUtil.SaveErrorLog("createDoc(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                // saveError covers upload failures as well as a failed document post, because
                // FindAndUploadFiles runs inside the same try.
                docSingleResponse.ErrorCode = "error.agent.saveError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }              
        /// <summary>
        /// 연계문서 임시저장
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public string createTmpDoc(string ykiho, string json)
        {
            try
            {
                // Same flow as createDoc, but each upload is tagged with doc type 2 and the JSON
                // goes to the createTmpDoc endpoint.
                FindAndUploadFiles(ykiho, "2", ref json);
                
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;
                httpUtil.Url = GetRestUrl("createTmpDoc");

                _logUtil.SaveErrorLog("createTmpDoc(request): " + json, logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }                

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, json, isCompress);
                _logUtil.SaveErrorLog("createTmpDoc(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.saveError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }

        /// <summary>
        /// 연계 임시문서 저장
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public string updateTmpDoc(string ykiho, string json)
        {
            try
            {
                // Repeats the attachment pass before updating, so only entries whose ROW_STAT is C
                // upload again; other entries keep the FILE_NO and APND_DATA_NO already in the
                // JSON.
                FindAndUploadFiles(ykiho, "2", ref json);

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;
                httpUtil.Url = GetRestUrl("updateTmpDoc");

                _logUtil.SaveErrorLog("updateTmpDoc(request): " + json, logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }                

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, json, isCompress);
                _logUtil.SaveErrorLog("updateTmpDoc(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                // Failures here report updateError rather than the saveError used by the two
                // create methods, even though the upload step is the same.
                docSingleResponse.ErrorCode = "error.agent.updateError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }

        /// <summary>
        /// 임시문서 저장상태 수정
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="docNo"></param>
        /// <returns></returns>
        public string updateTmpDocStat(string ykiho, string docNo)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                // docNo and ykiho form both the query and the plain-text body; the reply is
                // returned untouched and failures map to updateError.
                paramBuilder.AppendFormat("docNo={0}", docNo);
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("updateTmpDocStat"), paramBuilder.ToString());

                _logUtil.SaveErrorLog("updateTmpDocStat(request): " + paramBuilder.ToString(), logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }                

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("updateTmpDocStat(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.updateError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }

        /// <summary>
        /// 연계문서 전송 취소
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="docNo"></param>
        /// <returns></returns>
        public string updateSmitDocCncl(string ykiho, string docNo)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;
                
                StringBuilder paramBuilder = new StringBuilder();
                // Same two-parameter shape as updateTmpDocStat, sent to the updateSmitDocCncl
                // endpoint; only exceptions produce updateError here, and any rejection the server
                // sends back is inside the returned text.
                paramBuilder.AppendFormat("docNo={0}", docNo);
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("updateSmitDocCncl"), paramBuilder.ToString());

                _logUtil.SaveErrorLog("updateSmitDocCncl(request): " + paramBuilder.ToString(), logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }                

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("updateSmitDocCncl(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.updateError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }

        /// <summary>
        /// 연계문서 임시저장문서 삭제
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="docNo"></param>
        /// <returns></returns>
        public string deleteTmpDoc(string ykiho, string docNo)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                paramBuilder.AppendFormat("docNo={0}", docNo);
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("deleteTmpDoc"), paramBuilder.ToString());

                _logUtil.SaveErrorLog("deleteTmpDoc(request): " + paramBuilder.ToString(), logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }                

                // The server's reply is returned even when it reports a refusal; deleteError comes
                // only from an exception on this side.
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("deleteTmpDoc(response): " + response, logger, "DEBUG");

                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.deleteError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }
        
        /// <summary>
        /// 파일 다운로드
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="apndDataNo"></param>
        /// <param name="fileNo"></param>
        /// <param name="downloadPath"></param>
        /// <returns></returns>
        public string downloadFile(string ykiho, string apndDataNo, string fileNo, string downloadPath)
        {
            DocSingleResponse<DBNull> docSingleResponse;
            try
            {
                // DocFileUpDownloader is passed to SetUserToken where an HttpUtil is expected, so
                // it gets the same token header; unlike the HttpUtil calls, no security type or
                // timeout is set on it here.
                DocFileUpDownloader httpUtil = new DocFileUpDownloader();
                httpUtil.Url = GetFileUrl("download");


                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }                

                // The downloader builds a DocSingleResponse itself, and that object is serialized
                // here, rather than raw server text being passed back.
                docSingleResponse = httpUtil.Download(apndDataNo, fileNo, downloadPath);

                return JsonConvert.SerializeObject(docSingleResponse);
            }
            catch
            {
                docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.downloadError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }

        public string downRvStdInqFile(string apndGrpDocNo, string apndFileId, string downloadPath)
        {
            DocSingleResponse<DBNull> docSingleResponse;
            try
            {
                // Fetches a notice attachment into downloadPath through the downRvStdInqFile file
                // endpoint without any token header, since no ykiho is involved; exceptions map to
                // downloadError.
                DocFileUpDownloader httpUtil = new DocFileUpDownloader();
                httpUtil.Url = GetFileUrl("downRvStdInqFile");
                docSingleResponse = httpUtil.downRvStdInqFile(apndGrpDocNo, apndFileId, downloadPath);

                return JsonConvert.SerializeObject(docSingleResponse);
            }
            catch
            {
                docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.downloadError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }

        #endregion

        #region 최신 표준데이터 요청
        /// <summary>
        /// 최신 표준 데이터 전체 요청
        /// </summary>
        /// <param name="dsData">조회한 표준 데이터</param>
        /// <returns></returns>
        public bool GetStdVldData(ref DataSet dsData, ref string strErrMsg)
        {
            // Free data is loaded only while messageUtil reports none, so later calls hand back
            // the cached DsData and StrErrMsg without loading again.
            if (!messageUtil.HasFreeData)
            {
                messageUtil.GetFreeData();
            }
            dsData = messageUtil.DsData;
            strErrMsg = messageUtil.StrErrMsg;

            // The return value is messageUtil's connection flag, separate from whether dsData was
            // filled.
            return messageUtil.IsConnected;
        }
        #endregion

        #region SaveErrorLog

        /// <summary>
        /// ERROR로그 기록
        /// </summary>
        /// <param name="lstErrMsg">에러메세지 목록</param>
        public void SaveErrorLog(List<string> lstErrMsg)
        {
            // Writes the whole list at ERROR level under the same Eform name the logger field
            // holds.
            _logUtil.SaveErrorLog(lstErrMsg, "Eform", "ERROR");
        }

        #endregion

        #region 로그인 체크
        /// <summary>
        /// 요양기관 로그인 체크
        /// </summary>
        /// <param name="ykiho">요양기관기호</param>
        /// <returns></returns>
        public bool userToken(string ykiho)
        {
            try
            {
                // Checks only token setup and never sends a request, so no server endpoint is
                // called. With tokens disabled it always returns true.
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    // The failure is kept on this instance so the caller can read
                    // TokenErrorResponse right after the false result.
                    _tokenErrorResponse = errResponse;
                    return false;
                }
                return true;
            }
            catch
            {
                // An exception returns false without touching _tokenErrorResponse, which keeps its
                // earlier value and may still be null.
                return false;
            }
        }
        #endregion

        #region 자격조회

        public string selectRevReqDocList(string reqGb, string insupTpCd, string ykiho, string rcvNo, string rcvYr, string ipatOpatTpCd, string spSnoFrom, string spSnoTo, string reRvRcvId, string reRvMgmtId, string currentPage, string recordCountPerPage)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                // Paging values are strings here and are passed through unchanged; the
                // query-and-body pattern from selectDocList applies, with reqGb first.
                paramBuilder.AppendFormat("reqGb={0}", reqGb);
                paramBuilder.AppendFormat("&insupTpCd={0}", insupTpCd);
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);
                paramBuilder.AppendFormat("&rcvNo={0}", rcvNo);
                paramBuilder.AppendFormat("&rcvYr={0}", rcvYr);
                paramBuilder.AppendFormat("&ipatOpatTpCd={0}", ipatOpatTpCd);
                paramBuilder.AppendFormat("&spSnoFrom={0}", spSnoFrom);
                paramBuilder.AppendFormat("&spSnoTo={0}", spSnoTo);
                paramBuilder.AppendFormat("&reRvRcvId={0}", reRvRcvId);
                paramBuilder.AppendFormat("&reRvMgmtId={0}", reRvMgmtId);
                paramBuilder.AppendFormat("&currentPage={0}", currentPage);
                paramBuilder.AppendFormat("&recordCountPerPage={0}", recordCountPerPage);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectRevReqDocList"), paramBuilder.ToString());


                _logUtil.SaveErrorLog("selectRevReqDocList(request): " + paramBuilder.ToString(), logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("selectRevReqDocList(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocResponse<DBNull> docResponse = new DocResponse<DBNull>();
                docResponse.Result = false;
                docResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

        #endregion

        #region 평가관리


        public string selectAsmReqDocList(string reqGb, string ykiho, string asmCzitmCd, string asmTgtYr, string exttOno, string patNm, string patBth, string quesID, string invtSno, string currentPage, string recordCountPerPage)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                // Same request pattern; patient name and birth values travel in the URL query as
                // well as the body, just like the other parameters.
                StringBuilder paramBuilder = new StringBuilder();
                paramBuilder.AppendFormat("reqGb={0}", reqGb);
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);
                paramBuilder.AppendFormat("&asmCzitmCd={0}", asmCzitmCd);
                paramBuilder.AppendFormat("&asmTgtYr={0}", asmTgtYr);
                paramBuilder.AppendFormat("&exttOno={0}", exttOno);
                paramBuilder.AppendFormat("&patNm={0}", patNm);
                paramBuilder.AppendFormat("&patBth={0}", patBth);
                paramBuilder.AppendFormat("&quesID={0}", quesID);
                paramBuilder.AppendFormat("&invtSno={0}", invtSno);
                paramBuilder.AppendFormat("&currentPage={0}", currentPage);
                paramBuilder.AppendFormat("&recordCountPerPage={0}", recordCountPerPage);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectAsmReqDocList"), paramBuilder.ToString());


                _logUtil.SaveErrorLog("selectAsmReqDocList(request): " + paramBuilder.ToString(), logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("selectAsmReqDocList(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocResponse<DBNull> docResponse = new DocResponse<DBNull>();
                docResponse.Result = false;
                docResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

        public string selectDmtReqDocList(string reqGb, string ykiho, string patNm, string patJno, string patBth, string hospRno, string diagTpCd, string diagFrDd, string diagEndDd, string currentPage, string recordCountPerPage)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                // Same request pattern against selectDmtReqDocList; the date range goes in
                // diagFrDd and diagEndDd exactly as given.
                paramBuilder.AppendFormat("reqGb={0}", reqGb);
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);
                paramBuilder.AppendFormat("&patNm={0}", patNm);
                paramBuilder.AppendFormat("&patJno={0}", patJno);
                paramBuilder.AppendFormat("&patBth={0}", patBth);
                paramBuilder.AppendFormat("&hospRno={0}", hospRno);
                paramBuilder.AppendFormat("&diagTpCd={0}", diagTpCd);
                paramBuilder.AppendFormat("&diagFrDd={0}", diagFrDd);
                paramBuilder.AppendFormat("&diagEndDd={0}", diagEndDd);
                paramBuilder.AppendFormat("&currentPage={0}", currentPage);
                paramBuilder.AppendFormat("&recordCountPerPage={0}", recordCountPerPage);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectDmtReqDocList"), paramBuilder.ToString());


                _logUtil.SaveErrorLog("selectDmtReqDocList(request): " + paramBuilder.ToString(), logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("selectDmtReqDocList(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocResponse<DBNull> docResponse = new DocResponse<DBNull>();
                docResponse.Result = false;
                docResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

        #endregion

        #region 약제급여기준(DRG)
        public string selectDrgReqDocList(string reqGb, string ykiho, string ddType, string ddTypeFrom, string ddTypeTo, string rcvNo, string drgReqDataTpCd, string prsStat, string currentPage, string recordCountPerPage)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                // ddType together with ddTypeFrom and ddTypeTo is passed through as given; the
                // code does not interpret or validate it.
                paramBuilder.AppendFormat("reqGb={0}", reqGb);
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);
                paramBuilder.AppendFormat("&ddType={0}", ddType);
                paramBuilder.AppendFormat("&ddTypeFrom={0}", ddTypeFrom);
                paramBuilder.AppendFormat("&ddTypeTo={0}", ddTypeTo);
                paramBuilder.AppendFormat("&rcvNo={0}", rcvNo);
                paramBuilder.AppendFormat("&drgReqDataTpCd={0}", drgReqDataTpCd);
                paramBuilder.AppendFormat("&prsStat={0}", prsStat);
                paramBuilder.AppendFormat("&currentPage={0}", currentPage);
                paramBuilder.AppendFormat("&recordCountPerPage={0}", recordCountPerPage);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectDrgReqDocList"), paramBuilder.ToString());

                _logUtil.SaveErrorLog("selectDrgReqDocList(request): " + paramBuilder.ToString(), logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("selectDrgReqDocList(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocResponse<DBNull> docResponse = new DocResponse<DBNull>();
                docResponse.Result = false;
                docResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

        #endregion

        #region 점검관리(약제급여)


        /// <summary>
        /// 약제급여 기준정보 관리 목록 조회
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="asmYm"></param>
        /// <param name="rcvNo"></param>
        /// <param name="dmdNo"></param>
        /// <param name="spSno"></param>
        /// <param name="insupTpCd"></param>
        /// <param name="patNm"></param>
        /// <param name="hospRno"></param>
        /// <param name="smitYn"></param>
        /// <param name="currentPage"></param>
        /// <param name="recordCountPerPage"></param>
        /// <returns></returns>
        public string selectNdrgAsmReqList(string ykiho, string asmYm, string rcvNo, string dmdNo, string spSno, string insupTpCd, string patNm, string hospRno, string smitYn, string currentPage, string recordCountPerPage)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                paramBuilder.AppendFormat("ykiho={0}", ykiho);
                paramBuilder.AppendFormat("&asmYm={0}", asmYm);
                paramBuilder.AppendFormat("&rcvNo={0}", rcvNo);
                paramBuilder.AppendFormat("&dmdNo={0}", dmdNo);
                paramBuilder.AppendFormat("&spSno={0}", spSno);
                paramBuilder.AppendFormat("&insupTpCd={0}", insupTpCd);
                paramBuilder.AppendFormat("&patNm={0}", patNm);
                paramBuilder.AppendFormat("&hospRno={0}", hospRno);
                paramBuilder.AppendFormat("&smitYn={0}", smitYn);
                paramBuilder.AppendFormat("&currentPage={0}", currentPage);
                paramBuilder.AppendFormat("&recordCountPerPage={0}", recordCountPerPage);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectNdrgAsmReqList"), paramBuilder.ToString());

                // Log lines use the label selectNdrgAsmReqDocList while the endpoint is
                // selectNdrgAsmReqList, so search the log for the former name.
                _logUtil.SaveErrorLog("selectNdrgAsmReqDocList(request): " + paramBuilder.ToString(), logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }                

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("selectNdrgAsmReqDocList(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocResponse<DBNull> docResponse = new DocResponse<DBNull>();
                docResponse.Result = false;
                docResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

        #endregion

        #region 통신문서

        /// <summary>
        /// 통신문서 알림 리스트 조회
        /// </summary>
        /// <param name="reqDataNo"></param>
        /// <param name="ykiho"></param>
        /// <param name="ntfcTySym"></param>
        /// <returns></returns>
        public string efomNtfcList(string reqDataNo, string ykiho, string ntfcTySym)
        {            
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                // Token setup runs before the parameters are built, and this method writes no
                // request or response log.
                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }

                StringBuilder paramBuilder = new StringBuilder();
                paramBuilder.AppendFormat("reqDataNo={0}", reqDataNo);
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);
                paramBuilder.AppendFormat("&ntfcTySym={0}", ntfcTySym);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("efomNtfcList"), paramBuilder.ToString());

                // The reply is returned directly, without the response log the other methods
                // write.
                return httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
            }
            catch
            {
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }

        /// <summary>
        /// 문서수신확인정보 저장(전송상태값변경)
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="reqDataNo"></param>
        /// <returns></returns>
        public string updateReqDocStat(string ykiho, string reqDataNo)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;
                
                StringBuilder paramBuilder = new StringBuilder();
                // reqDataNo comes first, followed by ykiho, in both the query and the body.
                paramBuilder.AppendFormat("reqDataNo={0}", reqDataNo);
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("updateReqDocStat"), paramBuilder.ToString());

                _logUtil.SaveErrorLog("updateReqDocStat(request): " + paramBuilder.ToString(), logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }
                
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("updateReqDocStat(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.updateError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }
        #endregion

        #region tester
        /// <summary>
        /// 서버타입 조회
        /// </summary>
        /// <returns></returns>
        public string getServerType()
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;
                // The Ykiho setting is decrypted here; a missing key makes ToString throw, which
                // the catch below reports as networkError. No token header is attached.
                string ykiho = EncryptionUtil.DecryptStringFromBytes(ConfigurationManager.AppSettings["Ykiho"].ToString());

                StringBuilder paramBuilder = new StringBuilder();
                // Sends the configured Server.Type value together with the decrypted ykiho.
                paramBuilder.AppendFormat("serverType={0}", GetServerType());
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);


                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("getServerType"), paramBuilder.ToString());

                return httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
            }
            catch
            {
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                // networkError covers every exception here, including configuration and decryption
                // failures as well as network ones.
                docSingleResponse.ErrorCode = "error.agent.networkError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }
        #endregion

        #region sso
        /// <summary>
        /// sso 웹페이지 여는 함수
        /// </summary>
        /// <param name="callpage"></param>
        public void WebViewer(string callpage)
        {
            var weburl = GetWebUrl(callpage);
            
            ProcessStartInfo psi = new ProcessStartInfo()
            {
                FileName = weburl
            };

            Process proc = new Process
            {
                StartInfo = psi
            };

            // The URL is started as a process file name, so the shell's handler for the scheme
            // opens it when shell execution is on; nothing here catches a failure, so it reaches
            // the caller.
            proc.Start();
        }
        #endregion

        #region 심평원 지침

        /// <summary>
        /// 공지사항 목록 조회
        /// </summary>
        /// <param name="openStDt"></param>
        /// <param name="openEdDt"></param>
        /// <param name="subject"></param>
        /// <param name="gubun1"></param>
        /// <param name="gubun2"></param>
        /// <param name="sysTpCd"></param>
        /// <param name="currentPage"></param>
        /// <param name="recordCountPerPage"></param>
        /// <returns></returns>
        public string selectRvStdInqList(string openStDt, string openEdDt, string subject, 
                                         string gubun1, string gubun2, string sysTpCd, 
                                         string currentPage, string recordCountPerPage)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                paramBuilder.AppendFormat("openStDt={0}", openStDt);
                paramBuilder.AppendFormat("&openEdDt={0}", openEdDt);
                paramBuilder.AppendFormat("&subject={0}", subject);
                paramBuilder.AppendFormat("&gubun1={0}", gubun1);
                paramBuilder.AppendFormat("&gubun2={0}", gubun2);
                paramBuilder.AppendFormat("&sysTpCd={0}", sysTpCd);
                paramBuilder.AppendFormat("&currentPage={0}", currentPage);
                paramBuilder.AppendFormat("&recordCountPerPage={0}", recordCountPerPage);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectRvStdInqList"), paramBuilder.ToString());


                _logUtil.SaveErrorLog("selectRvStdInqList(request): " + paramBuilder.ToString(), logger, "DEBUG");

                // No SetUserToken call in this region: the notice queries take no ykiho and go out
                // without a token header.
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("selectRvStdInqList(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocResponse<DBNull> docResponse = new DocResponse<DBNull>();
                docResponse.Result = false;
                docResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

        /// <summary>
        /// 공지사항 상세 조회
        /// </summary>
        /// <param name="openDt"></param>
        /// <param name="seqNo"></param>
        /// <param name="matrSeqNo"></param>
        /// <returns></returns>
        public string selectRvStdInqDetail(string openDt, string seqNo, string matrSeqNo)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                // openDt, seqNo and matrSeqNo together pick one notice; the reply is returned
                // untouched.
                paramBuilder.AppendFormat("openDt={0}", openDt);
                paramBuilder.AppendFormat("&seqNo={0}", seqNo);
                paramBuilder.AppendFormat("&matrSeqNo={0}", matrSeqNo);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectRvStdInqDetail"), paramBuilder.ToString());

                _logUtil.SaveErrorLog("selectRvStdInqDetail(request): " + paramBuilder.ToString(), logger, "DEBUG");

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("selectRvStdInqDetail(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocResponse<DBNull> docResponse = new DocResponse<DBNull>();
                docResponse.Result = false;
                docResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

        /// <summary>
        /// 공지사항 첨부파일 목록 조회
        /// </summary>
        /// <param name="apndGrpDocNo"></param>
        /// <returns></returns>
        public string selectRvStdInqFileList(string apndGrpDocNo)
        {

            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                // A single apndGrpDocNo parameter; the returned list is what downRvStdInqFile then
                // draws its apndGrpDocNo and apndFileId from.
                paramBuilder.AppendFormat("apndGrpDocNo={0}", apndGrpDocNo);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectRvStdInqFileList"), paramBuilder.ToString());


                _logUtil.SaveErrorLog("selectRvStdInqFileList(request): " + paramBuilder.ToString(), logger, "DEBUG");

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("selectRvStdInqFileList(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocResponse<DBNull> docResponse = new DocResponse<DBNull>();
                docResponse.Result = false;
                docResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

        #endregion

        /// <summary>
        /// 공단요청서식 목록 조회
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="sndRcvTp"></param>
        /// <param name="inqYkiho"></param>
        /// <param name="inqYadmNm"></param>
        /// <param name="reqSdbkTp"></param>
        /// <param name="reqDataNo"></param>
        /// <param name="reqSdbkStat"></param>
        /// <param name="patNm"></param>
        /// <param name="patBirth"></param>
        /// <param name="patSex"></param>
        /// <param name="smitYn"></param>
        /// <param name="delYn"></param>
        /// <param name="suplDataFomCd"></param>
        /// <param name="creDtFrom"></param>
        /// <param name="creDtTo"></param>
        /// <param name="currentPage">현재 페이지 번호</param>
        /// <param name="recordCountPerPage">페이지 당 건수</param>
        /// <returns></returns>
        public string selectRSDocList(string ykiho, string sndRcvTp, string inqYkiho, string inqYadmNm, string reqSdbkTp, 
                                        string reqDataNo, string reqSdbkStat, string patNm, string patBirth, string patSex, 
                                        string smitYn, string delYn, string suplDataFomCd, string creDtFrom, string creDtTo, 
                                        int currentPage, int recordCountPerPage)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                Response<DBNull> errResponse = null;
                // Token setup happens before the parameters are built, so a token failure returns
                // before any request log is written.
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }

                StringBuilder paramBuilder = new StringBuilder();
                // The text starts with an ampersand, like selectDocList, and the parameters appear
                // in a different order from the signature, for example reqSdbkTp comes before
                // inqYkiho.
                paramBuilder.AppendFormat("&ykiho={0}", ykiho);
                paramBuilder.AppendFormat("&sndRcvTp={0}", sndRcvTp);
                paramBuilder.AppendFormat("&reqSdbkTp={0}", reqSdbkTp);
                paramBuilder.AppendFormat("&reqDataNo={0}", reqDataNo);
                paramBuilder.AppendFormat("&reqSdbkStat={0}", reqSdbkStat);
                paramBuilder.AppendFormat("&inqYkiho={0}", inqYkiho);
                paramBuilder.AppendFormat("&inqYadmNm={0}", inqYadmNm);
                paramBuilder.AppendFormat("&patNm={0}", patNm);
                paramBuilder.AppendFormat("&patBirth={0}", patBirth);
                paramBuilder.AppendFormat("&patSex={0}", patSex);
                paramBuilder.AppendFormat("&smitYn={0}", smitYn);
                paramBuilder.AppendFormat("&delYn={0}", delYn);
                paramBuilder.AppendFormat("&suplDataFomCd={0}", suplDataFomCd);
                paramBuilder.AppendFormat("&creDtFrom={0}", creDtFrom);
                paramBuilder.AppendFormat("&creDtTo={0}", creDtTo);
                paramBuilder.AppendFormat("&currentPage={0}", currentPage);
                paramBuilder.AppendFormat("&recordCountPerPage={0}", recordCountPerPage);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectRSDocList"), paramBuilder.ToString());


                _logUtil.SaveErrorLog("selectRSDocList(request): " + paramBuilder.ToString(), logger, "DEBUG");

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("selectRSDocList(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocResponse<DBNull> docResponse = new DocResponse<DBNull>();
                docResponse.Result = false;
                docResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

        /// <summary>
        /// 문서 임시저장 요청번호수정
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="docNo"></param>
        /// <param name="reqDataNo"></param>
        /// <returns></returns>
        public string updateTmpDocReqSdbkNo(string ykiho, string docNo, string reqDataNo)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                Response<DBNull> errResponse = null;
                // The token is checked before reqDataNo is validated, so a token failure is
                // reported even when reqDataNo is also invalid.
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }

                if (!string.IsNullOrEmpty(reqDataNo))
                {
                    // The pattern is anchored only at the start, so any value that begins with 19
                    // digits or a hyphen passes: 1234567890123456789 and 1234567890123456789X
                    // pass, -abc passes, and 123 fails.
                    Regex regExpr = new Regex(@"^([0-9]{19}|-)");
                    if (!regExpr.IsMatch(reqDataNo))
                    {
                        return JsonConvert.SerializeObject(new DocSingleResponse<DBNull> { Result = false, ErrorCode = "error.agent.invalidReqDataNo" });
                    }
                }
                else
                {
                    // A null or empty reqDataNo gets the same invalidReqDataNo response as a value
                    // that fails the pattern, and no request is sent.
                    return JsonConvert.SerializeObject(new DocSingleResponse<DBNull> { Result = false, ErrorCode = "error.agent.invalidReqDataNo" });
                }

                StringBuilder paramBuilder = new StringBuilder();
                paramBuilder.AppendFormat("ykiho={0}", ykiho);
                paramBuilder.AppendFormat("&docNo={0}", docNo);
                paramBuilder.AppendFormat("&reqDataNo={0}", reqDataNo);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("updateTmpDocReqSdbkNo"), paramBuilder.ToString());

                _logUtil.SaveErrorLog("updateTmpDocReqSdbkNo(request): " + paramBuilder.ToString(), logger, "DEBUG");


                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(),false);
                _logUtil.SaveErrorLog("updateTmpDocReqSdbkNo(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.updateError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docSingleResponse);
            }
        }

        #region selectLink - 자풍 연계 ling 형식 데이터를 받아  팝업 페이지로 오픈
        /// <summary>
        /// 서비스연계
        /// </summary>
        /// <param name="ykiho">요양기관기호</param>
        /// <param name="json">서비스정보</param>
        /// <returns>DocSingleResponse Json 문자열</returns>
        public string selectLink(string ykiho, string json)
        {
            string title = string.Empty;
            string pagename = string.Empty;
            string menuid = string.Empty;
            string strDocLinkValue = string.Empty;
            // Stays N unless a matching menu row sets it, and only Y triggers the SSO and token
            // checks further down.
            string chkLinky = "N";
            // Environment label appended to the window title; an unset or unknown Server.Type
            // leaves it empty.
            string local = string.Empty;
            string serverType = ConfigurationManager.AppSettings["Server.Type"];
            try
            {
                switch (serverType)
                {
                    // The Brk server type never opens a link and returns emptyurl before the JSON
                    // is even parsed.
                    case "Brk":
                        DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.emptyurl" };

                        _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                        return JsonConvert.SerializeObject(docResponse);
                    case "Ope":
                        local = "운영";
                        break;
                    case "Dev":
                        local = "검증";
                        break;
                    case "Tst":
                        local = "개발";
                        break;
                }

                // Invalid JSON throws here and ends in the selectError response from the catch.
                JObject jsonObj = JObject.Parse(json);
                if (jsonObj["elements"] != null && jsonObj.GetValue("elements").HasValues)
                {
                    // elements must be an object: an array such as [1] passes the HasValues test,
                    // but the as cast gives null, and the foreach then throws into selectError.
                    foreach (KeyValuePair<string, JToken> child in jsonObj.GetValue("elements") as JObject)
                    {
                        if (!child.Key.Equals("YKIHO") && !child.Key.Equals("MENUID"))
                        {
                            // YKIHO is left out and MENUID is taken aside; the rest are joined in
                            // document order, so {"YKIHO":"x","MENUID":"M1","A":"1","B":"2"} gives
                            // A=1&B=2 with menuid M1, and a nested object is written as its JSON
                            // text.
                            if (String.IsNullOrEmpty(strDocLinkValue))
                            {
                                strDocLinkValue = child.Key + "=" + child.Value;
                            }
                            else
                            {
                                strDocLinkValue = strDocLinkValue + "&" + child.Key + "=" + child.Value;
                            }
                        }
                        else if (child.Key.Equals("MENUID"))
                        {
                            // menuid stays empty when no MENUID element is present, and then no
                            // menu row can match below.
                            menuid = child.Value.ToString();
                        }
                    }
                }

                if (!String.IsNullOrEmpty(strDocLinkValue))
                {
                    // The joined pairs are encrypted with ykiho as the second argument and
                    // replaced by a single ENC_PARAM pair; with no pairs, strDocLinkValue stays
                    // empty and nothing is encrypted.
                    String strParam = EncryptionUtil.encryptAES128(strDocLinkValue, ykiho);
                    strDocLinkValue = "&ENC_PARAM=" + strParam;
                }

                // Parses the cached DynamicMenu every call; if it is empty the result is null, and
                // reading Data throws into selectError.
                JsonResponse jsRes = JsonConvert.DeserializeObject<JsonResponse>(DynamicMenu);
                if (jsRes.Data != null)
                {
                    for (int i = 0; i < jsRes.LenOfData(); i++)
                    {
                        APIDataJson row = jsRes.Data[i];
                        // There is no break, so every row with this menuId is applied in turn, and
                        // the last match decides title, pagename and chkLinky.
                        if (menuid.Equals(row.menuId))
                        {
                            // about:blank marks a menu with no usable address, and the method
                            // stops with emptyurl before opening any window.
                            if (row.menuUrlAddr.Equals("about:blank"))
                            {
                                DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.emptyurl" };

                                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                                return JsonConvert.SerializeObject(docResponse);
                            }
                            strDocLinkValue = row.menuUrlAddr + strDocLinkValue;

                            // The window title is built from the menu row as biztxt - menuNm
                            // (menuId); with no matching row it stays empty.
                            title = row.biztxt + " - " + row.menuNm + " (" + row.menuId + ")";
                            pagename = row.menuNm;
                            chkLinky = row.mnuLnkyn;
                        }
                    }
                }

                // Only menu rows flagged Y go through the SSO checks; other links open directly
                // with the encrypted parameters.
                if (chkLinky.Equals("Y"))
                {
                    // SsoNoUse.Yn set to Y refuses every SSO-flagged link with nossouse, before
                    // ykiho is even looked at.
                    if (ConfigurationManager.AppSettings["SsoNoUse.Yn"] == "Y")
                    {

                        DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.nossouse" };

                        _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                        return JsonConvert.SerializeObject(docResponse);
                    }
                    // A null ykiho throws here and ends in selectError; an empty one gets the
                    // ykiho error code.
                    if (!ykiho.Equals(""))
                    {
                        // A separate DocService is built so its userToken result and
                        // TokenErrorResponse belong to this call alone rather than to the shared
                        // singleton's field; building it reruns the constructor's configuration
                        // reads.
                        DocService objDocService = new DocService();

                        if (!objDocService.userToken(ykiho))
                        {
                            return JsonConvert.SerializeObject(new DocResponse<DBNull> { Result = false, ErrorCode = objDocService.TokenErrorResponse.ErrorCode, ErrorMessage = objDocService.TokenErrorResponse.ErrorMessage });
                        }

                        // The token text is read into a buffer with room for 2000 characters and
                        // then searched for the organ-number marker.
                        StringBuilder strData = new StringBuilder(2000);
                        PublicTokenService.fnGetToken(strData);
                        string tmpData = strData.ToString();

                        int i = tmpData.IndexOf("ElmetroOrganNo");
                        if (i != -1)
                        {
                            // Substring(i, 20) keeps 20 characters starting at the marker, and
                            // Substring(12, 8) then takes positions 12 to 19 of that slice; fewer
                            // than 20 characters from the marker onward throw
                            // ArgumentOutOfRangeException, which ends in selectError.
                            tmpData = tmpData.Substring(i, 20).Substring(12, 8);
                            if (ykiho != tmpData)
                            {
                                PublicTokenService.fnLogOut();

                                DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.certificate" };

                                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                                return JsonConvert.SerializeObject(docResponse);
                            }
                        }
                        else
                        {
                            // Without the marker, the current session is logged out, the buffer is
                            // cleared, and the token is read again, so the length test below looks
                            // at the fresh read.
                            PublicTokenService.fnLogOut();
                            strData.Clear();
                            PublicTokenService.fnGetToken(strData);
                        }

                        // An empty buffer or one exactly six characters long starts the SSO
                        // browser with the signed-data path from _tokenUtil before the link window
                        // opens.
                        if (strData.Length == 0 || strData.Length == 6)
                        {
                            PublicTokenService.SsoBrowser(_tokenUtil.YadmidSignedDatapath, ykiho);
                        }
                    }
                    else
                    {
                        DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.ykiho" };

                        _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                        return JsonConvert.SerializeObject(docResponse);
                    }
                }
                
                // Show is non-modal and returns at once, so the success response below is sent
                // while the window stays open; when no menu row matched, it opens with just the
                // encrypted parameters and an empty title.
                APIWebBrowser newFrm = new APIWebBrowser(strDocLinkValue, pagename, menuid);
                newFrm.Text = title + " - 현재기관기호(" + ykiho + ") - " + local;
                newFrm.lbTitle.Text = pagename;
                newFrm.StartPosition = FormStartPosition.CenterParent;
                newFrm.Show();
                // Success is reported even if no menu row matched, because the window is opened in
                // every path that reaches this point.
                return JsonConvert.SerializeObject(new DocResponse<DBNull> { Result = true, ErrorCode = "msg.common.select" });

            }
            catch
            {
                // Exceptions from parsing, token handling or the window all collapse into
                // selectError; the logged text is the mapped message, not the exception.
                DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.selectError" };

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }
        #endregion

        #region selectDocLink - 서식 연계 linked form 형식 데이터를 받아  팝업 페이지로 오픈
        /// <summary>
        /// 서식연계
        /// </summary>
        /// <param name="ykiho">요양기관기호</param>
        /// <param name="json">서비스정보</param>
        /// <returns></returns>
        public string selectDocLink(string ykiho, string json)
        {
            string url = string.Empty;
            string title = "AGENT 서식 미리보기";
            // The page name starts as this fixed menu id; in the elements branch a MENUID element
            // replaces it for the window only.
            string pagename = "EF02010099";
            string menuid = string.Empty;
            string local = string.Empty;
            string serverType = ConfigurationManager.AppSettings["Server.Type"];
            try
            {
                switch (serverType)
                {
                    case "Brk":
                        DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.emptyurl" };

                        _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                        return JsonConvert.SerializeObject(docResponse);
                    case "Ope":
                        local = "운영";
                        break;
                    case "Dev":
                        local = "검증";
                        break;
                    case "Tst":
                        local = "개발";
                        break;
                }

                //요청자 토큰 체크
                if (ConfigurationManager.AppSettings["SsoNoUse.Yn"] == "Y")
                {

                    DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.nossouse" };

                    _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                    return JsonConvert.SerializeObject(docResponse);
                }
                if (!ykiho.Equals(""))
                {
                    DocService objDocService = new DocService();

                    // A false userToken stops the call only when TokenErrorResponse carries an
                    // error code. If userToken failed by exception, TokenErrorResponse is still
                    // null on the new instance, and reading ErrorCode throws into selectError.
                    if (!objDocService.userToken(ykiho) && !string.IsNullOrEmpty(objDocService.TokenErrorResponse.ErrorCode))
                    {
                        return JsonConvert.SerializeObject(new DocResponse<DBNull> { Result = false, ErrorCode = objDocService.TokenErrorResponse.ErrorCode, ErrorMessage = objDocService.TokenErrorResponse.ErrorMessage });
                    }

                    // Same token-buffer check as selectLink: match the extracted eight characters
                    // against ykiho, log out on a mismatch, retry without the marker, and start
                    // the SSO browser on an empty or six-character buffer.
                    StringBuilder strData = new StringBuilder(2000);
                    PublicTokenService.fnGetToken(strData);
                    string tmpData = strData.ToString();

                    int i = tmpData.IndexOf("ElmetroOrganNo");
                    if (i != -1)
                    {
                        tmpData = tmpData.Substring(i, 20).Substring(12, 8);
                        if (ykiho != tmpData)
                        {
                            PublicTokenService.fnLogOut();

                            DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.certificate" };

                            _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                            return JsonConvert.SerializeObject(docResponse);
                        }
                    }
                    else
                    {
                        PublicTokenService.fnLogOut();
                        strData.Clear();
                        PublicTokenService.fnGetToken(strData);
                    }

                    if (strData.Length == 0 || strData.Length == 6)
                    {
                        PublicTokenService.SsoBrowser(_tokenUtil.YadmidSignedDatapath, ykiho);
                    }
                }
                else
                {
                    DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.ykiho" };

                    _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                    return JsonConvert.SerializeObject(docResponse);
                }

                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder strParamData = new StringBuilder();
                JObject jsonObj = JObject.Parse(json);

                // isValid must read exactly True; any other value, or no isValid key, takes the
                // elements branch below instead.
                if (jsonObj.ContainsKey("isValid") && ((string)jsonObj["isValid"]).Equals("True"))
                {
                    jsonObj.Remove("isValid");
                    // The JSON is reserialized without isValid, so the stripped text is what goes
                    // into JSON_DATA.
                    json = JsonConvert.SerializeObject(jsonObj);

                    if (jsonObj["metadata"] != null && jsonObj.GetValue("metadata").HasValues)
                    {
                        JObject metaObj = jsonObj.GetValue("metadata") as JObject;
                        // url starts empty, so it becomes the GetDocLink address plus ?sso=ok, and
                        // the form data travels separately in ssoparam.
                        url = url + GetDocLink()+ "?sso=ok";

                        string ssoparam = string.Empty;
                        // The compressed text is appended as HttpUtil.Compression produced it; the
                        // other parameters are concatenated around it unchanged.
                        string outJson = Elmetro.Di.Api.Util.HttpUtil.Compression(json);
                        // A missing SUPL_DATA_FOM_CD or FOM_VER adds an empty value, because
                        // string concatenation renders null as empty text.
                        ssoparam = "SSOServiceType=C"                           //sso type 하드코딩
                                + "&MENU_ID=" + pagename                        //sso pagename EF02010099 하드코딩
                                + "&SHOW_YN=Y"                                  //팝업페이지 표시여부
                                + "&YKIHO=" + ykiho                             //요양기관기호
                                + "&SUPL_DATA_FOM_CD=" + metaObj["SUPL_DATA_FOM_CD"] //보완데이터서식코드
                                + "&FOM_VER=" + metaObj["FOM_VER"]?.ToString()                                //서식버전
                                + "&JSON_DATA=" + outJson;                      //json데이터

                        // When metadata is missing or empty no window opens, yet the method still
                        // returns success below.
                        APIWebBrowser newFrm = new APIWebBrowser(url, title, pagename, ssoparam);
                        newFrm.Text = "표준서식미리보기" + " - 현재기관기호(" + ykiho + ") - " + local;
                        newFrm.lbTitle.Text = "표준서식미리보기";
                        newFrm.StartPosition = FormStartPosition.CenterParent;
                        newFrm.Show();
                    }
                }
                else
                {
                    if (jsonObj["elements"] != null && jsonObj.GetValue("elements").HasValues)
                    {
                        // Same element rule as selectLink: YKIHO is skipped and MENUID only
                        // renames the window, while the URL keeps MENU_ID=EF02010099.
                        foreach (KeyValuePair<string, JToken> child in jsonObj.GetValue("elements") as JObject)
                        {
                            if (!child.Key.Equals("YKIHO") && !child.Key.Equals("MENUID"))
                            {
                                strParamData.AppendFormat("&{0}={1}", child.Key, child.Value);
                            }
                            else if (child.Key.Equals("MENUID"))
                            {
                                pagename = child.Value.ToString();
                            }
                        }
                    }

                    // For elements {"DOC_NO":"7","A":"x"} the URL ends ...SHOW_YN=Y&DOC_NO=7&A=x
                    // and becomes ...&AG_DNO=7&A=x after the replacements below; they touch every
                    // match anywhere in the URL, values included.
                    url = GetDocLink() + "?SSOServiceType=C&MENU_ID=EF02010099&SHOW_YN=Y" + strParamData.ToString();
                    //연계서식 필드값 변경돼서 임시로 데이터 변환
                    url = url.Replace("DOCNO", "AG_DNO").Replace("DOC_NO", "AG_DNO");

                    APIWebBrowser newFrm = new APIWebBrowser(url, title, pagename);
                    newFrm.Text = "표준서식미리보기" + " - 현재기관기호(" + ykiho + ") - " + local;
                    newFrm.lbTitle.Text = "표준서식미리보기";
                    newFrm.StartPosition = FormStartPosition.CenterParent;
                    newFrm.Show();
                }

                // Returned for both branches, including the validated branch that opened no window
                // because metadata was missing.
                return JsonConvert.SerializeObject(new DocResponse<DBNull> { Result = true, ErrorCode = "msg.common.select" });
            }
            catch
            {
                // Parse errors, token handling failures and window errors all end here as
                // selectError.
                DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.selectError" };

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }
        #endregion

        #region 자풍 연계 link 메뉴ID별 링크주소 가져오는 함수
        /// <summary>
        /// 연계서비스목록조회
        /// </summary>
        /// <param name="biztxt">업무구분</param>
        /// <returns></returns>
        public string selectLinkList(string biztxt)
        {
            try
            {

                DataTable dtData = null;
                // Parses the cached menu text; an empty DynamicMenu makes Parse throw, and the
                // caller gets wrongurl.
                JObject obj = JObject.Parse(DynamicMenu);

                // Without a non-empty data array, dtData stays null and the reply still reports
                // success with no rows.
                if (obj["data"] != null && obj.GetValue("data").HasValues && obj.ContainsKey("data"))
                {
                    DataTable dt = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(((JArray)obj["data"]).ToString());
                    DataRow[] results;

                    if (biztxt == "")
                    {
                        // An empty biztxt returns every menu that has an address; a null biztxt is
                        // not equal to the empty string, so it takes the filtered branch and
                        // matches biztxt = ''.
                        results = dt.Select("menuUrlAddr is not null");
                    }
                    else
                    {
                        // Single quotes are doubled for the DataTable expression syntax, so O'K
                        // becomes the literal 'O''K' and cannot end the quoted value early.
                        string condition = string.Format("menuUrlAddr is not null and biztxt = {0}", "'" + (biztxt ?? string.Empty).Replace("'", "''") + "'");
                        results = dt.Select(condition);
                    }

                    // CopyToDataTable throws when no rows match, which surfaces as wrongurl. Only
                    // menuId, biztxt and menunm are kept, and duplicate rows are kept as well.
                    dtData = results.CopyToDataTable().DefaultView.ToTable(false, "menuId", "biztxt", "menunm");
                }
                //API 접속하고 온 Json 데이터에서 필요한 데이터만 가져오도록 재정의
                JObject jsRtn = new JObject();
                // result is the string true, not a JSON boolean, and errorCode and errorMessage
                // are empty strings.
                jsRtn.Add("result", "true");
                jsRtn.Add("errorCode", "");
                jsRtn.Add("errorMessage", "");
                // data holds the table as an already serialized JSON string, so callers must parse
                // it a second time; a null table gives the string null.
                var jsonString = JsonConvert.SerializeObject(dtData);
                jsRtn.Add("data", jsonString);
                
                return JsonConvert.SerializeObject(jsRtn);
            }
            catch
            {
                // wrongurl is reported for every failure in this method, including a broken menu
                // cache and an empty filter result.
                DocResponse<DBNull> docResponse = new DocResponse<DBNull> { Result = false, ErrorCode = "error.agent.wrongurl" };

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

        #endregion

        #region efomNtfcReqList
        /// <summary>
        /// 기관별 생성된 통신문서 목록 조회
        /// </summary>
        /// <param name="param">요청 파라미터</param>
        /// <returns>통신문서 목록</returns>
        public HRespNoticeInfo efomNtfcReqList(string ykiho, string param)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                // param is appended to the URL as given and no body is sent; the caller supplies
                // the whole query string.
                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("efomNtfcReqList"), param);

                _logUtil.SaveErrorLog("efomNtfcReqList(request): " + param, logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    // A token failure returns null, just as an exception does, so callers cannot
                    // tell the two apart from the result.
                    return null;
                }
                
                // The typed Request overload turns the reply into HRespNoticeInfo instead of
                // returning raw text.
                HRespNoticeInfo response = httpUtil.Request<HRespNoticeInfo>(HContentTypeEnum.ApplicationJson);
                // Only the number of notices is logged; if NoticeInfos is null this line throws,
                // and the method returns null.
                _logUtil.SaveErrorLog("efomNtfcReqList(response): " + response.NoticeInfos.Length, logger, "DEBUG");
                return response;
            }
            catch
            {
                // The response object exists only to pick the logged message and is never
                // returned.
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return null;
            }
        }
        #endregion

        #region selectConnNtfc

        /// <summary>
        /// 연결중 알림 설정 테이블 Count
        /// </summary>
        /// <param name="ykiho">요양기관기호</param>
        /// <param name="param">파라미터</param>
        /// <returns>message</returns>
        public string selectConnNtfc(string ykiho, string param)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                // param is appended to the URL as given; the request below sends no body.
                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectConnNtfc"), param);

                _logUtil.SaveErrorLog("selectConnNtfc(request): " + param, logger, "DEBUG");


                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    // Returns null on token failure and on any exception, unlike the other string
                    // methods, which return serialized error JSON.
                    return null;
                }
                
                // A POST with a JSON content type and a null body; the reply is returned as text.
                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson, null, false);
                _logUtil.SaveErrorLog("selectConnNtfc(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocSingleResponse<DBNull> docSingleResponse = new DocSingleResponse<DBNull>();
                docSingleResponse.Result = false;
                docSingleResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docSingleResponse.ErrorCode), logger, "ERROR");

                return null;
            }
        }

        #endregion

        #region Helper

        /// <summary>
        /// 사용자 토큰세팅
        /// </summary>
        /// <param name="httpUtil"></param>
        /// <param name="ykiho"></param>
        /// <param name="errResponse"></param>
        /// <returns></returns>
        private bool SetUserToken(HttpUtil httpUtil, string ykiho, ref Response<DBNull> errResponse)
        {
            // With tokens disabled nothing is added to the request and the result is true, so
            // every caller proceeds straight to its HTTP call.
            if (_useToken)
            {
                // The process-wide token is passed by reference, so SetRequestHeader may replace
                // it, and every instance's next call then starts from that value.
                HResp hresp = _tokenUtil.SetRequestHeader(httpUtil, ykiho, _applicationId, ref PublicTokenService._publicToken);
                if (!hresp.Success)
                {
                    // The failure is copied into a FAILURE response for the caller to serialize,
                    // and its code and message are logged as ERROR.
                    errResponse = new Response<DBNull>();
                    errResponse.Result = HResultEnum.FAILURE;
                    errResponse.ErrorCode = hresp.ErrorCode;
                    errResponse.ErrorMessage = hresp.ErrorMessage;

                    var logmessage = errResponse.ErrorCode + " : " + errResponse.ErrorMessage;

                    _logUtil.SaveErrorLog(logmessage, logger, "ERROR");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// API 호출 Url 세팅
        /// </summary>
        /// <param name="addUrl"></param>
        /// <returns></returns>
        private string GetRestUrl(string addUrl)
        {
            string scheme;
            string ipAddress = "";
            string port = "";
            // A null Server.Type is not caught: serverType.Equals below throws, and the exception
            // reaches the caller.
            string serverType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                ipAddress = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)];
                port = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", serverType)];
            }
            catch
            {
                throw new InvalidOperationException("config 파일에서 " + string.Format("DocServer.{0}.IPAddress", serverType) + " 또는 " + string.Format("DocServer.{0}.Port", serverType) + " 에 해당하는 값을 찾을 수 없습니다.");
            }

            string rest = string.Empty;
            // The Brk type reads its own rest path key, and every other type shares
            // DocServer.Rest.
            if (serverType.Equals("Brk"))
            {
                rest = ConfigurationManager.AppSettings["DocServer.Brk.Rest"];
            }
            else
            {
                rest = ConfigurationManager.AppSettings["DocServer.Rest"];
            }

            string serverSecure = ConfigurationManager.AppSettings["Server.Secure"];

            // Only Y or y selects https, and any other value gives http; a missing Server.Secure
            // key throws here.
            if (serverSecure.Equals("Y") || serverSecure.Equals("y"))
            {
                scheme = "https";
            }
            else
            {
                scheme = "http";
            }

            return string.Format("{0}://{1}:{2}/{3}/{4}", scheme, ipAddress, port, rest, addUrl);
        }

        /// <summary>
        /// 메인 페이지 정보 조회
        /// </summary>
        /// <param name="addUrl"></param>
        /// <returns></returns>
        private string GetWebUrl(string addUrl)
        {
            string scheme;
            string ipAddress = "";
            string port = "";
            string serverType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                ipAddress = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)];
                port = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", serverType)];
            }
            catch
            {
                throw new InvalidOperationException("config 파일에서 " + string.Format("DocServer.{0}.IPAddress", serverType) + " 또는 " + string.Format("DocServer.{0}.Port", serverType) + " 에 해당하는 값을 찾을 수 없습니다.");
            }

            string rest = string.Empty;
            // The web path is fixed and .html is appended, so addUrl main becomes
            // efweb/page/main.html after the host and port.
            rest = "efweb/page";
            addUrl = addUrl + ".html";

            string serverSecure = ConfigurationManager.AppSettings["Server.Secure"];
            if (serverSecure.Equals("Y") || serverSecure.Equals("y"))
            {
                scheme = "https";
            }
            else
            {
                scheme = "http";
            }
            return string.Format("{0}://{1}:{2}/{3}/{4}", scheme, ipAddress, port, rest, addUrl);
        }

        /// <summary>
        /// 서버 타입 조회
        /// </summary>
        /// <returns></returns>
        private string GetServerType()
        {
            return ConfigurationManager.AppSettings["Server.Type"];
        }

        private string GetFileUrl(string addUrl = null)
        {
            string scheme;
            string ipAddress = "";
            string port = "";
            string serverType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                ipAddress = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)];
                port = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", serverType)];
            }
            catch
            {
                throw new InvalidOperationException("config 파일에서 " + string.Format("DocServer.{0}.IPAddress", serverType) + " 또는 " + string.Format("DocServer.{0}.Port", serverType) + " 에 해당하는 값을 찾을 수 없습니다.");
            }

            string rest = string.Empty;
            // The file service path comes from DocServer.File, or from DocServer.Brk.File for the
            // Brk type, instead of the rest path.
            if (serverType.Equals("Brk"))
            {
                rest = ConfigurationManager.AppSettings["DocServer.Brk.File"];
            }
            else
            {
                rest = ConfigurationManager.AppSettings["DocServer.File"];
            }
            string serverSecure = ConfigurationManager.AppSettings["Server.Secure"];
            if (serverSecure.Equals("Y") || serverSecure.Equals("y"))
            {
                scheme = "https";
            }
            else
            {
                scheme = "http";
            }

            // A null addUrl ends the URL at the file service path; both callers in this class pass
            // an endpoint name.
            if (addUrl == null)
            {
                return string.Format("{0}://{1}:{2}/{3}", scheme, ipAddress, port, rest);
            }
            else
            {
                return string.Format("{0}://{1}:{2}/{3}/{4}", scheme, ipAddress, port, rest, addUrl);
            }
        }

        /// <summary>
        /// json에 apnd_data가 있는지 찾아서 업로드
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="doc_type">서식번호</param>
        /// <param name="json"></param>
        public void FindAndUploadFiles(string ykiho, string doc_type, ref string json)
        {
            // Invalid JSON throws straight to the caller, whose catch turns it into the save or
            // update error.
            JObject jsonObj = JObject.Parse(json);
            bool bModified = false;

            // Only JSON whose isValid reads exactly True is accepted; isValid is removed and json
            // is reassigned at once, so the caller sends the stripped text even when nothing is
            // uploaded.
            if (jsonObj.ContainsKey("isValid") && ((string)jsonObj["isValid"]).Equals("True"))
            {
                jsonObj.Remove("isValid");
                json = JsonConvert.SerializeObject(jsonObj);
            }
            else
            {
                // Rejected input is logged and thrown, so createDoc, createTmpDoc and updateTmpDoc
                // never post unvalidated JSON.
                _logUtil.SaveErrorLog("잘못된(검증되지 않은) API 호출입니다.", logger, "ERROR");
                throw new Exception("잘못된(검증되지 않은) API 호출입니다.");
            }
            
            if (jsonObj["elements"] != null && jsonObj.GetValue("elements").HasValues)
            {
                JObject elementsObj = jsonObj.GetValue("elements") as JObject;

                if (elementsObj.ContainsKey("APND_DATA_NO"))
                {
                    // APND_DATA_NO must hold an array; any other value makes the cast null, and
                    // reading Count then throws to the caller.
                    JArray apndArr = elementsObj["APND_DATA_NO"] as JArray;

                    for (int i = 0; i < apndArr.Count; i++)
                    {
                        string strBefApndDataNo = string.Empty;
                        // apndObj points into the parsed tree, so changes UploadFiles makes to it
                        // show up when jsonObj is reserialized.
                        JObject apndObj = apndArr[i] as JObject;
                        JObject objApndObj = apndObj;
                        // Entries after the first reuse the first entry's APND_DATA_NO, read after
                        // that entry's upload. With three files, entry 0 uploads with 0 and
                        // receives a group number G, and entries 1 and 2 then upload into G.
                        if (i > 0)
                        {
                            strBefApndDataNo = ((string)apndArr[0]["APND_DATA_NO"]);
                        }

                        // Only entries typed apnd_data are passed on, and UploadFiles further
                        // limits uploads to ROW_STAT C.
                        if (apndObj.ContainsKey("TYPE") && ((string)apndObj["TYPE"]).Equals("apnd_data"))
                        {
                            if (UploadFiles(ykiho, strBefApndDataNo, doc_type, ref objApndObj))
                            {
                                bModified = true;
                            }
                        }
                    }
                }
            }
            // The JSON is rewritten only when at least one upload changed an entry; otherwise json
            // keeps the text written after isValid was removed.
            if (bModified)
            {
                json = JsonConvert.SerializeObject(jsonObj);
            }
        }


        /// <summary>
        /// json 첨부 항목 확인하고 파일 upload
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="strBefApndDataNo"></param>
        /// <param name="doc_type"></param>
        /// <param name="apndObj"></param>
        /// <returns></returns>
        private bool UploadFiles(string ykiho, string strBefApndDataNo,  string doc_type, ref JObject apndObj)
        {
            bool isModified = false;
            // Pointed at the upload endpoint with no timeout set; the token header is added just
            // before the upload.
            DocFileUpDownloader httpUtil = new DocFileUpDownloader();
            httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
            httpUtil.Url = GetFileUrl("upload");

            string apndDataNo = strBefApndDataNo;

            var form_type = Convert.ToString(apndObj.GetValue("FORM_TYPE"));
            var insup_tp_cd = Convert.ToString(apndObj.GetValue("INSUP_TP_CD"));
            var fom_ref_biz_tp_cd = Convert.ToString(apndObj.GetValue("FOM_REF_BIZ_TP_CD"));

            // ROW_STAT must be present, since a missing value throws on ToUpper. Only C in either
            // case uploads; other entries return false unchanged.
            if (((string)apndObj.GetValue("ROW_STAT")).ToUpper().Equals("C"))
            {
                string strLocalFilePath = "";
                JProperty prop = apndObj.Property("LOCAL_FILE_PTH");
                if (prop != null)
                {
                    strLocalFilePath = (string)prop.Value;
                }
                // An entry marked for upload without a LOCAL_FILE_PTH value stops the whole save
                // with this exception.
                if (string.IsNullOrEmpty(strLocalFilePath))
                {
                    throw new InvalidOperationException("업로드할 파일이 지정되지 않아 파일 업로드를 실패하였습니다.");
                }

                // FullName resolves a relative path against the process's current directory, and
                // Name keeps only the last part, so docs\scan.pdf is sent as scan.pdf.
                FileInfo file = new FileInfo(strLocalFilePath);

                DocFileInfo docFileInfo = new DocFileInfo();
                // 0 is sent when no group number exists yet, which is the case for the first
                // entry.
                docFileInfo.ApndDataNo = string.IsNullOrEmpty(apndDataNo) ? "0" : apndDataNo;
                docFileInfo.LocalFilePth = file.FullName;
                docFileInfo.ApndFileNm = file.Name;
                docFileInfo.formtype = form_type;
                docFileInfo.DocType = doc_type;
                docFileInfo.InsupTpCd = insup_tp_cd;
                docFileInfo.FomRefBizTpCd = fom_ref_biz_tp_cd;
                
                Response<DBNull> errResponse = null;
                // A token failure throws with the token error message, aborting the save in the
                // caller's catch.
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    throw new Exception(errResponse.ErrorMessage);
                }
                
                // A Result of false from the server throws with the server's message, so the
                // document is not posted after a failed upload.
                DocSingleResponse<DocFileInfo> resObj = httpUtil.Upload<DocSingleResponse<DocFileInfo>>(docFileInfo);
                if (!resObj.Result)
                {
                    throw new Exception(resObj.ErrorMessage);
                }
                
                // FILE_NO and APND_DATA_NO must already exist on the entry: Property returns null
                // for a missing name, and setting Value on it throws.
                apndObj.Property("FILE_NO").Value = resObj.Data.FileNo;
                apndObj.Property("APND_DATA_NO").Value = resObj.Data.ApndDataNo;
                apndDataNo = resObj.Data.ApndDataNo;
                isModified = true;
            }
            return isModified;
        }

        private string GetRestUrlUpdate(string addUrl)
        {
            string scheme;
            string ipAddress = "";
            string port = "";
            string serverType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {

                // Only the Brk type gets the fallback chain; every other type reads the DocServer
                // host and port keys directly.
                if (serverType == "Brk")
                {
                    // A missing key reads as null, which is not equal to the empty string, so the
                    // next prefix is tried only when a key exists with an empty value; if all
                    // three are empty, host and port stay empty.
                    if (ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)] != "")
                    {
                        ipAddress = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)];
                        port = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", serverType)];
                    }
                    else if (ConfigurationManager.AppSettings[string.Format("Server.{0}.IPAddress", serverType)] != "")
                    {
                        ipAddress = ConfigurationManager.AppSettings[string.Format("Server.{0}.IPAddress", serverType)];
                        port = ConfigurationManager.AppSettings[string.Format("Server.{0}.Port", serverType)];
                    }
                    else if (ConfigurationManager.AppSettings[string.Format("ChunaServer.{0}.IPAddress", serverType)] != "")
                    {
                        ipAddress = ConfigurationManager.AppSettings[string.Format("ChunaServer.{0}.IPAddress", serverType)];
                        port = ConfigurationManager.AppSettings[string.Format("ChunaServer.{0}.Port", serverType)];
                    }
                }
                else
                {
                    ipAddress = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)];
                    port = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", serverType)];
                }
            }
            catch
            {
                throw new InvalidOperationException("config 파일에서 " + string.Format("DocServer.{0}.IPAddress", serverType) + " 또는 " + string.Format("DocServer.{0}.Port", serverType) + " 에 해당하는 값을 찾을 수 없습니다.");
            }

            string rest = string.Empty;
            if (serverType.Equals("Brk"))
            {
                rest = ConfigurationManager.AppSettings["DocServer.Brk.Rest"];
            }
            else
            {
                rest = ConfigurationManager.AppSettings["DocServer.Rest"];
            }

            string serverSecure = ConfigurationManager.AppSettings["Server.Secure"];
            if (serverSecure.Equals("Y") || serverSecure.Equals("y"))
            {
                scheme = "https";
            }
            else
            {
                scheme = "http";
            }
            return string.Format("{0}://{1}:{2}/{3}/{4}", scheme, ipAddress, port, rest, addUrl);
        }

        //EF서식관리 URL
        private string GetDocLink()
        {
            string scheme;
            string ipAddress = "";
            string port = "";
            string serverType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                // Host resolution matches GetRestUrlUpdate, including the Brk fallback to the
                // Server and ChunaServer keys.
                if (serverType == "Brk")
                {
                    if (ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)] != "")
                    {
                        ipAddress = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)];
                        port = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", serverType)];
                    }
                    else if (ConfigurationManager.AppSettings[string.Format("Server.{0}.IPAddress", serverType)] != "")
                    {
                        ipAddress = ConfigurationManager.AppSettings[string.Format("Server.{0}.IPAddress", serverType)];
                        port = ConfigurationManager.AppSettings[string.Format("Server.{0}.Port", serverType)];
                    }
                    else if (ConfigurationManager.AppSettings[string.Format("ChunaServer.{0}.IPAddress", serverType)] != "")
                    {
                        ipAddress = ConfigurationManager.AppSettings[string.Format("ChunaServer.{0}.IPAddress", serverType)];
                        port = ConfigurationManager.AppSettings[string.Format("ChunaServer.{0}.Port", serverType)];
                    }
                }
                else
                {
                    ipAddress = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverType)];
                    port = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", serverType)];
                }
            }
            catch
            {
                throw new InvalidOperationException("config 파일에서 " + string.Format("DocServer.{0}.IPAddress", serverType) + " 또는 " + string.Format("DocServer.{0}.Port", serverType) + " 에 해당하는 값을 찾을 수 없습니다.");
            }

            string rest = "efweb/index.do";

            string serverSecure = ConfigurationManager.AppSettings["Server.Secure"];
            if (serverSecure.Equals("Y") || serverSecure.Equals("y"))
            {
                scheme = "https";
            }
            else
            {
                scheme = "http";
            }
            return string.Format("{0}://{1}:{2}/{3}", scheme, ipAddress, port, rest);
        }
        #endregion


        /// <summary>
        /// 관리운영기준 모니터링 요청서식 목록 조회
        /// </summary>
        /// <param name="ykiho"></param>
        /// <param name="trmTpCd"></param>
        /// <param name="ymFrom"></param>
        /// <param name="ymTo"></param>
        /// <param name="drgReqDataTpCd"></param>
        /// <param name="rcvNo"></param>
        /// <param name="smitYn"></param>
        /// <param name="currentPage"></param>
        /// <param name="recordCountPerPage"></param>
        /// <returns></returns>
        public string selectNdrgMntrReqList(string ykiho, string trmTpCd, string ymFrom, string ymTo, string drgReqDataTpCd, string rcvNo, string smitYn, string currentPage, string recordCountPerPage)
        {
            try
            {
                HttpUtil httpUtil = new HttpUtil();
                httpUtil.SecurityType = HSecurityTypeEnum.NonTLS;
                httpUtil.Timeout = _timeout;

                StringBuilder paramBuilder = new StringBuilder();
                // Same request pattern as the other list queries; the month range goes in ymFrom
                // and ymTo exactly as given.
                paramBuilder.AppendFormat("ykiho={0}", ykiho);
                paramBuilder.AppendFormat("&trmTpCd={0}", trmTpCd);
                paramBuilder.AppendFormat("&ymFrom={0}", ymFrom);
                paramBuilder.AppendFormat("&ymTo={0}", ymTo);
                paramBuilder.AppendFormat("&drgReqDataTpCd={0}", drgReqDataTpCd);
                paramBuilder.AppendFormat("&rcvNo={0}", rcvNo);
                paramBuilder.AppendFormat("&smitYn={0}", smitYn);
                paramBuilder.AppendFormat("&currentPage={0}", currentPage);
                paramBuilder.AppendFormat("&recordCountPerPage={0}", recordCountPerPage);

                httpUtil.Url = string.Format("{0}?{1}", GetRestUrl("selectNdrgMntrReqList"), paramBuilder.ToString());

                _logUtil.SaveErrorLog("selectNdrgMntrReqList(request): " + paramBuilder.ToString(), logger, "DEBUG");

                Response<DBNull> errResponse = null;
                if (!SetUserToken(httpUtil, ykiho, ref errResponse))
                {
                    return JsonConvert.SerializeObject(errResponse);
                }

                string response = httpUtil.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.PlainText, paramBuilder.ToString(), false);
                _logUtil.SaveErrorLog("selectNdrgMntrReqList(response): " + response, logger, "DEBUG");
                return response;
            }
            catch
            {
                DocResponse<DBNull> docResponse = new DocResponse<DBNull>();
                docResponse.Result = false;
                docResponse.ErrorCode = "error.agent.selectError";

                _logUtil.SaveErrorLog(messageUtil.SetMessage(docResponse.ErrorCode), logger, "ERROR");

                return JsonConvert.SerializeObject(docResponse);
            }
        }

    }
}
