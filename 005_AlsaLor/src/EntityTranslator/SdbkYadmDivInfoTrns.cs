/*
 * Copies OftDivCd and OftDivCdNm from an HSdbkYadmDivInfo into a new SdbkYadmDivInfo.
 * SdbkYadmInfoTrns calls it for each list entry, and a null input gives null.
 */
using System.Runtime.InteropServices;
using AlsaLor.Model;
using Elmetro.Di.Api.Model.Referral;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class SdbkYadmDivInfoTrns
    {
        public static SdbkYadmDivInfo ConvertToCom(HSdbkYadmDivInfo value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                var ret = new SdbkYadmDivInfo();
                ret.OftDivCd = value.OftDivCd;
                ret.OftDivCdNm = value.OftDivCdNm;
                return ret;
            }
        }
    }
}
