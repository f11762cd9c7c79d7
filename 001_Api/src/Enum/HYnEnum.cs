using System;

using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 예 아니요 Enum Value 사용하면 안된다!!
    /// </summary>
    public enum HYnEnum
    {
        /// <summary>
        /// Y is numerically 0 and N is 1, so only the string codes carry the intended meaning.
        /// </summary>
        [EnumStringValue("Y")]
        Y,
        [EnumStringValue("N")]
        N
    }
}
