using System;
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// 정렬 기준 
    /// </summary>
    public enum HSortStdEnum
    {
        /// <summary>
        /// 0 - 기본
        /// </summary>
       [EnumStringValue("0")]
        Default,

        /// <summary>
        /// 1 - 회송/회신 구분
        /// </summary>
        [EnumStringValue("1")]
        ReqSdbkTp,
        
        /// <summary>
        /// 2 - 회송번호
        /// </summary>
        [EnumStringValue("2")]
        ReqSdbkNo, 

        /// <summary>
        /// 3 - 접수일시
        /// </summary>
        [EnumStringValue("3")]
        RegDt,

        /// <summary>
        /// 4 - 환자명
        /// </summary>
        [EnumStringValue("4")]
        PatNm,
        
        /// <summary>
        /// 5 - 발송기관명
        /// </summary>
        [EnumStringValue("5")]
        YadmNm,
        
        /// <summary>
        /// 6 - 회송진행상태
        /// </summary>
        [EnumStringValue("6")]
        ReqSdbkStat

    }
}
