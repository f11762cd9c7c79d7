/*
 * Converts request responses in both directions between RespReq and HRespReq. The embedded request
 * is delegated to ReqTrns, and a null response gives null either way.
 */
using System.Runtime.InteropServices;
using AlsaLor.Model;
using Elmetro.Di.Api.Model.Response;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespReqTrns
    {
        /// <summary>
        /// Toward the API, only Success, StringValue, the message and the request are set. ErrCd
        /// and ValiErrs are not carried over, so a RespReq sent through here and back through
        /// ConvertToCom returns without them.
        /// </summary>
        public static HRespReq ConvertToApi(RespReq value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new HRespReq
                {
                    Success = value.Success,
                    StringValue = value.StringValue,
                    ErrorMessage = value.ErrMsg,
                    HRequest = ReqTrns.ConvertToApi(value.Req)
                };
            }
        }

        /// <summary>
        /// Toward the model, the error code and the validation results are added as well; the
        /// validation results are converted by ValiErrsTrns.
        /// </summary>
        public static RespReq ConvertToCom(HRespReq value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new RespReq
                {
                    Success = value.Success,
                    ErrMsg = value.ErrorMessage,
                    StringValue = value.StringValue,
                    Req = ReqTrns.ConvertToCom(value.HRequest),
                    ErrCd = value.ErrorCode,
                    ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                };
            }
        }
    }
}
