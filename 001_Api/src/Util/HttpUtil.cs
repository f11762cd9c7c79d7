/*
 * Sends one HTTP request to Url and returns the response body as text, optionally adding
 * authentication headers from TokenHeader and gzip-compressing the body. The generic overloads
 * serialize the request object and deserialize the reply with Json.NET around the same
 * string-based Request. Each call builds a fresh HttpWebRequest and disposes its response and
 * streams before returning, so one instance can be reused by changing Url between calls.
 */
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Elmetro.Token.Model;
using Newtonsoft.Json;
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;

namespace Elmetro.Di.Api.Util
{
    /// <summary>
    /// 중앙 서버 REST 호출. TokenHeader 가 있으면 인증 헤더를 붙인다
    /// </summary>
    public class HttpUtil : IDisposable
    {
        /// <summary>
        /// The value is in milliseconds, as HttpWebRequest.Timeout expects, so 100000 is 100
        /// seconds.
        /// </summary>
        private int timeout = 100000;

        public HSecurityTypeEnum SecurityType { get; set; }
        public string Url { get; set; }
        public int Timeout { get { return timeout; } set { timeout = value; } }
        public RequestHeader TokenHeader { get; set; }

        /// <summary>
        /// 요청 후 응답 본문 (compress: 본문을 gzip 으로 보내고 Content-Encoding: gzip)
        /// </summary>
        public string Request(HHttpRequestMethodEnum method, HContentTypeEnum contentType, string body = null, bool compress = false)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = method.ToStringValue();
            request.ContentType = contentType.ToStringValue() + "; charset=utf-8";
            request.Timeout = Timeout;
            // Responses sent gzip- or deflate-encoded are decoded before ReadToEnd, so callers get
            // plain text whatever compression the server used.
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

            SetTokenHeaders(request);

            // Both GET spellings of the enum are treated as bodyless; any other method writes a
            // body, and a null body goes out as zero bytes with ContentLength 0.
            if (method != HHttpRequestMethodEnum.GET && method != HHttpRequestMethodEnum.Get)
            {
                byte[] buffer = Encoding.UTF8.GetBytes(body ?? string.Empty);
                if (compress)
                {
                    buffer = GZip(buffer);
                    request.Headers["Content-Encoding"] = "gzip";
                }
                // ContentLength is taken after compression, so it matches the bytes actually
                // written.
                request.ContentLength = buffer.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(buffer, 0, buffer.Length);
                }
            }

            // HttpWebRequest raises WebException from GetResponse for error status codes, so those
            // reach the caller as exceptions rather than as returned text.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 요청 객체를 JSON 으로 보내고 응답 JSON 을 TRes 로 읽는다
        /// </summary>
        public TRes Request<TReq, TRes>(TReq request, HHttpRequestMethodEnum method, HContentTypeEnum contentType)
        {
            // Uses the caller's method and never compresses; the reply string goes straight to
            // Json.NET.
            return JsonConvert.DeserializeObject<TRes>(Request(method, contentType, JsonConvert.SerializeObject(request)));
        }

        /// <summary>
        /// GET 응답 JSON 을 T 로 읽는다
        /// </summary>
        public T Request<T>(HContentTypeEnum contentType)
        {
            return JsonConvert.DeserializeObject<T>(Request(HHttpRequestMethodEnum.GET, contentType));
        }

        /// <summary>
        /// gzip 압축 후 Base64
        /// </summary>
        public static string Compression(string text)
        {
            // Base64 turns the gzip bytes into a string value that can travel, for example, inside
            // a JSON field.
            return Convert.ToBase64String(GZip(Encoding.UTF8.GetBytes(text)));
        }

        private static byte[] GZip(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The GZipStream is closed before ToArray so its trailer is written;
                // MemoryStream.ToArray still works after the inner stream has closed it.
                using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    gz.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// TokenHeader 가 있으면 인증 헤더를 붙인다
        /// </summary>
        protected void SetTokenHeaders(HttpWebRequest request)
        {
            if (TokenHeader != null)
            {
                SetHeader(request, "userId", TokenHeader.UserId);
                SetHeader(request, "authentication-token-identifier", TokenHeader.AuthenticationTokenIdentifier);
                SetHeader(request, "authentication-token-verifier", TokenHeader.AuthenticationTokenVerifier);
                SetHeader(request, "authentication-timestamp", TokenHeader.AuthenticationTimestamp);
                SetHeader(request, "authentication-mac", TokenHeader.AuthenticationMac);
            }
        }

        private static void SetHeader(HttpWebRequest request, string name, string value)
        {
            // A null or empty value leaves the header out entirely instead of sending it blank.
            if (!string.IsNullOrEmpty(value))
            {
                request.Headers[name] = value;
            }
        }

        public void Dispose()
        {
        }
    }
}
