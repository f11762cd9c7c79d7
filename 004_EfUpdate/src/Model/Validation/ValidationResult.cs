/*
 * Describes one failed validation check: the variable name, the kind of check, a message and an
 * error code. ErrorCode is not set automatically; MakeErrorCode builds it from the other two
 * fields.
 */
using System;
using System.Runtime.InteropServices;
using Elmetro.Ef.Agent.Update.Enum;
namespace Elmetro.Ef.Agent.Update.Model.Validation
{
    [GuidAttribute("D788DD0D-49D4-4B5C-9F7F-6B5A9ADEDBA4")]
    public class ValidationResult : IDisposable //유효성 체크 결과
    {
        private string errorCode;
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        private string variableName;
        public string VariableName
        {
            get { return variableName; }
            set { variableName = value; }
        }

        private HValidationTypeEnum validationType;
        public HValidationTypeEnum ValidationType
        {
            get { return validationType; }
            set { validationType = value; }
        }

        private string message;
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public ValidationResult()
        { }

        /// <summary>
        /// Call this after setting VariableName and ValidationType. For example, "userId" with
        /// Length gives "userId_Length". A null name formats as empty, which gives "_Length".
        /// </summary>
        public void MakeErrorCode()
        {
            ErrorCode = string.Format("{0}_{1}", variableName, ValidationType.ToString());
        }

        public void Dispose()
        {

        }


    }
}
