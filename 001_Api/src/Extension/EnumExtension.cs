/*
 * Reads the EnumStringValue or EnumDisplayValue attribute of an enum member by reflection. It also
 * maps a member to the member of the same name in another enum.
 */
using System;
using Elmetro.Di.Api.ElementModel;

namespace Elmetro.Di.Api.Extension
{
    public static class EnumExtension
    {
        public static string ToStringValue(this System.Enum value)
        {
            EnumStringValue[] attrs = value.GetType().GetField(value.ToString())
                .GetCustomAttributes(typeof(EnumStringValue), false) as EnumStringValue[];
            // A member without the attribute yields null rather than throwing.
            return attrs != null && attrs.Length > 0 ? attrs[0].Value : null;
        }

        public static string ToDisplayValue(this System.Enum value)
        {
            EnumDisplayValue[] attrs = value.GetType().GetField(value.ToString())
                .GetCustomAttributes(typeof(EnumDisplayValue), false) as EnumDisplayValue[];
            return attrs != null && attrs.Length > 0 ? attrs[0].Value : null;
        }

        /// <summary>
        /// 같은 이름의 멤버로 다른 열거형에 옮긴다 (FHIR 열거형 &lt;-&gt; H 열거형)
        /// </summary>
        public static T Convert<T>(this System.Enum value) where T : struct
        {
            // Names match case-insensitively, so X.Draft converts to Y.DRAFT. A name missing from
            // T makes Enum.Parse throw ArgumentException.
            return (T)System.Enum.Parse(typeof(T), value.ToString(), true);
        }
    }
}
