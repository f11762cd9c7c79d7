/*
 * Converts an HRespReqSdbkSnds response into RespReqSdbkSnds, and a null input gives null. Status
 * and error fields are copied, the Referrals array goes through ReqSdbkSndsTrns, and validation
 * results go through ValiErrsTrns.
 */
using AlsaLor.Model;
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Response;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespReqSdbkSndsTrns
    {
        public static RespReqSdbkSnds ConvertToCom(HRespReqSdbkSnds value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new RespReqSdbkSnds
                {
                    Success = value.Success,
                    ErrMsg = value.ErrorMessage,
                    ReqSdbkSnds = ReqSdbkSndsTrns.ConvertToCom(value.Referrals),
                    ErrCd = value.ErrorCode,
                    ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                };
            }
        }
    }
}
