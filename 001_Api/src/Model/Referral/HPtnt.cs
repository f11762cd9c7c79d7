/*
 * Holds a patient's basic data and converts it to and from a FHIR Patient. The data covers the
 * resident number, name, gender, birth date, phone numbers and patient number. One constructor
 * reads a Patient by taking the resident number from the first identifier, or masking it from the
 * birth date, and splitting the first phone value on '/'. The other looks the number up by its
 * identifier system. Building a resource goes through the chainable setters, which check their
 * input, then CreateResource or CreateResource(id), then CreateEntry. Validation and ValidationUpd
 * collect problems as results, and the phone rules they apply depend on the form version.
 */
using Elmetro.Di.Api.Constant;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Abstract;
using Elmetro.Di.Api.Model.HElement;
using Elmetro.Di.Api.Model.Validation;
using Elmetro.Di.Api.Util;
using Hl7.Fhir.Model;
using Hl7.Fhir.Rest;
using Hl7.Fhir.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// 환자기본정보
    /// </summary>
    [Guid("D933F296-6BEE-4EFB-99EC-39DE3205D0DB")]
    [DataContract]
    public class HPtnt : AbstractResource, IDisposable
    {
        /// <summary>
        /// The FHIR resource that CreateResource appends to and that CreateEntry and ToString read;
        /// the Patient constructors set it and Dispose clears it.
        /// </summary>
        private Patient patient;
        private string ssn;
        private HHumanName name;
        private HGenderEnum gender;
        private string bth;
        /// <summary>
        /// telNo is the single contact point used to build the resource and checked for form
        /// version "090"; telNos holds the numbers checked for other form versions.
        /// </summary>
        private HTelecom telNo;
        private string[] telNos;
        private string addr;
        private string ptntNo;


        public Patient Patient
        {
            get { return patient; }
            set { patient = value; }
        }

        [DataMember]
        public string Ssn { get => ssn; set => ssn = value; }
        [DataMember]
        public HHumanName Name { get => name; set => name = value; }
        [DataMember]
        public HGenderEnum Gender { get => gender; set => gender = value; }
        [DataMember]
        public string Bth { get => bth; set => bth = value; }
        [DataMember]
        public HTelecom TelNo { get => telNo; set => telNo = value; }
        [DataMember]
        [JsonProperty(PropertyName = "telNos")]
        public string[] TelNos { get => telNos; set => telNos = value; }

        [DataMember]
        [JsonProperty(PropertyName = "addr")]
        public string Addr { get => addr; set => addr = value; }
        [DataMember]
        [JsonProperty(PropertyName = "ptntNo")]
        public string PtntNo { get => ptntNo; set => ptntNo = value; }

        public HPtnt() { }


        /// <summary>
        /// 환자기본정보 생성
        /// </summary>
        /// <param name="ssn">환자주민번호</param>
        /// <param name="name">환자이름</param>
        /// <param name="contact">연락처</param>
        public HPtnt(string ssn, string name, string contact)
        {
            // Stores the values without checks, since CreateResource rejects an empty or
            // non-numeric ssn later. The name gets an empty family part and the contact becomes a
            // home phone.
            this.ssn = ssn;
            this.Name = new HHumanName("", name);
            this.telNo = new HTelecom(HContactPointSystemEnum.Phone, HContactPointUseEnum.Home, contact);
        }

        /// <summary>
        /// 환자기본정보 생성
        /// </summary>
        /// <param name="patient">FHIR Patient</param>
        public HPtnt(Patient patient)
        {
            // Takes the first identifier's value whatever its system. If that value is missing and
            // a birth date exists, the number is masked from the date, e.g. 1985-03-07 gives
            // "850307*******". Otherwise Ssn stays null.
            if (patient.Identifier.Count > 0 && patient.Identifier[0].Value != null)
            {
                this.ssn = patient.Identifier[0].Value;
            }
            else
            {
                if (patient.BirthDate != null)
                    this.ssn = string.Format("{0}*******", Convert.ToDateTime(patient.BirthDate.ToString()).ToString("yyMMdd"));
            }

            this.Id = patient.Id;
            this.Referenced = string.Format("{0}/{1}", patient.TypeName, patient.Id);
            this.Name = new HHumanName(patient.Name);

            // A gender that fails to convert is swallowed here, leaving Gender at its default
            // value.
            try
            {
                this.Gender = EnumExtension.Convert<HGenderEnum>(patient.Gender);
            }
            catch { }
            if (patient.Telecom != null && patient.Telecom.Count > 0)
            {
                // Only the first contact point is read, and its value is split on '/', so
                // "0101234567/0211112222" gives two TelNos entries.
                this.telNo = new HTelecom(patient.Telecom[0]);
                this.telNos = telNo.Value.ToString().Split('/');
            }
            this.patient = patient;
        }

        /// <summary>
        /// 환자기본정보 조회
        /// </summary>
        /// <param name="patient">FHIR Patient</param>
        /// <param name="request">FHIR Contained Request</param>
        public HPtnt(Patient patient, HReq request)
        {
            // Ssn is found by identifier system rather than by position, so it is null when no
            // identifier has that system.
            this.Ssn = GetIdentifierValue(patient.Identifier, "urn:oid:1.2.410.100110.40.1.3.1.1");
            this.Id = patient.Id;
            this.Referenced = string.Format("{0}/{1}", patient.TypeName, patient.Id);
            this.Name = new HHumanName(patient.Name);
            // Unlike the other Patient constructor, a failed gender conversion throws here. TelNos
            // is not filled, so Validation with a form version other than "090" reports missing
            // phone numbers unless TelNos is set afterwards.
            this.Gender = EnumExtension.Convert<HGenderEnum>(patient.Gender);

            if(patient.Telecom != null && patient.Telecom.Count > 0)
            {
                this.telNo = new HTelecom(patient.Telecom[0]);
            }
            this.patient = patient;

        }


        /// <summary>
        /// Create Resource
        /// </summary>
        public void CreateResource()
        {
            if (Patient == null)
            {
                Patient = new Patient();
            }
            // Both number checks run before anything is added, so a bad number adds nothing to the
            // Patient.
            if (string.IsNullOrEmpty(this.ssn))
            {
                throw new System.Exception("주민등록번호 정보가 누락되었습니다.");
            }
            if (!this.ssn.IsNumeric())
            {
                throw new System.Exception("주민등록번호는 기호를 포함 할 수 없습니다.");
            }

            var Identifier = new Identifier();
            Identifier.Use = Identifier.IdentifierUse.Official;
            Identifier.System = "urn:oid:1.2.410.100110.40.1.3.1.1";
            Identifier.Value = this.Ssn;
            // The identifier, name and telecom are appended with Add, so a second call on the same
            // Patient adds a second set of each.
            Patient.Identifier.Add(Identifier);

            // Name must be set before this call or the dereference throws; an empty given name is
            // rejected before the name is added.
            if (string.IsNullOrEmpty(this.name.Given))
            {
                throw new System.Exception("환자의 전화번호 정보가 누락되었습니다.");
            }

            Name.CreateResource();
            Patient.Name.Add(Name.HumanName);

            // Gender and the birth date string are copied as stored. TelNo must be set, because
            // its contact point is built and appended next.
            Patient.Gender = gender.Convert<AdministrativeGender>();
            Patient.BirthDate = bth;

            TelNo.CreateResource();
            Patient.Telecom.Add(TelNo.ContactPoint);

            // Marks the resource as new and gives it a fresh UUID reference for CreateEntry.
            Type = HModelType.Create;
            Referenced = ResourceUtil.NewUUID();
        }

        /// <summary>
        /// 자원 생성
        /// </summary>
        /// <param name="id"></param>
        public void CreateResource(string id) 
        {
            // Builds everything first and then switches to Modify with the reference
            // "Patient/{id}", e.g. "Patient/7" for id "7". The overrides must come after
            // CreateResource because it sets Type and Referenced itself.
            CreateResource();
            Patient.Id = id;
            Id = id;
            Type = HModelType.Modify;
            Referenced = string.Format("{0}/{1}", HResourceTypeEnum.Patient, Id);
        }

        /// <summary>
        /// Create Entry
        /// </summary>
        public void CreateEntry()
        {
            // Wraps the patient field with Referenced and Type, so call it after CreateResource or
            // after one of the Patient constructors.
            EntryComponent = ResourceUtil.CreateEntry(patient, Referenced, Type);
        }

        /// <summary>
        /// Get Identifier Value
        /// </summary>
        /// <param name="identifiers"></param>
        /// <param name="SystemCode"></param>
        /// <returns></returns>
        private string GetIdentifierValue(List<Identifier> identifiers, string SystemCode)
        {
            // Returns the Value of the first identifier whose System matches exactly, or null when
            // none does.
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
        /// 주민등록번호
        /// </summary>
        /// <param name="ssn"></param>
        public HPtnt AddSsn(string ssn)
        {
            // Throws on an empty or non-numeric number before storing it in Ssn, and returns this
            // so calls can be chained.
            if (string.IsNullOrEmpty(ssn))
            {
                throw new System.Exception("주민등록번호 정보가 누락되었습니다.");
            }
            if (!ssn.IsNumeric())
            {
                throw new System.Exception("주민등록번호는 기호를 포함 할 수 없습니다.");
            }
            this.Ssn = ssn;

            var Identifier = new Identifier();
            Identifier.Use = Identifier.IdentifierUse.Official;
            Identifier.System = "urn:oid:1.2.410.100110.40.1.3.1.1";
            Identifier.Value = this.Ssn;

            return this;
        }
        /// <summary>
        /// 환자(성)번호
        /// </summary>
        /// <param name="organizationNumber"></param>
        /// <param name="patientNumber"></param>
        public HPtnt AddPatientNumber(string organizationNumber, string patientNumber)
        {
            // The organization number is checked first, then the patient number. On success the
            // patient number is stored in PtntNo and this is returned for chaining.
            if (string.IsNullOrEmpty(organizationNumber))
            {
                throw new System.Exception("요양기관번호 정보가 누락되었습니다.");
            }
            if (string.IsNullOrEmpty(patientNumber))
            {
                throw new System.Exception("환자(성) 정보가 누락되었습니다.");
            }

            var Identifier = new Identifier();
            Identifier.Use = Identifier.IdentifierUse.Official;
            Identifier.System = SystemValues.SetOrganizationOid(organizationNumber);
            Identifier.Value = patientNumber;
            this.PtntNo = patientNumber;

            return this;
        }
        /// <summary>
        /// 환자이름
        /// </summary>
        /// <param name="family"></param>
        /// <param name="given"></param>
        public HPtnt SetName(string family, string given)
        {
            // Rejects an empty given name, then builds the HHumanName and its FHIR HumanName at
            // once, so Name is ready for CreateResource.
            if (string.IsNullOrEmpty(given))
            {
                throw new System.Exception("환자의 전화번호 정보가 누락되었습니다.");
            }
            Name = new HHumanName(family, given);
            Name.CreateResource();
            return this;
        }
        /// <summary>
        /// 환자이름
        /// </summary>
        /// <param name="name"></param>
        public HPtnt SetName(HHumanName name)
        {
            // Goes through the string overload, so the same given-name check applies and Name
            // becomes a new object built from the family and given parts.
            SetName(name.Family, name.Given);
            return this;
        }
        /// <summary>
        /// 성별
        /// </summary>
        /// <param name="gender"></param>
        public HPtnt SetGender(HGenderEnum gender)
        {
            
            // No check is made here, so any enum value is accepted.
            this.Gender = gender;
            return this;
        }
        /// <summary>
        /// 생년월일
        /// </summary>
        /// <param name="birthDate"></param>
        public HPtnt SetBirthDate(string birthDate)
        {
            // The string must end in an eight-digit yyyyMMdd value with a 19xx or 20xx year, a
            // month from 01 to 12 and a day up to 31. For example, "19850307" passes and
            // "1985-03-07" fails. Days are not checked against the month, so "20230231" passes.
            if (!Regex.IsMatch(birthDate, @"(((19|20)\d\d)(0[1-9]|1[0-2])((0|1)[0-9]|2[0-9]|3[0-1]))$"))
            {
                throw new System.Exception("생년월일을 형식(yyyyMMdd)에 맞게 입력해 주시기 바랍니다.");
            }
            this.Bth = birthDate;
            return this;
        }
        /// <summary>
        /// 연락처
        /// </summary>
        /// <param name="system"></param>
        /// <param name="use"></param>
        /// <param name="value"></param>
        public HPtnt SetTelecom(HContactPointSystemEnum system, HContactPointUseEnum use, string value)
        {
            // Rejects an empty value and otherwise replaces TelNo, which CreateResource turns into
            // the contact point; TelNos is left unchanged.
            if (string.IsNullOrEmpty(value))
            {
                throw new System.Exception("환자의 전화번호 정보가 누락되었습니다.");
            }
            TelNo = new HTelecom(system, use, value);
            return this;
        }
        /// <summary>
        /// 연락처
        /// </summary>
        /// <param name="contactPoint"></param>
        public HPtnt SetTelecom(HTelecom contactPoint)
        {
            // Forwards the contact point's system, use and value to the other overload, so the
            // same empty-value check applies.
            SetTelecom(contactPoint.System, contactPoint.Use, contactPoint.Value);
            return this;
        }
        /// <summary>
        /// 시스템 형변환
        /// Patient => String
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Serializes the patient field to FHIR JSON without summary filtering, so the output
            // shows whatever CreateResource or a constructor left in it.
            return FhirSerializer.SerializeResourceToJson(patient, SummaryType.False);
        }

        /// <summary>
        /// Xml내 데이터 유무 확인
        /// 단, Null검증과 길이 검증은  XmlValidation수행
        /// </summary>
        /// <returns></returns>
        public List<ValidationResult> Validation(string fomVer = null, HInsuredTpEnum insuredTp = HInsuredTpEnum.NHIS)
        {
            // The resident number checks stop at the first failure. Empty gives Null, non-numeric
            // gives Type and a length other than 13 gives Length, so only a 13-digit number
            // reaches the date check.
            List<ValidationResult> results = new List<ValidationResult>();
            if (string.IsNullOrEmpty(this.Ssn))
            {
                var validationResult = new ValidationResult();
                Expression<Func<Object>> exp = () => this.Ssn;
                validationResult.VariableName = (exp.Body as MemberExpression).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "주민등록번호 누락";
                validationResult.MakeErrorCode();
                results.Add(validationResult);
            }
            else if (!this.Ssn.IsNumeric())
            {
                var validationResult = new ValidationResult();
                Expression<Func<Object>> exp = () => this.Ssn;
                validationResult.VariableName = (exp.Body as MemberExpression).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Type;
                validationResult.Message = "주민등록번호 타입 오류(숫자 13자리)";
                validationResult.MakeErrorCode();
                results.Add(validationResult);
            }
            else if (this.Ssn.Length != 13)
            {
                var validationResult = new ValidationResult();
                Expression<Func<Object>> exp = () => this.Ssn;
                validationResult.VariableName = (exp.Body as MemberExpression).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Length;
                validationResult.Message = "주민등록번호 자릿수 오류(13자리)";
                validationResult.MakeErrorCode();
                results.Add(validationResult);
            }
            else if (this.Ssn.Length >= 6)
            {
                try
                {
                    // The first six digits are read as yy-MM-dd, e.g. "8503071234567" becomes
                    // "85-03-07". If Convert.ToDateTime throws, as for month 13 in
                    // "8513071234567", a Type result is added only for NHIS, and other insured
                    // types accept the number.
                    Convert.ToDateTime(string.Format("{0}-{1}-{2}", this.Ssn.Substring(0, 2), this.Ssn.Substring(2, 2), this.Ssn.Substring(4, 2)));
                }
                catch
                {
                    if (insuredTp == HInsuredTpEnum.NHIS)
                    {
                        var validationResult = new ValidationResult();
                        Expression<Func<Object>> exp = () => this.Ssn;
                        validationResult.VariableName = (exp.Body as MemberExpression).Member.Name;
                        validationResult.ValidationType = HValidationTypeEnum.Type;
                        validationResult.Message = "주민등록번호 형태 오류(앞 6자리 yymmdd)";
                        validationResult.MakeErrorCode();
                        results.Add(validationResult);
                    }
                }
            }

            // Only a missing name is reported; a present name is not checked further here.
            if (this.Name == null)
            {
                var validationResult = new ValidationResult();
                Expression<Func<Object>> exp = () => this.Name;
                validationResult.VariableName = (exp.Body as MemberExpression).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "환자 이름 누락";
                validationResult.MakeErrorCode();
                results.Add(validationResult);
            }

            // A null form version is treated like "090", so only the single TelNo is checked. A
            // missing TelNo is not an error, but a non-numeric value is.
            if (fomVer == null || fomVer == "090" )
            {
                if (this.TelNo != null && this.TelNo.Value != null && !this.TelNo.Value.IsNumeric())
                {
                    var validationResult = new ValidationResult();
                    validationResult.VariableName = "Telecom";
                    validationResult.ValidationType = HValidationTypeEnum.Type;
                    validationResult.Message = "전화번호 형태 오류(숫자만 입력)";
                    validationResult.MakeErrorCode();
                    results.Add(validationResult);
                }
            }
            else
            {
                // Other form versions need one to three entries in TelNos. Outside that range one
                // result is added and the entries themselves are not checked.
                if(this.TelNos == null || this.TelNos.Length == 0)
                {
                    var validationResult = new ValidationResult();
                    validationResult.VariableName = "Telecom";
                    validationResult.ValidationType = HValidationTypeEnum.Type;
                    validationResult.Message = "최소 1개이상 전화번호 입력";
                    validationResult.MakeErrorCode();
                    results.Add(validationResult);
                } else if(this.TelNos.Length>3)
                {
                    var validationResult = new ValidationResult();
                    validationResult.VariableName = "Telecom";
                    validationResult.ValidationType = HValidationTypeEnum.Type;
                    validationResult.Message = "최대 3개까지 전화번호 입력 가능";
                    validationResult.MakeErrorCode();
                    results.Add(validationResult);
                }
                else
                {
                    for (int i= 0; i< telNos.Length;i++)
                    {


                        // An empty first entry adds one result and returns at once, skipping the
                        // remaining entries. Otherwise each non-empty entry must be numeric and
                        // empty later entries are allowed, so ["0101234","","abc"] yields one Type
                        // result for "abc".
                        if (String.IsNullOrEmpty(TelNos[0]))
                        {
                            var validationResult = new ValidationResult();
                            validationResult.VariableName = "Telecom";
                            validationResult.ValidationType = HValidationTypeEnum.Type;
                            validationResult.Message = "첫번째 환자 연락처 필수 입력";
                            validationResult.MakeErrorCode();
                            results.Add(validationResult);
                            return results;
                        }

                        if (!String.IsNullOrEmpty(TelNos[i]) && !telNos[i].IsNumeric())
                        {
                            var validationResult = new ValidationResult();
                            validationResult.VariableName = "Telecom";
                            validationResult.ValidationType = HValidationTypeEnum.Type;
                            validationResult.Message = "전화번호 형태 오류(숫자만 입력)";
                            validationResult.MakeErrorCode();
                            results.Add(validationResult);
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Applies the same name and phone rules as Validation but without the resident number
        /// checks; a null fomVer again selects the "090" rule.
        /// </summary>
        public List<ValidationResult> ValidationUpd(string fomVer)
        {

            List<ValidationResult> results = new List<ValidationResult>();

            if (this.Name == null)
            {
                var validationResult = new ValidationResult();
                Expression<Func<Object>> exp = () => this.Name;
                validationResult.VariableName = (exp.Body as MemberExpression).Member.Name;
                validationResult.ValidationType = HValidationTypeEnum.Null;
                validationResult.Message = "환자 이름 누락";
                validationResult.MakeErrorCode();
                results.Add(validationResult);
            }

            if (fomVer == null || fomVer == "090")
            {
                if (this.TelNo != null && this.TelNo.Value != null && !this.TelNo.Value.IsNumeric())
                {
                    var validationResult = new ValidationResult();
                    validationResult.VariableName = "Telecom";
                    validationResult.ValidationType = HValidationTypeEnum.Type;
                    validationResult.Message = "전화번호 형태 오류(숫자만 입력)";
                    validationResult.MakeErrorCode();
                    results.Add(validationResult);
                }
            }
            else
            {
                if (this.TelNos == null || this.TelNos.Length == 0)
                {
                    var validationResult = new ValidationResult();
                    validationResult.VariableName = "Telecom";
                    validationResult.ValidationType = HValidationTypeEnum.Type;
                    validationResult.Message = "최소 1개이상 전화번호 입력";
                    validationResult.MakeErrorCode();
                    results.Add(validationResult);
                }
                else if (this.TelNos.Length > 3)
                {
                    var validationResult = new ValidationResult();
                    validationResult.VariableName = "Telecom";
                    validationResult.ValidationType = HValidationTypeEnum.Type;
                    validationResult.Message = "최대 3개까지 전화번호 입력 가능";
                    validationResult.MakeErrorCode();
                    results.Add(validationResult);
                }
                else
                {
                    for (int i = 0; i < TelNos.Length; i++)
                    {


                        // Here only a null first entry fails, and the loop does not return. With
                        // three entries and a null first one, the result is added three times, and
                        // an empty first string does not count as missing.
                        if (TelNos[0] == null)
                        {
                            var validationResult = new ValidationResult();
                            validationResult.VariableName = "Telecom";
                            validationResult.ValidationType = HValidationTypeEnum.Type;
                            validationResult.Message = "첫번째 환자 연락처 필수 입력";
                            validationResult.MakeErrorCode();
                            results.Add(validationResult);
                        }

                        if (TelNos[i]!=null && !TelNos[i].IsNumeric())
                        {
                            var validationResult = new ValidationResult();
                            validationResult.VariableName = "Telecom";
                            validationResult.ValidationType = HValidationTypeEnum.Type;
                            validationResult.Message = "전화번호 형태 오류(숫자만 입력)";
                            validationResult.MakeErrorCode();
                            results.Add(validationResult);
                        }
                    }
                }
            }

          

            return results;
        }

        public void Dispose()
        {
            // Only drops the reference to the resource; a later CreateResource call creates a new
            // Patient.
            if (Patient != null)
            {
                Patient = null;
            }
        }
    }
}
