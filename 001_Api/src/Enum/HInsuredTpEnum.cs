using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 보험유형 
    /// </summary>
    public enum HInsuredTpEnum
    {
        /// <summary>
        ///0
        /// </summary>
        [EnumStringValue("0")]
        None, //001

        /// <summary>
        ///1
        /// </summary>
        [EnumStringValue("1")]
        NHIS, //002

        /// <summary>
        ///2 
        /// </summary>
        [EnumStringValue("2")]
        NonChoiceMedicalAid, //003

        /// <summary>
        ///3
        /// </summary>
        [EnumStringValue("3")]
        ChoiceMedicalAidByReqReturn, //004
        /// <summary>
        ///4 
        /// </summary>
        [EnumStringValue("4")]
        ChoiceMedicalAidByReqOther, //005

        /// <summary>
        ///5 
        /// </summary>
        [EnumStringValue("5")]
        ChoiceMedicalAidBySdbk, //006

        /// <summary>
        ///6 
        /// </summary>
        [EnumStringValue("6")]
        HomelessClinicByReqGeneral, //007

        /// <summary>
        ///7 
        /// </summary>
        [EnumStringValue("7")]
        HomelessClinicByReqTertiary, //008

        /// <summary>
        ///8 
        /// </summary>
        [EnumStringValue("8")]
        HomelessClinicBySdbk, //009

        /// <summary>
        ///9 
        /// </summary>
        [EnumStringValue("9")]
        AutomobileAccident //010
    }

}
