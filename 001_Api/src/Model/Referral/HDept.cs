/*
 * Holds one department's code, name and validity dates as strings for JSON and data-contract
 * transfer. It turns the code and name into a FHIR Coding through ResourceUtil.ToCode, and it
 * checks the code and name before use. Validation runs every rule and collects each failure in one
 * list, so a caller can report all problems at once. An empty list means every check passed.
 */
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Abstract;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;
using Hl7.Fhir.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// 진료과정보(HostlearParm)(근거리)<br />
    /// 진료과목코드(devmdajodemrDivCd)<br />
    /// </summary>
    [Guid("F7D86C91-C400-4C29-82C7-39097F504008")]
    [DataContract]
    public class HDept
    {
        /// <summary>
        /// All four values are plain strings, so codes and dates arrive unparsed. The only checks
        /// on them are the ones Validation applies.
        /// </summary>
        private string code;
        private string name;
        private string fromDate;
        private string toDate;

        /// <summary>진료과코드</summary>
        [DataMember]
        [JsonProperty(PropertyName = "commCd")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }
        /// <summary>진료과</summary>
        [DataMember]
        [JsonProperty(PropertyName = "commCdNm")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// FromDate and ToDate are carried through serialization only; neither ToCoding nor
        /// Validation reads them.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "fromDate")]
        public string FromDate 
        {
            get { return this.fromDate; } 
            set { this.fromDate = value; } 
        }

        [DataMember]
        [JsonProperty(PropertyName = "toDate")]
        public string ToDate
        {
            get { return this.toDate; }
            set { this.toDate = value; }
        }
        /// <summary>
        /// 자원변환
        /// </summary>
        public Coding ToCoding(string url)
        {
            // Only Code and Name reach the Coding, together with the caller's url; the dates are
            // left out.
            return ResourceUtil.ToCode(this.Code, url, this.Name);
        }

        /// <summary>
        /// 유효성 체크
        /// </summary>
        /// <param name="Name">입력변수</param>
        /// <returns>오류메시지를 담은 리스트</returns>
        public List<ValidationResult> Validation(string Name)
        {
            // The parameter Name hides the Name property: bare Name here is the caller's prefix,
            // while this.Name is the department name. A null prefix throws on Equals. The prefix
            // "DeptDtl" adds a detail marker to every message, and any other prefix leaves the
            // messages plain.
            var standardName = "";
            if (Name.Equals("DeptDtl"))
            {
                standardName = "세부";
            }
            //오류 메시지 리스트
            List<ValidationResult> results = new List<ValidationResult>();

            //[필수]
            //진료과코드(문자열)(필수 8자리)<br />
            if (string.IsNullOrEmpty(this.Code))
            {
                ValidationResult validation = new ValidationResult();
                // The lambda is never run; its body is read only to get the text "Code". With the
                // prefix "DeptDtl", the reported variable becomes "DeptDtlCode".
                Expression<Func<object>> expression = () => this.Code;
                validation.VariableName = Name + ((MemberExpression)expression.Body).Member.Name; 
                validation.ValidationType = HValidationTypeEnum.Null;
                validation.Message = $"{standardName}진료과코드 누락";
                validation.MakeErrorCode();
                results.Add(validation);
            }

            // The limit counts bytes under Encoding.Default, not characters, so a multi-byte
            // character uses several of the 8. For example, "ABCDEFGHI" gives 9 bytes and fails.
            // The emptiness guard keeps GetBytes away from a null code, which already got its own
            // Null result above.
            if (!string.IsNullOrEmpty(this.Code) && System.Text.Encoding.Default.GetBytes(this.Code).Length > 8)
            {
                ValidationResult validation = new ValidationResult();
                Expression<Func<object>> expression = () => this.Code;
                validation.VariableName = Name + ((MemberExpression)expression.Body).Member.Name; 
                validation.ValidationType = HValidationTypeEnum.Length;
                validation.Message = $"{standardName}진료과코드 최대 크기 초과(8자리)";
                validation.MakeErrorCode();
                results.Add(validation);
            }

            //[필수]
            //진료과명(문자열)(필수 32자리)<br />
            if (string.IsNullOrEmpty(this.Name))
            {
                // Name is checked only for presence; no length limit is applied to it here.
                ValidationResult validation = new ValidationResult();
                Expression<Func<object>> expression = () => this.Name;
                validation.VariableName = Name + ((MemberExpression)expression.Body).Member.Name; 
                validation.ValidationType = HValidationTypeEnum.Null;
                validation.Message = $"{standardName}진료과명 누락";
                validation.MakeErrorCode();
                results.Add(validation);
            }


            return results;
        }
    }
}
