/*
 * Pairs DgsbjtCd with DgsbjtCdNm. Instances form the dept arrays in SdbkYadmInfo and
 * ParamSdbkYadm.
 */
using System;
using System.Runtime.InteropServices;


namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("5AD8B2EC-C25C-36D4-90A1-D63126FF4EB9")]
    public class SdbkYadmDeptInfo
    {
        #region Private Field
        private String dgsbjtCd;
        private String dgsbjtCdNm;
        #endregion

        #region Public Property
        public String DgsbjtCd { get { return dgsbjtCd; } set { this.dgsbjtCd = value; } }
        public String DgsbjtCdNm { get { return dgsbjtCdNm; } set { this.dgsbjtCdNm = value; } }
        #endregion
    }
}
