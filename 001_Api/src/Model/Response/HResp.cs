using Elmetro.Di.Api.Model.Validation;
using System;
using System.Runtime.InteropServices;

using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    /// <summary>
    /// Base of the HResp* response types. Only [DataMember] properties take part in data contract
    /// serialization, under their property names, so renaming one changes the wire format.
    /// </summary>
    [DataContract]
    [Guid("7E4A8B21-6308-4BF5-891A-1C50ADD3557A")]
    public class HResp : IDisposable
    {
        /// <summary>
        /// Success starts false, so a response that nobody filled in reads as a failure.
        /// </summary>
        private bool success;
        private string stringValue;
        /// <summary>
        /// IntValue and BoolValue default to 0 and false, so callers cannot tell an unset value
        /// from a real zero or false.
        /// </summary>
        private int intValue;
        private bool boolValue;
        private string errorCode;
        private string errorMessage;
        private ValidationResult[] validationResults;

        #region Property

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="HResp"/> is success.
        /// </summary>
        /// <value>
        ///   <c>true</c> if success; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool Success
        {
            get { return success; }
            set { success = value; }
        }

        /// <summary>
        /// Gets or sets the string value.
        /// </summary>
        /// <value>
        /// The string value.
        /// </value>
        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }

        /// <summary>
        /// Gets or sets the int value.
        /// </summary>
        /// <value>
        /// The int value.
        /// </value>
        [DataMember]
        public int IntValue
        {
            get { return intValue; }
            set { intValue = value; }
        }
        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }
        [DataMember]
        public String ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        [DataMember]
        public ValidationResult[] ValidationResults
        {
            get { return validationResults; }
            set { validationResults = value; }
        }

        [DataMember]
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }


        #endregion

        #region Dispose

        /// <summary>
        /// Releases nothing. It only lets a response be used in a using block.
        /// </summary>
        public void Dispose()
        {

        }

        #endregion
    }
}
