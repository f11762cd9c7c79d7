/*
 * Carries the outcome of one request: a success flag, error code and message, ValiErr entries, and
 * at most one ReqSdbkRcv payload. COM clients read the validation errors through LenValiErrs and
 * GetValiErr. LenReqSdbkRcv gives the single payload the same count-style check, returning 1 when
 * present and 0 when absent.
 */
using System;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("E3D239F0-6CCC-3467-954E-8739BBC8DF73")]
    public class RespReqSdbkRcv
    {

        #region Private Field
        private Boolean success;
        private String errCd;
        private String errMsg;
        private ValiErr[] valiErrs;
        private ReqSdbkRcv reqSdbkRcv;
        #endregion

        #region Public Property
        public Boolean Success { get { return success; } set { this.success = value; } }
        public String ErrMsg { get { return errMsg; } set { this.errMsg = value; } }
        public ReqSdbkRcv ReqSdbkRcv { get { return reqSdbkRcv; } set { this.reqSdbkRcv = value; } }
        public String ErrCd { get { return errCd; } set { this.errCd = value; } }
        public ValiErr[] ValiErrs { get { return valiErrs; } set { this.valiErrs = value; } }
        #endregion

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

        public ValiErr GetValiErr(Int32 pIndex)
        {

            // An index past the end throws here, while a negative index throws from the array
            // access below.
            if (ValiErrs == null || ValiErrs.Length - 1 < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return ValiErrs[pIndex];
        }

       

        /// <summary>
        /// Returns a presence count rather than a length: 1 when the payload is set, 0 when it is
        /// null.
        /// </summary>
        public Int32 LenReqSdbkRcv()
        {
            if (this.ReqSdbkRcv == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }

        }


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
