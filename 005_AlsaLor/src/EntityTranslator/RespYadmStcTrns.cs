/*
 * Converts an HRespYadmStc response into RespYadmStc, copying status, error and validation fields.
 * The response's HYadmStc array is reduced to at most one converted YadmStc.
 */
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Response;
using AlsaLor.Model;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespYadmStcTrns
    {
        public static RespYadmStc ConvertToCom(HRespYadmStc value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                var ret = new RespYadmStc();
                ret.Success = value.Success;
                ret.ErrMsg = value.ErrorMessage;
                ret.ErrCd = value.ErrorCode;
                ret.ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults);
                // Only element 0 becomes YadmStc. For an array of three, items 1 and 2 are
                // dropped. A null or zero-length array leaves YadmStc as a new RespYadmStc starts
                // it.
                if (value.HYadmStc != null && value.HYadmStc.Length != 0)
                {
                    ret.YadmStc = YadmStcTrns.ConvertToCom(value.HYadmStc[0]);
                }
     
                return ret;
            }
        }
    }
}
