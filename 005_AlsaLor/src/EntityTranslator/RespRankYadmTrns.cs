/*
 * Converts an HRespRankYadm response into a RespRankYadm, copying the success flag, error message
 * and code, and validation results, and converting the HRankYadm array through RankYadmsTrns.
 */
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Response;
using AlsaLor.Model;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class RespRankYadmTrns
    {
        public static RespRankYadm ConvertToCom(HRespRankYadm value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                var ret = new RespRankYadm();
                ret.Success = value.Success;
                ret.ErrMsg = value.ErrorMessage;
                ret.ErrCd = value.ErrorCode;
                ret.ValiErrs = ValiErrsTrns.ConvertToCom(value.ValidationResults);
                // RankYadms is assigned only when the array is non-null and has at least one
                // element. For null or a zero-length array it keeps whatever value a new
                // RespRankYadm starts with.
                if (value.HRankYadm != null && value.HRankYadm.Length != 0)
                {
                    ret.RankYadms = RankYadmsTrns.ConvertToCom(value.HRankYadm);
                }

                return ret;
            }
        }
    }
}
