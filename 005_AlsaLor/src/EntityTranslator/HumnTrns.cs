/*
 * Turns a single name string into the API's HHumanName by taking its first character as Family and
 * the rest as Given, and joins the two back with no separator.
 */
using HHumanName = Elmetro.Di.Api.Model.HElement.HHumanName;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class HumnTrns
    {
        /// <summary>
        /// For "ABC", Family is "A" and Given is "BC"; a one-character name gives an empty Given.
        /// Null or empty input returns null before Substring runs.
        /// </summary>
        public static HHumanName ConvertToApi(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            else
            {
                return new HHumanName
                {
                    Family = value.Substring(0,1),
                    Given = value.Substring(1)
                };
            }
        }
        /// <summary>
        /// Concatenation restores "ABC" from the example above; a null part formats as empty text.
        /// </summary>
        public static string ConvertToCom(HHumanName value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return string.Format("{0}{1}", value.Family, value.Given);
            }
        }
    }
}
