/*
 * Converts Sick arrays in both directions by applying SickTrns to each element, producing an array
 * of the same length and order. A null array returns null, an empty array returns an empty one,
 * and a null element yields a null entry in the result.
 */
using Elmetro.Di.Api.Model.Referral;
using AlsaLor.Model;
using HSick = Elmetro.Di.Api.Model.Referral.HSick;
using Sick = AlsaLor.Model.Sick;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public static class SicksTrns
    {
        public static HSick[] ConvertToApi(Sick[] value)
        {
            if (value == null) { return null; }
            else
            {
                HSick[] returnVal = new HSick[value.Length];
                for (int i = 0; value.Length > i; i++)
                {
                    HSick insVal = new HSick();
                    insVal = SickTrns.ConvertToApi(value[i]);
                    returnVal[i] = insVal;
                }
                return returnVal;
            }
        }
        public static Sick[] ConvertToCom(HSick[] value)
        {
            if (value == null) { return null; }
            else
            {
                // The result is sized up front, so index i always holds the conversion of input
                // element i.
                Sick[] returnVal = new Sick[value.Length];
                for (int i = 0; value.Length > i; i++)
                {
                    Sick insVal = new Sick();
                    insVal = SickTrns.ConvertToCom(value[i]);
                    returnVal[i] = insVal;
                }
                return returnVal;
            }
        }
    }
}
