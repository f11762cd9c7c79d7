/*
 * Bundles three lists of sido, dept and div entries and exposes each to COM clients through a
 * Len/Get pair. Len treats a null array as 0. Get throws IndexOutOfRangeException for a null array
 * or an index outside the array. The dept and div elements are the same types that ParamSdbkYadm
 * takes in its Add methods, so a client can pick entries here and pass them on.
 */
using System;
using AlsaLor.Enum;
using System.Runtime.InteropServices;

namespace AlsaLor.Model
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    [Guid("7A5F56EB-B236-3CC2-9DCB-E8C45BD60F36")]
    public class SdbkYadmInfo
    {
        #region Private Field
        private SdbkYadmSidoInfo[] sdbkYadmSidoInfos;
        private SdbkYadmDeptInfo[] sdbkYadmDeptInfos;
        private SdbkYadmDivInfo[] sdbkYadmDivInfos;
        #endregion

        #region Public Property
        public SdbkYadmSidoInfo[] SdbkYadmSidoInfos { get { return sdbkYadmSidoInfos; } set { this.sdbkYadmSidoInfos = value; } }
        public SdbkYadmDeptInfo[] SdbkYadmDeptInfos { get { return sdbkYadmDeptInfos; } set { this.sdbkYadmDeptInfos = value; } }
        public SdbkYadmDivInfo[] SdbkYadmDivInfos { get { return sdbkYadmDivInfos; } set { this.sdbkYadmDivInfos = value; } }

        #endregion

        /// <summary>
        /// Null is reported as 0 so client loops run zero times.
        /// </summary>
        public Int32 LenSdbkYadmSidoInfos()
        {
            if (SdbkYadmSidoInfos == null)
            {
                return 0;
            }
            else
            {
                return SdbkYadmSidoInfos.Length;
            }
        }

        public SdbkYadmSidoInfo GetSdbkYadmSidoInfo(Int32 pIndex)
        {

            // The guard catches only indexes above Length. An index equal to Length, or a negative
            // one, falls to the array access, which throws the same exception type. With four
            // entries, only 0 to 3 return a value.
            if (SdbkYadmSidoInfos == null || SdbkYadmSidoInfos.Length < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return SdbkYadmSidoInfos[pIndex];
        }

        public Int32 LenSdbkYadmDeptInfos()
        {
            if (SdbkYadmDeptInfos == null)
            {
                return 0;
            }
            else
            {
                return SdbkYadmDeptInfos.Length;
            }
        }

        public SdbkYadmDeptInfo GetSdbkYadmDeptInfo(Int32 pIndex)
        {

            // Bounds behave as in GetSdbkYadmSidoInfo: only 0 to Length-1 succeed.
            if (SdbkYadmDeptInfos == null || SdbkYadmDeptInfos.Length < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return SdbkYadmDeptInfos[pIndex];
        }

        public Int32 LenSdbkYadmDivInfos()
        {
            if (SdbkYadmDivInfos == null)
            {
                return 0;
            }
            else
            {
                return SdbkYadmDivInfos.Length;
            }
        }

        public SdbkYadmDivInfo GetSdbkYadmDivInfo(Int32 pIndex)
        {

            // Bounds behave as in the other two getters; any index outside 0 to Length-1 throws.
            if (SdbkYadmDivInfos == null || SdbkYadmDivInfos.Length < pIndex)
            {
                throw new IndexOutOfRangeException();
            }

            return SdbkYadmDivInfos[pIndex];
        }

    }
}
