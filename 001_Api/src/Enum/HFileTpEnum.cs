using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 첨부파일 종류 
    /// </summary>
    public enum HFileTpEnum
    {
        /// <summary>
        /// None is ordinal 0 and has no code, so each coded member's ordinal equals its code. For
        /// example, Assessment is 1 with "1" and OutpatientProgFile is 8 with "8".
        /// </summary>
        None,

        /// <summary>
        /// 1 - AssessmentFile = 환자상태 추정서(9 이상)
        /// </summary>
        [EnumStringValue("1")]
        Assessment,

        /// <summary>
        /// 2 - MedicalRecordFile = 의무기록(9 이상)
        /// </summary>
        [EnumStringValue("2")]
        MedicalRecordFile,

        /// <summary>
        /// 3 - TestResultFile = 검사결과지
        /// </summary>
        [EnumStringValue("3")]
        TestResultFile,

        /// <summary>
        /// 4 - ImageResultFile = 영상검사
        /// </summary>
        [EnumStringValue("4")]
        ImageResultFile,

        /// <summary>
        /// 5 - EtcFile = 기타
        /// </summary>
        [EnumStringValue("5")]
        EtcFile,
        
        /// <summary>
        /// 6 - DischargeSummary = 퇴원요약지
        /// </summary>
        [EnumStringValue("6")]
        DischargeSummary,

        /// <summary>
        /// 7 - OutpatientInitFile = 외래초기기록지(소급적용에서 발행한 1.0 기준)
        /// </summary>
        [EnumStringValue("7")]
        OutpatientInitFile,

        /// <summary>
        /// 8 - OutpatientProgFile = 외래경과기록지
        /// </summary>
        [EnumStringValue("8")]
        OutpatientProgFile


    }

    /// <summary>
    /// This enum has the same members, order and codes as HFileTpEnum, so the two line up one to
    /// one by ordinal and by code. An edit to one list alone breaks that match.
    /// </summary>
    public enum HFileTpEnum2
    {
        None,

        /// <summary>
        /// 1 - AssessmentFile = 환자상태 추정서(9 이상)
        /// </summary>
        [EnumStringValue("1")]
        Assessment,

        /// <summary>
        /// 2 - MedicalRecordFile = 의무기록(9 이상)
        /// </summary>
        [EnumStringValue("2")]
        MedicalRecordFile,

        /// <summary>
        /// 3 - TestResultFile = 검사결과지
        /// </summary>
        [EnumStringValue("3")]
        TestResultFile,

        /// <summary>
        /// 4 - ImageResultFile = 영상검사
        /// </summary>
        [EnumStringValue("4")]
        ImageResultFile,

        /// <summary>
        /// 5 - EtcFile = 기타
        /// </summary>
        [EnumStringValue("5")]
        EtcFile,

        /// <summary>
        /// 6 - DischargeSummary = 퇴원요약지
        /// </summary>
        [EnumStringValue("6")]
        DischargeSummary,

        /// <summary>
        /// 7 - OutpatientInitFile = 외래초기기록지(소급적용에서 발행한 1.0 기준)
        /// </summary>
        [EnumStringValue("7")]
        OutpatientInitFile,

        /// <summary>
        /// 8 - OutpatientProgFile = 외래경과기록지
        /// </summary>
        [EnumStringValue("8")]
        OutpatientProgFile
    }
}
