using System;
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 회송 의뢰 사유 
    /// </summary>
    public enum HReqReasonEnum
    {
        /// <summary>
        ///
        /// </summary>
        None,
        /// <summary>
        /// 1 - 진단
        /// </summary>
        [EnumStringValue("1")]
        Diagnosis,

        /// <summary>
        ///  2 - 검사
        /// </summary>
        [EnumStringValue("2")]
        Test,

        /// <summary>
        /// 3 - 수술
        /// </summary>
        [EnumStringValue("3")]
        Surgery,

        /// <summary>
        /// 4 - 내과적 시술 또는 약물치료 의뢰
        /// </summary>
        [EnumStringValue("4")]
        InternalMedicine,

        /// <summary>
        /// 5 - 진료불가
        /// </summary>
        [EnumStringValue("5")]
        NonClinicReason,

        ///<summary>
        /// 6 - 기타
        ///</summary>
        [EnumStringValue("6")]
        Etc
    }
}
