using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
        /// <summary>
    /// 면허종류
    /// </summary>
    public enum HLcsTpEnum
    {
        /// <summary>
        /// None has no code. Each licence type's ordinal equals its code, so Dentist is 2 with "2".
        /// </summary>
        None,

        /// <summary>
        /// 1 - 의사
        /// </summary>
        [EnumStringValue("1")]
        Medicine,

        /// <summary>
        /// 2 - 치과의사
        /// </summary>
        [EnumStringValue("2")]
        Dentist,

        /// <summary>
        /// 3 - 한의사
        /// </summary>
        [EnumStringValue("3")]
        Oriental
    }
}
