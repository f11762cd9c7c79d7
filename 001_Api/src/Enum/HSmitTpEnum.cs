/*
 * Gives each member a single-letter string code and a Korean display label. None maps to an empty
 * string and is labelled as having none.
 */
using System;
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Enum
{
    public enum HSmitTpEnum
    {
        /// <summary>
        ///
        /// </summary>
        [EnumStringValue("")]
        [EnumDisplayValue("없음")]
        None,

        /// <summary>
        /// 1
        /// </summary>
        [EnumStringValue("W")]
        [EnumDisplayValue("업무포탈")]
        W,

        /// <summary>
        /// 2
        /// </summary>
        [EnumStringValue("D")]
        [EnumDisplayValue("청구포탈")]
        D,


        /// <summary>
        /// 3
        /// </summary>
        [EnumStringValue("E")]
        [EnumDisplayValue("중계")]
        E,

        /// <summary>
        /// 4
        /// </summary>
        [EnumStringValue("H")]
        [EnumDisplayValue("복지부")]
        H,

        /// <summary>
        /// 5
        /// </summary>
        [EnumStringValue("A")]
        [EnumDisplayValue("에이전트")]
        A,

        /// <summary>
        /// 6
        /// </summary>
        [EnumStringValue("I")]
        [EnumDisplayValue("교류사업2")]
        I,

    }
}
