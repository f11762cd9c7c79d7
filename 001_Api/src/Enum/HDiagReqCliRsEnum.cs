/*
 * Lists the clinical reasons for a request as enum members; each member but None has a two-digit
 * string code and a Korean display label.
 */
using System;
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// DiagReqCliRsTpCd
    /// 
    ///	01	진단의뢰
    ///	02	검사의뢰
    ///	03	수술의뢰
    ///	04	내과적 시술 또는 약물 치료 의뢰
    ///	05	기타
    /// 
    /// </summary>
    /// 
    public enum HDiagReqCliRsEnum
    {

        /// <summary>
        /// None is numeric 0, which is also the field default. It has no attributes, so an unset
        /// reason carries no code.
        /// </summary>
        None,

        [EnumStringValue("01")]
        [EnumDisplayValue("진단의뢰")]
        Diagnosis,

        [EnumStringValue("02")]
        [EnumDisplayValue("검사의뢰")]
        Test,

        [EnumStringValue("03")]
        [EnumDisplayValue("수술의뢰")]
        Surgery,

        [EnumStringValue("04")]
        [EnumDisplayValue("내과적 시술 및 약물치료 의뢰")]
        InternalMedicine,

        [EnumStringValue("05")]
        [EnumDisplayValue("기타")]
        Etc

    }
}
