/*
 * Pairs SidoCd with SidoNm. Instances make up the list SdbkYadmInfo exposes through
 * GetSdbkYadmSidoInfo.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("5402A0A2-4B0A-3D76-9009-39EC9DBB0453")]
    public class SdbkYadmSidoInfo
    {
        #region Private Field
        private String sidoCd;
        private String sidoNm;
        #endregion

        #region Public Property
        public String SidoCd { get { return sidoCd; } set { this.sidoCd = value; } }
        public String SidoNm { get { return sidoNm; } set { this.sidoNm = value; } }
        #endregion
    }
}
