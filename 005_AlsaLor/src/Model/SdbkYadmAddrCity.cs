/*
 * Holds one SgguCd, SgguNm and SgguCdNm string triple with no logic; all three stay null until
 * assigned. ParamSdbkYadm has a SgguCd field of the same name that a caller can fill from here.
 */
using System;
using System.Runtime.InteropServices;


namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("FF963BA5-8114-3F20-82B9-D3C2281F6BCB")]
    public class SdbkYadmAddrCity
    {
        #region Private Field
        private String sgguCd;
        private String sgguNm;
        private String sgguCdNm;
        #endregion

        #region Public Property
        public String SgguCd { get { return sgguCd; } set { this.sgguCd = value; } }
        public String SgguNm { get { return sgguNm; } set { this.sgguNm = value; } }
        public String SgguCdNm { get { return sgguCdNm; } set { this.sgguCdNm = value; } }
        #endregion
    }
}
