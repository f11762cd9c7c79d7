/*
 * Converts an array of API ValidationResult objects into ValiErr through ValiErrTrns, element by
 * element in the same order. A null array returns null and null entries stay null.
 */
using AlsaLor.Model;
using Elmetro.Di.Api.Model.Validation;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public static class ValiErrsTrns
    {
        public static ValiErr[] ConvertToCom(ValidationResult[] value)
        {
            if (value == null) { return null; }
            else
            {
                ValiErr[] returnVal = new ValiErr[value.Length];
                for(int i = 0; value.Length>i; i++)
                {
                    ValiErr insVal = new ValiErr();
                    insVal = ValiErrTrns.ConvertToCom(value[i]);
                    returnVal[i] = insVal;
                }
                return returnVal;
            }
        }
    }
}
