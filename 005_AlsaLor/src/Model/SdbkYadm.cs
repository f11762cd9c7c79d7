/*
 * Describes one result row of a paged search: identifying and contact strings plus paging context.
 * All values are stored as strings, including the numeric-looking row number, total count, current
 * page and rows per page, so callers must parse them before doing arithmetic.
 * RespSdbkYadm.GetSdbkYadm returns a fresh instance with every field null when a missing row is
 * requested.
 */
using System;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("6BB8DAA5-C781-3577-A564-18B429231192")]
    public class SdbkYadm
    {

        #region Private Field
        private String yadmId;
        private String yadmNm;
        private String addr;
        private String telNo;
        /// <summary>
        /// A null paging value means never set, not zero; parsing null or non-numeric text fails in
        /// the caller.
        /// </summary>
        private String rowNo;
        private String totCnt;
        private String curPage;
        private String rowCntPerPage;
        #endregion

        #region Public Property
        /// <summary>
        /// 기관기호
        /// </summary>
        public String YadmId { get { return yadmId; } set { this.yadmId = value; } }

        /// <summary>
        /// 기관명
        /// </summary>
        public String YadmNm { get { return yadmNm; } set { this.yadmNm = value; } }

        /// <summary>
        /// 기관 주소
        /// </summary>
        public String Addr { get { return addr; } set { this.addr = value; } }

        /// <summary>
        /// 기관 전화번호
        /// </summary>
        public String TelNo { get { return telNo; } set { this.telNo = value; } }

        /// <summary>
        /// 행번호
        /// </summary>
        public String RowNo { get { return rowNo; } set { this.rowNo = value; } }

        /// <summary>
        /// 총 개수
        /// </summary>
        public String TotCnt { get { return totCnt; } set { this.totCnt = value; } }

        /// <summary>
        /// 현재 페이지
        /// </summary>
        public String CurPage { get { return curPage; } set { this.curPage = value; } }

        /// <summary>
        /// 한 페이지당 조회 개수
        /// </summary>
        public String RowCntPerPage { get { return rowCntPerPage; } set { this.rowCntPerPage = value; } }
        #endregion
        #region IDisposable Method
        /// <summary>
        /// Holds no resources, so the body is empty.
        /// </summary>
        public void Dispose()
        {

        }
        #endregion
    }
}
