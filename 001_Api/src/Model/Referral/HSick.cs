/*
 * Keeps a diagnosis both as flat fields (code, Korean name, display name) and as a FHIR Condition,
 * and converts in either direction. The Condition constructor copies the first coding and the text
 * out of an existing Condition. CreateResource goes the other way: it builds or reuses the
 * Condition and marks the object for creation or, when given an id, for modification. CreateEntry
 * hands the Condition, Referenced and Type to ResourceUtil.CreateEntry, so it must follow
 * CreateResource.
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
using System.Text;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// 상병코드정보(CftocrMsg)<br />
    /// 상병코드정보(cur_code, cur_accv)
    /// </summary>
    [Guid("221B7A05-F00F-431F-83C3-D266E7277232")]
    [DataContract]
    public class HSick : AbstractResource, IDisposable
    {
        /// <summary>
        /// The Condition and patient fields have no DataMember, and because the class is a
        /// DataContract, neither serializer writes them. They travel only inside the FHIR resource.
        /// </summary>
        private Hl7.Fhir.Model.Condition condition;
        private string patientReference;
        private string patientName;

        private string code;
        private string korName;
        private string engName;
        private string editName;

        /// <summary>
        /// 진단명 자원
        /// </summary>
        public Hl7.Fhir.Model.Condition Condition
        {
            get { return this.condition; }
            set { this.condition = value; }
        }
        /// <summary>
        /// 환자 식별자
        /// </summary>
        public string PatientReference
        {
            get { return this.patientReference; }
            set { this.patientReference = value; }
        }
        /// <summary>
        /// 환자 성명
        /// </summary>
        public string PatientName
        {
            get { return this.patientName; }
            set { this.patientName = value; }
        }

        /// <summary>
        /// 생성자
        /// </summary>
        public HSick()
        {

        }

        /// <summary>
        /// 생성자
        /// </summary>
        public HSick(Hl7.Fhir.Model.Condition condition)
        {
            // Needs a Condition whose Code has at least one Coding: a null Code throws
            // NullReferenceException, and an empty Coding list throws on index 0. Only the first
            // coding is read, so EngName and the patient fields stay unset.
            this.Id = condition.Id;
            // Joins the type name and id with a slash; for example, id "abc" gives
            // "Condition/abc".
            this.Referenced = string.Format("{0}/{1}", condition.TypeName, condition.Id);
            this.Code = condition.Code.Coding[0].Code;
            this.KorName = condition.Code.Coding[0].Display;
            this.EditName = condition.Code.Text;
            this.condition = condition;
        }

        /// <summary> 상병코드(사용자 입력)</summary>
        [DataMember]
        [JsonProperty(PropertyName = "sickSym")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }
        /// <summary>한글상병명</summary>
        [DataMember]
        [JsonProperty(PropertyName = "korNm")]
        public string KorName
        {
            get { return this.korName; }
            set { this.korName = value; }
        }
        /// <summary>표시 상병명</summary>
        [DataMember]
        public string EditName
        {
            // EditName has a DataMember but no JsonProperty, so its JSON key is "EditName". It is
            // the value that becomes Condition.Code.Text.
            get { return this.editName; }
            set { this.editName = value; }
        }
        /// <summary>영문상병명(자원미사용)</summary>
        [DataMember]
        [JsonProperty(PropertyName = "engNm")]
        public string EngName
        {
            // EngName is serialized but is never copied into or out of the Condition.
            get { return this.engName; }
            set { this.engName = value; }
        }
        /// <summary>
        /// Code Element, 자원 생성
        /// </summary>
        public void CreateResource()
        {
            //1. 진단명 자원 생성
            if (this.Condition == null)
            {
                // An existing Condition is reused, so anything set on it outside this method, such
                // as its Id or a Subject from an earlier call, survives.
                this.Condition = new Condition();
            }

            //2. 진단명 입력
            this.Condition.Code = new CodeableConcept()
            {
                //1) 진단명 Code Element
                Coding = new List<Coding>()
                {
                    new Coding()
                    {
                        // The whole Code is replaced, so earlier codings are discarded, and every
                        // diagnosis gets the same fixed coding system.
                        Code = this.Code,
                        System = "http://www.elmetro.or.kr/condition", //고유번호
                        Display = this.KorName //상병 한글명
                    }
                },
                //2) 진단명
                Text = this.EditName //표시 상병명
            };

            this.Condition.Code.Text = this.EditName;


            //3. 환자 참조 입력(조건)
            if (!string.IsNullOrEmpty(this.patientReference))
            {
                // Subject is set only when a patient reference exists. Without one, a reused
                // Condition keeps its previous Subject and a new Condition has none. The third
                // argument passes no resource type.
                this.Condition.Subject = ResourceUtil.ToReference(
                    this.patientReference, //식별자
                    this.patientName, //성명
                    null //자원유형
                );
            }

            //자원 생성
            this.Type = HModelType.Create;
            //식별자 생성
            this.Referenced = Util.ResourceUtil.NewUUID();
        }

        /// <summary>
        /// Code Element, 자원 생성
        /// </summary>
        public void CreateResource(string id)
        {
            //자원 생성
            this.CreateResource();
            // The plain overload runs first so the Condition exists before its Id is set. It sets
            // Type to Create and Referenced to a fresh UUID, and the next lines overwrite these
            // with Modify and a reference built from HResourceTypeEnum.Condition and the id.
            this.Id = id;
            this.Condition.Id = id;
            //자원 수정
            this.Type = HModelType.Modify;
            //식별자 생성
            this.Referenced = string.Format("{0}/{1}", HResourceTypeEnum.Condition, this.Id);
        }

        /// <summary>
        /// 진단명 엔트리리스트에 적재
        /// </summary>
        public void CreateEntry()
        {
            //1. 진단명 엔트리리스트 적재
            this.EntryComponent = ResourceUtil.CreateEntry(this.condition, this.Referenced, this.Type);
        }

        /// <summary>
        /// 유효성 체크
        /// </summary>
        /// <param name="fomVer">입력변수</param>
        /// <returns>오류메시지를 담은 리스트</returns>
        public List<ValidationResult> Validation(string fomVer)
        {
            // 오류 메시지 리스트
            List<ValidationResult> results = new List<ValidationResult>();

            //[필수(조건부)]
            //상병코드(문자열)(필수인 경우 5자리)<br />
            if (fomVer != null && fomVer == "091")
            {
                // The code is required only when fomVer is exactly "091"; for null or any other
                // version, an empty code passes.
                if (string.IsNullOrEmpty(this.code))
                {
                    ValidationResult validation = new ValidationResult();
                    Expression<Func<object>> expression = () => this.EditName;
                    validation.VariableName = ((MemberExpression)expression.Body).Member.Name; 
                    validation.ValidationType = HValidationTypeEnum.Null;
                    validation.Message = "상병기호 누락";
                    validation.MakeErrorCode();
                    results.Add(validation);
                }
            }

            //[필수(조건부)] 참조1
            //진단명(문자열)(필수인 경우 400자리)
            if (string.IsNullOrEmpty(this.EditName))
            {
                // The display name is required for every version.
                ValidationResult validation = new ValidationResult();
                Expression<Func<object>> expression = () => this.EditName;
                validation.VariableName = ((MemberExpression)expression.Body).Member.Name; 
                validation.ValidationType = HValidationTypeEnum.Null;
                validation.Message = "진단명 누락";
                validation.MakeErrorCode();
                results.Add(validation);
            }

            //[필수(조건부)] 참조1
            if (!string.IsNullOrEmpty(this.Code) && string.IsNullOrEmpty(this.KorName))
            {
                // A code without its Korean name fails, but a Korean name without a code is
                // accepted.
                ValidationResult validation = new ValidationResult();
                Expression<Func<object>> expression = () => this.KorName;
                validation.VariableName = ((MemberExpression)expression.Body).Member.Name; 
                validation.ValidationType = HValidationTypeEnum.Null;
                validation.Message = "진단 코드 입력시 해당 한글 상병명 입력";
                validation.MakeErrorCode();
                results.Add(validation);
            }

            //[조건] //상병명(문자열)(조건부 최대 400자리)<br />
            if (!string.IsNullOrEmpty(this.korName) && System.Text.Encoding.Default.GetBytes(this.KorName).Length > 400)
            {
                // The 400 limit counts bytes under Encoding.Default, so multi-byte characters fill
                // it faster. For example, 401 ASCII characters give 401 bytes and fail.
                ValidationResult validation = new ValidationResult();
                Expression<Func<object>> expression = () => this.KorName;
                validation.VariableName = ((MemberExpression)expression.Body).Member.Name; 
                validation.ValidationType = HValidationTypeEnum.Length;
                validation.Message = "상병기호명 최대 크기 초과(400자리)";
                validation.MakeErrorCode();
                results.Add(validation);
            }

            if (!string.IsNullOrEmpty(this.editName) && System.Text.Encoding.Default.GetBytes(this.EditName).Length > 400)
            {
                // The display name is held to the same 400-byte limit.
                ValidationResult validation = new ValidationResult();
                Expression<Func<object>> expression = () => this.EditName;
                validation.VariableName = ((MemberExpression)expression.Body).Member.Name; 
                validation.ValidationType = HValidationTypeEnum.Length;
                validation.Message = "진단명 최대 크기 초과(400자리)";
                validation.MakeErrorCode();
                results.Add(validation);
            }

            // Every check runs, so one object can yield several results. For example, a code with
            // no Korean name and no display name gives two.
            return results;
        }

        /// <summary>
        /// 메모리 해제
        /// </summary>
        public void Dispose()
        {
            // Only the reference to the Condition is dropped. A later CreateEntry passes a null
            // Condition, while a later CreateResource builds a fresh one.
            if (this.Condition != null)
            {
                this.Condition = null;
            }
        }
    }
}
