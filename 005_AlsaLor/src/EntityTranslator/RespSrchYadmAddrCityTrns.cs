/*
 * Converts an HRespSdbkYadmAddrCity response into RespSdbkYadmAddrCity, and a null input gives
 * null. Status, error and validation fields are copied, and the City array goes through
 * SdbkYadmAddrCitysTrns, which returns null for a null array.
 */
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Response;
using AlsaLor.Model;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespSrchYadmAddrCityTrns
    {
        public static RespSdbkYadmAddrCity ConvertToCom(HRespSdbkYadmAddrCity value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                return new RespSdbkYadmAddrCity
                {
                    Success = value.Success,
                    ErrMsg = value.ErrorMessage,
                    SdbkYadmAddrCitys = SdbkYadmAddrCitysTrns.ConvertToCom(value.City),
                    ErrCd = value.ErrorCode,
                    ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults)
                };
            }
        }
    }
}
