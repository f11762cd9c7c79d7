using System;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    /// <summary>
    /// Response wrapper holding at most one YadmStc together with validation errors.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("998EF8BF-EA5A-3411-A515-F39BAAA01B48")]
    public class RespYadmStc
    {

        #region Private Field
        private Boolean success;
        private String errCd;
        private String errMsg;
        private YadmStc yadmStc;
        private ValiErr[] valiErrs;
        #endregion

        #region Public Property
        public Boolean Success { get { return success; } set { this.success = value; } }
        public String ErrMsg { get { return errMsg; } set { this.errMsg = value; } }
        public YadmStc YadmStc { get { return yadmStc; } set { this.yadmStc = value; } }
        public String ErrCd { get { return errCd; } set { this.errCd = value; } }
        public ValiErr[] ValiErrs { get { return valiErrs; } set { this.valiErrs = value; } }
        #endregion

        /// <summary>
        /// A null array counts as 0.
        /// </summary>
        public Int32 LenValiErrs()
        {
            if (ValiErrs == null)
            {
                return 0;
            }
            else
            {
                return ValiErrs.Length;
            }
        }

        /// <summary>
        /// A null array or an out-of-range index throws IndexOutOfRangeException.
        /// </summary>
        public ValiErr GetValiErr(Int32 pIndex)
        {

            if (ValiErrs == null || ValiErrs.Length - 1 < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return ValiErrs[pIndex];
        }

        /// <summary>
        /// Returns 0 or 1 so the single YadmStc can be tested like a count.
        /// </summary>
        public Int32 LenYadmStc()
        {
            if (this.YadmStc == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }

        }
    }
}
