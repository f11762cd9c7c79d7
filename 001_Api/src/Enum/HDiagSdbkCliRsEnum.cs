/*
 * Lists the clinical reasons for a sendback with codes "01" and "02" and display labels.
 */
using System;
using Elmetro.Di.Api.ElementModel;



namespace Elmetro.Di.Api.Enum
{
    /// <summary>
    /// DiagSdbkCliRsTpCd
    /// 
    ///	01	PostSurgery
    /// 02	GeneralManagement
    /// 
    /// </summary>
    /// 
    public enum HDiagSdbkCliRsEnum
    {

        /// <summary>
        /// None is 0 with no attributes and marks an unset reason.
        /// </summary>
        None,

        [EnumStringValue("01")]
        [EnumDisplayValue("수술 후 관리 필요")]
        PostSurgery,

        [EnumStringValue("02")]
        [EnumDisplayValue("수술 이외의 치료 후 관리(복약, 관리 등 포함) 필요")]
        GeneralManagement


    }
}
