/*
 * Holds the insurance holder's details for a referral, serialized under the JsonProperty names.
 * Validation collects errors from three independent checks. The first covers the length and digits
 * of Number. The second covers the length, digits and leading date of Ssn. The third covers the
 * insurance subtype in InsuredTp. Number and Ssn are checked only when non-empty, while InsuredTp
 * is checked on every call, and the caller reads the returned list, which is empty when all checks
 * pass.
 */
using Elmetro.Di.Api.Enum;
using Hl7.Fhir.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Extension;
using System;
using System.Linq.Expressions;

namespace Elmetro.Di.Api.Model.Referral
{
    [Guid("C2A21A90-B410-3C19-82C7-15097F505000")]
    [DataContract]
    public class HInsured
    {
        private string number;
        private string orgName;
        private string name;
        private string ssn;
        private string ssnHpin;
        /// <summary>
        /// Subtype: None counts as missing, and ChoiceMedicalAidBySdbk is always refused by
        /// Validation.
        /// </summary>
        private HInsuredTpEnum insuredTp;

        /// <summary>
        /// 건강보험증번호:11    
        /// 보장기관번호(의료급여의 경우):7, 사업장기호:9
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "number")]
        public string Number
        {
            get { return this.number; }
            set { this.number = value; }
        }

        /// <summary>
        /// 보험자또는 의료급여기관명
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "orgName")]
        public string OrgName
        {
            get { return this.orgName; }
            set { this.orgName = value; }
        }

        /// <summary>
        /// 가입자 또는 세대주명
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// 가입자 또는 세대주 주민번호
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "ssn")]
        public string Ssn
        {
            get { return this.ssn; }
            set { this.ssn = value; }
        }

        /// <summary>
        /// 의대심대상자 주민등록번호
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "ssnHpin")]
        public string SsnHpin
        {
            get { return this.ssnHpin; }
            set { this.ssnHpin = value; }
        }
        /// <summary>
        /// 보험세부자격
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "insuredTp")]
        public HInsuredTpEnum InsuredTp
        {
            get { return this.insuredTp; }
            set { this.insuredTp = value; }
        }
        #region Validation Check
        public List<ValidationResult> Validation()
        {
            List<ValidationResult> validationResults = new List<ValidationResult>();
            //건강보험증번호:11, 의료급여일 경우 보장기관번호: 7, 사업장기호:9	
            if (!String.IsNullOrEmpty(Number))
            {
                // The length decides which kind of number this is. Seven characters means the
                // medical-aid institution code, nine the workplace code and eleven the health
                // insurance card number. At each accepted length only the IsNumeric check follows.
                if(Number.Length == 7)
                {
                    if (!Number.IsNumeric())
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expr = () => Number;
                        validationResult.VariableName = ((MemberExpression)expr.Body).Member.Name;
                        validationResult.ValidationType = HValidationTypeEnum.Type;
                        validationResult.Message = "보장기관기호 오류(숫자 7자리)";
                        validationResult.MakeErrorCode();
                        validationResults.Add(validationResult);
                    }
                }
                else if (Number.Length == 9)
                {
                    if (!Number.IsNumeric())
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expr = () => Number;
                        validationResult.VariableName = ((MemberExpression)expr.Body).Member.Name;
                        validationResult.ValidationType = HValidationTypeEnum.Type;
                        validationResult.Message = "사업장기호 오류(숫자 9자리)";
                        validationResult.MakeErrorCode();
                        validationResults.Add(validationResult);
                    }
                }
                else if (Number.Length == 11)
                {
                    if (!Number.IsNumeric())
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expr = () => Number;
                        validationResult.VariableName = ((MemberExpression)expr.Body).Member.Name;
                        validationResult.ValidationType = HValidationTypeEnum.Type;
                        validationResult.Message = "건강보험증번호 오류(숫자 11자리)";
                        validationResult.MakeErrorCode();
                        validationResults.Add(validationResult);
                    }
                }
                else
                {
                    // Any other length, for example 10 characters, is one error of type Null, and
                    // no digit check is made.
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expr = () => Number;
                    validationResult.VariableName = "Number";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "건강보험증번호(의료급여의 경우 보장기관기호) 자리수 오류";
                    validationResult.MakeErrorCode();
                    validationResults.Add(validationResult);
                }
            }
            //주민번호는 13자리로,  앞 6자리 yymmdd,  뒷 7자리   성별 1,2,3,4 (1,3 남자/2,4 여자) + 출생지코드 5~6 + 일련번호 2자리 + 검증숫자 1자리	
            if (!String.IsNullOrEmpty(Ssn))
            {
                // A 13-character Ssn must pass IsNumeric, and only then are its first six
                // characters read as a date.
                if (Ssn.Length == 13)
                {
                    if (!Ssn.IsNumeric())
                    {
                        ValidationResult validationResult = new ValidationResult();
                        Expression<Func<object>> expr = () => Ssn;
                        validationResult.VariableName = ((MemberExpression)expr.Body).Member.Name;
                        validationResult.ValidationType = HValidationTypeEnum.Type;
                        validationResult.Message = "주민등록번호 오류(숫자 13자리)";
                        validationResult.MakeErrorCode();
                        validationResults.Add(validationResult);
                    }
                    else if (Ssn.Length >= 6)
                    {
                        //앞 6자리 yymmdd
                        try
                        {
                            // The first six characters are reformatted as yy-mm-dd for
                            // Convert.ToDateTime under the current culture, so 9001011234567
                            // becomes "90-01-01". Only a thrown exception matters here; the parsed
                            // value is discarded.
                            Convert.ToDateTime(String.Format("{0}-{1}-{2}", Ssn.Substring(0, 2), Ssn.Substring(2, 2), Ssn.Substring(4, 2)));
                        }
                        catch
                        {
                            // A leading date that fails to parse is an error only for NHIS
                            // holders; every other subtype accepts it without a result.
                            if (this.InsuredTp == HInsuredTpEnum.NHIS)
                            {
                                ValidationResult validationResult = new ValidationResult();
                                Expression<Func<object>> expr = () => Ssn;
                                validationResult.VariableName = ((MemberExpression)expr.Body).Member.Name;
                                validationResult.ValidationType = HValidationTypeEnum.Type;
                                validationResult.Message = "주민등록번호 형태 오류(앞 6자리 yymmdd)";
                                validationResult.MakeErrorCode();
                                validationResults.Add(validationResult);
                            }
                        }
                    }
                }
                else if (Ssn.Length != 11)
                {
                    // Any length other than 13 or 11 is an error. An 11-character Ssn passes with
                    // no digit or date check at all.
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expr = () => Ssn;
                    validationResult.VariableName = "Ssn";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "가입자 및 세대주 주민번호 자리수 오류";
                    validationResult.MakeErrorCode();
                    validationResults.Add(validationResult);
                }
            }
            // This runs even when Number and Ssn are empty, so a record with only a None subtype
            // still gets one error.
            if (InsuredTp == HInsuredTpEnum.None)
            {
                ValidationResult validationResult = new ValidationResult();
                Expression<Func<object>> expr = () => InsuredTp;
                validationResult.VariableName = "InsuredTp";
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "보험자격 세부코드 입력";
                validationResult.MakeErrorCode();
                validationResults.Add(validationResult);
            }
            else if (InsuredTp == HInsuredTpEnum.NHIS || InsuredTp == HInsuredTpEnum.AutomobileAccident || InsuredTp == HInsuredTpEnum.ChoiceMedicalAidBySdbk)
            {
                // Of the three subtypes in the outer test, only ChoiceMedicalAidBySdbk adds an
                // error, this one with type Null. NHIS and AutomobileAccident pass, and other
                // subtypes are not examined.
                if (InsuredTp == HInsuredTpEnum.ChoiceMedicalAidBySdbk)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expr = () => InsuredTp;
                    validationResult.VariableName = "InsuredTp";
                    validationResult.ValidationType = HValidationTypeEnum.Null;
                    validationResult.Message = "선택의료급여기관 적용자는 『선택의료급여기관 적용 대상자 및 이용절차 등에 관한 규정』 제6조에 의거 회송이 불가합니다.";
                    validationResult.MakeErrorCode();
                    validationResults.Add(validationResult);
                }
            }
            return validationResults;
        }
        #endregion
    }
}
