/*
 * Lists the non-clinical reasons for a sendback, each with a two-digit code ("01" to "03") and a
 * display label.
 */
using System;
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// ddgSdbkNonCliRsTpCd
    /// 
    ///	01	OutOfService
    ///	02	Request
    ///	03	Etc
    /// 
    /// </summary>
    /// 
    public enum HDiagSdbkNonCliRsEnum
    {
        /// <summary>
        /// None is 0, the default value, and has no code or label.
        /// </summary>
        None,

        [EnumStringValue("01")]
        [EnumDisplayValue("환자수용 불가(입원실 / 의료진 부족 등)")]
        OutOfService,


        [EnumStringValue("02")]
        [EnumDisplayValue("환자 또는 가족의 요청")]
        Request,


        [EnumStringValue("03")]
        [EnumDisplayValue("기타")]
        Etc
    }
}
