/*
 * Checks the arguments of individual service calls and reports each problem as a ValidationResult
 * in a list. Every public validator builds a fresh list, runs its checks one after another and
 * returns the list, which is empty when all inputs pass, so a single call can report several
 * problems at once. A result usually gets the parameter's name from GetVariableName, an
 * HValidationTypeEnum category and a message. MakeErrorCode is then called on it before it is
 * added. GetMessage turns an array of results into one multi-line text, and nothing is shared
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Extension;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model.Validation;

namespace Elmetro.Di.Api.Util
{
	/// <summary>
	/// 서비스 변수 검증 유틸리티
	/// </summary>
	[GuidAttribute("4B6AAC86-52F1-45AA-93D3-D6C6F1E15132")]
	public static class ValidateUtil
	{ 
		/// <summary>
		/// Reads the name of the variable a lambda refers to. A lambda such as () =&gt; yadmId that
		/// captures a parameter becomes a member access on the compiler's closure object, and that
		/// member carries the parameter's name, so the result is "yadmId". Any other body shape,
		/// such as a constant or a method call, yields null.
		/// </summary>
		private static string GetVariableName(Expression<Func<object>> expression)
		{
			Expression body = expression.Body;
			// Value-type arguments such as DateTime or an enum are boxed to fit Func<object>,
			// which wraps the member access in a Convert node. Stripping it here lets () => staDd
			// resolve to "staDd" like a string parameter does.
			UnaryExpression unary = body as UnaryExpression;
			if (unary != null)
			{
				body = unary.Operand;
			}
			MemberExpression member = body as MemberExpression;
			// A null here only leaves VariableName null on the result; it does not stop the
			// validation.
			return member != null ? member.Member.Name : null;
		}

		/// <summary>
		/// Checks only ydamId: null or "" gives a Null result, and any length other than 8 gives a
		/// Length result. The two checks form an else-if pair, so at most one result comes back.
		/// Example: "1234567" (7 characters) yields one Length result, while "12345678" yields an
		/// empty list. The reported name is "ydamId", spelled as the parameter is.
		/// </summary>
		public static List<ValidationResult> HServiceTestValidation(string ydamId) //COMV_SA000
		{
			// A new list per call, so callers can treat Count == 0 as success and are free to keep
			// or change the returned list.
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			// IsNullOrEmpty covers both null and "", so the Length test in the else branch never
			// sees a null string.
			if (string.IsNullOrEmpty(ydamId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => ydamId);
				validate.ValidationType = HValidationTypeEnum.Null;
				// string.Format("{0}", text) returns the text unchanged, so the message is just
				// the literal.
				validate.Message = string.Format("{0}", "요양기관 코드 누락");
				// Every result in this class calls MakeErrorCode only after its ValidationType and
				// Message are assigned, and before it is added to the list.
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (ydamId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => ydamId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = string.Format("{0}", "요양기관 코드 오류 (숫자 8자리)");
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			return validates;
		}


		/// <summary>
		/// Applies the presence-then-length rule to two codes separately, so both can fail in the
		/// same call. Example: yadmId null and inqYadmId "123" return two results, Null for yadmId
		/// first and then Length for inqYadmId.
		/// </summary>
		public static List<ValidationResult> VerifyYadmValidation(string yadmId, string inqYadmId) //COMV_SA103
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = string.Format("{0}", "요양기관 코드 누락");
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = string.Format("{0}", "요양기관 코드 오류 (숫자 8자리)");
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			// This check is not chained to the yadmId checks above, so it runs whatever their
			// outcome.
			if (string.IsNullOrEmpty(inqYadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => inqYadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = string.Format("{0}", "조회하는 요양기관 코드 누락");
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (inqYadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => inqYadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = string.Format("{0}", "조회하는 요양기관 코드 오류 (숫자 8자리)");
				validate.MakeErrorCode();
				validates.Add(validate);

			}


			return validates;
		}

		/// <summary>
		/// Requires yadmId and at least one of inqNumber and inqOrgNm. When at least one search
		/// field is given, each given field is size-checked on its own. Example: inqNumber "123"
		/// with an empty inqOrgNm gives one result for inqNumber. If both are empty, one combined
		/// result is added and no size check runs.
		/// </summary>
		public static List<ValidationResult> HSrchInsuredOrgList(string yadmId, string inqNumber, string inqOrgNm, string curPageNo) //COMV_II101
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				// In this method size problems are also tagged ValidationType Null, so here the
				// type alone does not separate a missing value from a mis-sized one.
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			if (string.IsNullOrEmpty(inqNumber) && string.IsNullOrEmpty(inqOrgNm))
			{
				validate = new ValidationResult();
				// Joins both names with "or" and no spaces, giving "inqNumberorinqOrgNm".
				validate.VariableName = GetVariableName(() => inqNumber) + "or" + GetVariableName(() => inqOrgNm);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "보장기관기호 또는 보장기관명(일부) 중 한개는 필수 입력";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else
			{
				// The IsNullOrEmpty guard lets a caller give only the name. An empty inqNumber is
				// skipped here because the branch was entered with the other field present.
				if (!string.IsNullOrEmpty(inqNumber) && inqNumber.Length != 7)
				{
					validate = new ValidationResult();
					validate.VariableName = GetVariableName(() => inqNumber);
					validate.ValidationType = HValidationTypeEnum.Null;
					validate.Message = "보장기관기호 자릿수 오류(7자리)";
					validate.MakeErrorCode();
					validates.Add(validate);
				}

				// Names of up to 50 characters pass and 51 or more fail. Length counts UTF-16 code
				// units, not bytes.
				if (!string.IsNullOrEmpty(inqOrgNm) && inqOrgNm.Length > 50)
				{
					validate = new ValidationResult();
					validate.VariableName = GetVariableName(() => inqOrgNm);
					validate.ValidationType = HValidationTypeEnum.Null;
					validate.Message = "보장기관명 자릿수 오류(50자리 이내)";
					validate.MakeErrorCode();
					validates.Add(validate);
				}
			}

		

			return validates;
		}

		/// <summary>
		/// Applies the yadmId rule plus a presence-only check on cityNm, so any non-empty cityNm is
		/// accepted whatever its length.
		/// </summary>
		public static List<ValidationResult> HSrchSdbkYadmAddrDtlListValidation(string yadmId, string cityNm) //COMV_RB101
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;

			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			// Independent of the yadmId result, so a bad yadmId and a missing cityNm are both
			// reported.
			if (string.IsNullOrEmpty(cityNm))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => cityNm);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "시/군/구 명 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			return validates;
		}

		/// <summary>
		/// Applies the yadmId rule plus a presence-only check on sidoCode, with no format or length
		/// check on the code itself.
		/// </summary>
		public static List<ValidationResult> HSrchSdbkYadmAddrCityListValidation(string yadmId, string sidoCode) //COMV_RB102
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;

			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			if (string.IsNullOrEmpty(sidoCode))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => sidoCode);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "시/도 코드 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			return validates;
		}

		/// <summary>
		/// Three independent checks. ssn and curPageNo are only tested for presence, so here a
		/// 5-character ssn passes, unlike in HChcInsuValidation. curPageNo stays a string and is
		/// not parsed as a number.
		/// </summary>
		public static List<ValidationResult> HSrchReqSdbkRcvListBySSNValidation(string yadmId, string ssn, string curPageNo) //COMV_II116
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;

			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			if (string.IsNullOrEmpty(ssn))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => ssn);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "주민등록번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			if (string.IsNullOrEmpty(curPageNo))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => curPageNo);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "페이지 번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			return validates;
		}

		/// <summary>
		/// The reqSdbkRlyNo check runs before the yadmId checks, so when both fail its result comes
		/// first in the list.
		/// </summary>
		public static List<ValidationResult> HSrchReqSdbkRcvByIdValidation(string yadmId, string reqSdbkRlyNo) //COMV_II111
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(reqSdbkRlyNo))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => reqSdbkRlyNo);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "의뢰회송중계번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			return validates;
		}

		/// <summary>
		/// Only the yadmId rule, with both the missing and the wrong-length outcome tagged Null.
		/// </summary>
		public static List<ValidationResult> HSrchDeptListValidation(string yadmId) //COMV_RB201
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			return validates;
		}

		/// <summary>
		/// Adds to the yadmId rule a three-stage ssn check: present, exactly 13 characters, then
		/// the first six characters must parse as a date. The stages form an else-if chain, so each
		/// ssn yields at most one result.
		/// </summary>
		public static List<ValidationResult> HChcInsuValidation(string yadmId, string ssn) //COMV_SA201
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			if (string.IsNullOrEmpty(ssn))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => ssn);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "주민등록번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (ssn.Length != 13)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => ssn);
				// In this method a wrong count is tagged Type and an unparsable date Length.
				// HCntDupByDateAndSSNValidation tags them the other way round, so the type does
				// not identify the failed stage across methods.
				validate.ValidationType = HValidationTypeEnum.Type;
				validate.Message = "주민등록번호 자릿수 오류(13자리)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (ssn.Length >= 6)
			{
				try
				{
					// Builds "yy-MM-dd" from the first six characters and lets Convert.ToDateTime
					// parse it with the current culture's rules, then discards the date. Any
					// exception lands in the catch, not only format errors. Example: "990001…"
					// becomes "99-00-01", where neither 99 nor 00 can serve as month or day, so
					// parsing fails and one result is added.
					var dt = Convert.ToDateTime(string.Format("{0}-{1}-{2}", ssn.Substring(0, 2), ssn.Substring(2, 2), ssn.Substring(4, 2)));
				}
				catch
				{
					validate = new ValidationResult();
					validate.VariableName = GetVariableName(() => ssn);
					validate.ValidationType = HValidationTypeEnum.Length;
					validate.Message = "주민등록번호 형태 오류(앞 6자리 yymmdd)";
					validate.MakeErrorCode();
					validates.Add(validate);
				}
			}

			return validates;
		}
		/// <summary>
		/// Validates a status update. yadmId is tested only for presence, not length. The status
		/// values Invalid and All are rejected, and Draft is rejected separately with its own
		/// message. The ssn is checked only when the new status is Completed and the type is
		/// Sendback.
		/// </summary>
		public static List<ValidationResult> HUpdReqSdbkStatValidation(string yadmId, HReqSdbkStatEnum reqSdbkStat, string rmk, string reqSdbkRlyNo, string ssn, HSndRcvTpEnum sndRcvTp, HReqSdbkTpEnum reqSdbkTp)
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;

			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			// This result sets no VariableName, so the property keeps whatever ValidationResult
			// starts with.
			if (reqSdbkStat == HReqSdbkStatEnum.Invalid || reqSdbkStat == HReqSdbkStatEnum.All)
			{
				validate = new ValidationResult();
				validate.ValidationType = HValidationTypeEnum.Value;
				validate.Message = "잘못된 상태 코드 입력 또는 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			// Also sets no VariableName, unlike the same presence check in
			// HSrchReqSdbkRcvByIdValidation.
			if (string.IsNullOrEmpty(reqSdbkRlyNo))
			{
				validate = new ValidationResult();
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "의뢰회송중계번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			// Both conditions must hold. For any other status or type combination the ssn is not
			// examined, so a missing or malformed one passes unreported.
			if (reqSdbkStat == HReqSdbkStatEnum.Completed && reqSdbkTp == HReqSdbkTpEnum.Sendback)
			{
				if (string.IsNullOrEmpty(ssn))
				{
					validate = new ValidationResult();
					validate.VariableName = GetVariableName(() => ssn);
					validate.ValidationType = HValidationTypeEnum.Null;
					validate.Message = "주민등록번호 누락";
					validate.MakeErrorCode();
					validates.Add(validate);
				}
				else if (ssn.Length != 13)
				{
					validate = new ValidationResult();
					validate.VariableName = GetVariableName(() => ssn);
					validate.ValidationType = HValidationTypeEnum.Null;
					validate.Message = "주민등록번호 자릿수 오류(13자리)";
					validate.MakeErrorCode();
					validates.Add(validate);
				}
				else if (ssn.Length >= 6)
				{
					try
					{
						// Same date test as in HChcInsuValidation. Example: "990001…" gives
						// "99-00-01", fails to parse and adds one result.
						var dt = Convert.ToDateTime(string.Format("{0}-{1}-{2}", ssn.Substring(0, 2), ssn.Substring(2, 2), ssn.Substring(4, 2)));
					}
					catch
					{
						validate = new ValidationResult();
						validate.VariableName = GetVariableName(() => ssn);
						// All three ssn failures in this method are tagged Null, whatever stage
						// failed.
						validate.ValidationType = HValidationTypeEnum.Null;
						validate.Message = "주민등록번호 형태 오류(앞 6자리 yymmdd)";
						validate.MakeErrorCode();
						validates.Add(validate);
					}
				}
			}

			// Draft is neither Invalid nor All, so it passes the check above and is caught only
			// here. A Draft request therefore gets exactly one status result.
			if (reqSdbkStat == HReqSdbkStatEnum.Draft)
			{
				validate = new ValidationResult();
				// The enum is boxed for Func<object>, and GetVariableName unwraps that conversion
				// and returns "reqSdbkStat".
				validate.VariableName = GetVariableName(() => reqSdbkStat);
				validate.ValidationType = HValidationTypeEnum.Value;
				validate.Message = @"임시저장상태로는 변경이 불가능합니다.";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			return validates;
		}


		/// <summary>
		/// This overload is picked when the second argument is a string, and the other overload
		/// when it is an HInsuredTpEnum followed by a page number. Its result for a wrong-sized
		/// yadmId is tagged Length.
		/// </summary>
		public static List<ValidationResult> HSrchReqRcvYadmListValidation(string yadmId, string rcvYadmNm) //COMV_II114
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "요양기관기호 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			return validates;
		}

		/// <summary>
		/// Requires yadmId and at least one non-empty search term. Each given term must meet a
		/// minimum byte count under Encoding.Default: two bytes for sickSym, fromCode and toCode,
		/// and four for korNm and engNm. Empty terms skip their own minimum check, so any subset of
		/// terms can be supplied.
		/// </summary>
		public static List<ValidationResult> HSrchSickListValidation(string yadmId, string sickSym, string fromCode, string toCode, string korNm, string engNm) //COMV_II112
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			// The sum of the five StringLength values is zero only when every term has zero
			// length. The single combined result is attributed to fromCode alone.
			if (sickSym.StringLength() + fromCode.StringLength() + toCode.StringLength() + korNm.StringLength() + engNm.StringLength() == 0)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => fromCode);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "검색조건 누락 오류(코드 또는 명 중 하나 필수)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			// GetByteCount uses the runtime's default encoding, so the count depends on it. An
			// ASCII letter takes one byte in UTF-8 and in the common ANSI code pages, so a
			// one-letter code like "A" fails the two-byte minimum.
			if (sickSym.StringLength() != 0 && System.Text.Encoding.Default.GetByteCount(sickSym) < 2)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => sickSym);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "상병코드 자릿수 오류(2자리 이상)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			if (fromCode.StringLength() != 0 && System.Text.Encoding.Default.GetByteCount(fromCode) < 2)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => fromCode);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "상병코드 자릿수 오류(2자리 이상)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			if (toCode.StringLength() != 0 && System.Text.Encoding.Default.GetByteCount(toCode) < 2)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => toCode);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "상병코드 자릿수 오류(2자리 이상)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			// With a four-byte minimum, a name made of characters that encode to two bytes each
			// needs two of them, while an ASCII name needs four letters.
			if (korNm.StringLength() != 0 && System.Text.Encoding.Default.GetByteCount(korNm) < 4)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => korNm);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "상병명 자릿수 오류(2자리 이상)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			// Same four-byte rule for the English name. A three-letter name such as "flu" is 3
			// bytes in UTF-8 and fails.
			if (engNm.StringLength() != 0 && System.Text.Encoding.Default.GetByteCount(engNm) < 4)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => engNm);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "영문 상병명 자릿수 오류(4자리 이상)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}


			return validates;
		}
		/// <summary>
		/// The HInsuredTpEnum overload: besides the yadmId rule it rejects the two …BySdbk values
		/// and requires a non-empty curPageNo. The three checks are independent, so all can be
		/// reported together.
		/// </summary>
		public static List<ValidationResult> HSrchReqRcvYadmListValidation(string yadmId, HInsuredTpEnum insuredTp, string curPageNo) //COMV_II114
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "요양기관기호 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			// Only these two values are rejected, and every other value of insuredTp passes. The
			// result has no VariableName set.
			if (insuredTp == HInsuredTpEnum.ChoiceMedicalAidBySdbk || insuredTp == HInsuredTpEnum.HomelessClinicBySdbk)
			{
				validate = new ValidationResult();
				validate.ValidationType = HValidationTypeEnum.Value;
				validate.Message = "잘못된 보험자격 세부코드 입력(회송)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			if (string.IsNullOrEmpty(curPageNo))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => curPageNo);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "페이지 번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			return validates;
		}


		/// <summary>
		/// Only the yadmId rule, with a wrong size tagged Length.
		/// </summary>
		public static List<ValidationResult> HSrchSdbkYadmInfoListValidation(string yadmId) //COMV_II105
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "요양기관기호 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			return validates;
		}

		/// <summary>
		/// An else-if chain returns at most one result, and later checks run only when earlier ones
		/// pass. Example: id "1234" with name "a" returns only the id size error, while id
		/// "12345678" with name "a" reaches the name check. No yadmId is involved in this method.
		/// </summary>
		public static List<ValidationResult> SearchSendbackRecivingOrganizationList(string id, string name) // COMV_II113
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;

			// Both terms empty gives one result, attributed to id only.
			if (id.StringLength() + name.StringLength() == 0)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => id);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "검색조건 누락 오류(코드 또는 명, 둘 중 하나 필수)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (id.StringLength() != 0 && id.StringLength() != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => id);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "검색할 요양기관코드 자릿수 오류(8자)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}
			else if (name.StringLength() != 0 && System.Text.Encoding.Default.GetByteCount(name) < 4)
			{
				// Reached only when id's StringLength is 0 or 8. The name then needs at least four
				// bytes under Encoding.Default, so "ab" in ASCII fails with 2 bytes.
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => name);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "검색할 요양기관명 자릿수 오류(2자 이상)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			return validates;
		}

		/// <summary>
		/// Checks yadmId, the three-stage ssn rule and the date dd. DateTime is a struct and cannot
		/// be null, so DateTime.MinValue is taken as the missing date.
		/// </summary>
		public static List<ValidationResult> HCntDupByDateAndSSNValidation(string yadmId, DateTime dd, string ssn) //COMV_II117
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;

			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 코드 자릿수 오류(8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			if (string.IsNullOrEmpty(ssn))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => ssn);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "주민등록번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (ssn.Length != 13)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => ssn);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "주민등록번호 자릿수 오류(13자리)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (ssn.Length >= 6)
			{
				try
				{
					var dt = Convert.ToDateTime(string.Format("{0}-{1}-{2}", ssn.Substring(0, 2), ssn.Substring(2, 2), ssn.Substring(4, 2)));
				}
				catch
				{
					validate = new ValidationResult();
					validate.VariableName = GetVariableName(() => ssn);
					// Here the date-format failure is tagged Type, and the 13-character mismatch
					// above is tagged Length.
					validate.ValidationType = HValidationTypeEnum.Type;
					validate.Message = "주민등록번호 형태 오류(앞 6자리 yymmdd)";
					validate.MakeErrorCode();
					validates.Add(validate);
				}
			}

			// A caller that leaves dd unset passes default(DateTime), which equals MinValue and is
			// reported here.
			if (dd == DateTime.MinValue)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => dd);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "의뢰/회송서 작성일 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			return validates;
		}
		/// <summary>
		/// insuredTp defaults to NHIS. Presence and the 13-character rule apply to every type, but
		/// an unparsable first six characters is reported only for NHIS, so other types accept any
		/// 13 characters.
		/// </summary>
		public static List<ValidationResult> GetPatientReferenceBySsn(string ssn, HInsuredTpEnum insuredTp = HInsuredTpEnum.NHIS) // COMV_II121
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(ssn))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => ssn);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "주민등록번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (ssn.Length != 13)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => ssn);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "주민등록번호 자릿수 오류(13자리)";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (ssn.Length >= 6)
			{
				try
				{
					var dt = Convert.ToDateTime(string.Format("{0}-{1}-{2}", ssn.Substring(0, 2), ssn.Substring(2, 2), ssn.Substring(4, 2)));
				}
				catch
				{
					// For any non-NHIS type the parse exception is swallowed and nothing is added.
					if (insuredTp == HInsuredTpEnum.NHIS)
					{
						validate = new ValidationResult();
						validate.VariableName = GetVariableName(() => ssn);
						validate.ValidationType = HValidationTypeEnum.Type;
						validate.Message = "주민등록번호 형태 오류(앞 6자리 yymmdd)";
						validate.MakeErrorCode();
						validates.Add(validate);
					}
				}
			}

			return validates;

		}

		#region 2018-03-27 추가

		/// <summary>
		/// Checks yadmId plus two dates, each required to differ from DateTime.MinValue. The dates
		/// are tested separately, so both can be reported in one call.
		/// </summary>
		public static List<ValidationResult> HSrchYadmStcValidation(string yadmId, DateTime staDd, DateTime endDd) //COMV_III101, COMV_III103
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "요양기관 자리 수 오류(숫자 8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			if (staDd == DateTime.MinValue)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => staDd);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "조회 시작일 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			// Runs whatever happened to staDd. Example: both dates left at default give two
			// results, start first.
			if (endDd == DateTime.MinValue)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => endDd);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "조회 종료일 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			return validates;
		}

		/// <summary>
		/// The yadmId rule plus a presence-only check on reqSdbkRlyNo, with no length or format
		/// test on the relay number.
		/// </summary>
		public static List<ValidationResult> HSrchReqMngrIdValidation(string yadmId, string reqSdbkRlyNo) // COMV_III105
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "요양기관 자리 수 오류(숫자 8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}


			if (string.IsNullOrEmpty(reqSdbkRlyNo))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => reqSdbkRlyNo);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "의뢰회송중계번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			return validates;
		}

		/// <summary>
		/// Same two checks and messages as HSrchReqMngrIdValidation, each reported independently.
		/// </summary>
		public static List<ValidationResult> HSrchSdbkMngrIdValidation(string yadmId, string reqSdbkRlyNo) // COMV_III107
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "요양기관 자리 수 오류(숫자 8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			if (string.IsNullOrEmpty(reqSdbkRlyNo))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => reqSdbkRlyNo);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "의뢰회송중계번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			return validates;
		}

		/// <summary>
		/// The yadmId rule plus presence-only checks on fileNo and dwnFullPth. The three checks are
		/// independent, so up to three results can come back.
		/// </summary>
		public static List<ValidationResult> HDwnApndFileByIdValidation(string yadmId, string fileNo, string dwnFullPth) // COMV_III109
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "요양기관 자리 수 오류(숫자 8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}


			if (string.IsNullOrEmpty(fileNo))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => fileNo);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "첨부파일 번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}


			// Only emptiness is tested, and the text of dwnFullPth is not examined.
			if (string.IsNullOrEmpty(dwnFullPth))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => dwnFullPth);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "다운로드 경로 및 파일 명 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			return validates;
		}

		/// <summary>
		/// Same rule set as HSrchYadmStcValidation: yadmId plus two dates that must not equal
		/// DateTime.MinValue.
		/// </summary>
		public static List<ValidationResult> HSrchRankYadmValidation(string yadmId, DateTime staDd, DateTime endDd) //COMV_IV101, COMV_IV111
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "요양기관 자리 수 오류(숫자 8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			if (staDd == DateTime.MinValue)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => staDd);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "조회 시작일 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			if (endDd == DateTime.MinValue)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => endDd);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "조회 종료일 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			return validates;
		}

		/// <summary>
		/// Again yadmId plus two required dates, each compared only with DateTime.MinValue.
		/// </summary>
		public static List<ValidationResult> HSrchPeriodStcByMonth(string yadmId, DateTime staDd, DateTime endDd) //COMV_IV121, COMV_IV123
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "요양기관 자리 수 오류(숫자 8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			if (staDd == DateTime.MinValue)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => staDd);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "조회 시작일 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			if (endDd == DateTime.MinValue)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => endDd);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "조회 종료일 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}

			return validates;
		}

		/// <summary>
		/// yadmId plus a single required date. Its missing-date message is the start-date text used
		/// by the two-date methods.
		/// </summary>
		public static List<ValidationResult> HSrchPeriodStcByDay(string yadmId, DateTime srchDt) //COMV_IV131
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "요양기관 자리 수 오류(숫자 8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}

			if (srchDt == DateTime.MinValue)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => srchDt);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "조회 시작일 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}



			return validates;
		}
	

		/// <summary>
		/// The yadmId rule plus a presence-only check on reqSdbkRlyNo, the same pair as
		/// HSrchReqMngrIdValidation.
		/// </summary>
		public static List<ValidationResult> HSrchRpyMngrIdValidation(string yadmId, string reqSdbkRlyNo) // COMV_V101
		{
			List<ValidationResult> validates = new List<ValidationResult>();
			ValidationResult validate;
			if (string.IsNullOrEmpty(yadmId))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "요양기관 기호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			else if (yadmId.Length != 8)
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => yadmId);
				validate.ValidationType = HValidationTypeEnum.Length;
				validate.Message = "요양기관 자리 수 오류(숫자 8자리)";
				validate.MakeErrorCode();
				validates.Add(validate);

			}


			if (string.IsNullOrEmpty(reqSdbkRlyNo))
			{
				validate = new ValidationResult();
				validate.VariableName = GetVariableName(() => reqSdbkRlyNo);
				validate.ValidationType = HValidationTypeEnum.Null;
				validate.Message = "의뢰회송중계번호 누락";
				validate.MakeErrorCode();
				validates.Add(validate);
			}
			return validates;
		}

		#endregion

		/// <summary>
		/// Validation 메시지 반환
		/// </summary>
		/// <param name="validates"></param>
		/// <returns></returns>
		public static string GetMessage(ValidationResult[] validates)
		{
			// Joins the results into one text, one "(code) message" line per result in array
			// order. Returns "" when the array is null or empty. A List returned by the validators
			// must be turned into an array with ToArray first.
			string outStr = string.Empty;
			if (validates != null && validates.Length > 0)
			{
				foreach (var v in validates)
				{
					// outStr is empty only before the first entry, because every formatted line
					// contains at least "() ". This test therefore singles out the first result,
					// which gets no leading line break.
					if (string.IsNullOrEmpty(outStr))
					{
						outStr = string.Format("({0}) {1}", v.ErrorCode, v.Message);
					}
					else
					{
						// Lines are separated by CRLF with no trailing newline. Example: two
						// results with codes X and Y give "(X) first\r\n(Y) second".
						outStr = string.Format("{0}\r\n({1}) {2}", outStr, v.ErrorCode, v.Message);
					}
				}
			}

			return outStr;
		}
	}
}
