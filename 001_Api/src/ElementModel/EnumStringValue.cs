using System;

namespace Elmetro.Di.Api.ElementModel
{
    /// <summary>
    /// 열거형 멤버의 문자열 값 (서버와 주고받는 코드)
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumStringValue : Attribute
    {
        /// <summary>
        /// Field-only and one per member. ToStringValue reads it back.
        /// </summary>
        public EnumStringValue(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    /// <summary>
    /// 열거형 멤버의 표시 이름
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDisplayValue : Attribute
    {
        public EnumDisplayValue(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
