/*
 * Converts an array of API HReqSdbkRcv records into local ReqSdbkRcv objects through
 * ReqSdbkRcvTrns, keeping length and order. A null array gives null, an empty one gives an empty
 * result, and null elements stay null.
 */
using AlsaLor.Model;
using HReqSdbkRcv = Elmetro.Di.Api.Model.Referral.HReqSdbkRcv;
using ReqSdbkRcv = AlsaLor.Model.ReqSdbkRcv;
using System.Runtime.InteropServices;

namespace AlsaLor.EntityTranslator
{
    [ComVisible(false)]
    public class ReqSdbkRcvsTrns
    {
        public static ReqSdbkRcv[] ConvertToCom(HReqSdbkRcv[] value)
        {
            if (value == null) { return null; }
            else
            {
                ReqSdbkRcv[] returnVal = new ReqSdbkRcv[value.Length];
                for (int i = 0; value.Length > i; i++)
                {
                    ReqSdbkRcv insVal = new ReqSdbkRcv();
                    insVal = ReqSdbkRcvTrns.ConvertToCom(value[i]);
                    returnVal[i] = insVal;
                }
                return returnVal;
            }
        }
    }
}
