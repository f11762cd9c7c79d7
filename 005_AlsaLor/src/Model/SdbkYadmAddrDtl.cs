/*
 * Holds four strings, EmdongTp, EmdongCd, EmdongNm and TreeLv, with no logic of its own.
 * ParamSdbkYadm carries EmdongNm and EmdongTp fields of the same names. TreeLv is kept as text,
 * not a number.
 */
using System;
using System.Runtime.InteropServices;


namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("CBB5EAED-B826-3A92-89BA-54EDD53A3F06")]
    public class SdbkYadmAddrDtl
    {
        #region Private Field
        private String emdongTp;
        private String emdongCd;
        private String emdongNm;
        private String treeLv;
        #endregion

        #region Public Property
        public String EmdongTp { get { return emdongTp; } set { this.emdongTp = value; } }
        public String EmdongCd { get { return emdongCd; } set { this.emdongCd = value; } }
        public String EmdongNm { get { return emdongNm; } set { this.emdongNm = value; } }
        public String TreeLv { get { return treeLv; } set { this.treeLv = value; } }
        #endregion
    }
}
