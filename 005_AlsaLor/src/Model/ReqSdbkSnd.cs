using System;

using AlsaLor.Enum;

namespace AlsaLor.Model
{
    /// <summary>
    /// 해당 클래스에서는 요청자가 발송한 의뢰서를 받는 Entity입니다.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.Guid("0607F37B-2C87-3764-8CDA-4A0C56112BA9")]
    public class ReqSdbkSnd
    {
        #region private field

        /// <summary>
        /// Each field backs one property. The class is exposed to COM as an AutoDual class
        /// interface under a fixed Guid, so the declaration order of the public members sets the
        /// interface layout. Adding, removing or reordering properties changes that layout for
        /// early-bound callers while the Guid stays the same.
        /// </summary>
        private String reqSdbkRlyNo;
        private String reqSdbkNo;
        private String resrId;
        private String resrVerNo;
        /// <summary>
        /// Enum fields that are never assigned read as the member whose value is zero.
        /// </summary>
        private AlsaLor.Enum.ReqSdbkTpEnum reqSdbkTp;
        private AlsaLor.Enum.ReqSdbkStatEnum reqSdbkStat;
        /// <summary>
        /// DateTime is a value type, so CreDt and PatBth read DateTime.MinValue when never set, not
        /// null. A missing date cannot be told apart from that value.
        /// </summary>
        private DateTime creDt;
        /// <summary>
        /// fomVer and resrVerNo are separate fields even though both properties describe a form
        /// version. Setting one never changes the other.
        /// </summary>
        private string fomVer;
        private AlsaLor.Enum.SmitTpEnum smitTp;
        private String patNm;
        private AlsaLor.Enum.GenderEnum patGender;
        private DateTime patBth;
        private String patTelNo;
        private String sndYadmNm;
        private String sndYadmId;
        /// <summary>
        /// Receiving hospitals are held in three fixed name/id pairs rather than an array, so there
        /// is no slot for a fourth receiver. Unused pairs stay null.
        /// </summary>
        private String rcvYadmNm1;
        private String rcvYadmId1;
        private String rcvYadmNm2;
        private String rcvYadmId2;
        private String rcvYadmNm3;
        private String rcvYadmId3;
        private String lcsNo;
        private String drNm;
        private String rmk;
        private String deptCd;
        private String deptNm;
        private String deptDtlCd;
        private String deptDtlNm;
        private AlsaLor.Enum.VstTpEnum vstTp;
        /// <summary>
        /// Paging values are kept as the strings received. Nothing here parses or checks them, so
        /// "", "0" or non-numeric text pass through unchanged. StringExtension.IsNumeric can test
        /// them before conversion.
        /// </summary>
        private String rowNo;
        private String totCnt;
        private String curPageNo;
        private String rowCntPerPage;

        #endregion

        #region public property

        /// <summary>
        /// 서버에서 생성된 요청서의 연결키를 의미합니다. 해당 키는 특정 요청서에 대한 연결키로서 추후 요청건에 대한 확인 절차등에서 활용하기 위해서 사용합니다.
        /// </summary>
        public String ReqSdbkRlyNo
        {
            get { return reqSdbkRlyNo; }
            set { reqSdbkRlyNo = value; }
        }

        /// <summary>
        /// 요청서에 대한 고유 식별자를 의미합니다.
        /// </summary>
        public String ReqSdbkNo
        {
            get { return reqSdbkNo; }
            set { reqSdbkNo = value; }
        }

        /// <summary>
        /// 문서작성도구에서 사용하는 개인의뢰서에 대한 양식 식별자를 의미합니다.
        /// </summary>
        public String ResrId
        {
            get { return resrId; }
            set { resrId = value; }
        }

        /// <summary>
        /// 문서작성도구에서 사용하는 개인의뢰서에 대한 양식 버젼을 의미합니다.
        /// </summary>
        public String ResrVerNo
        {
            get { return resrVerNo; }
            set { resrVerNo = value; }
        }

        /// <summary>
        /// 서버에서 생성된 요청서의 할당형태를 의미합니다. 
        /// </summary>
        public AlsaLor.Enum.ReqSdbkTpEnum ReqSdbkTp
        {
            get { return reqSdbkTp; }
            set { reqSdbkTp = value; }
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
        /// 요청서가 생성된 시간에 대한 일시를 의미합니다.
        /// </summary>
        public DateTime CreDt
        {
            get { return creDt; }
            set { creDt = value; }
        }

        /// <summary>
        /// 환자의 성명을 의미합니다.
        /// </summary>
        public String PatNm
        {
            get { return patNm; }
            set { patNm = value; }
        }

        /// <summary>
        /// 환자의 성별을 의미합니다.
        /// </summary>
        public AlsaLor.Enum.GenderEnum PatGender
        {
            get { return patGender; }
            set { patGender = value; }
        }

        /// <summary>
        /// 환자의 생년월일을 의미합니다.
        /// </summary>
        public DateTime PatBth
        {
            get { return patBth; }
            set { patBth = value; }
        }

        /// <summary>
        /// 환자의 전화번호를 의미합니다.
        /// </summary>
        public String PatTelNo
        {
            get { return patTelNo; }
            set { patTelNo = value; }
        }

        /// <summary>
        /// 발송병원의 요양기관기호를 의미합니다.
        /// </summary>
        public String SndYadmId
        {
            get { return sndYadmId; }
            set { sndYadmId = value; }
        }

        /// <summary>
        /// 요청서를 발송한 의료기관 명칭을 의미합니다
        /// </summary>
        public String SndYadmNm
        {
            get { return sndYadmNm; }
            set { sndYadmNm = value; }
        }

        /// <summary>
        /// 수신병원의 의료기관명칭을 의미합니다.
        /// </summary>
        public String RcvYadmNm1
        {
            get { return rcvYadmNm1; }
            set { rcvYadmNm1 = value; }
        }

        /// <summary>
        /// 수신병원의 요양기관기호를 의미합니다.
        /// </summary>
        public String RcvYadmId1
        {
            get { return rcvYadmId1; }
            set { rcvYadmId1 = value; }
        }

        /// <summary>
        /// 수신병원의 의료기관명칭을 의미합니다.
        /// </summary>
        public String RcvYadmNm2
        {
            get { return rcvYadmNm2; }
            set { rcvYadmNm2 = value; }
        }

        /// <summary>
        /// 수신병원의 요양기관기호를 의미합니다.
        /// </summary>
        public String RcvYadmId2
        {
            get { return rcvYadmId2; }
            set { rcvYadmId2 = value; }
        }

        /// <summary>
        /// 수신병원의 의료기관명칭을 의미합니다.
        /// </summary>
        public String RcvYadmNm3
        {
            get { return rcvYadmNm3; }
            set { rcvYadmNm3 = value; }
        }

        /// <summary>
        /// 수신병원의 요양기관기호를 의미합니다.
        /// </summary>
        public String RcvYadmId3
        {
            get { return rcvYadmId3; }
            set { rcvYadmId3 = value; }
        }

        /// <summary>
        /// 해당 필드는 담당의에 대한 고유 식별자 번호를 의미합니다.
        /// </summary>
        public String LcsNo
        {
            get { return lcsNo; }
            set { lcsNo = value; }
        }

        /// <summary>
        /// 담당의의 이름을 의미합니다.
        /// </summary>
        public String DrNm
        {
            get { return drNm; }
            set { drNm = value; }
        }

        /// <summary>
        /// 요청자와의 요청건에 대한 비고성 의견을 의미합니다.
        /// </summary>
        public String Rmk
        {
            get { return rmk; }
            set { rmk = value; }
        }

        /// <summary>
        /// 목록의 순번을 의미합니다.
        /// </summary>
        public String RowNo
        {
            get { return rowNo; }
            set { rowNo = value; }
        }

        /// <summary>
        /// 조회 결과의 총 건수를 의미합니다.
        /// </summary>
        public String TotCnt
        {
            get { return totCnt; }
            set { totCnt = value; }
        }

        /// <summary>
        /// 조회된 페이지 건수를 의미합니다.
        /// </summary>
        public String CurPageNo
        {
            get { return curPageNo; }
            set { curPageNo = value; }
        }

        /// <summary>
        /// 한 페이지에 출력되는 건수를 의미합니다.
        /// </summary>
        public String RowCntPerPage
        {
            get { return rowCntPerPage; }
            set { rowCntPerPage = value; }
        }


        /// <summary>
        /// 문서작성도구에서 사용하는 개인의뢰서에 대한 양식 버젼을 의미합니다
        /// </summary>
        public String FomVer
        {
            get { return fomVer; }
            set { fomVer = value; }
        }

        /// <summary>
        /// 의뢰서를 작성/회신하는 방식을 의미합니다
        /// </summary>
        public AlsaLor.Enum.SmitTpEnum SmitTp
        {
            get { return smitTp; }
            set { smitTp = value; }
        }

        /// <summary>
        /// 의뢰서를 작성한 부서 코드를 의미합니다.
        /// </summary>
        public String DeptCd
        {
            get { return deptCd; }
            set { deptCd = value; }
        }

        /// <summary>
        /// 의뢰서를 작성한 부서 명칭을 의미합니다.
        /// </summary>
        public String DeptNm
        {
            get { return deptNm; }
            set { deptNm = value; }
        }

        /// <summary>
        /// 의뢰서를 작성한 세부 진료과목 코드를 의미합니다.
        /// </summary>
        public String DeptDtlCd
        {
            get { return deptDtlCd; }
            set { deptDtlCd = value; }
        }

        /// <summary>
        /// 진료의뢰서에 대한 진료종류를 의미합니다.
        /// </summary>
        public AlsaLor.Enum.VstTpEnum VstTp
        {
            get { return vstTp; }
            set { vstTp = value; }
        }

        /// <summary>
        /// 의뢰서를 작성한 부서내 세부 진료과목 명칭을 의미합니다.
        /// </summary>
        public String DeptDtlNm
        {
            get { return deptDtlNm; }
            set { deptDtlNm = value; }
        }
        #endregion
    }
}
