/*
 * Converts whole department arrays in either direction by running each element through DeptTrns,
 * keeping length and order. A null array gives null and an empty array gives an empty array. A
 * null element becomes a null slot, because DeptTrns returns null for it.
 */
using AlsaLor.Model;
using HDept = Elmetro.Di.Api.Model.Referral.HDept;
using Dept = AlsaLor.Model.Dept;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class DeptsTrns
    {
        public static HDept[] ConvertToApi(Dept[] value)
        {
            if (value == null) { return null; }
            else
            {
                // The result is sized from the input before the loop, so output index i always
                // holds the conversion of input index i.
                HDept[] returnVal = new HDept[value.Length];
                for (int i = 0; value.Length > i; i++)
                {
                    HDept insVal = new HDept();
                    insVal = DeptTrns.ConvertToApi(value[i]);
                    returnVal[i] = insVal;
                }
                return returnVal;
            }
        }
        public static Dept[] ConvertToCom(HDept[] value)
        {
            if (value == null) { return null; }
            else
            {
                // Same element-by-element walk as ConvertToApi, using DeptTrns.ConvertToCom.
                Dept[] returnVal = new Dept[value.Length];
                for (int i = 0; value.Length > i; i++)
                {
                    Dept insVal = new Dept();
                    insVal = DeptTrns.ConvertToCom(value[i]);
                    returnVal[i] = insVal;
                }
                return returnVal;
            }
        }
    }
}
