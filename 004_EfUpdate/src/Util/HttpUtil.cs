/*
 * Sends a request without a body to Url and returns the response text decoded as UTF-8.
 */
using System.IO;
using System.Net;
using System.Text;
using Elmetro.Ef.Agent.Update.Enum;
using Elmetro.Ef.Agent.Update.Extension;

namespace Elmetro.Ef.Agent.Update.Util
{
    /// <summary>
    /// HTTP 요청: 응답 본문을 문자열로 돌려준다
    /// </summary>
    public class HttpUtil
    {
        public string Url { get; set; }

        public int Timeout { get; set; }

        public HSecurityTypeEnum SecurityType { get; set; }

        public string Request(HHttpRequestMethodEnum method, HContentTypeEnum contentType)
        {
            // ServicePointManager.SecurityProtocol is process-wide, so choosing TLS here also
            // limits later connections in the process to TLS 1.2; other security types leave the
            // setting unchanged.
            if (SecurityType == HSecurityTypeEnum.TLS) ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = method.ToStringValue();
            request.ContentType = contentType.ToStringValue();
            request.Timeout = Timeout;
            // Methods other than GET declare a zero-length body, so they are sent with no content.
            if (method != HHttpRequestMethodEnum.GET) request.ContentLength = 0;

            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
