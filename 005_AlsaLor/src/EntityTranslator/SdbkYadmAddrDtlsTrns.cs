/*
 * Copies an array of HSdbkYadmAddrDtl into a new array of SdbkYadmAddrDtl of the same length,
 * copying EmdongTp, EmdongCd, EmdongNm and TreeLv. A null array gives null, and a zero-length
 * array gives a zero-length array.
 */
using System.Runtime.InteropServices;
using AlsaLor.Model;
using Elmetro.Di.Api.Model.Referral;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class SdbkYadmAddrDtlsTrns
    {
        public static SdbkYadmAddrDtl[] ConvertToCom(HSdbkYadmAddrDtl[] value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                var ret = new SdbkYadmAddrDtl[value.Length];
                // Output position i always matches input position i. Each element must be
                // non-null, because value[i] is dereferenced without a check.
                for (int i = 0; value.Length > i; i++)
                {
                    var c = new SdbkYadmAddrDtl();
                    c.EmdongTp = value[i].EmdongTp;
                    c.EmdongCd = value[i].EmdongCd;
                    c.EmdongNm = value[i].EmdongNm;
                    c.TreeLv = value[i].TreeLv;
                    ret[i] = c;
                }

                return ret;
            }
        }
    }
}
