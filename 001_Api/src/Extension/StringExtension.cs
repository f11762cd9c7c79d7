/*
 * String helpers for numeric checks, Y/N flags, digit extraction, reference ids and lengths that
 * tolerate null.
 */
using System;
using System.Linq;

namespace Elmetro.Di.Api.Extension
{
    public static class StringExtension
    {
        /// <summary>
        /// Value 가 숫자인지 판단한다
        /// </summary>
        public static bool IsNumeric(this string value)
        {
            long num;
            // Only whole numbers within long range count. "12.5", a 20-digit string and null all
            // give false.
            return long.TryParse(value, out num);
        }

        /// <summary>
        /// This is not an extension method. It maps true to "Y" and false to "N", the inverse of
        /// ToBool.
        /// </summary>
        public static string ToString(bool value)
        {
            return value ? "Y" : "N";
        }

        public static bool ToBool(this string value)
        {
            // Only an exact "Y" is true; "y", null and anything else give false.
            return value == "Y";
        }

        /// <summary>
        /// 숫자만 남긴다
        /// </summary>
        public static string GetNumber(this string value)
        {
            // For example, "010-1234" becomes "0101234".
            return value == null ? null : new string(value.Where(char.IsDigit).ToArray());
        }

        public static string GetReferraceID(this string reference)
        {
            // Takes the text after the last slash, so "Patient/123" gives "123". With no slash,
            // LastIndexOf returns -1, and the whole string is returned.
            return reference.Substring(reference.LastIndexOf("/") + 1);
        }

        public static int StringLength(this string value)
        {
            return value == null ? 0 : value.Length;
        }

        public static int StringArrayLength(this string[] value)
        {
            return value == null ? 0 : value.Length;
        }
    }
}
