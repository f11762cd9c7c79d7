/*
 * Converts the plain response between Resp and HResp in both directions, and a null input gives
 * null either way. It carries a success flag, an error message and code, and one string, one
 * integer and one boolean result value.
 */
using System.Runtime.InteropServices;
using AlsaLor.Model;
using Elmetro.Di.Api.Model.Response;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespTrns
    {
        /// <summary>
        /// Toward the API, all six plain values, ErrCd included, are copied, but no validation
        /// results, so those are lost when a Resp goes through here and back.
        /// </summary>
        public static HResp ConvertToApi(Resp value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new HResp
                {
                    Success = value.Success,
                    StringValue = value.StringValue,
                    IntValue = value.IntValue,
                    BoolValue = value.BoolValue,
                    ErrorMessage = value.ErrMsg,
                    ErrorCode = value.ErrCd
                };
            }
        }

        /// <summary>
        /// Toward the model, the code copies the same six values and adds ValiErrs, converted from
        /// ValidationResults by ValiErrsTrns.
        /// </summary>
        public static Resp ConvertToCom(HResp value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new Resp
                {
                    Success = value.Success,
                    StringValue = value.StringValue,
                    IntValue = value.IntValue,
                    BoolValue = value.BoolValue,
                    ErrMsg = value.ErrorMessage,
                    ErrCd = value.ErrorCode,
                    ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                };
            }
        }
    }
}
