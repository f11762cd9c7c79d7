/*
 * Wraps the doctor in charge as a FHIR Practitioner and moves the license number and name between
 * that resource and flat properties in both directions. Reading goes through the Practitioner
 * constructor or ToApi. Both take the license from the identifier with the license system URL and
 * take the human name. Writing goes through CreateResource, or CreateResource(id) for an existing
 * server id, which fills the resource and sets Type and Referenced. CreateEntry then wraps the
 * result as a bundle entry, so it must run after the resource is built. Validation returns license
 * and name problems as a list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Elmetro.Di.Api.Constant;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Abstract;
using Elmetro.Di.Api.Model.HElement;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;
using Hl7.Fhir.Model;
using static Hl7.Fhir.Model.Bundle;
using Elmetro.Di.Api.Extension;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// 진료과의
    /// </summary>
    [Guid("88F6463E-4580-4D81-B8AA-8401EED74ED5")]
    [DataContract]
    public class HChrgDr : AbstractResource, IDisposable
    {
        /// <summary>
        /// The FHIR resource that CreateResource fills and CreateEntry wraps; the Practitioner
        /// constructor sets it, ToApi leaves it unchanged and Dispose clears it.
        /// </summary>
        private Practitioner practitioner;
        private string license;
        private HHumanName name;
        private HLcsTpEnum licenseType;



        public Practitioner Practitioner
        {
            get { return practitioner; }
            set { practitioner = value; }
        }

        public HChrgDr() { }

        /// <summary>
        /// 진료과의 초기화
        /// </summary>
        /// <param name="practitioner">FHIR Practitioner</param>
        public HChrgDr(Practitioner practitioner)
        {
            this.Id = practitioner.Id;
            // Referenced takes the form "TypeName/Id", e.g. "Practitioner/abc" for a resource
            // whose Id is "abc".
            this.Referenced = string.Format("{0}/{1}", practitioner.TypeName, practitioner.Id);
            // License is the Value of the first identifier with the license system, or null when
            // none matches; Validation then reports it as missing.
            this.License = GetIdentifierValue(practitioner.Identifier, "http://lic.mohw.go.kr");
            this.Name = new HHumanName(practitioner.Name);

            // Keeping the source resource lets CreateEntry wrap it without a call to
            // CreateResource.
            this.practitioner = practitioner;
        }

        /// <summary>
        /// 면허번호
        /// </summary>
        [DataMember]
        public string License { get => license; set => license = value; }
        /// <summary>
        /// 의료진이름
        /// </summary>
        [DataMember]
        public HHumanName Name { get => name; set => name = value; }

        /// <summary>
        /// Practitioner Create
        /// </summary>
        public void CreateResource()
        {
            // An existing Practitioner, such as one from the constructor, is reused and its fields
            // are overwritten in place.
            if (this.Practitioner == null)
            {
                this.Practitioner = new Practitioner();
            }

            //공급자 면허번호
            Practitioner.Identifier = new List<Identifier>
            {
                new Identifier()
                {
                    // The identifier list is replaced rather than appended to, so repeated calls
                    // leave one license identifier carrying the current License.
                    Use = Identifier.IdentifierUse.Official,
                    System = "http://lic.mohw.go.kr",
                    Value= License
                }
            };

            // 의료진이름
            var humanName = new HHumanName(name.Family, name.Given);
            // Name must be set before this call because its Family and Given are read; a fresh
            // HHumanName is built and converted to a FHIR HumanName before it goes into the list.
            humanName.CreateResource();

            Practitioner.Name = new List<HumanName>()
            {
                humanName.HumanName
            };

            // This class does not track gender, so it is always written as Unknown.
            Practitioner.Gender = AdministrativeGender.Unknown;

            // A new resource is marked Create and gets a fresh UUID reference, which CreateEntry
            // passes on with the entry.
            Type = HModelType.Create;
            Referenced = ResourceUtil.NewUUID();
        }
        /// <summary>
        /// Practitioner Create
        /// </summary>
        /// <param name="id">resource id</param>
        public void CreateResource(string id) 
        {
            // Runs the full build first and then overwrites Id, Type and Referenced, so an
            // existing id produces a Modify entry with reference "Practitioner/{id}", e.g.
            // "Practitioner/42".
            CreateResource();
            Practitioner.Id = id;
            Id = id;
            Type = HModelType.Modify;
            Referenced = string.Format("{0}/{1}", HResourceTypeEnum.Practitioner, Id);
        }

        /// <summary>
        /// EntryComponent Create
        /// </summary>
        public void CreateEntry() 
        {
            // Reads the practitioner field together with Referenced and Type, so call it after
            // CreateResource or after the Practitioner constructor.
            EntryComponent = ResourceUtil.CreateEntry(practitioner, Referenced, Type);
        }

        /// <summary>
        /// Maps a FHIR Practitioner the same way as the constructor but does not store it, so the
        /// Practitioner property keeps its previous value and CreateEntry still wraps that one.
        /// </summary>
        public void ToApi(Practitioner practitioner) 
        {
            this.Id = practitioner.Id;
            this.Referenced = string.Format("{0}/{1}", practitioner.TypeName, practitioner.Id);
            this.License = GetIdentifierValue(practitioner.Identifier, "http://lic.mohw.go.kr");
            this.Name = new HHumanName(practitioner.Name);
        }

        /// <summary>
        /// Get Identifier Value
        /// </summary>
        /// <param name="identifiers"></param>
        /// <param name="SystemCode"></param>
        /// <returns></returns>
        private string GetIdentifierValue(List<Identifier> identifiers, string SystemCode)
        {
            // Returns the Value of the first identifier whose System equals SystemCode exactly;
            // later matches are ignored and no match gives null.
            foreach (Identifier identifier in identifiers)
            {
                if (identifier.System == SystemCode)
                {
                    return identifier.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Xml내 데이터 유무 확인
        /// 단, Null검증과 길이 검증은  XmlValidation수행
        /// </summary>
        /// <returns></returns>
        public List<ValidationResult> Validation()
        {
            // An empty license gives a Null result, and a non-numeric one gives a Type result. The
            // length check below runs on its own, so a 12-character non-numeric license yields
            // both Type and Length, while "12345678901" yields Length alone.
            List<ValidationResult> results = new List<ValidationResult>();
            if (string.IsNullOrEmpty(License))
            {
                var validationResult = new ValidationResult();
                Expression<Func<Object>> exp = () => this.License;
                // The expression tree yields the property name "License" as VariableName, so
                // renaming the property changes the reported name.
                validationResult.VariableName = (exp.Body as MemberExpression).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "면허번호 누락";
                validationResult.MakeErrorCode();
                results.Add(validationResult);
            }
            else if (!this.License.IsNumeric())
            {
                var validationResult = new ValidationResult();
                Expression<Func<Object>> exp = () => this.License;
                validationResult.VariableName = (exp.Body as MemberExpression).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Type;
                validationResult.Message = "면허번호는 숫자만 입력 가능";
                validationResult.MakeErrorCode();
                results.Add(validationResult);
            }
            if (!string.IsNullOrEmpty(License))
            {
                if (License.Length > 10)
                {
                    var validationResult = new ValidationResult();
                    Expression<Func<Object>> exp = () => this.License;
                    validationResult.VariableName = (exp.Body as MemberExpression).Member.Name;
                    validationResult.ValidationType = HValidationTypeEnum.Length;
                    validationResult.Message = "면허번호형태 오류 (숫자10자리이하)";
                    validationResult.MakeErrorCode();
                    results.Add(validationResult);
                }
            }
            // A missing name is reported once; a present name adds whatever its own Validation
            // returns.
            if(this.Name == null)
            {
                var validationResult = new ValidationResult();
                Expression<Func<Object>> exp = () => this.Name;
                validationResult.VariableName = (exp.Body as MemberExpression).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "의료진 이름 누락";
                validationResult.MakeErrorCode();
                results.Add(validationResult);
            }
            else
            {
                results.AddRange(this.Name.Validation());
            }
            return results;
        }

        /// <summary>
        /// Maps license type codes "1", "2" and "3" to Medicine, Dentist and Oriental; null, empty
        /// or any other string maps to None.
        /// </summary>
        public HLcsTpEnum ToLcsTpEnum(string value)
        {
            if (value == null|| string.IsNullOrEmpty(value))
                return HLcsTpEnum.None;
            if (value == "1")
                return HLcsTpEnum.Medicine;
            if (value == "2")
                return HLcsTpEnum.Dentist;
            if (value == "3")
                return HLcsTpEnum.Oriental;

            return HLcsTpEnum.None;
        }

        public void Dispose()
        {
            // Only drops the reference to the FHIR resource, so CreateEntry then passes null until
            // CreateResource builds a new one.
            if (this.Practitioner != null)
            {
                this.Practitioner = null;
            }
        }
    }
}
