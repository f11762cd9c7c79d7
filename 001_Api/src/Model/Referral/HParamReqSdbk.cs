/*
 * Carries the query parameters of a ReqSdbk listing request and checks a few of them before use.
 * Each private field backs a public property whose JsonProperty name is the wire key, so Json.NET
 * reads and writes the payload under those keys rather than under the C# names; for example,
 * YadmId travels as sndYkiho. Every value, including the date range, page number and page size,
 * stays a string. Validition is the only logic, and it inspects its arguments, not the instance's
 * own fields.
 */
using System;
using System.Collections.Generic;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Validation;
using Newtonsoft.Json;
using System.Runtime.InteropServices;

namespace Elmetro.Di.Api.Model.Referral {
	/// <summary>
	/// The fixed Guid gives the type a stable COM identity through System.Runtime.InteropServices,
	/// so changing it changes the identity that COM clients see.
	/// </summary>
	[Guid("447FFC2D-B1B7-4334-8C85-F06C7814E06F")]
	public class HParamReqSdbk {
		private string yadmId;
		[JsonProperty(PropertyName = "sndYkiho")]
		public string YadmId {
			get { return yadmId; }
			set { yadmId = value; }
		}

		private string rcvYadmId;
		[JsonProperty(PropertyName = "recpYkiho")]
		public string RcvYadmId {
			get { return rcvYadmId; }
			set { rcvYadmId = value; }
		}

		private string sndYadmNm;
		[JsonProperty(PropertyName = "sndYadmNm")]
		public string SndYadmNm {
			get { return sndYadmNm; }
			set { sndYadmNm = value; }
		}

		private string recpYadmNm;
		[JsonProperty(PropertyName = "recpYadmNm")]
		public string RecpYadmNm {
			get { return recpYadmNm; }
			set { recpYadmNm = value; }
		}

		private string sndRcvTpCd;
		[JsonProperty(PropertyName = "sndRecpTpCd")]
		public string SndRcvTpCd {
			get { return sndRcvTpCd; }
			set { sndRcvTpCd = value; }
		}

		private string ptntNm;
		[JsonProperty(PropertyName = "patNm")]
		public string PtntNm {
			get { return ptntNm; }
			set { ptntNm = value; }
		}

		private string ptntBth;
		[JsonProperty(PropertyName = "patBth")]
		public string PtntBth {
			get { return ptntBth; }
			set { ptntBth = value; }
		}

		private string lcsNo;
		[JsonProperty(PropertyName = "reqSdbkChrgDrLcsNo")]
		public string LcsNo {
			get { return lcsNo; }
			set { lcsNo = value; }
		}

		/// <summary>
		/// FromDate and ToDate are passed through as plain strings; no date format is checked
		/// anywhere in this class, so whatever the caller sets is sent as is.
		/// </summary>
		private string fromDate;
		[JsonProperty(PropertyName = "fromDate")]
		public string FromDate {
			get { return fromDate; }
			set { fromDate = value; }
		}

		private string toDate;
		[JsonProperty(PropertyName = "toDate")]
		public string ToDate {
			get { return toDate; }
			set { toDate = value; }
		}

		private string reqSdbkStat;
		[JsonProperty(PropertyName = "reqSdbkStatCd")]
		public string ReqSdbkStat {
			get { return reqSdbkStat; }
			set { reqSdbkStat = value; }
		}

		private string vstTp;
		[JsonProperty(PropertyName = "ipatOpatTpCd")]
		public string VstTp {
			get { return vstTp; }
			set { vstTp = value; }
		}

		private string reqSdbkTp;
		[JsonProperty(PropertyName = "clbtDiagTpCd")]
		public string ReqSdbkTp {
			get { return reqSdbkTp; }
			set { reqSdbkTp = value; }
		}

		private string smitTpCd;
		[JsonProperty(PropertyName = "smitTpCd")]
		public string SmitTpCd {
			get { return smitTpCd; }
			set { smitTpCd = value; }
		}

		private string sortStdCd;
		[JsonProperty(PropertyName = "sortStdCd")]
		public string SortStdCd {
			get { return sortStdCd; }
			set { sortStdCd = value; }
		}

		private string reqSdbkNo;
		[JsonProperty(PropertyName = "reqSdbkNo")]
		public string ReqSdbkNo {
			get { return reqSdbkNo; }
			set { reqSdbkNo = value; }
		}

		private string sndDeptCd;
		[JsonProperty(PropertyName = "sndDeptCd")]
		public string SndDeptCd {
			get { return sndDeptCd; }
			set { sndDeptCd = value; }
		}

		private string smePlcYn;
		[JsonProperty(PropertyName = "smePlcYn")]
		public string SmePlcYn {
			get { return smePlcYn; }
			set { smePlcYn = value; }
		}

		private string rcvChrgpNm;
		[JsonProperty(PropertyName = "rcvChrgpNm")]
		public string RcvChrgpNm {
			get { return rcvChrgpNm; }
			set { rcvChrgpNm = value; }
		}

		private string rpyReq;
		[JsonProperty(PropertyName = "rpyReq")]
		public string RpyReq {
			get { return rpyReq; }
			set { rpyReq = value; }
		}

		private string emgyReqYn;
		[JsonProperty(PropertyName = "emgyReqYn")]
		public string EmgyReqYn {
			get { return emgyReqYn; }
			set { emgyReqYn = value; }
		}

		private string apndFileYn;
		[JsonProperty(PropertyName = "apndFileYn")]
		public string ApndFileYn {
			get { return apndFileYn; }
			set { apndFileYn = value; }
		}

		private string apndEformYn;
		[JsonProperty(PropertyName = "apndEformYn")]
		public string ApndEformYn {
			get { return apndEformYn; }
			set { apndEformYn = value; }
		}

		/// <summary>
		/// The paging values are strings as well; nothing here parses them or enforces a minimum or
		/// maximum.
		/// </summary>
		private string currentPage;
		[JsonProperty(PropertyName = "currentPage")]
		public string CurrentPage {
			get { return currentPage; }
			set { currentPage = value; }
		}

		private string recordCountPerPage;
		[JsonProperty(PropertyName = "recordCountPerPage")]
		public string RecordCountPerPage {
			get { return recordCountPerPage; }
			set { recordCountPerPage = value; }
		}

		/// <summary>
		/// Returns one ValidationResult per failed rule and an empty list when every rule passes,
		/// so callers test Count rather than catching exceptions. paramReqSdbk must not be null,
		/// because its properties are read outside any try block. The yadmId parameter hides the
		/// field of the same name, so the code that gets checked is the one the caller passes, not
		/// this instance's YadmId.
		/// </summary>
		public List<ValidationResult> Validition(string yadmId, HParamReqSdbk paramReqSdbk) {
			List<ValidationResult> validationResults = new List<ValidationResult>();

			if (string.IsNullOrEmpty(yadmId)) {
				var validationResult = new ValidationResult();
				// The lambda is cast to an expression tree only to read the captured variable's
				// name, so VariableName becomes "yadmId" and follows any rename of the parameter.
				validationResult.VariableName = (((System.Linq.Expressions.Expression<Func<object>>)(() => yadmId)).Body as System.Linq.Expressions.MemberExpression).Member.Name;
				validationResult.ValidationType = HValidationTypeEnum.Null;
				validationResult.Message = "요양기관 코드 누락";
				validationResult.MakeErrorCode();
				validationResults.Add(validationResult);
			} else {
				// A present code must be exactly 8 characters long; a 7- or 9-character code adds
				// one result. Null or empty was already reported by the branch above, so at most
				// one yadmId result is produced.
				if (yadmId.Length != 8) {
					var validationResult = new ValidationResult();
					validationResult.VariableName = (((System.Linq.Expressions.Expression<Func<object>>)(() => yadmId)).Body as System.Linq.Expressions.MemberExpression).Member.Name;
					validationResult.ValidationType = HValidationTypeEnum.Null;
					validationResult.Message = "요양기관 코드 자릿수 오류(8자리)";
					validationResult.MakeErrorCode();
					validationResults.Add(validationResult);
				}
			}

			// SndRcvTpCd is checked for presence only; any non-empty value passes.
			if (string.IsNullOrEmpty(paramReqSdbk.SndRcvTpCd)) {
				var validationResult = new ValidationResult();
				validationResult.VariableName = (((System.Linq.Expressions.Expression<Func<object>>)(() => paramReqSdbk.SndRcvTpCd)).Body as System.Linq.Expressions.MemberExpression).Member.Name;
				validationResult.ValidationType = HValidationTypeEnum.Null;
				validationResult.Message = "송수신 구분 코드 누락";
				validationResult.MakeErrorCode();
				validationResults.Add(validationResult);
			}

			// The status code is optional and is validated only when it is supplied.
			if (!string.IsNullOrEmpty(paramReqSdbk.ReqSdbkStat)) {
				try {
					// int.Parse accepts surrounding whitespace and a leading sign, so " 3" or "+3"
					// passes. The accepted values are 1 to 4 and 9, so "5" or "0" adds a Value
					// result.
					int st = int.Parse(paramReqSdbk.ReqSdbkStat);
					if (!(st >= 1 && st <= 4) && !(st == 9)) {
						var validationResult = new ValidationResult();
						validationResult.VariableName = (((System.Linq.Expressions.Expression<Func<object>>)(() => paramReqSdbk.ReqSdbkStat)).Body as System.Linq.Expressions.MemberExpression).Member.Name;
						validationResult.ValidationType = HValidationTypeEnum.Value;
						validationResult.Message = "의뢰회송 상태코드값 오류";
						validationResult.MakeErrorCode();
						validationResults.Add(validationResult);
					}
				} catch (Exception e) {
					var validationResult = new ValidationResult();
					validationResult.VariableName = (((System.Linq.Expressions.Expression<Func<object>>)(() => paramReqSdbk.ReqSdbkStat)).Body as System.Linq.Expressions.MemberExpression).Member.Name;
					validationResult.ValidationType = HValidationTypeEnum.Value;
					validationResult.Message = e.Message;
					validationResult.MakeErrorCode();
					validationResults.Add(validationResult);
				}
			}

			return validationResults;
		}
	}
}
