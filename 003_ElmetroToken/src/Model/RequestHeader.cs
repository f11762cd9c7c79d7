/*
 * Carries the values GetRequestHeader computes for one authenticated call: user id, token id,
 * verifier, timestamp and HMAC. UpdateToken and RevokeToken copy these onto the HTTP client.
 * IDisposable lets it sit in a using block, but Dispose does nothing, so a disposed instance stays
 * readable.
 */
using System;
using System.Runtime.InteropServices;

namespace Elmetro.Token.Model
{
    [Guid("1B822068-0552-42DD-8516-71B5AD94ADAB")]
    public class RequestHeader : IDisposable
    {
        private string userId;

        private string authenticationTokenIdentifier;

        private string authenticationTokenVerifier;

        /// <summary>
        /// yyyyMMddHHmmssfff text that is also part of the MAC input, so both values must come from
        /// the same call.
        /// </summary>
        private string authenticationTimestamp;

        private string authenticationMac;

        private bool success;

        private string errorCd;

        private string errorMessage;

        public string UserId
        {
            get { return this.userId; }
            set { this.userId = value; }
        }
        public string AuthenticationTokenIdentifier
        {
            get { return this.authenticationTokenIdentifier; }
            set { this.authenticationTokenIdentifier = value; }
        }
        public string AuthenticationTokenVerifier
        {
            get { return this.authenticationTokenVerifier; }
            set { this.authenticationTokenVerifier = value; }
        }

        public string AuthenticationTimestamp
        {
            get { return this.authenticationTimestamp; }
            set { this.authenticationTimestamp = value; }
        }

        /// <summary>
        /// Upper-case hex HMAC over token id + verifier + timestamp, keyed with the token's key.
        /// </summary>
        public string AuthenticationMac
        {
            get { return this.authenticationMac; }
            set { this.authenticationMac = value; }
        }
        public string ErrorCd
        {
            get { return this.errorCd; }
            set { this.errorCd = value; }
        }
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }
        public bool Success
        {
            get { return this.success; }
            set { this.success = value; }
        }

        public void Dispose()
        {
            
        }
    }
}
