/*
 * Wraps a search response: a success flag, error code and message, SdbkYadm result rows and
 * ValiErr entries, each array read by COM clients through Len/Get pairs. The two getters differ on
 * bad input. GetValiErr throws IndexOutOfRangeException, while GetSdbkYadm returns an empty
 * SdbkYadm for a null array or an index past the end.
 */
using System;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("5E3C0A93-62CF-3786-BE30-BA75E32D6897")]
    public class RespSdbkYadm
    {

        #region Private Field
        private Boolean success;
        private String errCd;
        private String errMsg;
        private SdbkYadm[] sdbkYadms;
        private ValiErr[] valiErrs;
        #endregion

        #region Public Property
        public Boolean Success { get { return success; } set { this.success = value; } }
        public String ErrMsg { get { return errMsg; } set { this.errMsg = value; } }
        public SdbkYadm[] SdbkYadms { get { return sdbkYadms; } set { this.sdbkYadms = value; } }
        public ValiErr[] ValiErrs { get { return valiErrs; } set { this.valiErrs = value; } }
        public String ErrCd { get { return errCd; } set { this.errCd = value; } }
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

        /// <summary>
        /// Throws for a null array or an index past the last element; negative indexes throw from
        /// the array access.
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
        /// Null counts as zero rows, so a client should read this before calling GetSdbkYadm to
        /// tell real rows from the empty fallback.
        /// </summary>
        public Int32 LenSdbkYadms()
        {
            if (SdbkYadms == null)
            {
                return 0;
            }
            else
            {
                return SdbkYadms.Length;
            }
        }

        /// <summary>
        /// For a null array, or an index at or beyond Length, this returns a new SdbkYadm with
        /// every field null instead of throwing; with five rows, index 5 gives an empty object. A
        /// negative index still reaches the array access and throws IndexOutOfRangeException.
        /// </summary>
        public SdbkYadm GetSdbkYadm(Int32 pOrder)
        {

            if (SdbkYadms == null)
            {
                return new SdbkYadm();
            }
            else if(SdbkYadms.Length <= pOrder)
            {
                return new SdbkYadm();
            }
            else
            {
                return SdbkYadms[pOrder];
            }

           
        }


        #region IDisposable Method
        public void Dispose()
        {

        }
        #endregion
    }
}
