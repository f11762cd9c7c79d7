/*
 * Plain result holder pairing a success flag with a numeric error code and a message.
 */
using System;
using System.Runtime.InteropServices;

namespace Elmetro.Token.Model
{
    [Guid("CA77E844-2794-4D76-AC05-0A4395EA2915")]
    public class ResultToken
    {
        private bool success;
        private int errorCode;
        private string errorMessage;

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

        /// <summary>
        /// An int here, whereas RequestHeader and Sign keep their error code as a string.
        /// </summary>
        public int ErrorCode
        {
            get { return this.errorCode; }
            set { this.errorCode = value; }
        }
    }
}
