/*
 * Converts an HSdbkYadmInfo holding three lists (Sido, Dept and Div entries) into an SdbkYadmInfo.
 * Each list is built by the matching single-item translator in this folder, and a null input gives
 * null.
 */
using System.Runtime.InteropServices;
using AlsaLor.Model;
using Elmetro.Di.Api.Model.Referral;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class SdbkYadmInfoTrns
    {
        public static SdbkYadmInfo ConvertToCom(HSdbkYadmInfo value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                var ret = new SdbkYadmInfo();
                // The ?. and ?? 0 turn a null source list into a zero-length target array. The
                // loop for that list then runs zero times, so the three lists on the result are
                // never null.
                ret.SdbkYadmSidoInfos = new SdbkYadmSidoInfo[value.SdbkYadmSidoInfos?.Length ?? 0];
                ret.SdbkYadmDeptInfos = new SdbkYadmDeptInfo[value.SdbkYadmDeptInfos?.Length ?? 0];
                ret.SdbkYadmDivInfos = new SdbkYadmDivInfo[value.SdbkYadmDivInfos?.Length ?? 0];

                // Each loop is bounded by the target length, which equals the source length. A
                // null source element becomes a null entry, since each item translator returns
                // null for null.
                for (int i = 0; ret.SdbkYadmSidoInfos.Length > i; i++)
                {
                    ret.SdbkYadmSidoInfos[i] = SdbkYadmSidoInfoTrns.ConvertToCom(value.SdbkYadmSidoInfos[i]);
                }
                for (int i = 0; ret.SdbkYadmDeptInfos.Length > i; i++)
                {
                    ret.SdbkYadmDeptInfos[i] = SdbkYadmDeptInfoTrns.ConvertToCom(value.SdbkYadmDeptInfos[i]);
                }
                for (int i = 0; ret.SdbkYadmDivInfos.Length > i; i++)
                {
                    ret.SdbkYadmDivInfos[i] = SdbkYadmDivInfoTrns.ConvertToCom(value.SdbkYadmDivInfos[i]);
                }
                return ret;
            }
        }
    }
}
