/*
 * Converts an array of Api HReqSdbkSnd records into a ReqSdbkSnd array of the same length by
 * passing each element to ReqSdbkSndTrns.ConvertToCom; a null array returns null.
 */
using System.Runtime.InteropServices;

using Api = Elmetro.Di.Api;
using Com = AlsaLor;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class ReqSdbkSndsTrns
    {
        public static Com.Model.ReqSdbkSnd[] ConvertToCom(Api.Model.Referral.HReqSdbkSnd[] value)
        {
            if (value == null)
            {
                return null;
            }

            Com.Model.ReqSdbkSnd[] retVal = new Com.Model.ReqSdbkSnd[value.Length];
            // Index i of the result always holds the conversion of index i of the input; a null
            // element converts to null, so the result can contain nulls.
            for (int i = 0; value.Length > i; i++)
            {
                Com.Model.ReqSdbkSnd reqSdbkSnd = new Com.Model.ReqSdbkSnd();
                reqSdbkSnd = AlsaLor.EntityTranslator.ReqSdbkSndTrns.ConvertToCom(value[i]);
                retVal[i] = reqSdbkSnd;
            }
            return retVal;
        }
    }
}
