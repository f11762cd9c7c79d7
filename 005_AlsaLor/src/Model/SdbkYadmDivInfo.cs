/*
 * Pairs OftDivCd with OftDivCdNm. Instances form the div arrays in SdbkYadmInfo and ParamSdbkYadm.
 */
using System;
using System.Runtime.InteropServices;


namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("7CFF3340-870D-32F4-A1FF-561121F0C0D6")]
    public class SdbkYadmDivInfo
    {
        #region Private Field
        private String oftDivCd;
        private String oftDivCdNm;
        #endregion

        #region Public Property
        public String OftDivCd { get { return oftDivCd; } set { this.oftDivCd = value; } }
        public String OftDivCdNm { get { return oftDivCdNm; } set { this.oftDivCdNm = value; } }
        #endregion
    }
}
