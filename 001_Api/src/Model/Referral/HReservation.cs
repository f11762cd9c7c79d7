/*
 * Holds up to two requested appointment times and a consultation note. Validation checks how many
 * times are given and the length of each time string, but not its digits or whether it is a real
 * date, and it never checks the note.
 */
using Hl7.Fhir.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Validation;
using System;
using System.Linq.Expressions;

namespace Elmetro.Di.Api.Model.Referral
{
    [Guid("A0B20C71-B233-AC30-12C7-23027E505003")]
    [DataContract]
    public class HReservation
    {
        private string[] dates;
        private string comment;

        /// <summary>
        /// 예약일시 (yyyymmddhhmm형식으로 12자리, 예 : 201612011230)
        /// 최대 2개까지 입력가능
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "dates")]
        public string[] Dates
        {
            get { return this.dates; }
            set { this.dates = value; }
        }

        /// <summary>
        /// 상담요청사항
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "comment")]
        public string Comment
        {
            get { return this.comment; }
            set { this.comment = value; }
        }
        #region Validation Check
        public List<ValidationResult> Validation()
        {
            List<ValidationResult> validationResults = new List<ValidationResult>();

            // A null or empty array is accepted without any result.
            if (Dates != null && Dates.Length > 0)
            {
                // With three or more dates only a single Size error is reported, and the
                // individual entries are not examined.
                if (Dates.Length > 2)
                {
                    ValidationResult validationResult = new ValidationResult();
                    Expression<Func<object>> expr = () => this.Dates;
                    validationResult.VariableName = "Dates";
                    validationResult.ValidationType = HValidationTypeEnum.Size;
                    validationResult.Message = "예약일자 2개까지 입력";
                    validationResult.MakeErrorCode();
                    validationResults.Add(validationResult);
                }
                else
                {
                    var pidx = 0;
                    foreach (var item in Dates)
                    {
                        // Null or empty entries are skipped; every other entry must be exactly 12
                        // characters. For example, ["201612011230", "2016120112"] yields one
                        // Length error named Dates[1].
                        if (!String.IsNullOrEmpty(item) && item.Length != 12)
                        {
                            ValidationResult validationResult = new ValidationResult();
                            Expression<Func<object>> expr = () => this.Dates;
                            validationResult.VariableName = "Dates" + "[" + pidx + "]";
                            validationResult.ValidationType = HValidationTypeEnum.Length;
                            validationResult.Message = "예약일시는 yyyymmddhhmm형식으로 12자리여야 합니다.";
                            validationResult.MakeErrorCode();
                            validationResults.Add(validationResult);
                        }
                        // The index also advances past skipped entries, so each error name matches
                        // the entry's position in the array.
                        pidx++;
                    }
                }
            }

            return validationResults;
        }
        #endregion
    }
}
