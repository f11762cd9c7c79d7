/*
 * Carries the identity and authentication values for a request: user id, token identifier and
 * verifier, timestamp and MAC. It also holds the outcome fields Success, ErrorCd and ErrorMessage.
 * Each property is a plain getter and setter over its own backing field with no checks, so callers
 * fill it in and read it directly.
 */
using System;
using System.Runtime.InteropServices;
namespace Elmetro.Ef.Agent.Update.Model
{
    [GuidAttribute("1B822068-0552-42DD-8516-71B5AD94ADAB")]
    public class RequestHeader : IDisposable
    {
        private string userId;
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        private string authenticationTokenIdentifier;
        public string AuthenticationTokenIdentifier
        {
            get { return authenticationTokenIdentifier; }
            set { authenticationTokenIdentifier = value; }
        }

        private string authenticationTokenVerifier;
        public string AuthenticationTokenVerifier
        {
            get { return authenticationTokenVerifier; }
            set { authenticationTokenVerifier = value; }
        }

        private string authenticationTimestamp;
        public string AuthenticationTimestamp
        {
            get { return authenticationTimestamp; }
            set { authenticationTimestamp = value; }
        }

        private string authenticationMac;
        public string AuthenticationMac
        {
            get { return authenticationMac; }
            set { authenticationMac = value; }
        }

        /// <summary>
        /// This backing field belongs to the Success property declared further down.
        /// </summary>
        private bool success;

        private string errorCd;
        public string ErrorCd
        {
            get { return errorCd; }
            set { errorCd = value; }
        }

        private string errorMessage;
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }


        public bool Success
        {
            get { return success; }
            set { success = value; }
        }
        /// <summary>
        /// Dispose releases nothing. It only lets a header be used inside a using block.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
