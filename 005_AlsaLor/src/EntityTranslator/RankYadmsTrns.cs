using AlsaLor.Model;
using HRankYadm = Elmetro.Di.Api.Model.Referral.HRankYadm;
using RankYadm = AlsaLor.Model.RankYadm;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RankYadmsTrns
    {
        /// <summary>
        /// Keeps the input length and order. An empty array gives an empty array, and a null
        /// element stays null after conversion.
        /// </summary>
        public static RankYadm[] ConvertToCom(HRankYadm[] value)
        {
            if (value == null) { return null; }
            else
            {
                RankYadm[] returnVal = new RankYadm[value.Length];
                for (int i = 0; value.Length > i; i++)
                {
                    RankYadm insVal = new RankYadm();
                    insVal = RankYadmTrns.ConvertToCom(value[i]);
                    returnVal[i] = insVal;
                }
                return returnVal;
            }
        }
    }
}
