using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 발송기관 (시스템 이용시 활성화할때 사용)
    /// </summary>
    public enum HSdbkYadmTpEnum
    {
        /// <summary>
        /// 0 - NONE
        /// </summary>
        None,

        /// <summary>
        ///  1 - 회송 가능 기관
        /// </summary>
        [EnumStringValue("1")]
        Return,

        /// <summary>
        /// 2 - 기타
        /// </summary>
        [EnumStringValue("2")]
        Other
    }
}
