/*
 * Converts the API response wrapper HRespReqSdbkSnd into the local RespReqSdbkSnd. Success, the
 * error message and the error code are copied directly. The Referral payload is passed to
 * ReqSdbkSndTrns.ConvertToCom and the validation results go through ValiErrsTrns. A null response
 * gives null, and a null result array stays null.
 */
using Elmetro.Di.Api.Model.Referral;
using HRespReqSdbkSnd = Elmetro.Di.Api.Model.Response.HRespReqSdbkSnd;
using RespReqSdbkSnd = AlsaLor.Model.RespReqSdbkSnd;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespReqSdbkSndTrns
    {
        public static RespReqSdbkSnd ConvertToCom(HRespReqSdbkSnd value)
        {
            if (value == null) { return null; }
            else
            {
                return new RespReqSdbkSnd
                {
                    Success = value.Success,
                    ErrMsg = value.ErrorMessage,
                    ReqSdbkSnd = ReqSdbkSndTrns.ConvertToCom(value.Referral),
                    ErrCd = value.ErrorCode,
                    ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                };
            }
        }
    }
}
