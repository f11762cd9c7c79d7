using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 회송 구분 
    /// </summary>
    public enum HReqSdbkTpEnum
    {
        /// <summary>
        /// "전체" 
        /// </summary>
        [EnumStringValue("")]
        All,

        /// <summary>
        ///  의뢰 (회송 + 회신)
        /// </summary>
        [EnumStringValue("01")]
        Request,

        /// <summary>
        ///  역의뢰 (회송) = 퇴원회송
        /// </summary>
        [EnumStringValue("02")]
        Sendback
    }

    /// <summary>
    /// This enum repeats HReqSdbkTpEnum with the same order and codes. All is ordinal 0, so an
    /// unset value reads as All, and its code is empty rather than "00".
    /// </summary>
    public enum HReqSdbkTpEnum2
    {
        /// <summary>
        /// "전체" 
        /// </summary>
        [EnumStringValue("")]
        All,

        /// <summary>
        ///  의뢰 (회송 + 회신)
        /// </summary>
        [EnumStringValue("01")]
        Request,

        /// <summary>
        ///  역의뢰 (회송) = 퇴원회송
        /// </summary>
        [EnumStringValue("02")]
        Sendback
    }
}
