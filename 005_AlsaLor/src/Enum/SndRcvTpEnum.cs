/*
 * Lists the send/receive filter choices, each tagged with a code string and a Korean display label
 * read through ElementModel attributes.
 */
using AlsaLor.ElementModel;
using System.Runtime.InteropServices;

namespace AlsaLor.Enum
{
    /// <summary>
    /// 송수신 구분
    /// </summary>
    [ComVisible(true)]
    public enum SndRcvTpEnum
    {
        [EnumStringValue("")]
        [EnumDisplayValue("전체")]
        All,

        [EnumStringValue("1")]
        [EnumDisplayValue("송신")]
        Sending,

        [EnumStringValue("2")]
        [EnumDisplayValue("수신")]
        Receiving
    }
}
