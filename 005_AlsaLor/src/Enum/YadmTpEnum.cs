using System.Runtime.InteropServices;

namespace AlsaLor.Enum
{
    /// <summary>
    /// 의뢰/회송 구분
    /// </summary>
    [ComVisible(true)]
    public enum YadmTpEnum
    {
        /// <summary>
        /// Values are explicit, so COM clients see fixed numbers; zero means None.
        /// </summary>
        None = 0,

        /// <summary>
        /// 의뢰
        /// </summary>
        Request = 1,

        /// <summary>
        /// 회송
        /// </summary>
        Recipient = 2
    }
}
