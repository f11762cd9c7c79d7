/*
 * Converts Yadm arrays in both directions by passing each element through YadmTrns, keeping the
 * input's length and order. A null array gives null, an empty array gives an empty result, and a
 * null element gives a null entry.
 */
using AlsaLor.Model;
using HYadm = Elmetro.Di.Api.Model.Referral.HYadm;
using Yadm = AlsaLor.Model.Yadm;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class YadmsTrns
    {
        public static HYadm[] ConvertToApi(Yadm[] value)
        {
            if (value == null) { return null; }
            else
            {
                // The output is allocated at the input's length before the loop, so every slot is
                // filled exactly once.
                HYadm[] returnVal = new HYadm[value.Length];
                for (int i = 0; value.Length > i; i++)
                {
                    HYadm insVal = new HYadm();
                    insVal = YadmTrns.ConvertToApi(value[i]);
                    returnVal[i] = insVal;
                }
                return returnVal;
            }
        }
        public static Yadm[] ConvertToCom(HYadm[] value)
        {
            if (value == null) { return null; }
            else
            {
                // Same walk as ConvertToApi, but through YadmTrns.ConvertToCom.
                Yadm[] returnVal = new Yadm[value.Length];
                for (int i = 0; value.Length > i; i++)
                {
                    Yadm insVal = new Yadm();
                    insVal = YadmTrns.ConvertToCom(value[i]);
                    returnVal[i] = insVal;
                }
                return returnVal;
            }
        }
    }
}
