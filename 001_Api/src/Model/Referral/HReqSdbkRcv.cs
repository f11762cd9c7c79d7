/*
 * Holds one referral or sendback record read from JSON, with Newtonsoft property names that map
 * the wire's short field names onto readable properties. Several incoming code strings have
 * setters that pass the raw value to a matching Add method, which decodes it into a companion
 * enum, bool or DateTime property. DataContract serialization writes those decoded companions, and
 * the raw code properties that lack DataMember stay out of it. Setting a decoded property directly
 * does not update its code string, and setting the code string afterwards overwrites whatever was
 * decoded before. Paging values such as row number and total count are kept as plain strings.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Elmetro.Di.Api.Enum;
using Newtonsoft.Json;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// The fixed Guid gives the class a stable identity for COM interop, and DataContract makes
    /// serialization opt-in, so only members marked DataMember are written by DataContract
    /// serializers.
    /// </summary>
    [Guid("96B861ED-3EC4-4939-8D00-B74833F0ADF6"), DataContract]
    public class HReqSdbkRcv
    {
        /// <summary>
        /// Backing fields come in pairs, with a raw code string such as reqSdbkTpCd and its decoded
        /// form such as reqSdbkTp; only the property setters keep each pair in step.
        /// </summary>
        string reqSdbkRlyNo;
        string reqSdbkNo;
        string resrId;
        string resrVerNo;
        string reqSdbkTpCd;
        HReqSdbkTpEnum reqSdbkTp;
        string reqSdbkStatCd;
        HReqSdbkStatEnum reqSdbkStat;
        DateTime regDt;
        DateTime chgDt;
        string smitTpCd;
        string fomVer;
        HSmitTpEnum smitTp;
        string patNm;
        string patGenderCd;
        HGenderEnum patGender;
        string patBthSt;
        DateTime patBth;
        string patTelNo;
        string sndYadmNm;
        string sndYadmId;
        string rcvYadmNm;
        string rcvYadmId;
        string drNm;
        string rmk;
        string rpy;
        string deptCd;
        string deptNm;
        string deptDtlCd;
        string deptDtlNm;
        string vstTpCd;
        HVstTpEnum vstTp;
        string rowNumber;
        string totalCount;
        string currentPageNumber;
        string recordCountNumberPerPage;
        string lcsNo;
        string rpyReqYn;
        HRpyReqEnum rpyReq;
        string emgyReqYn;
        bool emgyReq;
        string apndFileYn;
        bool apndFile;
        string apndEformYn;
        bool apndEform;
        string rcvChrgpNm;

        [DataMember, JsonProperty(PropertyName = "reqSdbkRlyNo")]
        public string ReqSdbkRlyNo { get => reqSdbkRlyNo; set => reqSdbkRlyNo = value; }

        [DataMember, JsonProperty(PropertyName = "reqSdbkNo")]
        public string ReqSdbkNo { get => reqSdbkNo; set => reqSdbkNo = value; }

        [DataMember, JsonProperty(PropertyName = "resrId")]
        public string ResrId { get => resrId; set => resrId = value; }

        [DataMember, JsonProperty(PropertyName = "resrVerNo")]
        public string ResrVerNo { get => resrVerNo; set => resrVerNo = value; }

        /// <summary>
        /// The JSON key clbtDiagTpCd differs from the property name. Assigning this property during
        /// deserialization also decodes the type through AddReqSdbkTp.
        /// </summary>
        [JsonProperty(PropertyName = "clbtDiagTpCd")]
        public string ReqSdbkTpCd
        {
            get => reqSdbkTpCd;
            set
            {
                reqSdbkTpCd = value;
                AddReqSdbkTp(value);
            }
        }

        [DataMember]
        public HReqSdbkTpEnum ReqSdbkTp { get => reqSdbkTp; set => reqSdbkTp = value; }

        /// <summary>
        /// Each assignment also sets ReqSdbkStat through AddReqSdbkStat, so the status code and its
        /// enum match after JSON is read.
        /// </summary>
        [JsonProperty(PropertyName = "reqSdbkStatCd")]
        public string ReqSdbkStatCd
        {
            get => reqSdbkStatCd;
            set
            {
                reqSdbkStatCd = value;
                AddReqSdbkStat(value);
            }
        }

        [DataMember]
        public HReqSdbkStatEnum ReqSdbkStat { get => reqSdbkStat; set => reqSdbkStat = value; }

        [DataMember, JsonProperty(PropertyName = "regDt")]
        public DateTime RegDt { get => regDt; set => regDt = value; }

        [DataMember, JsonProperty(PropertyName = "chgDt")]
        public DateTime ChgDt { get => chgDt; set => chgDt = value; }

        /// <summary>
        /// This code string carries DataMember as well, so it is serialized next to the decoded
        /// SmitTp; the setter refreshes SmitTp through AddSmitTp.
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "smitTpCd")]
        public string SmitTpCd
        {
            get => smitTpCd;
            set
            {
                smitTpCd = value;
                AddSmitTp(value);
            }
        }

        [DataMember, JsonProperty(PropertyName = "fomVer")]
        public string FomVer { get => fomVer; set => fomVer = value; }

        [DataMember]
        public HSmitTpEnum SmitTp { get => smitTp; set => smitTp = value; }

        [DataMember, JsonProperty(PropertyName = "patNm")]
        public string PatNm { get => patNm; set => patNm = value; }

        /// <summary>
        /// The wire key is patSex. AddGender turns the letter into PatGender, and any value other
        /// than an exact "M" or "F" becomes Unknown.
        /// </summary>
        [JsonProperty(PropertyName = "patSex")]
        public string PatGenderCd
        {
            get => patGenderCd;
            set
            {
                patGenderCd = value;
                AddGender(value);
            }
        }

        [DataMember]
        public HGenderEnum PatGender { get => patGender; set => patGender = value; }

        /// <summary>
        /// Birth date comes in as a compact string; the setter parses it into PatBth, and a
        /// malformed value throws from inside the setter, which fails the whole deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "patBth")]
        public string PatBthSt
        {
            get => patBthSt;
            set
            {
                patBthSt = value;
                AddBirthDate(value);
            }
        }

        [DataMember]
        public DateTime PatBth { get => patBth; set => patBth = value; }

        [DataMember, JsonProperty(PropertyName = "patTelno")]
        public string PatTelNo { get => patTelNo; set => patTelNo = value; }

        [DataMember, JsonProperty(PropertyName = "sndYkiho")]
        public string SndYadmId { get => sndYadmId; set => sndYadmId = value; }

        [DataMember, JsonProperty(PropertyName = "sndYadmNm")]
        public string SndYadmNm { get => sndYadmNm; set => sndYadmNm = value; }

        [DataMember, JsonProperty(PropertyName = "recpYkiho")]
        public string RcvYadmId { get => rcvYadmId; set => rcvYadmId = value; }

        [DataMember, JsonProperty(PropertyName = "recpYadmNm")]
        public string RcvYadmNm { get => rcvYadmNm; set => rcvYadmNm = value; }

        [DataMember, JsonProperty(PropertyName = "drLcsNo")]
        public string LcsNo { get => lcsNo; set => lcsNo = value; }

        [DataMember, JsonProperty(PropertyName = "chrgDrNm")]
        public string DrNm { get => drNm; set => drNm = value; }

        [DataMember, JsonProperty(PropertyName = "rsTxt")]
        public string Rmk { get => rmk; set => rmk = value; }

        [DataMember, JsonProperty(PropertyName = "rpyTxt")]
        public string Rpy { get => rpy; set => rpy = value; }

        [DataMember, JsonProperty(PropertyName = "recpDgsbjtCd")]
        public string DeptCd { get => deptCd; set => deptCd = value; }

        [DataMember, JsonProperty(PropertyName = "recpDgsbjtNm")]
        public string DeptNm { get => deptNm; set => deptNm = value; }

        [DataMember, JsonProperty(PropertyName = "recpIfldDtlSpcSbjtCd")]
        public string DeptDtlCd { get => deptDtlCd; set => deptDtlCd = value; }

        [DataMember, JsonProperty(PropertyName = "recpIfldDtlSpcSbjtCdNm")]
        public string DeptDtlNm { get => deptDtlNm; set => deptDtlNm = value; }

        /// <summary>
        /// The wire key ipatOpatTpCd is decoded into VstTp by AddVstTp.
        /// </summary>
        [JsonProperty(PropertyName = "ipatOpatTpCd")]
        public string VstTpCd
        {
            get => vstTpCd;
            set
            {
                vstTpCd = value;
                AddVstTp(value);
            }
        }

        [DataMember]
        public HVstTpEnum VstTp { get => vstTp; set => vstTp = value; }

        [JsonProperty(PropertyName = "rpyReqYn")]
        public string RpyReqYn
        {
            get => rpyReqYn;
            set
            {
                rpyReqYn = value;
                AddRpyReq(value);
            }
        }

        [DataMember]
        public HRpyReqEnum RpyReq { get => rpyReq; set => rpyReq = value; }

        /// <summary>
        /// The setter hands the newly stored field to AddEmgyReqYnType, which has the same effect
        /// as passing value.
        /// </summary>
        [JsonProperty(PropertyName = "emgyReqYn")]
        public string EmgyReqYn
        {
            get => emgyReqYn;
            set
            {
                emgyReqYn = value;
                AddEmgyReqYnType(emgyReqYn);
            }
        }

        [DataMember]
        public bool EmgyReq { get => emgyReq; set => emgyReq = value; }

        [JsonProperty(PropertyName = "apndFileYn")]
        public string ApndFileYn
        {
            get => apndFileYn;
            set
            {
                apndFileYn = value;
                AddApndFileYnType(apndFileYn);
            }
        }

        [DataMember]
        public bool ApndFile { get => apndFile; set => apndFile = value; }

        [JsonProperty(PropertyName = "apndEformYn")]
        public string ApndEformYn
        {
            get => apndEformYn;
            set
            {
                apndEformYn = value;
                AddApndEformYnType(apndEformYn);
            }
        }

        [DataMember]
        public bool ApndEform { get => apndEform; set => apndEform = value; }
        /// <summary>
        /// The remaining properties are plain pass-throughs with no decoding; the paging fields
        /// stay strings, so callers must parse them before doing arithmetic.
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "rcvChrgpNm")]
        public string RcvChrgpNm { get => rcvChrgpNm; set => rcvChrgpNm = value; }
        [DataMember, JsonProperty(PropertyName = "rnum")]
        public string RowNumber { get => rowNumber; set => rowNumber = value; }
        [DataMember, JsonProperty(PropertyName = "totCnt")]
        public string TotalCount { get => totalCount; set => totalCount = value; }
        [DataMember, JsonProperty(PropertyName = "currentPage")]
        public string CurrentPageNumber { get => currentPageNumber; set => currentPageNumber = value; }
        [DataMember, JsonProperty(PropertyName = "recordCountPerPage")]
        public string RecordCountNumberPerPage { get => recordCountNumberPerPage; set => recordCountNumberPerPage = value; }

        /// <summary>
        /// Maps "01" to Request and "02" to Sendback, and null or empty to All. Any other non-empty
        /// code returns without assigning, so ReqSdbkTp keeps its earlier value, the default enum
        /// value on a fresh object.
        /// </summary>
        public void AddReqSdbkTp(string reqSdbkTpCd)
        {
            if (string.IsNullOrEmpty(reqSdbkTpCd))
            {
                ReqSdbkTp = HReqSdbkTpEnum.All;
                return;
            }

            // string.Equals is ordinal and case-sensitive, and the same holds for every comparison
            // below, so " 01" or "1" do not match.
            if (reqSdbkTpCd.Equals("01"))
            {
                ReqSdbkTp = HReqSdbkTpEnum.Request;
                return;
            }

            if (reqSdbkTpCd.Equals("02"))
            {
                ReqSdbkTp = HReqSdbkTpEnum.Sendback;
                return;
            }
        }

        /// <summary>
        /// Decodes the gender letter; null, empty and every unmatched value all end in Unknown, so
        /// the result never keeps a stale value.
        /// </summary>
        public void AddGender(string genderCode)
        {
            if (string.IsNullOrEmpty(genderCode))
            {
                PatGender = HGenderEnum.Unknown;
                return;
            }
            // Case matters: "m" falls through to Unknown.
            if (genderCode.Equals("M"))
            {
                PatGender = HGenderEnum.Male;
                return;
            }
            if (genderCode.Equals("F"))
            {
                PatGender = HGenderEnum.Female;
                return;
            }
            PatGender = HGenderEnum.Unknown;
        }
        /// <summary>
        /// "1" means Yes and "2" means No; empty and unrecognized codes both give None, so None
        /// cannot tell a missing flag from an unexpected one.
        /// </summary>
        public void AddRpyReq(string rpyReqCode)
        {
            if (string.IsNullOrEmpty(rpyReqCode))
            {
                RpyReq = HRpyReqEnum.None;
                return;
            }
            if (rpyReqCode.Equals("1"))
            {
                RpyReq = HRpyReqEnum.Yes;
                return;
            }
            if (rpyReqCode.Equals("2"))
            {
                RpyReq = HRpyReqEnum.No;
                return;
            }

            RpyReq = HRpyReqEnum.None;
        }
        /// <summary>
        /// Y/N flag decoding: only an exact "Y" yields true, and "N", "y", empty and anything else
        /// yield false. The two attachment methods below follow the same rule.
        /// </summary>
        public void AddEmgyReqYnType(string ynCode)
        {
            if (string.IsNullOrEmpty(ynCode))
            {
                EmgyReq = false;
                return;
            }
            if (ynCode.Equals("Y"))
            {
                EmgyReq = true;
                return;
            }
            if (ynCode.Equals("N"))
            {
                EmgyReq = false;
                return;
            }

            EmgyReq = false;
        }
        /// <summary>
        /// Sets ApndFile from the apndFileYn flag, true only for "Y".
        /// </summary>
        public void AddApndFileYnType(string ynCode)
        {
            if (string.IsNullOrEmpty(ynCode))
            {
                ApndFile = false;
                return;
            }
            if (ynCode.Equals("Y"))
            {
                ApndFile = true;
                return;
            }
            if (ynCode.Equals("N"))
            {
                ApndFile = false;
                return;
            }

            ApndFile = false;
        }
        /// <summary>
        /// Sets ApndEform from the apndEformYn flag, true only for "Y".
        /// </summary>
        public void AddApndEformYnType(string ynCode)
        {
            if (string.IsNullOrEmpty(ynCode))
            {
                ApndEform = false;
                return;
            }
            if (ynCode.Equals("Y"))
            {
                ApndEform = true;
                return;
            }
            if (ynCode.Equals("N"))
            {
                ApndEform = false;
                return;
            }

            ApndEform = false;
        }
        /// <summary>
        /// Expects at least eight characters in year, month, day order. Null or empty leaves PatBth
        /// unchanged, at DateTime.MinValue on a new object.
        /// </summary>
        public void AddBirthDate(string st)
        {
            if (!string.IsNullOrEmpty(st))
            {
                // Inserts dashes so the result parses as an ISO-style date, for example "19850321"
                // becomes "1985-03-21". A string shorter than eight characters makes Substring
                // throw ArgumentOutOfRangeException, and characters past the eighth are ignored.
                st = string.Format("{0}-{1}-{2}", st.Substring(0, 4), st.Substring(4, 2), st.Substring(6, 2));
                // Convert.ToDateTime parses with the current culture and throws FormatException
                // for impossible dates such as "20230230"; the time part is midnight.
                PatBth = Convert.ToDateTime(st);
            }
        }

        /// <summary>
        /// Single-letter submission type codes map one-to-one onto same-named enum members; empty
        /// or unlisted letters, lowercase included, give None.
        /// </summary>
        public void AddSmitTp(string smitTpCd)
        {
            if (string.IsNullOrEmpty(smitTpCd))
            {
                SmitTp = HSmitTpEnum.None;
                return;
            }
            if (smitTpCd.Equals("W"))
            {
                SmitTp = HSmitTpEnum.W;
                return;
            }
            if (smitTpCd.Equals("D"))
            {
                SmitTp = HSmitTpEnum.D;
                return;
            }
            if (smitTpCd.Equals("E"))
            {
                SmitTp = HSmitTpEnum.E;
                return;
            }
            if (smitTpCd.Equals("H"))
            {
                SmitTp = HSmitTpEnum.H;
                return;
            }
            if (smitTpCd.Equals("A"))
            {
                SmitTp = HSmitTpEnum.A;
                return;
            }
            if (smitTpCd.Equals("I"))
            {
                SmitTp = HSmitTpEnum.I;
                return;
            }

            SmitTp = HSmitTpEnum.None;
            return;
        }
        /// <summary>
        /// Digits "1" to "4" map to Active, Completed, Suspended and Cancelled. Empty gives None,
        /// while "5" and every unrecognized code give All, so All alone does not show which of
        /// these arrived.
        /// </summary>
        public void AddReqSdbkStat(string reqSdbkStatCd)
        {
            if (string.IsNullOrEmpty(reqSdbkStatCd))
            {
                ReqSdbkStat = HReqSdbkStatEnum.None;
                return;
            }

            if (reqSdbkStatCd.Equals("1"))
            {
                ReqSdbkStat = HReqSdbkStatEnum.Active;
                return;
            }
            if (reqSdbkStatCd.Equals("2"))
            {
                ReqSdbkStat = HReqSdbkStatEnum.Completed;
                return;
            }
            if (reqSdbkStatCd.Equals("3"))
            {
                ReqSdbkStat = HReqSdbkStatEnum.Suspended;
                return;
            }
            if (reqSdbkStatCd.Equals("4"))
            {
                ReqSdbkStat = HReqSdbkStatEnum.Cancelled;
                return;
            }
            if (reqSdbkStatCd.Equals("5"))
            {
                ReqSdbkStat = HReqSdbkStatEnum.All;
                return;
            }

            ReqSdbkStat = HReqSdbkStatEnum.All;
        }

        /// <summary>
        /// "1" is Inpatient and "2" is Outpatient; every other value, including empty, resets VstTp
        /// to None.
        /// </summary>
        public void AddVstTp(string vstTpCd)
        {
            if (string.IsNullOrEmpty(vstTpCd))
            {
                VstTp = HVstTpEnum.None;
                return;
            }

            if (vstTpCd.Equals("1"))
            {
                VstTp = HVstTpEnum.Inpatient;
                return;
            }

            if (vstTpCd.Equals("2"))
            {
                VstTp = HVstTpEnum.Outpatient;
                return;
            }

            VstTp = HVstTpEnum.None;
        }
    }
}
