using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// ptntCurSts
    /// 
    ///	01	Fit (적합)
    ///	02	Nonfit(부적합)
    /// 
    /// </summary>
    /// 
    public enum HPtntCurStatEnum
    {
        /// <summary>
        /// None has no code. Fit is ordinal 1, but its code is the two-digit "01".
        /// </summary>
        None,

        /// <summary>
        /// 적합
        /// </summary>
        [EnumStringValue("01")]
        Fit,

        /// <summary>
        /// 부적합
        /// </summary>
        [EnumStringValue("02")]
        Nonfit

    }
}
