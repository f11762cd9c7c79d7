/*
 * Copies the four counts of an Api HYadmStc into a new AlsaLor YadmStc, field for field under the
 * same names; a null input returns null.
 */
using System.Runtime.InteropServices;

using Api = Elmetro.Di.Api;
using Com = AlsaLor;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class YadmStcTrns
    {
        public static Com.Model.YadmStc ConvertToCom(Api.Model.Referral.HYadmStc value)
        {
            if (value == null)
            {
                return null;
            }

            // The counts are neither summed nor validated; each is copied as it stands, so a zero
            // stays zero.
            Com.Model.YadmStc retVal = new Com.Model.YadmStc 
            { 
                RecpReqCnt = value.RecpReqCnt,
                RecpSdbkCnt = value.RecpSdbkCnt,
                SndReqCnt = value.SndReqCnt,
                SndSdbkCnt = value.SndSdbkCnt 
            };
            return retVal;
        }
    }
}
