/*
 * Converts an HRespReqSdbkRcvs response into RespReqSdbkRcvs, and a null input gives null.
 * Success, ErrorMessage and ErrorCode are copied. The Referrals array is handed to ReqSdbkRcvsTrns
 * and the validation results to ValiErrsTrns, and only the API-to-model direction exists.
 */
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Response;
using AlsaLor.Model;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespReqSdbkRcvsTrns
    {
        public static RespReqSdbkRcvs ConvertToCom(HRespReqSdbkRcvs value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new RespReqSdbkRcvs
                           {
                               Success = value.Success, 
                               ErrMsg = value.ErrorMessage, 
                               ReqSdbkRcvs = ReqSdbkRcvsTrns.ConvertToCom(value.Referrals),
                               ErrCd = value.ErrorCode, 
                               ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                           };
            }
        }
    }
}
