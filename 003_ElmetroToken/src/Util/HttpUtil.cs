/*
 * Posts a JSON body to Url with optional authentication headers taken from the instance's
 * properties, then reads the JSON reply into TRes. The request keeps HttpWebRequest's default
 * timeout, and error status codes surface as WebException from GetResponse.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Elmetro.Token.Util
{
    /// <summary>
    /// 토큰 서버 통신: JSON POST, 인증 헤더 포함
    /// </summary>
    internal class HttpUtil
    {
        public string Url { get; set; }
        public string UserId { get; set; }
        public string AuthenticationTokenIdentifier { get; set; }
        public string AuthenticationTokenVerifier { get; set; }
        public string AuthenticationTimestamp { get; set; }
        public string AuthenticationMac { get; set; }

        public TRes Request<TReq, TRes>(TReq request)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(this.Url);
            webRequest.Method = "POST";
            webRequest.ContentType = "application/json; charset=utf-8";

            SetHeader(webRequest, "userId", this.UserId);
            SetHeader(webRequest, "authentication-token-identifier", this.AuthenticationTokenIdentifier);
            SetHeader(webRequest, "authentication-token-verifier", this.AuthenticationTokenVerifier);
            SetHeader(webRequest, "authentication-timestamp", this.AuthenticationTimestamp);
            SetHeader(webRequest, "authentication-mac", this.AuthenticationMac);

            // A string request is sent verbatim rather than serialized again, which would wrap it
            // in quotes; other values go through Json.NET, so a null request becomes the text
            // null.
            string body = request is string ? request as string : JsonConvert.SerializeObject(request);
            byte[] buffer = Encoding.UTF8.GetBytes(body);
            // The length is the UTF-8 byte count, not the character count, so non-ASCII text is
            // sized correctly.
            webRequest.ContentLength = buffer.Length;

            using (Stream stream = webRequest.GetRequestStream())
            {
                stream.Write(buffer, 0, buffer.Length);
            }

            using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return JsonConvert.DeserializeObject<TRes>(reader.ReadToEnd());
            }
        }

        private static void SetHeader(HttpWebRequest webRequest, string name, string value)
        {
            // A null or empty value leaves the header out, so a caller that sets only UserId sends
            // just that one header.
            if (!string.IsNullOrEmpty(value))
            {
                webRequest.Headers[name] = value;
            }
        }
    }
}
