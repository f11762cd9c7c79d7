using System;
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 송수신 구분
    /// </summary>
    public enum HSndRcvTpEnum
    {
        /// <summary>
        /// 0 - 전체
        /// </summary>
        [EnumStringValue("")]
        [EnumDisplayValue("전체")]
        All,
        
        /// <summary>
        /// 1 - 송신
        /// </summary>
        [EnumStringValue("1")]
        [EnumDisplayValue("송신")]
        Sending,

        /// <summary>
        /// 2 - 수신
        /// </summary>
        [EnumStringValue("2")]
        [EnumDisplayValue("수신")]
        Receiving
    }
}
