/*
 * Small string helpers: an Int64-based numeric check, a Y/N flag conversion in both directions,
 * and extraction of the segment after the last slash.
 */
using System;

namespace AlsaLor.Extension
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class StringExtension
    {
        /// <summary>
        /// Value 가 숫자인지 판단한다
        /// </summary>
        /// <param name="value">값</param>
        /// <returns>숫자인지 여부</returns>
        public static bool IsNumeric(String value)
        {
            Int64 num = 0;
            // Only what Int64.TryParse accepts counts as numeric; "12.5", null and values beyond
            // the Int64 range return false.
            if (Int64.TryParse(value, out num) == false)
            {
                return false;
            }
            return true;
        }

        public static String ToString(Boolean value)
        {
            if (value == true)
                return "Y";
            else
                return "N";
        }

        /// <summary>
        /// Only the exact string "Y" is true, so "y", "" and null all give false.
        /// </summary>
        public static Boolean ToBool(String value)
        {
            if (value == "Y")
                return true;
            else
                return false;
        }

        public static string GetReferraceID(string reference)
        {
            // With no slash, LastIndexOf gives -1 and the start index becomes 0, so the whole
            // string is returned. For example, "Patient/123" gives "123".
            return reference.Substring(reference.LastIndexOf("/") + 1);
        }
    }
}
