using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Elmetro.Token.Model
{
    /// <summary>
    /// Request body for the requestToken call, serialized under the JsonProperty names below.
    /// </summary>
    [Guid("FD5886AA-C2D8-4172-A114-1C7CD8C0B752")]
    public class Credential
    {
        private string applicationId;
        private string ykiho;
        /// <summary>
        /// TokenService fills this with the first IPv4 address of the local host.
        /// </summary>
        private string clientId;
        /// <summary>
        /// TokenService sets this from Convert.ToBase64String of the raw certificate bytes, or
        /// passes a given string through unchanged.
        /// </summary>
        private string certificate;
        /// <summary>
        /// TokenService fills this with 20 random bytes, which become 40 upper-case hex characters.
        /// </summary>
        private string random;
        private string timestamp;

        /// <summary>
        /// 어플리케이션 구분자 : 1-D/I 이미지 
        /// </summary>
        [JsonProperty(PropertyName = "applicationId")]
        public string ApplicationId
        {
            get { return this.applicationId; }
            set { this.applicationId = value; }
        }

        /// <summary>
        /// 요양기관명 구분 : 요양기관 기호에서 파생
        /// </summary>
        [JsonProperty(PropertyName = "ykiho")]
        public string Ykiho
        {
            get { return this.ykiho; }
            set { this.ykiho = value; }
        }

        /// <summary>
        /// 사용자ID : ex)Client IP 사용"192.168.0.10"
        /// </summary>
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId
        {
            get { return this.clientId; }
            set { this.clientId = value; }
        }

        /// <summary>
        /// 인증서 공개키 Base64String 값
        /// </summary>
        [JsonProperty(PropertyName = "certificate")]
        public string Certificate
        {
            get { return this.certificate; }
            set { this.certificate = value; }
        }

        /// <summary>
        /// 임시 난수값으로 16진수 문자열 : ex) 55FC2345FAB2313"
        /// </summary>
        [JsonProperty(PropertyName = "random")]
        public string Random
        {
            get { return this.random; }
            set { this.random = value; }
        }

        /// <summary>
        /// 현재 시간 : ex)20171225094217071
        /// </summary>
        [JsonProperty(PropertyName = "timestamp")]
        public string Timestamp
        {
            get { return this.timestamp; }
            set { this.timestamp = value; }
        }
    }
}
