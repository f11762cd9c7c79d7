/*
 * Attribute that stores one string, fixed at construction and read-only, to attach to a member.
 */
using System;

namespace Elmetro.Ef.Agent.Update.ElementModel
{
    /// <summary>
    /// 열거형 값의 문자열 (EnumExtension.ToStringValue)
    /// </summary>
    public class EnumStringValue : Attribute
    {
        public EnumStringValue(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
