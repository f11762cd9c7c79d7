/*
 * Models one ReqSdbk record as it is read from JSON and exposes it again in typed form. Raw wire
 * codes arrive through string properties that carry JsonProperty; each of those setters stores the
 * code and then calls an Add method that derives a typed companion (an enum, a bool or a DateTime)
 * marked DataMember. As a result, data contract serialization publishes the derived value instead
 * of the code. The companions can also be set on their own, and whichever is written last wins,
 * because setting the code again overwrites the derived value. The remaining plain properties hold
 * identifiers, names, up to three receiving institutions and paging counters.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Elmetro.Di.Api.Enum;
using Elmetro.Di.Api.Model;

namespace Elmetro.Di.Api.Model.Referral {
	[Guid("7BB5EEDF-36F2-4293-B394-E7C467EC1D7A")]
	[DataContract]
	public class HReqSdbkSnd {
		private string reqSdbkRlyNo;
		[DataMember]
		[JsonProperty(PropertyName = "reqSdbkRlyNo")]
		public string ReqSdbkRlyNo {
			get { return reqSdbkRlyNo; }
			set { reqSdbkRlyNo = value; }
		}

		private string reqSdbkNo;
		[DataMember]
		[JsonProperty(PropertyName = "reqSdbkNo")]
		public string ReqSdbkNo {
			get { return reqSdbkNo; }
			set { reqSdbkNo = value; }
		}

		private string resrId;
		[DataMember]
		[JsonProperty(PropertyName = "resrId")]
		public string ResrId {
			get { return resrId; }
			set { resrId = value; }
		}

		private string resrVerNo;
		[DataMember]
		[JsonProperty(PropertyName = "resrVerNo")]
		public string ResrVerNo {
			get { return resrVerNo; }
			set { resrVerNo = value; }
		}

		/// <summary>
		/// Setting this code also updates ReqSdbkTp through AddReqSdbkTp; an unrecognized code
		/// leaves the previous ReqSdbkTp in place.
		/// </summary>
		private string reqSdbkTpCd;
		[JsonProperty(PropertyName = "clbtDiagTpCd")]
		public string ReqSdbkTpCd {
			get { return reqSdbkTpCd; }
			set {
				reqSdbkTpCd = value;
				AddReqSdbkTp(value);
			}
		}

		private HReqSdbkTpEnum reqSdbkTp;
		[DataMember]
		public HReqSdbkTpEnum ReqSdbkTp {
			get { return reqSdbkTp; }
			set { reqSdbkTp = value; }
		}

		/// <summary>
		/// Uses the same JSON key, reqSdbkStatCd, as HParamReqSdbk.ReqSdbkStat, whose validator
		/// accepts 1 to 4 and 9. Here the setter maps the code through AddReqSdbkStat, where any
		/// other value becomes All.
		/// </summary>
		private string reqSdbkStatCd;
		[JsonProperty(PropertyName = "reqSdbkStatCd")]
		public string ReqSdbkStatCd {
			get { return reqSdbkStatCd; }
			set {
				reqSdbkStatCd = value;
				AddReqSdbkStat(value);
			}
		}

		private HReqSdbkStatEnum reqSdbkStat;
		[DataMember]
		public HReqSdbkStatEnum ReqSdbkStat {
			get { return reqSdbkStat; }
			set { reqSdbkStat = value; }
		}

		/// <summary>
		/// RegDt and ChgDt are typed DateTime directly, so Json.NET must parse the incoming text
		/// itself, and text it cannot parse fails deserialization of the record.
		/// </summary>
		private DateTime regDt;
		[DataMember]
		[JsonProperty(PropertyName = "regDt")]
		public DateTime RegDt {
			get { return regDt; }
			set { regDt = value; }
		}

		private DateTime chgDt;
		[DataMember]
		[JsonProperty(PropertyName = "chgDt")]
		public DateTime ChgDt {
			get { return chgDt; }
			set { chgDt = value; }
		}

		/// <summary>
		/// Setting SmitTpCd refreshes SmitTp. Unlike the other raw codes, it also carries
		/// DataMember, so both the code and the derived enum are published.
		/// </summary>
		private string smitTpCd;
		[DataMember]
		[JsonProperty(PropertyName = "smitTpCd")]
		public string SmitTpCd {
			get { return smitTpCd; }
			set {
				smitTpCd = value;
				AddSmitTp(value);
			}
		}

		private string fomVer;
		[DataMember]
		[JsonProperty(PropertyName = "fomVer")]
		public string FomVer {
			get { return fomVer; }
			set { fomVer = value; }
		}

		private HSmitTpEnum smitTp;
		[DataMember]
		public HSmitTpEnum SmitTp {
			get { return smitTp; }
			set { smitTp = value; }
		}

		private string patNm;
		[DataMember]
		[JsonProperty(PropertyName = "patNm")]
		public string PatNm {
			get { return patNm; }
			set { patNm = value; }
		}

		/// <summary>
		/// The patSex value lands here and is turned into PatGender by AddGender.
		/// </summary>
		private string patGenderCd;
		[JsonProperty(PropertyName = "patSex")]
		public string PatGenderCd {
			get { return patGenderCd; }
			set {
				patGenderCd = value;
				AddGender(value);
			}
		}

		private HGenderEnum patGender;
		[DataMember]
		public HGenderEnum PatGender {
			get { return patGender; }
			set { patGender = value; }
		}

		/// <summary>
		/// A malformed birth string makes this setter throw (see AddBirthDate), which aborts
		/// deserialization of the whole record.
		/// </summary>
		private string patBthSt;
		[JsonProperty(PropertyName = "patBth")]
		public string PatBthSt {
			get { return patBthSt; }
			set {
				patBthSt = value;
				AddBirthDate(value);
			}
		}

		private DateTime patBth;
		[DataMember]
		public DateTime PatBth {
			get { return patBth; }
			set { patBth = value; }
		}

		private string patTelNo;
		[DataMember]
		[JsonProperty(PropertyName = "patTelno")]
		public string PatTelNo {
			get { return patTelNo; }
			set { patTelNo = value; }
		}

		/// <summary>
		/// Shares the sndYkiho key with HParamReqSdbk.YadmId, so the sending institution code has
		/// the same wire name in a request and in a record.
		/// </summary>
		private string sndYadmId;
		[DataMember]
		[JsonProperty(PropertyName = "sndYkiho")]
		public string SndYadmId {
			get { return sndYadmId; }
			set { sndYadmId = value; }
		}

		private string sndYadmNm;
		[DataMember]
		[JsonProperty(PropertyName = "sndYadmNm")]
		public string SndYadmNm {
			get { return sndYadmNm; }
			set { sndYadmNm = value; }
		}

		/// <summary>
		/// Up to three receiving institutions are held as separate name/id pairs numbered 1 to 3,
		/// matching recpYadmNm1..3 and recpYkiho1..3; no collection is built from them.
		/// </summary>
		private string rcvYadmNm1;
		[DataMember]
		[JsonProperty(PropertyName = "recpYadmNm1")]
		public string RcvYadmNm1 {
			get { return rcvYadmNm1; }
			set { rcvYadmNm1 = value; }
		}

		private string rcvYadmId1;
		[DataMember]
		[JsonProperty(PropertyName = "recpYkiho1")]
		public string RcvYadmId1 {
			get { return rcvYadmId1; }
			set { rcvYadmId1 = value; }
		}

		private string rcvYadmNm2;
		[DataMember]
		[JsonProperty(PropertyName = "recpYadmNm2")]
		public string RcvYadmNm2 {
			get { return rcvYadmNm2; }
			set { rcvYadmNm2 = value; }
		}

		private string rcvYadmId2;
		[DataMember]
		[JsonProperty(PropertyName = "recpYkiho2")]

		public string RcvYadmId2 {
			get { return rcvYadmId2; }
			set { rcvYadmId2 = value; }
		}

		private string rcvYadmNm3;
		[DataMember]
		[JsonProperty(PropertyName = "recpYadmNm3")]
		public string RcvYadmNm3 {
			get { return rcvYadmNm3; }
			set { rcvYadmNm3 = value; }
		}

		private string rcvYadmId3;
		[DataMember]
		[JsonProperty(PropertyName = "recpYkiho3")]
		public string RcvYadmId3 {
			get { return rcvYadmId3; }
			set { rcvYadmId3 = value; }
		}

		private string lcsNo;
		[DataMember]
		[JsonProperty(PropertyName = "drLcsNo")]
		public string LcsNo {
			get { return lcsNo; }
			set { lcsNo = value; }
		}

		private string drNm;
		[DataMember]
		[JsonProperty(PropertyName = "chrgDrNm")]
		public string DrNm {
			get { return drNm; }
			set { drNm = value; }
		}

		private string rmk;
		[DataMember]
		[JsonProperty(PropertyName = "rsTxt")]
		public string Rmk {
			get { return rmk; }
			set { rmk = value; }
		}

		private string rpy;
		[DataMember]
		[JsonProperty(PropertyName = "rpyTxt")]
		public string Rpy {
			get { return rpy; }
			set { rpy = value; }
		}

		/// <summary>
		/// The department fields map only to the keys of the first receiving slot (suffix 1).
		/// </summary>
		private string deptCd;
		[DataMember]
		[JsonProperty(PropertyName = "recpDgsbjtCd1")]
		public string DeptCd {
			get { return deptCd; }
			set { deptCd = value; }
		}

		private string deptNm;
		[DataMember]
		[JsonProperty(PropertyName = "recpDgsbjtNm1")]
		public string DeptNm {
			get { return deptNm; }
			set { deptNm = value; }
		}

		private string deptDtlCd;
		[DataMember]
		[JsonProperty(PropertyName = "recpIfldDtlSpcSbjtCd1")]
		public string DeptDtlCd {
			get { return deptDtlCd; }
			set { deptDtlCd = value; }
		}

		private string deptDtlNm;
		[DataMember]
		[JsonProperty(PropertyName = "recpIfldDtlSpcSbjtCdNm1")]
		public string DeptDtlNm {
			get { return deptDtlNm; }
			set { deptDtlNm = value; }
		}

		private string vstTpCd;
		[JsonProperty(PropertyName = "ipatOpatTpCd")]
		public string VstTpCd {
			get { return vstTpCd; }
			set {
				vstTpCd = value;
				AddVstTp(value);
			}
		}

		private HVstTpEnum vstTp;
		[DataMember]
		public HVstTpEnum VstTp {
			get { return vstTp; }
			set { vstTp = value; }
		}

		/// <summary>
		/// RowNumber, TotalCount and the page fields are kept as the strings received; nothing here
		/// parses them.
		/// </summary>
		private string rowNumber;
		[DataMember]
		[JsonProperty(PropertyName = "rnum")]
		public string RowNumber {
			get { return rowNumber; }
			set { rowNumber = value; }
		}

		private string totalCount;
		[DataMember]
		[JsonProperty(PropertyName = "totCnt")]
		public string TotalCount {
			get { return totalCount; }
			set { totalCount = value; }
		}

		private string currentPageNumber;
		[DataMember]
		[JsonProperty(PropertyName = "currentPage")]
		public string CurrentPageNumber {
			get { return currentPageNumber; }
			set { currentPageNumber = value; }
		}

		private string sndDeptCd;
		[DataMember]
		[JsonProperty(PropertyName = "sndDeptCd")]
		public string SndDeptCd {
			get { return sndDeptCd; }
			set { sndDeptCd = value; }
		}

		private string sndDeptNm;
		[DataMember]
		[JsonProperty(PropertyName = "sndDeptNm")]
		public string SndDeptNm {
			get { return sndDeptNm; }
			set { sndDeptNm = value; }
		}

		private string recordCountNumberPerPage;
		[DataMember]
		[JsonProperty(PropertyName = "recordCountPerPage")]
		public string RecordCountNumberPerPage {
			get { return recordCountNumberPerPage; }
			set { recordCountNumberPerPage = value; }
		}

		/// <summary>
		/// Only the exact uppercase "Y" gives true; null, empty, "N", "y" or any other text gives
		/// false.
		/// </summary>
		private string smePlcYn;
		[JsonProperty(PropertyName = "smePlcYn")]
		public string SmePlcYn {
			get { return smePlcYn; }
			set {
				smePlcYn = value;
				if (string.IsNullOrEmpty(smePlcYn)) {
					SmePlc = false;
				} else if (smePlcYn == "Y") {
					SmePlc = true;
				} else {
					SmePlc = false;
				}
			}
		}

		private bool smePlc;
		[DataMember]
		public bool SmePlc {
			get { return smePlc; }
			set { smePlc = value; }
		}

		/// <summary>
		/// Applies the same Y-only rule as SmePlcYn and feeds ApndFile.
		/// </summary>
		private string apndFileYn;
		[JsonProperty(PropertyName = "apndFileYn")]
		public string ApndFileYn {
			get { return apndFileYn; }
			set {
				apndFileYn = value;
				if (string.IsNullOrEmpty(apndFileYn)) {
					ApndFile = false;
				} else if (apndFileYn == "Y") {
					ApndFile = true;
				} else {
					ApndFile = false;
				}
			}
		}
		private bool apndFile;
		[DataMember]
		public bool ApndFile {
			get { return apndFile; }
			set { apndFile = value; }
		}

		/// <summary>
		/// Applies the same Y-only rule and feeds ApndEform.
		/// </summary>
		private string apndEformYn;
		[JsonProperty(PropertyName = "apndEformYn")]
		public string ApndEformYn {
			get { return apndEformYn; }
			set {
				apndEformYn = value;
				if (string.IsNullOrEmpty(apndEformYn)) {
					ApndEform = false;
				} else if (apndEformYn == "Y") {
					ApndEform = true;
				} else {
					ApndEform = false;
				}
			}
		}

		private bool apndEform;
		[DataMember]
		public bool ApndEform {
			get { return apndEform; }
			set { apndEform = value; }
		}

		/// <summary>
		/// String.Equals here is ordinal and case-sensitive, so "M" gives Male, "F" gives Female,
		/// and "m", "X", null or empty all give Unknown.
		/// </summary>
		public void AddGender(string genderCode) {
			if (string.IsNullOrEmpty(genderCode)) {
				PatGender = HGenderEnum.Unknown;
			} else if (genderCode.Equals("M")) {
				PatGender = HGenderEnum.Male;
			} else if (genderCode.Equals("F")) {
				PatGender = HGenderEnum.Female;
			} else {
				PatGender = HGenderEnum.Unknown;
			}
		}

		/// <summary>
		/// Expects at least eight characters in yyyyMMdd order; "19800315" is rebuilt as
		/// "1980-03-15" and parsed by Convert.ToDateTime. Fewer than eight characters make
		/// Substring throw ArgumentOutOfRangeException, an impossible date such as "19801345"
		/// throws FormatException, and characters after the eighth are ignored. Null or empty input
		/// leaves PatBth unchanged, so it stays DateTime.MinValue unless it was set earlier.
		/// </summary>
		public void AddBirthDate(string st) {
			if (!string.IsNullOrEmpty(st)) {
				st = string.Format("{0}-{1}-{2}", st.Substring(0, 4), st.Substring(4, 2), st.Substring(6, 2));
				PatBth = Convert.ToDateTime(st);
			}
		}

		/// <summary>
		/// Null or empty maps to All, "01" to Request and "02" to Sendback. Any other code matches
		/// no branch and leaves ReqSdbkTp at its previous value, which is the enum default if it
		/// was never set.
		/// </summary>
		public void AddReqSdbkTp(string reqSdbkTpCd) {
			if (string.IsNullOrEmpty(reqSdbkTpCd)) {
				ReqSdbkTp = HReqSdbkTpEnum.All;
			} else if (reqSdbkTpCd.Equals("01")) {
				ReqSdbkTp = HReqSdbkTpEnum.Request;
			} else if (reqSdbkTpCd.Equals("02")) {
				ReqSdbkTp = HReqSdbkTpEnum.Sendback;
			}
		}

		/// <summary>
		/// The six listed letters map to the enum members of the same name. Matching is
		/// case-sensitive, so "w" and any unlisted letter fall through to None, the same result as
		/// an empty code.
		/// </summary>
		public void AddSmitTp(string smitTpCd) {
			if (string.IsNullOrEmpty(smitTpCd)) {
				SmitTp = HSmitTpEnum.None;
			} else if (smitTpCd.Equals("W")) {
				SmitTp = HSmitTpEnum.W;
			} else if (smitTpCd.Equals("D")) {
				SmitTp = HSmitTpEnum.D;
			} else if (smitTpCd.Equals("E")) {
				SmitTp = HSmitTpEnum.E;
			} else if (smitTpCd.Equals("H")) {
				SmitTp = HSmitTpEnum.H;
			} else if (smitTpCd.Equals("A")) {
				SmitTp = HSmitTpEnum.A;
			} else if (smitTpCd.Equals("I")) {
				SmitTp = HSmitTpEnum.I;
			} else {
				SmitTp = HSmitTpEnum.None;
			}
		}

		/// <summary>
		/// Codes "1" to "4" map to Active, Completed, Suspended and Cancelled, and "9" maps to
		/// Draft. "5" and every unrecognized code become All, while only null or empty gives None.
		/// Matching uses exact strings, so "01" or " 1" is unrecognized and becomes All.
		/// </summary>
		public void AddReqSdbkStat(string reqSdbkStatCd) {
			if (string.IsNullOrEmpty(reqSdbkStatCd)) {
				ReqSdbkStat = HReqSdbkStatEnum.None;
			} else if (reqSdbkStatCd.Equals("1")) {
				ReqSdbkStat = HReqSdbkStatEnum.Active;
			} else if (reqSdbkStatCd.Equals("2")) {
				ReqSdbkStat = HReqSdbkStatEnum.Completed;
			} else if (reqSdbkStatCd.Equals("3")) {
				ReqSdbkStat = HReqSdbkStatEnum.Suspended;
			} else if (reqSdbkStatCd.Equals("4")) {
				ReqSdbkStat = HReqSdbkStatEnum.Cancelled;
			} else if (reqSdbkStatCd.Equals("5")) {
				ReqSdbkStat = HReqSdbkStatEnum.All;
			} else if (reqSdbkStatCd.Equals("9")) {
				ReqSdbkStat = HReqSdbkStatEnum.Draft;
			} else {
				ReqSdbkStat = HReqSdbkStatEnum.All;
			}
		}

		/// <summary>
		/// This private method is reached through the VstTpCd setter: "1" gives Inpatient, "2"
		/// gives Outpatient, and anything else, including empty, gives None.
		/// </summary>
		private void AddVstTp(string vstTpCd) {
			if (string.IsNullOrEmpty(vstTpCd)) {
				VstTp = HVstTpEnum.None;
			} else if (vstTpCd.Equals("1")) {
				VstTp = HVstTpEnum.Inpatient;
			} else if (vstTpCd.Equals("2")) {
				VstTp = HVstTpEnum.Outpatient;
			} else {
				VstTp = HVstTpEnum.None;
			}
		}
	}
}
