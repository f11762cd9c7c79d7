/*
 * Copies an array of HSdbkYadm into a new array of SdbkYadm of the same length and order. A null
 * array gives null. The code reads each element's fields directly, so every element must be
 * non-null.
 */
using AlsaLor.Model;
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Referral;
using Elmetro.Di.Api.Model.Response;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class SdbkYadmsTrns
    {
        public static SdbkYadm[] ConvertToCom(HSdbkYadm[] value)
        {
            if (value == null)
            {
                return null;
            }
            else
            {
                SdbkYadm[] converted = new SdbkYadm[value.Length];
                for (int i = 0; value.Length > i; i++)
                {
                    var c = new SdbkYadm();
                    c.YadmId = value[i].YadmId;
                    c.YadmNm = value[i].YadmNm;
                    c.Addr = value[i].Addr;
                    c.TelNo = value[i].TelNo;
                    // RowNo, TotCnt, CurPage and RowCntPerPage are copied onto every row just as
                    // each source row holds them, so each SdbkYadm carries its own copy of these
                    // paging numbers.
                    c.RowNo = value[i].RowNo;
                    c.TotCnt = value[i].TotCnt;
                    c.CurPage = value[i].CurPage;
                    c.RowCntPerPage = value[i].RowCntPerPage;
                    converted[i] = c;
                }

                return converted;
            }

        }
    }
}
