/*
 * Carries one row of an institution lookup result together with its paging data: an identifier, a
 * name, an address and a phone number, plus the row number, total count, current page and rows per
 * page. Every property is a plain get/set over its own string field. The JsonProperty names set
 * the wire keys; for example, ykiho fills YadmId and currentPage fills CurPage.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Elmetro.Token;

namespace Elmetro.Di.Api.Model.Referral
{
    #region 2.21. 요양기관조회
    [Guid("5AFA0438-BD06-4299-A884-9E701EC51404")]
    [DataContract]
    public class HSdbkYadm
    {
        private string yadmId;

        private string yadmNm;

        private string addr;

        private string telNo;

        private string rowNo;

        private string totCnt;

        private string curPage;

        private string rowCntPerPage;

        [DataMember, JsonProperty(PropertyName = "ykiho")]
        public string YadmId
        {
            get { return this.yadmId; }
            set { this.yadmId = value; }
        }

        [DataMember, JsonProperty(PropertyName = "yadmNm")]
        public string YadmNm
        {
            get { return this.yadmNm; }
            set { this.yadmNm = value; }
        }

        [DataMember, JsonProperty(PropertyName = "addr")]
        public string Addr
        {
            get { return this.addr; }
            set { this.addr = value; }
        }

        /// <summary>
        /// The key is written in lower case as telno. Json.NET matches keys case-insensitively on
        /// read by default, so telNo in a payload still binds, but writing always emits telno.
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "telno")]
        public string TelNo
        {
            get { return this.telNo; }
            set { this.telNo = value; }
        }

        /// <summary>
        /// Row number, total count and both paging values are strings, not ints, so callers must
        /// parse them before any arithmetic. A key missing from the payload leaves its property
        /// null.
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "rnum")]
        public string RowNo
        {
            get { return this.rowNo; }
            set { this.rowNo = value; }
        }

        [DataMember, JsonProperty(PropertyName = "totCnt")]
        public string TotCnt
        {
            get { return this.totCnt; }
            set { this.totCnt = value; }
        }

        [DataMember, JsonProperty(PropertyName = "currentPage")]
        public string CurPage
        {
            get { return this.curPage; }
            set { this.curPage = value; }
        }

        [DataMember, JsonProperty(PropertyName = "recordCountPerPage")]
        public string RowCntPerPage
        {
            get { return this.rowCntPerPage; }
            set { this.rowCntPerPage = value; }
        }
    }
    #endregion
}
