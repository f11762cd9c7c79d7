/*
 * Copies DgsbjtCd and DgsbjtCdNm from an HSdbkYadmDeptInfo into a new SdbkYadmDeptInfo.
 * SdbkYadmInfoTrns calls it for each list entry, and a null input gives null.
 */
using System.Runtime.InteropServices;
using AlsaLor.Model;
using Elmetro.Di.Api.Model.Referral;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class SdbkYadmDeptInfoTrns
    {
        public static SdbkYadmDeptInfo ConvertToCom(HSdbkYadmDeptInfo value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                var ret = new SdbkYadmDeptInfo();
                ret.DgsbjtCd = value.DgsbjtCd;
                ret.DgsbjtCdNm = value.DgsbjtCdNm;
                return ret;
            }
        }
    }
}
