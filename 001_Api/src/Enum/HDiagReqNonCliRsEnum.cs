/*
 * Lists the non-clinical reasons for a request, each with a two-digit code ("01" to "03") and a
 * display label.
 */
using System;
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// DiagReqNonCliRsTpCd
    /// 
    ///	01	OutOfService
    ///	02	Request
    ///	03	Etc
    /// 
    /// </summary>
    /// 
    public enum HDiagReqNonCliRsEnum
    {
        /// <summary>
        /// None is 0, the default value, and has no code or label.
        /// </summary>
        None,

        [EnumStringValue("01")]
        [EnumDisplayValue("환자 수용불가(의료진 부족 등)")]
        OutOfService,


        [EnumStringValue("02")]
        [EnumDisplayValue("환자 또는 가족의 요청")]
        Request,


        [EnumStringValue("03")]
        [EnumDisplayValue("기타")]
        Etc
    }
}
