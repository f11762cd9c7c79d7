using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 접수기관 (시스템 이용시 활성화할때 사용)
    /// </summary>
    public enum HReqYadmTpEnum
    {
        ///<summary>
        /// - NONE
        /// </summary>
        None,

        /// <summary>
        /// 1 - 우선진료형
        /// </summary>
        [EnumStringValue("1")]
        FastTrack,

        /// <summary>
        /// 2 - 기타
        /// </summary>
        [EnumStringValue("2")]
        Other
    }
}
