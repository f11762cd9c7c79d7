/*
 * Holds the identifying fields of one E-form document, serialized under the camelCase names given
 * in JsonProperty and included in data-contract serialization through DataMember. Validation
 * checks a single field and returns its findings as a list instead of stopping at the first
 * problem.
 */
using Hl7.Fhir.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Elmetro.Di.Api.Util;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using System;
using System.Linq.Expressions;

namespace Elmetro.Di.Api.Model.Referral
{
    [Guid("E5D81C91-A400-4C29-82A7-19097F505000")]
    [DataContract]
    public class HEForm
    {
        private string rowNumber;
        private string suplDataFomCd;
        private string suplDataFomNm;
        private string docNo;
        private string reqDataNo;
        private string reqSdbkRlyNo;

        /// <summary>
        /// 로우넘버
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "rowNumber")]
        public string RowNumber
        {
            get { return this.rowNumber; }
            set { this.rowNumber = value; }
        }

        /// <summary>
        /// E-form 서식코드
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "suplDataFomCd")]
        public string SuplDataFomCd
        {
            get { return this.suplDataFomCd; }
            set { this.suplDataFomCd = value; }
        }

        /// <summary>
        /// E-form 서식명
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "suplDataFomNm")]
        public string SuplDataFomNm
        {
            get { return this.suplDataFomNm; }
            set { this.suplDataFomNm = value; }
        }

        /// <summary>
        /// E-form 문서번호
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "docNo")]
        public string DocNo
        {
            get { return this.docNo; }
            set { this.docNo = value; }
        }

        /// <summary>
        /// E-form 요청데이터번호(최초의뢰일a)
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "reqDataNo")]
        public string ReqDataNo
        {
            get { return this.reqDataNo; }
            set { this.reqDataNo = value; }
        }

        /// <summary>
        /// E-form 요청혈바군번호
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "reqSdbkRlyNo")]
        public string ReqSdbkRlyNo
        {
            get { return this.reqSdbkRlyNo; }
            set { this.reqSdbkRlyNo = value; }
        }
        #region Validation Check
        /// <summary>
        /// Only DocNo is required. RowNumber, the form code and name, and both request numbers are
        /// never checked.
        /// </summary>
        public List<ValidationResult> Validation()
        {
            List<ValidationResult> validationResults = new List<ValidationResult>();
            // Null and empty both fail, but a value made only of spaces passes.
            if (String.IsNullOrEmpty(DocNo))
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expr = () => DocNo;
                // The name comes from the lambda's member, so it reads "DocNo" and follows the
                // property if it is renamed.
                validationResult.VariableName = ((MemberExpression)expr.Body).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Null;
                // The message starts with a space and carries no field name; the field travels
                // separately in VariableName.
                validationResult.Message = " 누락";
                validationResult.MakeErrorCode();
                validationResults.Add(validationResult);
            }
            return validationResults;
        }
        #endregion
    }
}
