/*
 * Converts an HRespSick response into RespSick, and a null input gives null. Status and error
 * fields are copied, the HDiagnosis array is converted by SicksTrns into Sicks, and validation
 * results go through ValiErrsTrns.
 */
using System.Runtime.InteropServices;
using AlsaLor.Model;
using Elmetro.Di.Api.Model.Response;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespSickTrns
    {
        public static RespSick ConvertToCom(HRespSick value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new RespSick
                           {
                               Success = value.Success, 
                               ErrMsg = value.ErrorMessage, 
                               Sicks = SicksTrns.ConvertToCom(value.HDiagnosis),
                               ErrCd = value.ErrorCode,
                               ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                           };
            }
        }
    }
}
