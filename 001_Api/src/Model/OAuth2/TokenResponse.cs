/*
 * Target for deserializing an OAuth2 token endpoint reply, with each property bound to its
 * standard snake_case JSON key through JsonProperty.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.OAuth2
{
    [DataContract]
    [Guid("8481C9A5-8359-4978-A958-2B06941B8479")]
    public class TokenResponse
    {
        private string accessToken;
        private string tokenType;
        private string refreshToken;
        /// <summary>
        /// Lifetime in seconds, taken from expires_in; it stays 0 when the key is missing.
        /// </summary>
        private int expiresIn;
        private string scope;

        /// <summary>
        /// The parameterless constructor lets Newtonsoft.Json create the object before it sets
        /// properties from the JSON keys.
        /// </summary>
        public TokenResponse()
        {

        }

        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken
        {
            get { return accessToken; }
            set { accessToken = value; }
        }

        [JsonProperty(PropertyName = "token_type")]
        public string TokenType
        {
            get { return tokenType; }
            set { tokenType = value; }
        }

        [JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken
        {
            get { return refreshToken; }
            set { refreshToken = value; }
        }

        [JsonProperty(PropertyName = "expires_in")]
        public int ExpiresIn
        {
            get  { return expiresIn; }
            set { expiresIn = value; }
        }

        [JsonProperty(PropertyName = "scope")]
        public string Scope
        {
            // OAuth2 sends scope as space-separated values, and here the whole list is kept as one
            // string.
            get { return scope; }
            set { scope = value; }
        }
    }
}
