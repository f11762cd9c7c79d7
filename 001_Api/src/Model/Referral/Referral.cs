/*
 * Defines request parameter objects for a referral API; each pairs JSON-mapped properties with a
 * Validition method that collects problems into a list instead of throwing. HParamSdbkYadmInfo
 * validates an institution search: the requester code, at least one search condition unless the
 * cooperative flag is set, code lengths, the name's byte length, region code dependencies,
 * rejected insured-type values and the page number. HParamReqSdbkRmkUpd validates a comment update
 * for a relay number, and its ValiditionReturn produces a fixed permission error. Every check
 * builds a ValidationResult, names the failing variable through an expression-tree helper, calls
 * MakeErrorCode and appends the result. An empty returned list means the input passed.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Model.Validation;
using Newtonsoft.Json;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// The fixed Guid gives the class a stable identity when it is exposed through COM interop.
    /// </summary>
    [Guid("6EC6F586-216F-4F3B-B86A-FA96ACABDF2B")]
    public class HParamSdbkYadmInfo
    {
        #region internal Data 설계
        private string rcvYadmId; // 대상 요양기관
        private string rcvYadmNm; // 대상요양기관명(미사용)
        private string sidoCd;
        private string sgguCd;
        private string emdongNm;
        private string emdongTp;
        private string[] dgsbjtCd; // 진료과목 코드
        private string[] oftDivCd; // 기관종류코드
        private string reqYadmId; // 요청 요양기관
        private string clbtYn; // 협력 여부
        private string insuredTp; // 보험자격 (세부코드)
        private string currentPage; // 현재페이지 번호
        private string recordCountPerPage; // 페이지당 건수
        #endregion

        /// <summary>
        /// Several JSON names differ from the property names, so payloads must use the attribute
        /// names. RcvYadmId travels as "ykiho", and ReqYadmId below travels as "reqYkiho".
        /// </summary>
        [JsonProperty(PropertyName = "ykiho")]
        public string RcvYadmId { get { return this.rcvYadmId; } set { this.rcvYadmId = value; } }
        [JsonProperty(PropertyName = "yadmNm")]
        public string RcvYadmNm { get { return this.rcvYadmNm; } set { this.rcvYadmNm = value; } }
        [JsonProperty(PropertyName = "sidoCd")]
        public string SidoCd { get { return this.sidoCd; } set { this.sidoCd = value; } }
        [JsonProperty(PropertyName = "sgguCd")]
        public string SgguCd { get { return this.sgguCd; } set { this.sgguCd = value; } }
        [JsonProperty(PropertyName = "emdongNm")]
        public string EmdongNm { get { return this.emdongNm; } set { this.emdongNm = value; } }
        [JsonProperty(PropertyName = "emdongTp")]
        public string EmdongTp { get { return this.emdongTp; } set { this.emdongTp = value; } }
        [JsonProperty(PropertyName = "dgsbjtCd")]
        public string[] DgsbjtCd { get { return this.dgsbjtCd; } set { this.dgsbjtCd = value; } }
        [JsonProperty(PropertyName = "oftDivCd")]
        public string[] OftDivCd { get { return this.oftDivCd; } set { this.oftDivCd = value; } }
        [JsonProperty(PropertyName = "reqYkiho")]
        public string ReqYadmId { get { return this.reqYadmId; } set { this.reqYadmId = value; } }
        [JsonProperty(PropertyName = "insuredTp")]
        public string InsuredTp {get { return this.insuredTp; } set { this.insuredTp = value; }}
        [JsonProperty(PropertyName = "clbtYn")]
        public string ClbtYn {get { return this.clbtYn; } set { this.clbtYn = value; }}
        [JsonProperty(PropertyName = "currentPage")]
        public string CurrentPage { get { return this.currentPage; } set { this.currentPage = value; } }
        [JsonProperty(PropertyName = "recordCountPerPage")]
        public string RecordCountPerPage { get { return this.recordCountPerPage; } set { this.recordCountPerPage = value; } }
        #region 공공의료기관 정보 조회 v1 - Validition 검증규칙
        /// <summary>
        /// Validates the arguments passed in, not the instance's fields, so the caller must hand
        /// over the values to check. No rule stops the others: every rule runs and each failure
        /// appends its own entry, so one bad input can produce several entries.
        /// </summary>
        public List<ValidationResult> Validition(string rcvYadmId, string rcvYadmNm, string sidoCd, string sgguCd, string emdongNm, string emdongTp, string[] dgsbjtCd, string[] oftDivCd, string yadmId, HInsuredTpEnum insuredTp, bool clbtYn, string curPage)
        {
            List<ValidationResult> vldList = new List<ValidationResult>();

            #region 요양기관코드 *
            // 0. 요양기관
            if (string.IsNullOrEmpty(yadmId))
            {
                ValidationResult result = new ValidationResult();
                // VariableName turns this lambda into the parameter's name, here "yadmId", so the
                // caller can see which input failed.
                result.VariableName = VariableName((() => (yadmId)));
                result.ValidationType = HValidationTypeEnum.Null;
                result.Message = "요양기관 코드 누락";
                result.MakeErrorCode();
                vldList.Add(result);
            } else if (yadmId.Length != 8)
            {
                ValidationResult result = new ValidationResult();
                result.VariableName = VariableName((() => yadmId));
                result.ValidationType = HValidationTypeEnum.Null;
                result.Message = "요양기관 코드 자릿수 오류(8자리)";
                result.MakeErrorCode();
                vldList.Add(result);
            }
            #endregion

            #region 대상요양기관조건검색 (전체 검색조건 유효성 확인 코드)
            // The at-least-one-condition rule applies only when clbtYn is false. When it is true
            // this rule is skipped, and the block further down demands a valid yadmId instead.
            if (clbtYn == false) {
                // Sums the lengths of all eight condition inputs through the StringLength and
                // StringArrayLength extensions. A total of zero counts as no condition at all, so
                // a whole-table search is refused. Example: giving only a sidoCd of length 2 makes
                // the total 2, which passes.
                if(rcvYadmId.StringLength() + rcvYadmNm.StringLength() + sidoCd.StringLength() + sgguCd.StringLength() + emdongNm.StringLength() + emdongTp.StringLength() + dgsbjtCd.StringArrayLength() + oftDivCd.StringArrayLength() == 0)
                {
                    ValidationResult result = new ValidationResult();
                    result.VariableName = VariableName((() => rcvYadmId));
                    result.ValidationType = HValidationTypeEnum.Null;
                    result.Message = "검색조건 없음 (전체조회 불가)";
                    result.MakeErrorCode();
                    vldList.Add(result);
                }
            }
            #endregion

            #region 대상요양기관명 검증
            //2. 기관번호 자릿수 검증
            if (rcvYadmId.StringLength() != 0)
            {
                if (rcvYadmId.StringLength() != 8)
                {
                    ValidationResult result = new ValidationResult();
                    result.VariableName = VariableName((() => rcvYadmId));
                    result.ValidationType = HValidationTypeEnum.Length;
                    result.Message = "요양기관 코드 자릿수 오류(8자리)";
                    result.MakeErrorCode();
                    vldList.Add(result);
                }
            }
            // 4. 기관명 검증
            if (rcvYadmNm.StringLength() != 0)
            {
                // 기관명 자릿수 검증
                if (Encoding.Default.GetByteCount(rcvYadmNm) < 4)
                {
                    ValidationResult result = new ValidationResult();
                    result.VariableName = VariableName((() => rcvYadmNm));
                    result.ValidationType = HValidationTypeEnum.Length;
                    result.Message = "요양기관명 자릿수 오류(2자리 이상)";
                    result.MakeErrorCode();
                    vldList.Add(result);
                }
            }
            #endregion

            #region 읍면동에 대한 조건체크
            // 1. 읍/면/동
            if (emdongNm != null && emdongTp == null)
            {
                ValidationResult result = new ValidationResult();
                result.VariableName = VariableName((() => (emdongTp)));
                result.ValidationType = HValidationTypeEnum.Null;
                result.Message = "읍/면/동/로 구분값 누락";
                result.MakeErrorCode();
                vldList.Add(result);
            }
            if (emdongTp != null && emdongNm == null)
            {
                ValidationResult result = new ValidationResult();
                result.VariableName = VariableName((() => (emdongNm)));
                result.ValidationType = HValidationTypeEnum.Null;
                result.Message = "읍/면/동/로 명 누락";
                result.MakeErrorCode();
                vldList.Add(result);
            }
            // A town-level condition needs the district code, and in this branch sidoCd is checked
            // only once sgguCd exists.
            if (emdongNm != null || emdongTp != null)
            {
                if (sgguCd == null)
                {
                    ValidationResult result = new ValidationResult();
                    result.VariableName = VariableName((() => (sgguCd)));
                    result.ValidationType = HValidationTypeEnum.Null;
                    result.Message = "시/군/구 코드 누락";
                    result.MakeErrorCode();
                    vldList.Add(result);
                } else
                {
                    if (sidoCd == null)
                    {
                        ValidationResult result = new ValidationResult();
                        result.VariableName = VariableName((() => (sidoCd)));
                        result.ValidationType = HValidationTypeEnum.Null;
                        result.Message = "시/도 코드 누락";
                        result.MakeErrorCode();
                        vldList.Add(result);
                    }
                }
            }
            // This block runs regardless of the one above. With an emdong value, an sgguCd and no
            // sidoCd, both blocks fire and the list holds two sidoCd entries.
            if (sgguCd != null)
            {
                if (sidoCd == null)
                {
                    ValidationResult result = new ValidationResult();
                    result.VariableName = VariableName((() => (sidoCd)));
                    result.ValidationType = HValidationTypeEnum.Null;
                    result.Message = "시/도 코드 누락";
                    result.MakeErrorCode();
                    vldList.Add(result);
                }
            }
            #endregion
            
            #region 보험자격 세부코드 누락
            // These four insured-type values are rejected for this lookup. The entries set no
            // VariableName, so it keeps whatever default ValidationResult gives it.
            if (insuredTp == HInsuredTpEnum.ChoiceMedicalAidByReqOther || insuredTp == HInsuredTpEnum.ChoiceMedicalAidByReqReturn)
            {
                ValidationResult result = new ValidationResult();
                result.ValidationType = HValidationTypeEnum.Value;
                result.Message = "잘못된 보험자격 세부코드 입력(의뢰)";
                result.MakeErrorCode();
                vldList.Add(result);
            }
            if (insuredTp == HInsuredTpEnum.HomelessClinicByReqGeneral || insuredTp == HInsuredTpEnum.HomelessClinicByReqTertiary)
            {
                ValidationResult result = new ValidationResult();
                result.ValidationType = HValidationTypeEnum.Value;
                result.Message = "잘못된 보험자격 세부코드 입력(의뢰)";
                result.MakeErrorCode();
                vldList.Add(result);
            }
            #endregion

            #region 대상요양기관 조회 및 협력기관 리스트 제한
            // Repeats the yadmId checks with cooperative-search wording. Because the first block
            // has already run, an empty or wrong-length yadmId in cooperative mode yields two
            // entries.
            if(clbtYn == true)
            {
                if (string.IsNullOrEmpty(yadmId))
                {
                    ValidationResult result = new ValidationResult();
                    result.VariableName = VariableName((() => (yadmId)));
                    result.ValidationType = HValidationTypeEnum.Null;
                    result.Message = "협력기관 조회시 요청 요양기관 기호 필수";
                    result.MakeErrorCode();
                    vldList.Add(result);
                }
                else if (yadmId.Length != 8)
                {
                    ValidationResult result = new ValidationResult();
                    result.VariableName = VariableName((() => yadmId));
                    result.ValidationType = HValidationTypeEnum.Length;
                    result.Message = "(요청한)요양기관 코드 자릿수 오류(8자리)";
                    result.MakeErrorCode();
                    vldList.Add(result);
                }
            }
            #endregion

            #region 페이징 : 현재 페이지 번호 확인
            // Checks only that a page number is present; a non-numeric string passes here.
            if (string.IsNullOrEmpty(curPage))
            {
                ValidationResult result = new ValidationResult();
                result.VariableName = VariableName((() => (curPage)));
                result.ValidationType = HValidationTypeEnum.Null;
                result.Message = "페이징 : 요청페이지 번호 누락";
                result.MakeErrorCode();
                vldList.Add(result);
            }
            #endregion


            return vldList;
        }
        #endregion

        /// <summary>
        /// A lambda that reads a parameter compiles to a field access on the closure object. Its
        /// body is therefore a MemberExpression whose member name is the parameter's name: () =&gt;
        /// curPage gives "curPage". Every call in this class passes a lambda over a string
        /// parameter.
        /// </summary>
        private static string VariableName(Expression<Func<object>> expression)
        {
            return (expression.Body as MemberExpression).Member.Name;
        }
    }

    [Guid("098FC53A-FE9B-4690-814A-F9F9455775DE")]
    public class HParamReqSdbkRmkUpd
    {
        #region internal Data 설계
        private string reqSdbkRlyNo;
        private string comment;    // 응답소견
        #endregion

        [JsonProperty(PropertyName = "reqSdbkRlyNo")]
        public string ReqSdbkRlyNo { get { return this.reqSdbkRlyNo; } set { this.reqSdbkRlyNo = value; } }
        /// <summary>
        /// Comment travels as "rsTxt" in JSON.
        /// </summary>
        [JsonProperty(PropertyName = "rsTxt")]
        public string Comment  { get { return this.comment; } set { this.comment = value; } }
        /// <summary>
        /// 의뢰회송 의뢰소견 수정
        /// </summary>
        public List<ValidationResult> Validition(string yadmId, string reqSdbkRlyNo, string rmk)
        {
            // The requester code is checked from the argument, but the relay number is checked
            // from the instance field. ReqSdbkRlyNo must therefore be set on this object, for
            // example by deserialization, before this is called.
            List<ValidationResult> vldList = new List<ValidationResult>();

            #region 요양기관코드
            if (string.IsNullOrEmpty(yadmId))
            {
                ValidationResult result = new ValidationResult();
                result.VariableName = VariableName((() => (yadmId)));
                result.ValidationType = HValidationTypeEnum.Null;
                // string.Format with a single "{0}" placeholder returns the literal message
                // unchanged.
                result.Message = string.Format("{0}", "요양기관 코드 누락");
                result.MakeErrorCode();
                vldList.Add(result);
            }
            else if (yadmId.Length != 8)
            {
                ValidationResult result = new ValidationResult();
                result.VariableName = VariableName((() => yadmId));
                result.ValidationType = HValidationTypeEnum.Length;
                result.Message = string.Format("{0}", "요양기관 코드 오류 (숫자 8자리)");
                result.MakeErrorCode();
                vldList.Add(result);
            }
            #endregion

            // Inside this method the name reqSdbkRlyNo refers to the parameter, so
            // this.reqSdbkRlyNo is needed to reach the field. The lambda below reads the
            // parameter, which still reports the name "reqSdbkRlyNo".
            if (this.reqSdbkRlyNo == null)
            {
                var vd = new ValidationResult();
                var vName = VariableName((() => (reqSdbkRlyNo)));
                vd.VariableName = vName;
                vd.ValidationType = HValidationTypeEnum.Null;
                vd.Message = "의뢰회송중계번호 누락";
                vd.MakeErrorCode();
                vldList.Add(vd);
            }


            return vldList;
        }

        //의뢰회송정보조회 = 의뢰회송 의뢰조회(권한유뮤 N 인 경우)
        public List<ValidationResult> ValiditionReturn()
        {
            // Inspects no state and always returns a list with exactly one Value entry carrying
            // the no-permission message. The caller decides when to use it and treats the result
            // as a rejection.
            List<ValidationResult> vldList = new List<ValidationResult>();


            var vd = new ValidationResult();
            vd.VariableName = "reqSdbkRlyNo";
            vd.ValidationType = HValidationTypeEnum.Value;
            vd.Message = "수정권한이 없습니다.";
            vd.MakeErrorCode();
            vldList.Add(vd);




            return vldList;
        }

        /// <summary>
        /// Same helper as in HParamSdbkYadmInfo, repeated because each class keeps its own private
        /// copy.
        /// </summary>
        private static string VariableName(Expression<Func<object>> expression)
        {
            return (expression.Body as MemberExpression).Member.Name;
        }
    }

}
