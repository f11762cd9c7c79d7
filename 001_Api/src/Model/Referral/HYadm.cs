/*
 * Represents a care institution both as flat fields filled from JSON (code, name, region, phone,
 * address and list-paging values) and as a FHIR Organization. The Organization constructor and
 * ToApi copy the id, the first identifier value and the name out of a resource. CreateResource
 * builds or reuses the Organization from Code and Name, picks the identifier system by YadmTpEnum,
 * and marks the object for creation or, when given an id, for modification. CreateEntry then
 * passes Organization, Referenced and Type to ResourceUtil.CreateEntry, so it must run after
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
    /// 요양기관 정보(EqpdetialMsg)<br />
    /// (근거리 의원급기관정보, yadm_nm)
    /// </summary>
    [Guid("4F846ACA-3502-4EB0-9D47-96E1A6665A54")]
    [DataContract]
    public class HYadm : AbstractResource, IDisposable
    {
        /// <summary>
        /// 2021.11.25 추가
        /// 자원변환 위한 getter setter 추가
        /// </summary>
        private Organization organization;

        /// <summary>
        /// These flat fields are what the JSON keys fill. Only Code and Name ever reach the
        /// Organization, so region, phone, address and the rest stay outside the FHIR resource.
        /// </summary>
        private string code;
        private string name;
        private string state;
        private string city;
        private string telecom;
        private string address;
        private string jongNm;
        private string telnoPlcCd;
        private string telRmk;
        // 목록 조회 시 추가
        private string rowNo;
        /// <summary>
        /// The paging values from a list query are kept as strings and are never parsed or checked
        /// here.
        /// </summary>
        private string totCnt;
        private string curPage;
        private string rowCntPerPage;
        /// <summary>
        /// Decides which identifier system CreateResource uses; until it is set, it holds the
        /// enum's zero value.
        /// </summary>
        private HYadmTpEnum yadmTpEnum; // 수신, 송신 구분자

        /// <summary>
        /// 기관 정보 자원
        /// </summary>
        public Organization Organization
        {
            // Organization has no DataMember, and because the class is a DataContract, neither
            // serializer writes it. It moves only through CreateEntry.
            get { return this.organization; }
            set { this.organization = value; }
        }

        // client 
        /// <summary>
        /// 생성자
        /// </summary>
        public HYadm()
        {

        }

        /// <summary>
        /// 2021.11.25 추가
        /// 목록조회 api 응답 파싱하도록 생성자 추가
        /// </summary>
        public HYadm(Organization organization)
        {
            // Needs at least one Identifier: an empty list throws on index 0, and a null list
            // throws NullReferenceException. Only the first identifier's value becomes Code, and
            // Referenced becomes the type name and id joined by a slash, for example
            // "Organization/abc".
            this.Id = organization.Id;
            this.Referenced = string.Format("{0}/{1}", organization.TypeName, organization.Id);
            this.Code = organization.Identifier[0].Value;
            this.Name = organization.Name;
            this.Organization = organization;
        }

        // server

        /// <summary>기관식별자코드(형식에서 제외)</summary>
        [DataMember]
        [JsonProperty(PropertyName = "ykiho")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }
        /// <summary>요양기관명(형식에서 제외)</summary>
        [DataMember]
        [JsonProperty(PropertyName = "yadmNm")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }        
        /// <summary>시도명(형식에서 제외)</summary>
        [DataMember] 
        [JsonProperty(PropertyName = "sidoNm")]
        public string State
        {
            get { return this.state; }
            set { this.state = value; }
        }
        /// <summary>시군구명(형식에서 제외)</summary>
        [DataMember] 
        [JsonProperty(PropertyName = "plcCdNm")]
        public string City
        {
            get { return this.city; }
            set { this.city = value; }
        }
        /// <summary>전화번호(형식에서 제외)</summary>
        [DataMember] 
        [JsonProperty(PropertyName = "telNo")]
        public string Telecom
        {
            get { return this.telecom; }
            set { this.telecom = value; }
        }
        /// <summary>주소(형식에서 제외)</summary>
        [DataMember] 
        [JsonProperty(PropertyName = "addr")]
        public string Address
        {
            get { return this.address; }
            set { this.address = value; }
        }
        /// <summary>종별명</summary>
        [DataMember] 
        [JsonProperty(PropertyName = "jongNm")]
        public string JongNm
        {
            get { return this.jongNm; }
            set { this.jongNm = value; }
        }
        /// <summary>연결대상코드</summary>
        [DataMember] 
        [JsonProperty(PropertyName = "telnoPlcCd")]
        public string TelnoPlcCd
        {
            get { return this.telnoPlcCd; }
            set { this.telnoPlcCd = value; }
        }
        /// <summary>접수기관 컬러 <br />
        /// Red : 본원전원, Blue : 의뢰가능회송, Purple : 본원전원 + 의뢰가능 회송, Grey : null<br />
        /// 자원 생성 필요 시 속성 활용</summary>
        [DataMember] 
        [JsonProperty(PropertyName = "telRmk")]
        public string TelRmk
        {
            get { return this.telRmk; }
            set { this.telRmk = value; }
        }
        /// <summary>
        /// 2021.11.25 추가
        /// 수진, 요청 기관 구분 변수 추가
        /// </summary>
        [DataMember]
        public HYadmTpEnum YadmTpEnum
        {
            // YadmTpEnum has a DataMember but no JsonProperty, so its JSON key is the property
            // name itself.
            get { return this.yadmTpEnum; }
            set { this.yadmTpEnum = value; }
        }
        
        /************************** 목록조회 필드 시작 ******************************/
        /// <summary>
        /// 행번호
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "rnum")]
        public string RowNo
        {
            get { return this.rowNo; }
            set { this.rowNo = value; }
        }
        /// <summary>
        /// 총개수
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "totCnt")]
        public string TotCnt
        {
            get { return this.totCnt; }
            set { this.totCnt = value; }
        }

        /// <summary>
        /// 현재 페이지
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "currentPage")]
        public string CurPage
        {
            get { return this.curPage; }
            set { this.curPage = value; }
        }

        /// <summary>
        /// 페이지당 건수
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "recordCountPerPage")]
        public string RowCntPerPage
        {
            get { return this.rowCntPerPage; }
            set { this.rowCntPerPage = value; }
        }
        /************************** 목록조회 필드 종료 ******************************/

        /// <summary>
        /// Code Element, 자원 생성
        /// </summary>
        public void CreateResource(HReqSdbkStatEnum status)
        {
            //1. MedicalErgnztn(의료기관) 자원 생성
            if (this.Organization == null)
            {
                // An existing Organization is reused, so its Id and any fields not set below carry
                // over between calls.
                this.Organization = new Organization();
            }
            //2. 의료기관 입력
            if (this.YadmTpEnum == HYadmTpEnum.Recipient)
            {
                // Recipient gets the recipient identifier system plus a single status extension,
                // and that extension replaces any extensions already on the Organization.
                this.Organization.Identifier = Util.ResourceUtil.ToIdentifier("http://www.elmetro.or.kr/hospital/recipient", this.Code);

                List<Hl7.Fhir.Model.Extension> extensions = new List<Hl7.Fhir.Model.Extension>();
                extensions.Add(Util.ResourceUtil.ToExtension("http://www.elmetro.or.kr/hospital/recipient/status", status.ToStringValue()));
                this.Organization.Extension = extensions;
            }
            else if(this.YadmTpEnum == HYadmTpEnum.Request)
            {
                // Request gets the request system and no extension, so status is ignored. For any
                // other YadmTpEnum value neither branch runs, and Identifier and Extension keep
                // whatever they held.
                this.Organization.Identifier = Util.ResourceUtil.ToIdentifier("http://www.elmetro.or.kr/hospital/request", this.Code);
            }

            // The name is copied for every kind. Type then becomes Create and Referenced becomes a
            // fresh UUID.
            this.Organization.Name = this.Name;

            //자원 생성
            this.Type = HModelType.Create;
            //식별자 생성
            this.Referenced = Util.ResourceUtil.NewUUID();
        }

        /// <summary>
        /// Code Element, 자원 생성
        /// </summary>
        public void CreateResource(string id, HReqSdbkStatEnum status)
        {
            // The plain overload runs first so the Organization exists before its Id is set. Its
            // Create type and UUID are then overwritten with Modify and a reference made from
            // HResourceTypeEnum.Organization and the id.
            this.CreateResource(status);

            this.Organization.Id = id;
            this.Id = id;
            //자원 수정
            this.Type = HModelType.Modify;
            //식별자 생성
            this.Referenced = string.Format("{0}/{1}", HResourceTypeEnum.Organization, this.Id);
        }

        /// <summary>
        /// 엔트리리스트에 적재
        /// </summary>
        public void CreateEntry()
        {
            // Reads the field directly, with Referenced and Type as CreateResource left them.
            // After Dispose, the Organization passed here is null.
            this.EntryComponent = ResourceUtil.CreateEntry(this.organization, this.Referenced, this.Type);
        }

        /// <summary>
        /// 자원변환
        /// </summary>
        public Coding ToCoding(string url)
        {
            // Only Code, Name and the caller's url go into the Coding.
            return ResourceUtil.ToCode(this.Code, url, this.Name);
        }
        
        /// <summary>
        /// 2021.11.25 추가
        /// 목록조회 api 응답
        /// </summary>
        public void ToApi(Organization organization)
        {
            // Copies the same values as the Organization constructor and has the same need for at
            // least one identifier, but it leaves the Organization property untouched.
            this.Id = organization.Id;
            this.Referenced = string.Format("{0}/{1}", organization.TypeName, organization.Id);
            this.Code = organization.Identifier[0].Value;
            this.Name = organization.Name;
        }


        /// <summary>
        /// 유효성 체크
        /// </summary>
        /// <returns>오류메시지를 담은 리스트</returns>
        public List<ValidationResult> Validation()
        {
            // 오류 메시지 리스트
            List<ValidationResult> results = new List<ValidationResult>();

            //[필수(조건부)]
            //접수기관코드(문자열)(필수 8자리)<br />
            if (string.IsNullOrEmpty(this.Code))
            {
                ValidationResult validation = new ValidationResult();
                // The lambda is never invoked; its body yields the bare property name "Code" as
                // VariableName, with no prefix added.
                Expression<Func<object>> expression = () => this.Code;
                validation.VariableName = ((MemberExpression)expression.Body).Member.Name; 
                validation.ValidationType = HValidationTypeEnum.Null;
                validation.Message = "요양기관코드 누락";
                validation.MakeErrorCode();
                results.Add(validation);
            }

            // The code must be exactly 8 bytes under Encoding.Default, so shorter codes fail here
            // too. For example, "1234567" gives 7 bytes and fails, while "12345678" passes.
            if (!string.IsNullOrEmpty(this.Code) && System.Text.Encoding.Default.GetBytes(this.Code).Length != 8)
            {
                ValidationResult validation = new ValidationResult();
                Expression<Func<object>> expression = () => this.Code;
                validation.VariableName = ((MemberExpression)expression.Body).Member.Name; 
                validation.ValidationType = HValidationTypeEnum.Length;
                validation.Message = "요양기관코드 최대 크기 초과(8자리)";
                validation.MakeErrorCode();
                results.Add(validation);
            }

            //[필수 (2022.1.20 추가)]
            //접수기관명(문자열)(필수 40자리)<br />
            if (string.IsNullOrEmpty(this.Name))
            {
                ValidationResult validation = new ValidationResult();
                Expression<Func<object>> expression = () => this.Name;
                validation.VariableName = ((MemberExpression)expression.Body).Member.Name; 
                validation.ValidationType = HValidationTypeEnum.Null;
                validation.Message = "요양기관명 누락";
                validation.MakeErrorCode();
                results.Add(validation);
            }

            // The name is capped at 400 bytes, not characters, so multi-byte characters count for
            // more than one unit each.
            if (!string.IsNullOrEmpty(this.Name) && System.Text.Encoding.Default.GetBytes(this.Name).Length > 400)
            {
                ValidationResult validation = new ValidationResult();
                Expression<Func<object>> expression = () => this.Name;
                validation.VariableName = ((MemberExpression)expression.Body).Member.Name; 
                validation.ValidationType = HValidationTypeEnum.Length;
                validation.Message = "요양기관명 최대 크기 초과(400자리)";
                validation.MakeErrorCode();
                results.Add(validation);
            }

            // An empty list means both fields passed. A missing code yields only the Null result,
            // because the length check skips empty codes.
            return results;
        }

        /// <summary>
        /// 메모리 해제
        /// </summary>
        public void Dispose()
        {
            // Only the Organization reference is dropped, and the flat fields stay. A later
            // CreateResource builds a new Organization.
            if (this.Organization != null)
            {
                this.Organization = null;
            }
        }
    }
}
