/*
 * Converts an HRespSdbkYadm response into RespSdbkYadm, and a null input gives null. Status, error
 * and validation fields are copied, and the HospitalList array becomes SdbkYadms through
 * SdbkYadmsTrns, which returns null for a null array.
 */
using System.Runtime.InteropServices;
using AlsaLor.Model;
using Elmetro.Di.Api.Model.Response;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespSrchYadmListTrns
    {
        public static RespSdbkYadm ConvertToCom(HRespSdbkYadm value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new RespSdbkYadm
                           {
                               Success = value.Success, 
                               ErrMsg = value.ErrorMessage, 
                               SdbkYadms = SdbkYadmsTrns.ConvertToCom(value.HospitalList),
                               ErrCd = value.ErrorCode, 
                               ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                           };
            }
        }
    }
}
