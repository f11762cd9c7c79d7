using AlsaLor.Model;
using HRankYadm = Elmetro.Di.Api.Model.Referral.HRankYadm;
using RankYadm = AlsaLor.Model.RankYadm;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RankYadmTrns
    {
        /// <summary>
        /// Copies Cnt, Code, Name and Rk unchanged, and null gives null. This class only converts
        /// from the API to the local model.
        /// </summary>
        public static RankYadm ConvertToCom(HRankYadm value)
        {
            if (value == null) { return null; }
            else
            {
                return new RankYadm
                {
                    Cnt = value.Cnt,
                    Code = value.Code,
                    Name = value.Name,
                    Rk = value.Rk
                };
            }
        }
    }
}
