/*
 * Holds a token issued by the token service. Json.NET fills the fields named by JsonProperty from
 * the response, while TokenService sets UserId, Timestamp, Success and ErrorMessage itself after
 * each request. Properties without JsonProperty use Json.NET's default naming.
 */
using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Elmetro.Token.Model
{
    [Guid("6E46A23C-E833-4E77-A732-429FBD65E6B8")]
    public class AuthToken
    {
        private string toKenId;

        /// <summary>
        /// UpdateToken compares this as a 64-bit integer against a yyyyMMddHHmmssfff timestamp, so
        /// it must hold only digits in that layout.
        /// </summary>
        private string expiredDate;

        private string nonce;

        /// <summary>
        /// Joined with the token id and a timestamp to form the HMAC input of each request header.
        /// </summary>
        private string verifier;

        private string digestAlgorithm;

        /// <summary>
        /// Hex string; GetRequestHeader turns each pair of characters into one byte of the HMAC
        /// key.
        /// </summary>
        private string key;

        /// <summary>
        /// Algorithm name handed to HMAC.Create when signing request headers.
        /// </summary>
        private string macAlgorithm;

        private string userId;

		/// <summary>
		/// TokenService sets this to the local time of the request that produced this token.
		/// </summary>
		private string timestamp;

        private string eamUgrpCode;

        private string eamName;

        /// <summary>
        /// True only on tokens built from a non-null server response; every failure path returns a
        /// new instance with false.
        /// </summary>
        private bool success;

        private string errorMessage;

        [JsonProperty(PropertyName = "toKenId")]
        public string ToKenId
        {
            get { return this.toKenId; }
            set { this.toKenId = value; }
        }

        [JsonProperty(PropertyName = "expiredDate")]
        public string ExpiredDate
        {
            get { return this.expiredDate; }
            set { this.expiredDate = value; }
        }

        [JsonProperty(PropertyName = "nonce")]
        public string Nonce
        {
            get { return this.nonce; }
            set { this.nonce = value; }
        }

        [JsonProperty(PropertyName = "verifier")]
        public string Verifier
        {
            get { return this.verifier; }
            set { this.verifier = value; }
        }

        [JsonProperty(PropertyName = "digestAlgorithm")]
        public string DigestAlgorithm
        {
            get { return this.digestAlgorithm; }
            set { this.digestAlgorithm = value; }
        }
        
        [JsonProperty(PropertyName = "key")]
        public string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }

        [JsonProperty(PropertyName = "macAlgorithm")]
        public string MacAlgorithm
        {
            get { return this.macAlgorithm; }
            set { this.macAlgorithm = value; }
        }

        [JsonProperty(PropertyName = "eamUgrpCode")]
        public string EamUgrpCode
        {
            get { return this.eamUgrpCode; }
            set { this.eamUgrpCode = value; }
        }

        [JsonProperty(PropertyName = "eamName")]
        public string EamName
        {
            get { return this.eamName; }
            set { this.eamName = value; }
        }

        public string UserId
        {
            get { return this.userId; }
            set { this.userId = value; }
        }
        
        //유효기간계산용
		public string Timestamp
        {
            get { return this.timestamp; }
            set { this.timestamp = value; }
		}

        public bool Success
        {
            get { return this.success; }
            set { this.success = value; }
        }

        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }
    }
}
