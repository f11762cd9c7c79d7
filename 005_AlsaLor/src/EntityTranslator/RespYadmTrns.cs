/*
 * Converts an HRespYadm response into RespYadm, and a null input gives null. Status, error and
 * validation fields are copied, and the HHospital array is converted by YadmsTrns into Yadms.
 */
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Response;
using AlsaLor.Model;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespYadmTrns
    {
        public static RespYadm ConvertToCom(HRespYadm value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new RespYadm
                           {
                               Success = value.Success, 
                               ErrMsg = value.ErrorMessage, 
                               Yadms = YadmsTrns.ConvertToCom(value.HHospital),
                               ErrCd = value.ErrorCode, 
                               ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                           };
            }
        }
    }
}
