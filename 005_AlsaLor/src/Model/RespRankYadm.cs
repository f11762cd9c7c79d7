/*
 * Wraps a ranking response: a success flag, error code and message, RankYadm rows and ValiErr
 * validation entries. COM clients read each array through a Len/Get pair. Len reports 0 for a null
 * array, and Get returns one element by zero-based index, so a client loops from 0 to Len-1.
 */
using System;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("249FFE74-6519-3B35-B53B-0ECBE0A47FEF")]
    public class RespRankYadm
    {
        #region Private Field
        private Boolean success;
        private String errCd;
        private String errMsg;
        private RankYadm[] rankYadms;
        private ValiErr[] valiErrs;
        #endregion

        #region Public Property
        public Boolean Success { get { return success; } set { this.success = value; } }
        public String ErrMsg { get { return errMsg; } set { this.errMsg = value; } }
        public RankYadm[] RankYadms { get { return rankYadms; } set { this.rankYadms = value; } }
        public String ErrCd { get { return errCd; } set { this.errCd = value; } }
        public ValiErr[] ValiErrs { get { return valiErrs; } set { this.valiErrs = value; } }

        #endregion

        /// <summary>
        /// A null array counts as empty, so a client loop runs zero times instead of failing.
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

            // Throws for any index past the last element; with two errors, index 2 or more throws.
            // A negative index passes this check, but the array access then throws the same
            // exception type.
            if (ValiErrs == null || ValiErrs.Length - 1 < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return ValiErrs[pIndex];
        }

        public Int32 LenRankYadms()
        {
            if (RankYadms == null)
            {
                return 0;
            }
            else
            {
                return RankYadms.Length;
            }

        }

        /// <summary>
        /// The guard rejects only indexes above Length. An index equal to Length, or a negative
        /// one, reaches the array access, which throws IndexOutOfRangeException itself. With three
        /// rows, only 0 to 2 return a value.
        /// </summary>
        public RankYadm GetRankYadm(Int32 pIndex)
        {

            if (RankYadms == null || RankYadms.Length < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return RankYadms[pIndex];
        }
    }
}
