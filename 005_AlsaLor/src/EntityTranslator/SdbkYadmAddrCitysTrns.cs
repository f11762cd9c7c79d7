/*
 * Copies an array of HSdbkYadmAddrCity into a new array of SdbkYadmAddrCity of the same length,
 * copying SgguCd, SgguNm and SgguCdNm one element at a time. A null array gives null, and a
 * zero-length array gives a zero-length array.
 */
using AlsaLor.Model;
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Referral;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class SdbkYadmAddrCitysTrns
    {
        public static SdbkYadmAddrCity[] ConvertToCom(HSdbkYadmAddrCity[] value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                SdbkYadmAddrCity[] converted = new SdbkYadmAddrCity[value.Length];
                // Index i of the output always holds the copy of input element i, so order and
                // length are kept. Every element must be non-null, since its fields are read
                // directly.
                for (int i = 0; value.Length > i; i++)
                {
                    var c = new SdbkYadmAddrCity();
                    c.SgguCd = value[i].SgguCd;
                    c.SgguNm = value[i].SgguNm;
                    c.SgguCdNm = value[i].SgguCdNm;
                    converted[i] = c;
                }

                return converted;
            }
        }
    }
}
