/*
 * Converts between a FHIR HumanName and a flat family and given pair that travels as a data
 * contract. The constructors read only the family name and the first given name from FHIR input,
 * or they take the two strings directly. CreateResource goes the other way: it creates the held
 * HumanName when it is absent and writes Family and Given into it through AndFamily and WithGiven.
 * Validation checks the backing fields and returns at most one ValidationResult, and Dispose only
 * drops the FHIR reference.
 */
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Validation;
using Hl7.Fhir.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;

namespace Elmetro.Di.Api.Model.HElement
{
    [DataContract]
    [Guid("6352DA1D-473F-4705-8FAE-B7DB9F2FF1B2")]
    public class HHumanName : IDisposable
    {
        #region Model

        private HumanName humanName;
        private string family;
        private string given;

        /// <summary>
        /// This property is not a DataMember, so serialization carries only Family and Given; it
        /// stays null until it is assigned here or by CreateResource.
        /// </summary>
        public Hl7.Fhir.Model.HumanName HumanName
        {
            get { return humanName; }
            set { humanName = value; }
        }
       

        [DataMember]
        public string Family
        {
            get { return family; }
            set { family = value; }
        }

        [DataMember]
        public string Given
        {
            get { return given; }
            set { given = value; }
        }

        public HHumanName()
        {
        }

        public HHumanName(Hl7.Fhir.Model.HumanName name)
        {
            if (name != null)
            {
                this.Family = name.Family;
                // Any further given names are dropped, and an empty Given list yields null.
                this.Given = name.Given.FirstOrDefault();
            }
        }

        public HHumanName(List<Hl7.Fhir.Model.HumanName> names)
        {
            // Only the first entry is read; a null or empty list, or a null first entry, leaves
            // both names null.
            if (names != null && names.Count>0 && names[0]!=null)
            {
                this.Family = names[0].Family;

                if (names[0].Given != null)
                {
                    try
                    {
                        // First throws on an empty list, and the empty catch swallows that, so
                        // Given stays null.
                        this.Given = names[0].Given.First().ToString();
                    }
                    catch
                    {; }

                }
            }
        }

        public HHumanName(string family, string given)
        {
            Family = family;
            Given = given;
        }
        #region createResource 메소드

        public void CreateResource()
        {
            // An existing object is reused, so repeated calls write into the same HumanName
            // instead of a new one.
            if (humanName == null)
            {
                humanName = new HumanName();
            }
            humanName.AndFamily(Family).WithGiven(Given);
        }

        #endregion

        #region Validation 메소드
        /// <summary>
        /// 데이터 검증
        /// </summary>
        /// <returns></returns>
        public List<ValidationResult> Validation()
        {
            List<ValidationResult> results = new List<ValidationResult>();
            // Null concatenates as empty, so this error fires only when both parts are null or
            // empty.
            if (String.IsNullOrEmpty(family + given))
            {
                ValidationResult result = new ValidationResult();
                result.VariableName = "Name";
                result.ValidationType = HValidationTypeEnum.Null;
                result.Message = "이름 누락";
                // Here this gives the code "Name_Null", and in the branch below it gives
                // "Name_Length".
                result.MakeErrorCode();

                results.Add(result);
            }
            else if (Encoding.Default.GetBytes(String.Format("{0}{1}", family, given)).Length > 400)
            {
                ValidationResult result = new ValidationResult();
                result.VariableName = "Name";
                result.ValidationType = HValidationTypeEnum.Length;
                result.Message = "이름 최대 크기 초과(400자리)";
                result.MakeErrorCode();

                results.Add(result);
            }
            // An empty list means the name passed both checks.
            return results;
        }
        #endregion

        #region Dispose

        public void Dispose()
        {
            if (humanName != null)
            {
                humanName = null;
            }
        }

        #endregion
        #endregion
    }
}
