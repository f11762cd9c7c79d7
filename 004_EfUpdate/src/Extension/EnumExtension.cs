using System;
using System.Runtime.InteropServices;
using Elmetro.Ef.Agent.Update.ElementModel;
namespace Elmetro.Ef.Agent.Update.Extension
{
    [GuidAttribute("3725F1F2-0906-4A21-B1D1-0DE1259223A4")]
    public static class EnumExtension
    {
        /// <summary>
        /// 열거형의 값을 문자열로 변환 한다.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToStringValue(this System.Enum value)
        {
            // Get the type
            Type type = value.GetType();

            // Get field info
            System.Reflection.FieldInfo fieldInfo = type.GetField(value.ToString());

            // Get the stringvalue attributes
            var attributes = fieldInfo.GetCustomAttributes(typeof(EnumStringValue),false) as EnumStringValue[];

            // Return the first if there was a match.
            return attributes.Length > 0 ? attributes[0].Value : null; 
        }
    }
}
