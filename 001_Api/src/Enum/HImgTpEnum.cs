using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 영상검사 종류 
    /// </summary>
    public enum HImgTpEnum
    {
        /// <summary>
        /// None is ordinal 0 and uncoded, so each coded member's ordinal equals its code, for
        /// example CT is 2 with "2". Inserting a member shifts later ordinals but not their codes.
        /// </summary>
        None,

        /// <summary>
        /// 1 - MRI
        /// </summary>
        [EnumStringValue("1")]
        MRI,

        /// <summary>
        /// 2 - CT
        /// </summary>
        [EnumStringValue("2")]
        CT,

        /// <summary>
        /// 3 - X-Ray
        /// </summary>
        [EnumStringValue("3")]
        XRay,

        /// <summary>
        /// 4 - Ultrasonography
        /// </summary>
        [EnumStringValue("4")]
        Ultrasonography,

        /// <summary>
        /// 5 - PET
        /// </summary>
        [EnumStringValue("5")]
        PET,

        /// <summary>
        /// 6 - BONE DENSITOMETRY
        /// </summary>
        [EnumStringValue("6")]
        BonDensitometry,

        /// <summary>
        /// 7 - Endoscopy
        /// </summary>
        [EnumStringValue("7")]
        Endoscopy,
        /// <summary>
        /// 8 - ETC
        /// </summary>
        [EnumStringValue("8")]
        ETC


    }
}
