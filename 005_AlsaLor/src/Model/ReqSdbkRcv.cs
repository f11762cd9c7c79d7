/*
 * Carries one row of received-request data for COM clients. Related data is flattened into plain
 * fields: identifiers, type and status, creation time, patient details, sending and receiving
 * institution, doctor, department, visit type and paging values. The class has only property
 * accessors, so each value comes back exactly as it was set, with no validation or conversion.
 */
using System;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    /// <summary>
    /// This class has its own fixed Guid, separate from Req's, and AutoDual puts every public
    /// property on its COM class interface.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("705766E9-1933-378F-8EEE-1C6B9651C133")]
    public class ReqSdbkRcv
    {

        
        /// <summary>
        /// Unset string fields read back as null rather than empty, so COM callers need to test for
        /// null.
        /// </summary>
        private string reqSdbkRlyNo;
        private string reqSdbkNo;
        private ReqSdbkTpEnum reqSdbkTp;
        private ReqSdbkStatEnum reqSdbkStat;
        /// <summary>
        /// An unset DateTime field holds DateTime.MinValue, which is how a missing creation time or
        /// birth date appears to callers.
        /// </summary>
        private DateTime creDt;
        public string ReqSdbkRlyNo
        {
            set { this.reqSdbkRlyNo = value; }
            get { return this.reqSdbkRlyNo; }
        }
        public string ReqSdbkNo
        {
            set { this.reqSdbkNo = value; }
            get { return this.reqSdbkNo; }
        }
        /// <summary>
        /// The resource id and its version number are both kept as strings and are set
        /// independently of each other.
        /// </summary>
        private string resrId;
        public string ResrId
        {
            set { this.resrId = value; }
            get { return this.resrId; }
        }

        private string resrVerNo;
        public string ResrVerNo
        {
            set { this.resrVerNo = value; }
            get { return this.resrVerNo; }
        }
        public ReqSdbkTpEnum ReqSdbkTp
        {
            set { this.reqSdbkTp = value; }
            get { return this.reqSdbkTp; }
        }
        public ReqSdbkStatEnum ReqSdbkStat
        {
            set { this.reqSdbkStat = value; }
            get { return this.reqSdbkStat; }
        }

        public DateTime CreDt
        {
            set { this.creDt = value; }
            get { return this.creDt; }
        }
        /// <summary>
        /// Enum fields hold the zero value of their enum type until they are assigned.
        /// </summary>
        private SmitTpEnum smitTp; // 전송유형
        private string fomVer;
        private string patNm;
        private GenderEnum patGender;
        private DateTime patBth;
        private string patTelNo;
        /// <summary>
        /// Institution names and ids come in separate send and receive pairs; nothing keeps a name
        /// consistent with its id.
        /// </summary>
        private string sndYadmNm;
        private string sndYadmId;
        private string rcvYadmNm;
        private string rcvYadmId;
        private string lcsNo;
        private string drNm;
        private string rmk;
        /// <summary>
        /// Department and detailed department each keep a code and a name as two unrelated strings.
        /// </summary>
        private string deptCd;
        private string deptNm;
        private string deptDtlCd;
        private string deptDtlNm;
        private VstTpEnum vstTp;
        /// <summary>
        /// The paging values are strings, so callers must parse them before doing arithmetic. For
        /// example, a TotCnt of "45" and a RowCntPerPage of "10" only become a page count once
        /// converted.
        /// </summary>
        private string rowNo;
        private string totCnt;
        private string curPageNo;
        private string rowCntPerPage;
	
	
	
	/// <summary>
	/// The accessors below read and write the fields directly and accept any value, including null.
	/// </summary>
	public string PatNm
        {
            get {
                return patNm;
            }
            set {
                patNm = value;
            }
        }	
	
	
	
	public GenderEnum PatGender
        {
            get {
                return patGender;
            }
            set {
                patGender = value;
            }
        }	
	
	
	
	/// <summary>
	/// The assigned DateTime is stored as is, keeping its Kind, with no time-zone conversion.
	/// </summary>
	public DateTime PatBth
        {
            get {
                return patBth;
            }
            set {
                patBth = value;
            }
        }	
	
	
	
	public string PatTelNo
        {
            get {
                return patTelNo;
            }
            set {
                patTelNo = value;
            }
        }	
	
	
	
	public string SndYadmId
        {
            get {
                return sndYadmId;
            }
            set {
                sndYadmId = value;
            }
        }
	
	
	
	public string SndYadmNm
        {
            get {
                return sndYadmNm;
            }
            set {
                sndYadmNm = value;
            }
        }	
	
        public string RcvYadmId
        {
            get {
                return rcvYadmId;
            }
            set {
                rcvYadmId = value;
            }
        }
        public string RcvYadmNm
        {
            get {
                return rcvYadmNm;
            }
            set {
                rcvYadmNm = value;
            }
        }	

	
	
	
	
	
	public string LcsNo
        {
            get {
                return lcsNo;
            }
            set {
                lcsNo = value;
            }
        }	
	
	
	
	public string DrNm
        {
            get {
                return drNm;
            }
            set {
                drNm = value;
            }
        }	
	
	
	
	public string Rmk
        {
            get {
                return rmk;
            }
            set {
                rmk = value;
            }
        }	
	
	
	
	public string RowNo
        {
            get {
                return rowNo;
            }
            set {
                rowNo = value;
            }
        }	
	
	
	
	public string TotCnt
        {
            get {
                return totCnt;
            }
            set {
                totCnt = value;
            }
        }	
	
	
	
	public string CurPageNo
        {
            get {
                return curPageNo;
            }
            set {
                curPageNo = value;
            }
        }	
	
	
	
	public string RowCntPerPage
        {
            get {
                return rowCntPerPage;
            }
            set {
                rowCntPerPage = value;
            }
        }
	
	public string FomVer
        {
            get {
                return fomVer;
            }
            set {
                fomVer = value;
            }
        }
	public SmitTpEnum SmitTp
        {
            get {
                return smitTp;
            }
            set {
                smitTp = value;
            }
        }
	public string DeptCd
        {
            get {
                return deptCd;
            }
            set {
                deptCd = value;
            }
        }	
	
	
	
	public string DeptNm
        {
            get {
                return deptNm;
            }
            set {
                deptNm = value;
            }
        }	
	
	
	
	public string DeptDtlCd
        {
            get {
                return deptDtlCd;
            }
            set {
                deptDtlCd = value;
            }
        }	
	
	
	
	public string DeptDtlNm
        {
            get {
                return deptDtlNm;
            }
            set {
                deptDtlNm = value;
            }
        }
	
	/// <summary>
	/// Like the other enum properties, this accepts any value of the underlying integer type,
	/// including values that match no declared member.
	/// </summary>
	public VstTpEnum VstTp
        {
            get {
                return vstTp;
            }
            set {
                vstTp = value;
            }
        }
    }
}
