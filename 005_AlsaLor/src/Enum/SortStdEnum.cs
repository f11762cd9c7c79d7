/*
 * Lists the sort orders a query can use, each tagged with a Korean display label through an
 * ElementModel attribute.
 */
using AlsaLor.ElementModel;

namespace AlsaLor.Enum
{
    /// <summary>
    /// 조회 정렬 기준
    /// </summary>
    public enum SortStdEnum
    {
        /// <summary>
        /// These members carry a display label only, with no code string attached.
        /// </summary>
        [EnumDisplayValue("기본")]
        Default,

        [EnumDisplayValue("의뢰/회송")]
        ReqSdbkTp,

        [EnumDisplayValue("의뢰회송번호")]
        ReqSdbkNo,

        [EnumDisplayValue("생성시간")]
        RegDt,

        [EnumDisplayValue("환자명")]
        PatNm,

        [EnumDisplayValue("요양기관명")]
        YadmNm,

        [EnumDisplayValue("의뢰/회송상태")]
        ReqSdbkStat
    }
}
