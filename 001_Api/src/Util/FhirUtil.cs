/*
 * Sends FHIR search and transaction requests in JSON to the address in Url, building a new
 * FhirClient for each call and hooking its before-request event. That hook runs for each outgoing
 * request. When SecurityType is MutualAuthentication it attaches a client certificate read from
 * CertFilePath with Password, and it then copies the non-empty TokenHeader fields into HTTP
 * headers. Callers must set Url and any security and token properties before calling Search or
 * Transaction, because the hook reads them at send time. DEBUG entries go to a shared static log
 * before and after each request.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.HResource;
using Elmetro.Token.Model;
using Elmetro.Token.Util;
using Hl7.Fhir.Model;
using Hl7.Fhir.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Task = System.Threading.Tasks.Task;

namespace Elmetro.Di.Api.Util
{
    /// <summary>
    /// FHIR 통신 관리자 입니다.
    /// </summary>
    [Guid("695703EA-62C8-462D-A19B-6D7926A49A20")]
    public class FhirUtil : IDisposable
    {


        /// <summary>
        /// The logger is created without running any LogUtil constructor, so fields a constructor
        /// would set keep their default values; every FhirUtil instance shares it.
        /// </summary>
        static LogUtil _logUtil = System.Runtime.Serialization.FormatterServices.GetSafeUninitializedObject(typeof(LogUtil)) as LogUtil;
        /// <summary>
        /// 로그에 기록할 Slug 명칭
        /// </summary>
        private static readonly string logger = "FhirManager";

        /// <summary>
        /// HTTP 요청 대상 URL 입니다.
        /// </summary>
        private string url;
        /// <summary>
        /// 인가 정보
        /// </summary>
        private string authentication;

        /// <summary>
        /// Read by the before-request handler on every request; only MutualAuthentication causes a
        /// certificate to be loaded.
        /// </summary>
        private HSecurityTypeEnum securityType;
        private string certFilePath;
        private string password;

        /// <summary>
        /// Optional; when null, SetTokenHeader adds no headers.
        /// </summary>
        private RequestHeader tokenHeader;

        public HSecurityTypeEnum SecurityType
        {
            get { return securityType; }
            set { securityType = value; }
        }

        public string CertFilePath
        {
            get { return certFilePath; }
            set { certFilePath = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Search reads the backing field and Transaction reads this property; both see the same
        /// value because the accessor adds no logic.
        /// </summary>
        public string Url { get => url; set => url = value; }
        public string Authentication { get => authentication; set => authentication = value; }
        public RequestHeader TokenHeader { get => tokenHeader; set => tokenHeader = value; }

        public FhirUtil() { }
     
        /// <summary>
        /// FHIR RESTful 서비스를 이용해 Resource를 조회 합니다.
        /// </summary>
        /// <param name="yadmId">근무기관기호</param>
        /// <param name="resourceName">FHIR 프로파일 Resource 명</param>
        /// <param name="query">조회 키워드 정보</param>
        /// <returns></returns>
        public Bundle Search(string yadmId, string resourceName, string[] query)
        {
            // Checked before any client is built, so a missing URL fails without network traffic.
            if (string.IsNullOrEmpty(Url))
            {
                throw new Exception("조회를 요청할 URL 정보가 누락 되었습니다.");
            }

            Bundle result = null;

            try
            {
                // FHIR 서비스를 지원하는 접속 요청 객체
                FhirClient fhirClient = new FhirClient(url, false)
                {
                };

                // Handlers are attached to this fresh client only, so repeated calls never stack
                // duplicate subscriptions.
                fhirClient.OnBeforeRequest += FhirClient_OnBeforeRequest;

                fhirClient.OnAfterResponse += FhirClient_OnAfterResponse;

                fhirClient.PreferredFormat = ResourceFormat.Json;

                // The two DEBUG entries bracket the network call, so the gap between their
                // timestamps covers the request and response.
                _logUtil.SaveErrorLog(TimeLogUtil.SetLog("Send Http Request"), logger, "DEBUG");
               
                 // The query strings are passed through unchanged as the search parameters for the
                 // named resource type.
                 result = fhirClient.Search(resourceName, query);

                _logUtil.SaveErrorLog(TimeLogUtil.SetLog("Receive Http Request"), logger, "DEBUG");


            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// FHIR 서비스를 지원하는 Resource를 전송 합니다.
        /// </summary>
        /// <param name="yadmId">근무기관기호</param>
        /// <param name="bundle"> 전송할 Resource</param>
        /// <returns></returns>
        public Bundle Transaction( string yadmId, Bundle bundle)
        {
            if (string.IsNullOrEmpty(Url))
            {
                throw new Exception("전송을 요청할 URL 정보가 누락 되었습니다.");
            }

            Bundle result = null;

            try
            {
                // FHIR 서비스를 지원하는 접속 요청 객체
                FhirClient fhirClient = new FhirClient(Url, false)
                {
                };

                fhirClient.OnBeforeRequest += FhirClient_OnBeforeRequest;

                fhirClient.OnAfterResponse += FhirClient_OnAfterResponse;

                fhirClient.PreferredFormat = ResourceFormat.Json;
             
                _logUtil.SaveErrorLog(TimeLogUtil.SetLog("Send Http Request"), logger, "DEBUG");
                result = fhirClient.Transaction(bundle);
                _logUtil.SaveErrorLog(TimeLogUtil.SetLog("Recive Http Request"), logger, "DEBUG");

               

                // When the server returns no bundle but does send a body, the body is parsed as an
                // operation outcome. The diagnostics text of its first issue becomes the exception
                // message. If the outcome has no issues, the method returns null instead.
                if (result == null && !string.IsNullOrEmpty(fhirClient.LastBodyAsText))
                {
                    // The using block disposes the parsed outcome once the check is done, whether
                    // or not an exception is thrown.
                    using (HOperationOutcom tempObject = JsonUtil.DeserializeJS<HOperationOutcom>(fhirClient.LastBodyAsText))
                    {
                        if (tempObject != null && tempObject.Issues != null && tempObject.Issues.Count > 0)
                        {
                            throw new Exception(tempObject.Issues[0].Diagnostics);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        private void FhirClient_OnAfterResponse(object sender, AfterResponseEventArgs e)
        {
        }

        /// <summary>
        /// 클라이언트가 발신을 요청할 때 헤드 구성시 정의 할 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FhirClient_OnBeforeRequest(object sender, BeforeRequestEventArgs e)
        {
            // The certificate is read from file on every request, so a changed path or password
            // applies to the next request. Exceptions thrown here are raised while the request is
            // being sent.
            if (SecurityType == HSecurityTypeEnum.MutualAuthentication)
            {
                if (string.IsNullOrEmpty(CertFilePath))
                {
                    throw new Exception("인증서 파일경로는 필수 정보 입니다.");
                }

                if (string.IsNullOrEmpty(Password))
                {
                    throw new Exception("인증서의 비밀번호를 알 수 없습니다.");
                }

                // Mono: X509Certificate2.Import 는 지원되지 않아 생성자로 읽는다
                X509Certificate2 x509 = new X509Certificate2(CertFilePath, Password, X509KeyStorageFlags.DefaultKeySet);

                // Adding the certificate to the underlying web request makes it available for TLS
                // client authentication during the handshake.
                e.RawRequest.ClientCertificates.Add(x509);
            }

            // Token headers are added in every security mode, after any certificate has been
            // attached.
            SetTokenHeader(e);

            if (e.Body != null)
            {
                string json = Encoding.UTF8.GetString(e.Body);


            }
        }

        /// <summary>
        /// Each of the five fields is written only when non-empty, so a partly filled TokenHeader
        /// sends only those headers. Assigning by name replaces any earlier value under the same
        /// header.
        /// </summary>
        public void SetTokenHeader(BeforeRequestEventArgs e)
        {
            if (TokenHeader != null)
            {
                if (!string.IsNullOrEmpty(TokenHeader.UserId))
                {
                    e.RawRequest.Headers["userId"] = TokenHeader.UserId;
                }

                if (!string.IsNullOrEmpty(TokenHeader.AuthenticationTokenIdentifier))
                {
                    e.RawRequest.Headers["authentication-token-identifier"] = TokenHeader.AuthenticationTokenIdentifier;
                }

                if (!string.IsNullOrEmpty(TokenHeader.AuthenticationTokenVerifier))
                {
                    e.RawRequest.Headers["authentication-token-verifier"] = TokenHeader.AuthenticationTokenVerifier;
                }

                if (!string.IsNullOrEmpty(TokenHeader.AuthenticationTimestamp))
                {
                    e.RawRequest.Headers["authentication-timestamp"] = TokenHeader.AuthenticationTimestamp;
                }

                if (!string.IsNullOrEmpty(TokenHeader.AuthenticationMac))
                {
                    e.RawRequest.Headers["authentication-mac"] = TokenHeader.AuthenticationMac;
                }
            }
        }

        public void Dispose()
        {

        }
    }
}
