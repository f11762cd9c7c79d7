/*
 * Holds one request record for COM clients. Plain values such as status, flags and free-text
 * sections sit beside references to patient, doctor, sending and receiving institution,
 * department, Sick and attachment objects. Callers fill it through the setters or the Add methods
 * and read it back through the Len and Get methods, which return counts and items instead of
 * nulls. Each attachment Add replaces the attachment array with a new, longer copy. Dispose passes
 * disposal on to every held object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    /// <summary>
    /// AutoDual exposes the public members through a class interface that COM clients can call
    /// early-bound or through IDispatch. The fixed Guid keeps the class identifier the same from
    /// build to build.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("AA52FD51-ECDA-360D-BF82-EF2BAA670A09")]
    public class Req
    {
		/// <summary>
		/// The relay number and status are stored as given, like every other value here; nothing in
		/// this class derives or checks them.
		/// </summary>
		private string reqSdbkRlyNo;
		public string ReqSdbkRlyNo { 
			set { this.reqSdbkRlyNo = value; }
			get { return this.reqSdbkRlyNo;  }
		}
		private ReqSdbkStatEnum reqSdbkStat;
		public ReqSdbkStatEnum ReqSdbkStat
		{
			set { this.reqSdbkStat = value; }
			get { return this.reqSdbkStat; }
		}
		
		/// <summary>
		/// Each single related object starts as null, and its Len method reports 0 until a setter
		/// or Add method assigns it.
		/// </summary>
		private Ptnt ptnt;		
		
		private ChrgDr chrgDr;
		
		private Yadm sndYadm;
		
		private Yadm rcvYadm;
		
		private Dept sndDept;

        private Dept sndDeptDtl;
		
		private Sick sick;
		
		/// <summary>
		/// Stays null until the first file is added or an array is assigned; LenApndFiles and
		/// GetApndFile treat null as an empty list.
		/// </summary>
		private ApndFile[] apndFiles;
		
		private string reqSdbkNo;
		
		private DiagReqCliRsEnum diagReqCliRs;
		
		private string diagReqCliRsTxt;
		
		private DiagReqNonCliRsEnum diagReqNonCliRs;
		
		private string diagReqNonCliRsTxt;
		
		private RpyReqEnum rpyReq;
		
		private PtntCurStatEnum ptntCurStat;
		
		/// <summary>
		/// The four Yn flags default to false and are independent of what ApndFiles actually holds.
		/// </summary>
		private bool diagRcdApndYn;
		
		private bool tstRstApndYn;
		
		private bool imgApndYn;
		
		private bool etcApndYn;
		
		private string etcApndTxt;
		
		private string reqRsTxt;
		
		private string tretExmHistTxt;
		
		private string anmnHotmTxt;
		
		private string famHistAlrgTxt;
		
		private string etcDlvrTxt;
		
		private bool cotntRstrcYn;

		
		public Ptnt Ptnt {
			get { return this.ptnt; }
			set { this.ptnt = value; }
		}

		
		
		public ChrgDr ChrgDr {
			get { return this.chrgDr; }
			set { this.chrgDr = value; }
		}

        
		
		public Yadm RcvYadm {
			get { return this.rcvYadm; }
			set { this.rcvYadm = value; }
		}

		
		
		public Dept SndDept {
			get { return this.sndDept; }
			set { this.sndDept = value; }
		}

        
		
		public Dept SndDeptDtl {
			get { return this.sndDeptDtl; }
			set { this.sndDeptDtl = value; }
		}

		
		
		public Yadm SndYadm {
			get { return this.sndYadm; }
			set { this.sndYadm = value; }
		}

		
		
		public ApndFile[] ApndFiles {
			get { return this.apndFiles; }
			set { this.apndFiles = value; }
		}

		
		
		public Sick Sick {
			get { return this.sick; }
			set { this.sick = value; }
		}

		
		
		public string ReqSdbkNo {
			get { return this.reqSdbkNo; }
			set { this.reqSdbkNo = value; }
		}

		
		
		public DiagReqCliRsEnum DiagReqCliRs {
			get { return this.diagReqCliRs; }
			set { this.diagReqCliRs = value; }
		}

		
		
		public string DiagReqCliRsTxt {
			get { return this.diagReqCliRsTxt; }
			set { this.diagReqCliRsTxt = value; }
		}

		
		
		public DiagReqNonCliRsEnum DiagReqNonCliRs {
			get { return this.diagReqNonCliRs; }
			set { this.diagReqNonCliRs = value; }
		}

		
		
		public string DiagReqNonCliRsTxt {
			get { return this.diagReqNonCliRsTxt; }
			set { this.diagReqNonCliRsTxt = value; }
		}

		
		
		public RpyReqEnum RpyReq {
			get { return this.rpyReq; }
			set { this.rpyReq = value; }
		}

		
		
		public PtntCurStatEnum PtntCurStat {
			get { return this.ptntCurStat; }
			set { this.ptntCurStat = value; }
		}

		
		
		public bool DiagRcdApndYn {
			get { return this.diagRcdApndYn; }
			set { this.diagRcdApndYn = value; }
		}

		
		
		public bool TstRstApndYn {
			get { return this.tstRstApndYn; }
			set { this.tstRstApndYn = value; }
		}

		
		
		public bool ImgApndYn {
			get { return this.imgApndYn; }
			set { this.imgApndYn = value; }
		}

		
		
		public bool EtcApndYn {
			get { return this.etcApndYn; }
			set { this.etcApndYn = value; }
		}

		
		
		public string EtcApndTxt {
			get { return this.etcApndTxt; }
			set { this.etcApndTxt = value; }
		}

		
		
		public string ReqRsTxt {
			get { return this.reqRsTxt; }
			set { this.reqRsTxt = value; }
		}

		
		
		public string TretExmHistTxt {
			get { return this.tretExmHistTxt; }
			set { this.tretExmHistTxt = value; }
		}

		
		
		public string AnmnHotmTxt {
			get { return this.anmnHotmTxt; }
			set { this.anmnHotmTxt = value; }
		}

		
		
		public string FamHistAlrgTxt {
			get { return this.famHistAlrgTxt; }
			set { this.famHistAlrgTxt = value; }
		}

		
		
		public string EtcDlvrTxt {
			get { return this.etcDlvrTxt; }
			set { this.etcDlvrTxt = value; }
		}

		
		
		public bool CotntRstrcYn {
			get { return this.cotntRstrcYn; }
			set { this.cotntRstrcYn = value; }
		}


		/// <summary>
		/// Appends by copying the current array into a list, adding the file and storing a fresh
		/// array. For example, two files become a new three-element array with the new file at
		/// index 2. A null argument throws ArgumentNullException before anything changes.
		/// Duplicates are accepted, and an array reference a caller took earlier keeps the old
		/// contents.
		/// </summary>
		public void AddApndFile(ApndFile pAttechfile)
		{
			if (pAttechfile == null)
			{
				throw new System.ArgumentNullException("attechfile");
			}

			List<ApndFile> tempList = new List<ApndFile>();
            if (this.ApndFiles != null)
			{
				tempList.AddRange(apndFiles);
			}
			tempList.Add(pAttechfile);
			this.ApndFiles = tempList.ToArray();
		}

        /// <summary>
        /// Builds an attachment from a type, a FileNo id and a size kept as the given string,
        /// leaving LocalFilePth unset. It then appends it with the same copy-and-replace steps as
        /// AddApndFile.
        /// </summary>
        public void AddServerFile(FileTpEnum pFileType, string pId, string pFileSize)
		{
			ApndFile pAttechfile = new ApndFile();
            pAttechfile.FileTp = pFileType;
			pAttechfile.FileNo = pId;
            pAttechfile.FileSz = pFileSize;

			if (pAttechfile == null)
			{
				throw new System.ArgumentNullException("attechfile");
			}

			List<ApndFile> tempList = new List<ApndFile>();
			if (this.ApndFiles != null)
			{
                tempList.AddRange(apndFiles);
			}
			tempList.Add(pAttechfile);
			this.ApndFiles = tempList.ToArray();
		}

		/// <summary>
		/// Builds an attachment from a type and a local path, leaving FileNo and FileSz unset, and
		/// appends it in the same copy-and-replace way.
		/// </summary>
		public void AddNewFile(FileTpEnum pFileType, string pLocalfilePath)
		{
			ApndFile pAttechfile = new ApndFile();
			pAttechfile.FileTp = pFileType;
			pAttechfile.LocalFilePth = pLocalfilePath;

			if (pAttechfile == null)
			{
				throw new System.ArgumentNullException("attechfile");
			}

			List<ApndFile> tempList = new List<ApndFile>();
			if (this.ApndFiles != null)
			{
                tempList.AddRange(apndFiles);
			}
			tempList.Add(pAttechfile);
			this.ApndFiles = tempList.ToArray();
		}

		/// <summary>
		/// The single-object Add methods overwrite what was held before. Calling one twice keeps
		/// only the second value, and passing null clears the reference.
		/// </summary>
		public void AddPtnt(Ptnt pPatient)
		{
			this.Ptnt = pPatient;
		}

		public void AddChrgDr(ChrgDr pChrgDr)
		{
			this.ChrgDr = pChrgDr;
		}

		public void AddSick(Sick pSick)
		{
			this.Sick = pSick;
		}

		public void AddSndYadm(Yadm pYadm)
		{
			this.SndYadm = pYadm;
		}

		public void AddRcvYadm(Yadm pYadm)
		{
			this.RcvYadm = pYadm;
		}

		public void AddDept(Dept pDept)
		{
			this.SndDept = pDept;
		}

		public void AddDeptDtl(Dept pDeptDtl)
		{
			this.SndDeptDtl = pDeptDtl;
		}

		/// <summary>
		/// Returns 1 when the reference is set and 0 when it is null; the other single-object Len
		/// methods follow the same rule.
		/// </summary>
		public int LenPtnt()
		{
			if (this.Ptnt == null)
			{
				return 0;
			}
			return 1;
		}

		public int LenChrgDr()
		{
			if (this.ChrgDr == null)
			{
				return 0;
			}
			return 1;
		}

		public int LenRcvYadm()
		{
			if (this.RcvYadm == null)
			{
				return 0;
			}
			return 1;
		}

		public int LenSndDept()
		{
			if (this.SndDept == null)
			{
				return 0;
			}
			return 1;
		}

		public int LenSndDeptDtl()
		{
			if (this.SndDeptDtl == null)
			{
				return 0;
			}
			return 1;
		}

		public int LenSndYadm()
		{
			if (this.SndYadm == null)
			{
				return 0;
			}
			return 1;
		}

		public int LenSick()
		{
			if (this.Sick == null)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Returns the array length, or 0 for a null array, so looping from 0 to the result minus 1
		/// stays within the indices GetApndFile serves.
		/// </summary>
		public int LenApndFiles()
		{
			if (this.ApndFiles == null)
			{
				return 0;
			}
			return this.ApndFiles.Length;
		}

		/// <summary>
		/// A null array or an index at or past the end yields a new empty ApndFile instead of an
		/// exception. With three files, pOrder 3 gives an empty object and pOrder 2 gives the third
		/// file. A negative index is not caught, so the array access throws
		/// IndexOutOfRangeException.
		/// </summary>
		public ApndFile GetApndFile(int pOrder)
		{
			if (this.ApndFiles == null)
			{
				return new ApndFile();
			}

			if (this.ApndFiles.Length <= pOrder)
			{
				return new ApndFile();
			}

			return this.ApndFiles[pOrder];
		}

        /// <summary>
        /// Calls Dispose on each non-null held object, including every attachment. Afterwards it
        /// clears only the patient, Sick and attachment fields; the doctor, institution and
        /// department fields still reference their disposed objects. Req declares no IDisposable,
        /// so callers must call this explicitly.
        /// </summary>
        public void Dispose()
        {
            if (this.ptnt != null)
            {
                this.ptnt.Dispose();
                this.ptnt = null;
            }

            if (this.chrgDr != null)
            {
                this.chrgDr.Dispose();
            }

            if (this.rcvYadm != null)
            {
                this.rcvYadm.Dispose();
            }

            if (this.sndDept != null)
            {
                this.sndDept.Dispose();
            }

            if (this.sndDeptDtl != null)
            {
                this.sndDeptDtl.Dispose();
            }

            if (this.sndYadm != null)
            {
                this.sndYadm.Dispose();
            }

            if (this.sick != null)
            {
                this.sick.Dispose();
                this.sick = null;
            }

            if (this.apndFiles != null)
            {
                if (this.apndFiles.Length > 0)
                {
                    foreach (ApndFile file in this.apndFiles)
                    {
                        file.Dispose();
                    }
                }
                this.apndFiles = null;
            }

        }

    }
}
