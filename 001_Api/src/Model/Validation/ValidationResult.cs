using Elmetro.Di.Api.Enum;
using System;
using System.Runtime.InteropServices;

namespace Elmetro.Di.Api.Model.Validation
{
    /// <summary>
    /// <b>기능</b>     : 검증 결과 <br></br>
    /// </summary>
    [Guid("B5FB63DE-F881-44E8-A79D-469F8BE737A2")]
    public class ValidationResult : IDisposable
    {
        #region member 변수
        private String errorCode;
        private String variableName;
        /// <summary>
        /// Holds the enum's zero value until it is set.
        /// </summary>
        private HValidationTypeEnum validationType;
        private String message;
        #endregion

        #region 생성자
        /// <summary>
        /// 생성자
        /// </summary>
        public ValidationResult()
        {

        }
        #endregion

        #region Property

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        /// <value>
        /// The error code.
        /// </value>
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// Gets or sets the type of the validation.
        /// </summary>
        /// <value>
        /// The type of the validation.
        /// </value>
        public HValidationTypeEnum ValidationType
        {
            get { return validationType; }
            set { validationType = value; }
        }

        /// <summary>
        /// Gets or sets the name of the variable.
        /// </summary>
        /// <value>
        /// The name of the variable.
        /// </value>
        public string VariableName
        {
            get { return variableName; }
            set { variableName = value; }
        }

        #endregion     

        #region Method

        /// <summary>
        /// Builds ErrorCode from VariableName, an underscore and the ValidationType name, replacing
        /// any earlier value. Set both first, because later changes are not picked up.
        /// </summary>
        public void MakeErrorCode()
        {
            // A null variableName formats as empty, so the result is "_" followed by the
            // ValidationType name.
            ErrorCode = string.Format("{0}_{1}", this.variableName, this.ValidationType.ToString());
        }

        #endregion

        #region dispose
        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {

        }
        #endregion
    }
}
