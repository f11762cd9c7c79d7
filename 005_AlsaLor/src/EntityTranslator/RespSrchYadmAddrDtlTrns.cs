/*
 * Converts an HRespSdbkYadmAddrDtl response into RespSdbkYadmAddrDtl, and a null input gives null.
 * Status, error and validation fields are copied, and the DetailAddress array goes through
 * SdbkYadmAddrDtlsTrns, which returns null for a null array.
 */
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Response;
using AlsaLor.Model;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespSrchYadmAddrDtlTrns
    {
        public static RespSdbkYadmAddrDtl ConvertToCom(HRespSdbkYadmAddrDtl value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new RespSdbkYadmAddrDtl
                {
                    Success = value.Success,
                    ErrMsg = value.ErrorMessage,
                    SdbkYadmAddrDtls = SdbkYadmAddrDtlsTrns.ConvertToCom(value.DetailAddress),
                    ErrCd = value.ErrorCode,
                    ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                };
            }
        }
    }
}
