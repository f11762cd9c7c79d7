using System.Runtime.InteropServices;

namespace AlsaLor.Enum
{
    /// <summary>
    /// 방문구분 코드(입원,외래) 
    /// </summary>
    [ComVisible(true)]
    public enum VstTpEnum
    {
        /// <summary>
        /// None is zero, so an unassigned or default value reads as None.
        /// </summary>
        None = 0,

        /// <summary>
        /// 입원
        /// </summary>
        Inpatient = 1,

        /// <summary>
        /// 외래
        /// </summary>
        Outpatient = 2
    }
}
