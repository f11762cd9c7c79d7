using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 회신요청여부
    /// </summary>
    public enum HRpyReqEnum
    {
        /// <summary>
        /// ""
        /// </summary>
        [EnumStringValue("")]
        [EnumDisplayValue("")]
        None,

        /// <summary>
        /// 1 - "Yes"
        /// </summary>
        [EnumStringValue("Y")]
        [EnumDisplayValue("Yes")]
        Yes,

        /// <summary>
        /// 2 - "No"
        /// </summary>
        [EnumStringValue("N")]
        [EnumDisplayValue("No")]
        No
    }
}
