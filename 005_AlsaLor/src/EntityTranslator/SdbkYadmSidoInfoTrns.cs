/*
 * Copies SidoCd and SidoNm from an HSdbkYadmSidoInfo into a new SdbkYadmSidoInfo. SdbkYadmInfoTrns
 * calls it for each list entry, and a null input gives null.
 */
using System.Runtime.InteropServices;
using AlsaLor.Model;
using Elmetro.Di.Api.Model.Referral;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class SdbkYadmSidoInfoTrns
    {
        public static SdbkYadmSidoInfo ConvertToCom(HSdbkYadmSidoInfo value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                var ret = new SdbkYadmSidoInfo();
                ret.SidoCd = value.SidoCd;
                ret.SidoNm = value.SidoNm;
                return ret;
            }

        }
    }
}
