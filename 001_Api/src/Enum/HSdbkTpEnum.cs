using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 회송회신 유형 구분
    /// </summary>
    public enum HSdbkTpEnum
    {
        /// <summary>
        ///
        /// </summary>
        None,

        /// <summary>
        /// 1 - 외래 회송
        /// </summary>
        [EnumStringValue("01")]
        ReturnOutPatient,

        /// <summary>
        /// 2 - 외래 전원 의료기관간 전원
        /// </summary>
        [EnumStringValue("02")]
        TransferOutpatient, 

        /// <summary>
        /// 3 - 입원 전원 (자기기관에서 입원했던 환자를 타 기관에 전원하는 것)
        /// </summary>
        [EnumStringValue("03")]
        ReturnInpatient

    }
}
