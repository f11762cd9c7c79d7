/*
 * Converts the API response wrapper HRespReqSdbkRcv into the local RespReqSdbkRcv. Success, the
 * error message and the error code are copied directly. The Referral payload goes through
 * ReqSdbkRcvTrns and the validation results go through ValiErrsTrns. A null response, payload or
 * result array each stays null.
 */
using Elmetro.Di.Api.Model.Referral;
using HRespReqSdbkRcv = Elmetro.Di.Api.Model.Response.HRespReqSdbkRcv;
using RespReqSdbkRcv = AlsaLor.Model.RespReqSdbkRcv;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespReqSdbkRcvTrns
    {
        public static RespReqSdbkRcv ConvertToCom(HRespReqSdbkRcv value)
        {
            if (value == null) { return null; }
            else
            {
                return new RespReqSdbkRcv
                {
                    Success = value.Success,
                    ErrMsg = value.ErrorMessage,
                    ReqSdbkRcv = ReqSdbkRcvTrns.ConvertToCom(value.Referral),
                    ErrCd = value.ErrorCode,
                    ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                };
            }
        }
    }
}
