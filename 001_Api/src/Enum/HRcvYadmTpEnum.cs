using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 접수기관 (시스템 이용시 활성화할때 사용)
    /// </summary>
    public enum HRcvYadmTpEnum
    {
        /// <summary>
        /// "0"
        /// </summary>
        [EnumStringValue("0")]
        None,

        /// <summary>
        /// "1"
        /// </summary>
        [EnumStringValue("1")]
        All,

        /// <summary>
        /// "2"
        /// </summary>
        [EnumStringValue("2")]
        General,

        /// <summary>
        /// "3"
        /// </summary>
        [EnumStringValue("3")]
        Tertiary,

        /// <summary>
        /// "4"
        /// </summary>
        [EnumStringValue("4")]
        ClinicRequest        //보건소 송신 기관
    }

}
