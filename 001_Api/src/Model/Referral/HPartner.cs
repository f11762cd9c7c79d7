/*
 * Holds the contact person's name and phone number for the referring or receiving institution.
 * Validation requires a phone number that passes the IsNumeric extension and never checks the
 * name.
 */
using Hl7.Fhir.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Validation;
using System;
using Elmetro.Di.Api.Extension;
using System.Linq.Expressions;

namespace Elmetro.Di.Api.Model.Referral
{
    [Guid("B1C20C70-A313-3C10-12C7-15097F505001")]
    [DataContract]
    public class HPartner
    {
        private string name;
        private string telNo;

        /// <summary>
        /// 의뢰기관 또는 회송기관 담당자명
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// 의뢰가관 또는 회송기관 담당자 전화번호
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "telNo")]
        public string TelNo
        {
            get { return this.telNo; }
            set { this.telNo = value; }
        }
        #region Validation Check
        public List<ValidationResult> Validation()
        {
            List<ValidationResult> validationResults = new List<ValidationResult>();
            // The two checks exclude each other: a missing number gives only the Null error, never
            // the Type error as well.
            if (String.IsNullOrEmpty(TelNo))
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expr = () => this.TelNo;
                validationResult.VariableName = "TelNo";
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = " 담당자 전화번호 누락";
                validationResult.MakeErrorCode();
                validationResults.Add(validationResult);
            }
            else
            {
                // The value is not trimmed first, so any character that IsNumeric rejects produces
                // the digits-only error.
                if (!TelNo.IsNumeric())
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expr = () => this.TelNo;
                    validationResult.VariableName = "TelNo";
                    validationResult.ValidationType = HValidationTypeEnum.Type;
                    validationResult.Message = " 담당자 전화번호는 숫자만 입력가능";
                    validationResult.MakeErrorCode();
                    validationResults.Add(validationResult);
                }
            }
            // Returns at most one result, because only one of the two branches can add an error.
            return validationResults;
        }
        #endregion
    }
}
