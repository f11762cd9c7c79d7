/*
 * Gathers the input for a query around the SdbkYadm types: plain strings, a Boolean flag, a page
 * value kept as a string, and two arrays of SdbkYadmDeptInfo and SdbkYadmDivInfo entries. The
 * arrays start null and grow one element per Add call, which lets COM clients append entries
 * without building arrays themselves. Each Add copies the current array into a list, appends the
 * entry and stores a fresh array, so earlier references to the old array do not see the new entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("72906CD8-4ABE-300F-BC7C-DBF567CEED2C")]
    public class ParamSdbkYadm
    {

        #region Private Field
        private String rcvYadmId;
        private String rcvYadmNm;
        private String sidoCd;
        private String sgguCd;
        private String emdongNm;
        private String emdongTp;
        /// <summary>
        /// Stays null until the first AddSdbkYadmDeptInfo call or a direct assignment.
        /// </summary>
        private SdbkYadmDeptInfo[] sdbkYadmDeptInfos;
        private SdbkYadmDivInfo[] sdbkYadmDivInfos;
        private Boolean clbtYn;
        private String curPage;
        #endregion

        #region Public Property
        public String RcvYadmId { get { return rcvYadmId; } set { this.rcvYadmId = value; } }
        public String RcvYadmNm { get { return rcvYadmNm; } set { this.rcvYadmNm = value; } }
        public String SidoCd { get { return sidoCd; } set { this.sidoCd = value; } }
        public String SgguCd { get { return sgguCd; } set { this.sgguCd = value; } }
        public String EmdongNm { get { return emdongNm; } set { this.emdongNm = value; } }
        public String EmdongTp { get { return emdongTp; } set { this.emdongTp = value; } }
        public SdbkYadmDeptInfo[] SdbkYadmDeptInfos { get { return sdbkYadmDeptInfos; } set { this.sdbkYadmDeptInfos = value; } }
        public SdbkYadmDivInfo[] SdbkYadmDivInfos { get { return sdbkYadmDivInfos; } set { this.sdbkYadmDivInfos = value; } }
        public Boolean ClbtYn { get { return clbtYn; } set { this.clbtYn = value; } }
        public String CurPage { get { return curPage; } set { this.curPage = value; } }

        #endregion

        /// <summary>
        /// A null argument throws ArgumentNullException before anything changes, so this path never
        /// stores a null element. Each call copies all existing entries, so three calls produce
        /// fresh arrays of length 1, 2 and 3.
        /// </summary>
        public void AddSdbkYadmDeptInfo(SdbkYadmDeptInfo pSdbkYadmDeptInfo)
        {
            if (pSdbkYadmDeptInfo == null)
            {
                throw new System.ArgumentNullException("sdbkYadmDeptInfo");
            }

            List<SdbkYadmDeptInfo> list = new List<SdbkYadmDeptInfo>();

            // With nothing added yet, the array is null, and the list simply starts empty.
            if (this.SdbkYadmDeptInfos != null)
            {
                list.AddRange(this.SdbkYadmDeptInfos);
            }

            list.Add(pSdbkYadmDeptInfo);
            this.SdbkYadmDeptInfos = list.ToArray();
        }


        /// <summary>
        /// Works the same way as the dept version. Duplicates are not checked, so adding one object
        /// twice stores it twice.
        /// </summary>
        public void AddSdbkYadmDivInfo(SdbkYadmDivInfo pSdbkYadmDivInfo)
        {
            if (pSdbkYadmDivInfo == null)
            {
                throw new System.ArgumentNullException("sdbkYadmDivInfo");
            }

            List<SdbkYadmDivInfo> list = new List<SdbkYadmDivInfo>();

            if (this.SdbkYadmDivInfos != null)
            {
                list.AddRange(this.SdbkYadmDivInfos);
            }

            list.Add(pSdbkYadmDivInfo);
            this.SdbkYadmDivInfos = list.ToArray();
        }

    }
}
