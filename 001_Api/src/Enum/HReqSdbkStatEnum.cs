using Elmetro.Di.Api.ElementModel;


namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 회송 진행상태 
    /// </summary>
    public enum HReqSdbkStatEnum
    {
        /// <summary>
        /// 0 - 선택안함
        /// </summary>
        [EnumStringValue("0")]
        [EnumDisplayValue("선택안함")]
        None,

        /// <summary>
        ///1 - 접수전
        /// </summary>
        [EnumStringValue("1")]
        [EnumDisplayValue("접수전")]
        Active, 
        
        /// <summary>
        /// 2 - 접수
        /// </summary>
        [EnumStringValue("2")]
        [EnumDisplayValue("접수")]
        Completed, 
        
        

        /// <summary>
        /// 3 - 거절
        /// </summary>
        [EnumStringValue("3")]
        [EnumDisplayValue("거절")]
        Suspended,
        
        /// <summary>
        /// 4 - 삭제
        /// </summary>
        [EnumStringValue("4")]
        [EnumDisplayValue("삭제")]
        Cancelled,

        /// <summary>
        /// 5 - 전체
        /// </summary>
        [EnumStringValue("")]
        [EnumDisplayValue("전체")]
        All,

        /// <summary>
        /// 9 - 임시저장
        /// </summary>
        [EnumStringValue("9")]
        [EnumDisplayValue("임시저장")]
        Draft = 9,

        /// <summary>
        /// 잘못된 상태
        /// </summary>
        Invalid = -1
 
    }
}
