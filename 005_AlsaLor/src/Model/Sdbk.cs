using System;
using System.Collections.Generic;

using AlsaLor.Enum;

using AlsaLor.Model;

namespace AlsaLor.Model
{
    /// <summary>
    /// 해당 클래스에서는 제공자가 보내는 개인의뢰서에 대한 Entity입니다.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.Guid("9A764810-9A7C-321B-8F35-D579407AB136")]
    public class Sdbk
    {
        #region private field

        /// <summary>
        /// Exposed to COM as AutoDual under a fixed Guid. The declaration order of the public
        /// members sets the interface layout, so adding or reordering members changes it for
        /// early-bound callers.
        /// </summary>
        private System.String reqSdbkRlyNo;
        private AlsaLor.Enum.ReqSdbkStatEnum reqSdbkStat;
        private System.String reqSdbkNo;
        private Ptnt ptnt;
        /// <summary>
        /// The field is named practitioner but backs the ChrgDr property. Dispose refers to it by
        /// the field name.
        /// </summary>
        private ChrgDr practitioner;
        /// <summary>
        /// rcvYadms and apndFiles are replaced by a new array on every add. An array a caller read
        /// earlier does not see later additions.
        /// </summary>
        private Yadm[] rcvYadms;
        private Dept sndDept;
        private Dept sndDeptDtl;
        private Yadm sndYadm;
        private Sick sick;
        private ApndFile[] apndFiles;
        private AlsaLor.Enum.VstTpEnum vstTp;
        private AlsaLor.Enum.SdbkTpEnum sdbkTp;
        private AlsaLor.Enum.DiagSdbkCliRsEnum diagSdbkCliRs;
        private AlsaLor.Enum.DiagSdbkNonCliRsEnum diagSdbkNonCliRs;
        private System.String diagSdbkNonCliRsTxt;
        /// <summary>
        /// Attachment flags default to false and are not derived from apndFiles. Adding a file does
        /// not set any of them.
        /// </summary>
        private System.Boolean diagRcdApndYn;
        private System.Boolean tstRstApndYn;
        private System.Boolean imgApndYn;
        private System.Boolean etcApndYn;
        private System.String etcApndTxt;
        private System.String patStatDiagOpinTxt;
        private System.String etcDlvrTxt;
        private System.Boolean cotntRstrcYn;

        #endregion

        #region public property

        /// <summary>
        /// 서버에서 생성된 요청서의 연결키를 의미합니다. 해당 키는 특정 요청서에 대한 연결키로서 추후 요청건에 대한 확인 절차등에서 활용하기 위해서 사용합니다.
        /// </summary>
        public System.String ReqSdbkRlyNo
        {
            get { return reqSdbkRlyNo; }
            set { reqSdbkRlyNo = value; }
        }

        /// <summary>
        /// 요청서에 대한 처리 상태를 의미합니다.
        /// </summary>
        public AlsaLor.Enum.ReqSdbkStatEnum ReqSdbkStat
        {
            get { return reqSdbkStat; }
            set { reqSdbkStat = value; }
        }

        /// <summary>
        /// 요청서에 대한 고유 식별자를 의미합니다.
        /// </summary>
        public System.String ReqSdbkNo
        {
            get { return reqSdbkNo; }
            set { reqSdbkNo = value; }
        }

        /// <summary>
        /// 개인의뢰 환자에 대한 상세정보를 의미합니다.
        /// </summary>
        public Ptnt Ptnt
        {
            get { return ptnt; }
            set { ptnt = value; }
        }

        /// <summary>
        /// 개인의뢰의 담당의에 대한 정보를 의미합니다.
        /// </summary>
        public ChrgDr ChrgDr
        {
            get { return practitioner; }
            set { practitioner = value; }
        }

        /// <summary>
        /// 요청자가 요청을 발송한 병원 정보를 의미합니다.
        /// </summary>
        public Yadm[] RcvYadms
        {
            get { return rcvYadms; }
            set { rcvYadms = value; }
        }

        /// <summary>
        /// 의뢰서를 작성한 부서 정보를 의미합니다.
        /// </summary>
        public Dept SndDept
        {
            get { return sndDept; }
            set { sndDept = value; }
        }

        /// <summary>
        /// 의뢰서를 작성한 하위부서 정보를 의미합니다. 'P3'
        /// 진료과목: '01'(진찰), '21'(내과), '22'(신경과), 
        /// '23'(정신과), '24'(외과), '25'(정형외과), 
        /// '26'(신경외과), '27'(흉부외과), '28'(성형외과), 
        /// '29'(마취통증의학과), '30'(산부인과), '31'(소아청소년과), 
        /// '32'(안과), '33'(이비인후과), '34'(피부과), 
        /// '35'(비뇨기과), '36'(영상의학과), '37'(방사선종양학과), 
        /// '38'(병리과), '39'(진단검사의학과), '40'(결핵과), 
        /// '41'(재활의학과), '42'(핵의학과), '43'(가정의학과), 
        /// '44'(응급의학과), '49'(치과), '80'(한방내과), 
        /// '81'(한방부인과), '82'(한방소아과), '83'(한방안·이비인후·피부과), 
        /// '84'(한방신경정신과), '85'(침구과), '86'(한방재활의학과)
        /// 진료세분과: '99900'(해당없음), '99901'(정맥이상수술), '99902'(척추), '99903'(관상동맥시술), '99904'(동맥수술)
        /// </summary>
        public Dept SndDeptDtl
        {
            get { return sndDeptDtl; }
            set { sndDeptDtl = value; }
        }

        /// <summary>
        /// 요청서를 발송한 의료기관에 대한 정보를 의미합니다.
        /// </summary>
        public Yadm SndYadm
        {
            get { return sndYadm; }
            set { sndYadm = value; }
        }

        /// <summary>
        /// 의뢰서에 해당하는 진단명을 의미합니다.
        /// </summary>
        public Sick Sick
        {
            get { return sick; }
            set { sick = value; }
        }

        /// <summary>
        /// 첨부파일의 목록입니다.
        /// </summary>
        public ApndFile[] ApndFiles
        {
            get { return apndFiles; }
            set { apndFiles = value; }
        }

        /// <summary>
        /// 요청서에 대한 진료종류를 의미합니다.
        /// </summary>
        public AlsaLor.Enum.VstTpEnum VstTp
        {
            get { return vstTp; }
            set { vstTp = value; }
        }

        /// <summary>
        /// 개인의뢰서에 대한 송신업무타입을 의미합니다.
        /// </summary>
        public AlsaLor.Enum.SdbkTpEnum SdbkTp
        {
            get { return sdbkTp; }
            set { sdbkTp = value; }
        }

        /// <summary>
        /// 의뢰이유 - 진료목적
        /// </summary>
        public AlsaLor.Enum.DiagSdbkCliRsEnum DiagSdbkCliRs
        {
            get { return diagSdbkCliRs; }
            set { diagSdbkCliRs = value; }
        }

        /// <summary>
        /// 의뢰이유 - 비진료목적
        /// </summary>
        public AlsaLor.Enum.DiagSdbkNonCliRsEnum DiagSdbkNonCliRs
        {
            get { return diagSdbkNonCliRs; }
            set { diagSdbkNonCliRs = value; }
        }

        /// <summary>
        /// 진단명
        /// </summary>
        public System.String DiagSdbkNonCliRsTxt
        {
            get { return diagSdbkNonCliRsTxt; }
            set { diagSdbkNonCliRsTxt = value; }
        }

        /// <summary>
        /// 첨부파일 목록 : 진료기록부 여부
        /// </summary>
        public System.Boolean DiagRcdApndYn
        {
            get { return diagRcdApndYn; }
            set { diagRcdApndYn = value; }
        }

        /// <summary>
        /// 첨부파일 목록 : 진단용 검체 결과지 여부
        /// </summary>
        public System.Boolean TstRstApndYn
        {
            get { return tstRstApndYn; }
            set { tstRstApndYn = value; }
        }

        /// <summary>
        /// 첨부파일 목록 : 진단 영상 자료 여부
        /// </summary>
        public System.Boolean ImgApndYn
        {
            get { return imgApndYn; }
            set { imgApndYn = value; }
        }

        /// <summary>
        /// 첨부파일 목록 : 기타 여부
        /// </summary>
        public System.Boolean EtcApndYn
        {
            get { return etcApndYn; }
            set { etcApndYn = value; }
        }

        /// <summary>
        /// 첨부파일 목록 : 기타 파일
        /// </summary>
        public System.String EtcApndTxt
        {
            get { return etcApndTxt; }
            set { etcApndTxt = value; }
        }

        /// <summary>
        /// 환자 상태 및 진료 소견
        /// </summary>
        public System.String PatStatDiagOpinTxt
        {
            get { return patStatDiagOpinTxt; }
            set { patStatDiagOpinTxt = value; }
        }

        /// <summary>
        /// 기타 결과 송신 요청사항
        /// </summary>
        public System.String EtcDlvrTxt
        {
            get { return etcDlvrTxt; }
            set { etcDlvrTxt = value; }
        }

        /// <summary>
        /// 내용 확인 필요 여부 : "true"=내용확인 필요; "false" = 내용확인 불필요,
        /// 확인전송(문의해주신 진료협력 환자에 대하여 동 의료기관에서 진료를 시행하였거나 계획되어 있음을 통보드립니다.)
        /// 확인필요(의뢰서를 전달드립니다. 확정 시 첨부파일로 보실 수 있으므로, 확인 부탁드립니다. 혹시 확인이 안되시면 이 의뢰서에 대한 회신으로 요청주시기 바랍니다.)
        /// </summary>
        public System.Boolean CotntRstrcYn
        {
            get { return cotntRstrcYn; }
            set { cotntRstrcYn = value; }
        }

        #endregion

        /// <summary>
        /// Attechfile for Referral
        /// </summary>
        /// <param name="pApndFile"></param>
        public void AddApndFile(ApndFile pApndFile)
        {
            // The null check runs before anything is copied, so a failed call leaves ApndFiles
            // unchanged. Each add copies all existing items into a new array, which is O(n) per
            // add. Duplicates are not detected: adding the same instance twice lists it twice, and
            // Dispose then disposes it twice.
            if (pApndFile == null)
            {
                throw new ArgumentNullException("attechfile");
            }
            List<ApndFile> apndFileList = new List<ApndFile>();
            if (ApndFiles != null)
            {
                apndFileList.AddRange(ApndFiles);
            }
            apndFileList.Add(pApndFile);

            ApndFiles = apndFileList.ToArray();
        }

        /// <summary>
        /// 첨부파일 목록을 추가한다
        /// </summary>
        /// <param name="pFileType">파일유형</param>
        /// <param name="pId">파일번호</param>
        /// <param name="pFileSize">첨부파일 크기</param>
        public void AddServerFile(FileTpEnum pFileType, string pId, String pFileSize)
        {
            // A file already on the server is identified by its number and a size string. No local
            // path is set, and the size text is stored unchecked.
            ApndFile lFile = new ApndFile
            {
                FileTp = pFileType,
                FileNo = pId,
                FileSz = pFileSize,
            };

            if (lFile == null)
            {
                throw new ArgumentNullException("attechfile");
            }
            List<ApndFile> lList = new List<ApndFile>();
            if (ApndFiles != null)
            {
                lList.AddRange(ApndFiles);
            }
            lList.Add(lFile);

            ApndFiles = lList.ToArray();
        }

        /// <summary>
        /// 첨부파일 목록을 추가한다
        /// </summary>
        /// <param name="pFileType">파일유형</param>
        /// <param name="pLocalfilePath">파일 경로</param>
        public void AddNewFile(FileTpEnum pFileType, string pLocalfilePath)
        {
            // The local path is stored as given. Nothing here checks that the file exists or reads
            // it.
            ApndFile lFile = new ApndFile
            {
                FileTp = pFileType,
                LocalFilePth = pLocalfilePath
            };

            if (lFile == null)
            {
                throw new ArgumentNullException("attechfile");
            }
            List<ApndFile> lList = new List<ApndFile>();
            if (ApndFiles != null)
            {
                lList.AddRange(ApndFiles);
            }
            lList.Add(lFile);
            ApndFiles = lList.ToArray();
        }

        /// <summary>
        /// 환자를 추가한다
        /// </summary>
        /// <param name="pPatient">환자</param>
        public void AddPtnt(Ptnt pPatient)
        {
            // Like the other single-value Add methods, this replaces the previous value rather
            // than adding to it, and null is accepted, which clears the value.
            Ptnt = pPatient;
        }

        /// <summary>
        /// 의사를 추가한다
        /// </summary>
        /// <param name="pChrgDr">의사</param>
        public void AddChrgDr(ChrgDr pChrgDr)
        {
            ChrgDr = pChrgDr;
        }

        /// <summary>
        /// 질병분류를 추가한다
        /// </summary>
        /// <param name="pSick">질병</param>
        public void AddSick(Sick pSick)
        {
            Sick = pSick; 
        }

        /// <summary>
        /// 요양기관을 추가한다(송신자)
        /// </summary>
        /// <param name="pYadm">요양기관</param>
        public void AddSndYadm(Yadm pYadm)
        {
            SndYadm = pYadm;
        }

        /// <summary>
        /// 요양기관을 추가한다(수신자)
        /// </summary>
        /// <param name="pYadm">요양기관</param>
        public void AddRcvYadm(Yadm pYadm)
        {
            // Unlike the single-value setters, a null receiver is rejected, so AddRcvYadm never
            // puts a null element into RcvYadms.
            if (pYadm == null)
            {
                throw new ArgumentNullException("yadm");
            }
            List<Yadm> lList = new List<Yadm>();
            if (RcvYadms != null)
            {
                lList.AddRange(RcvYadms);
            }
            lList.Add(pYadm);
            RcvYadms = lList.ToArray();
        }

        /// <summary>
        /// 부서를 추가한다.
        /// </summary>
        /// <param name="pDept">부서</param>
        public void AddDept(Dept pDept)
        {
            SndDept = pDept;
        }

        /// <summary>
        /// 세부진료과목정보를 추가한다.
        /// </summary>
        /// <param name="pDeptDtl">세부진료과목정보</param>
        public void AddDeptDtl(Dept pDeptDtl)
        {
            SndDeptDtl = pDeptDtl;
        }


        /// <summary>
        /// Single-value children report 0 or 1, so every child can be read through the same
        /// count-then-get pattern.
        /// </summary>
        public int LenPtnt()
        {
            if (Ptnt == null)
            {
                return 0;
            }
            return 1;
        }

        public int LenChrgDr()
        {
            if (ChrgDr == null)
            {
                return 0;
            }
            return 1;
        }

        public int LenRcvYadms()
        {
            if (RcvYadms == null)
            {
                return 0;
            }

            return RcvYadms.Length;
        }

        /// <summary>
        /// Any index outside 0..Length-1 ends in IndexOutOfRangeException, either from the guard or
        /// from the array access; an index equal to Length throws at the access.
        /// </summary>
        public Yadm GetRcvYadm(int pIndex)
        {
            if ((RcvYadms == null) || (RcvYadms.Length < pIndex))
            {
                throw new System.IndexOutOfRangeException();
            }

            return RcvYadms[pIndex];
        }

        public int LenSndDept()
        {
            if (SndDept == null)
            {
                return 0;
            }
            return 1;
        }

        public int LenSndDeptDtl()
        {
            if (SndDeptDtl == null)
            {
                return 0;
            }
            return 1;
        }

        public int LenSndYadm()
        {
            if (SndYadm == null)
            {
                return 0;
            }
            return 1;
        }

        public int LenSick()
        {
            if (Sick == null)
            {
                return 0;
            }
            return 1;
        }

        public int LenApndFiles()
        {
            if (ApndFiles == null)
            {
                return 0;
            }

            return ApndFiles.Length;
        }

        /// <summary>
        /// As with GetRcvYadm, an index outside 0..Length-1, including one equal to Length, ends in
        /// IndexOutOfRangeException.
        /// </summary>
        public ApndFile GetApndFile(int pIndex)
        {
            if ((ApndFiles == null) || (ApndFiles.Length < pIndex))
            {
                throw new System.IndexOutOfRangeException();
            }

            return ApndFiles[pIndex];
        }

        /// <summary>
        /// Disposes every child object. ptnt, sick, rcvYadms and apndFiles are then set to null, so
        /// their Len methods return 0 afterwards. The doctor, department and sending hospital keep
        /// their references, so LenChrgDr, LenSndDept, LenSndDeptDtl and LenSndYadm still return 1.
        /// </summary>
        public void Dispose()
        {
            if (ptnt != null)
            {
                ptnt.Dispose();
                ptnt = null;
            }

            if (practitioner != null)
            {
                practitioner.Dispose();
            }

            if (rcvYadms != null)
            {
                if (rcvYadms.Length != 0)
                {
                    // Each receiving hospital is disposed before the array is dropped. The
                    // elements must not be null.
                    foreach (Yadm lYadm in rcvYadms)
                    {
                        lYadm.Dispose();
                    }
                }
                rcvYadms = null;
            }

            if (sndDept != null)
            {
                sndDept.Dispose();
            }

            if (sndDeptDtl != null)
            {
                sndDeptDtl.Dispose();
            }

            if (sndYadm != null)
            {
                sndYadm.Dispose();
            }

            if (sick != null)
            {
                sick.Dispose();
                sick = null;
            }

            if (apndFiles != null)
            {
                if (apndFiles.Length != 0)
                {
                    foreach (ApndFile lFile in apndFiles)
                    {
                        lFile.Dispose();
                    }
                }
                apndFiles = null;
            }
        }

    }
}
