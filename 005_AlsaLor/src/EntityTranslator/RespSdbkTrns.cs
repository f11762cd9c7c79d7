/*
 * Converts responses that carry a single Sdbk in both directions between RespSdbk and HRespSdbk.
 * The embedded object is delegated to SdbkTrns, and a null response gives null either way.
 */
using AlsaLor.Model;
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Response;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespSdbkTrns
    {
        /// <summary>
        /// Toward the API, only Success, ErrMsg, StringValue and the Sdbk are set, the Sdbk going
        /// into HSendback. ErrCd and ValiErrs are not copied, so they are lost on a round trip.
        /// </summary>
        public static HRespSdbk ConvertToApi(RespSdbk value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new HRespSdbk
                {
                    Success = value.Success,
                    ErrorMessage = value.ErrMsg,                    
                    StringValue = value.StringValue,
                    HSendback = SdbkTrns.ConvertToApi(value.Sdbk)
                };
            }
        }

        /// <summary>
        /// Toward the model, the code reads HSendback back into Sdbk and also copies ErrorCode, and
        /// it converts ValidationResults through ValiErrsTrns.
        /// </summary>
        public static RespSdbk ConvertToCom(HRespSdbk value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new RespSdbk
                {
                    Success = value.Success, 
                    ErrMsg = value.ErrorMessage,
                    StringValue = value.StringValue,
                    Sdbk = SdbkTrns.ConvertToCom(value.HSendback),
                    ErrCd = value.ErrorCode,
                    ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                };
            }
        }
    }
}
