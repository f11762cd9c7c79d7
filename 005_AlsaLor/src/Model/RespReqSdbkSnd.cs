/*
 * Same response shape as the receive-side class, with a ReqSdbkSnd payload instead. It holds the
 * success flag, error code and message, and a ValiErr array read through LenValiErrs and
 * GetValiErr. LenReqSdbkSnd reports 1 or 0 so a client can test for the payload the same way it
 * tests array lengths.
 */
using System;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("E6690215-AEF9-32F4-98BA-A297DA3CE198")]
    public class RespReqSdbkSnd
    {

        #region Private Field
        private Boolean success;
        private String errCd;
        private String errMsg;
        private ReqSdbkSnd reqSdbkSnd;
        private ValiErr[] valiErrs;
        #endregion

        #region Public Property
        public Boolean Success { get { return success; } set { this.success = value; } }
        public String ErrMsg { get { return errMsg; } set { this.errMsg = value; } }
        public ReqSdbkSnd ReqSdbkSnd { get { return reqSdbkSnd; } set { this.reqSdbkSnd = value; } }
        public String ErrCd { get { return errCd; } set { this.errCd = value; } }
        public ValiErr[] ValiErrs { get { return valiErrs; } set { this.valiErrs = value; } }
        #endregion

        /// <summary>
        /// Null is reported as 0, so a client can loop without a separate null check.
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

        public ValiErr GetValiErr(Int32 pIndex)
        {

            // With three entries, indexes 0 to 2 are returned and 3 or more throw here; negatives
            // throw from the indexer.
            if (ValiErrs == null || ValiErrs.Length - 1 < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return ValiErrs[pIndex];
        }


        /// <summary>
        /// Gives 1 when a payload object is attached and 0 otherwise; no other value is possible.
        /// </summary>
        public Int32 LenReqSdbkSnd()
        {
            if (this.ReqSdbkSnd == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }

        }

        #region IDisposable Method
        public void Dispose()
        {

        }
        #endregion
    }
}
