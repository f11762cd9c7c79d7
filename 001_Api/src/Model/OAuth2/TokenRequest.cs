/*
 * Request body for an OAuth2 token endpoint; JsonProperty names follow the standard fields
 * grant_type, username, password and refresh_token.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.OAuth2
{
    /// <summary>
    /// <b>기능</b>     : OAuth 인증  요청 <br></br>
    /// </summary>
    [DataContract]
    [Guid("79C59D0E-649C-4C0C-810A-1FEE4DC7CE4E")]
    public class TokenRequest
    {
        #region member 변수
        private string grantType;
        private string refreshToken;
        private string username;
        private string password;
        #endregion

        #region Property
        /// <summary>
        /// The grant type selects which fields matter: for example, "password" uses Username and
        /// Password, and "refresh_token" uses RefreshToken.
        /// </summary>
        [JsonProperty(PropertyName = "grant_type")]
        public string GrantType
        {
            get { return grantType; }
            set { grantType = value; }
        }

        [JsonProperty(PropertyName = "username")]
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        [JsonProperty(PropertyName = "password")]
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Only refresh_token is left out of the JSON when null; the other three keys are written
        /// even when null, and Required.Default keeps this key optional when reading.
        /// </summary>
        [JsonProperty(PropertyName = "refresh_token",
                      Required = Required.Default,
                      NullValueHandling = NullValueHandling.Ignore)]
        public string RefreshToken
        {
            get { return refreshToken; }
            set { refreshToken = value; }
        }
        #endregion
    }
}
