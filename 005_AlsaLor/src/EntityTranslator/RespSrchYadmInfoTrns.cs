/*
 * Converts an HRespSdbkYadmInfo response into RespSdbkYadmInfo, and a null input gives null.
 * Status, error and validation fields are copied, and the single SearchParams object becomes
 * SdbkYadmInfo through SdbkYadmInfoTrns, which returns null for null.
 */
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Response;
using AlsaLor.Model;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespSrchYadmInfoTrns
    {
        public static RespSdbkYadmInfo ConvertToCom(HRespSdbkYadmInfo value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new RespSdbkYadmInfo
                {
                    Success = value.Success,
                    ErrMsg = value.ErrorMessage,
                    SdbkYadmInfo = SdbkYadmInfoTrns.ConvertToCom(value.SearchParams),
                    ErrCd = value.ErrorCode,
                    ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                };
            }
        }
    }
}
