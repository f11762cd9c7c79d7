using System;
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
        /// <summary>
    /// 회송 회신 구분 
    /// </summary>
    public enum HSdbkReasonEnum
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// 1 - 약물, 물리치료 필요
        /// </summary>
        [EnumStringValue("1")]
        Medication,
        /// <summary>
        /// 2 - Intubation 중인 중환자
        /// </summary>
        [EnumStringValue("2")]
        Intubation,

        /// <summary>
        /// 3 - 수술 후 관리
        /// </summary>
        [EnumStringValue("3")]
        PostSurgery,
        /// <summary>
        /// 4 - 상처(욕창 등) 관리
        /// </summary>
        [EnumStringValue("4")]
        Wound,

        /// <summary>
        /// 5 - 재활
        /// </summary>
        [EnumStringValue("5")]
        Rehabilitation,
        /// <summary>
        /// 6 - 완화의료
        /// </summary>
        [EnumStringValue("6")]
        Hospice,

        /// <summary>
        /// 7 - 전원을 요청한 환자
        /// </summary>
        [EnumStringValue("7")]
        Request,
        /// <summary>
        /// 8 - 퇴원후 경관영양 시술 및 연고사용
        /// </summary>
        [EnumStringValue("8")]
        Ointment,

        /// <summary>
        /// 9 - 기타
        /// </summary>
        [EnumStringValue("9")]
        Etc
    }
}
