/*
 * Response that adds an array of HReqSdbkSnd, exposed as Referrals, to the fields inherited from
 * HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;

using System.Runtime.InteropServices;

using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("33331930-1413-497E-B0B8-022132A4913F")]
    public class HRespReqSdbkSnds : HResp, IDisposable
    {
        private HReqSdbkSnd[] referrals;

        [DataMember]
        public HReqSdbkSnd[] Referrals
        {
            get { return referrals; }
            set { referrals = value; }
        }

        /// <summary>
        /// IDisposable is listed again on this class, so interface calls reach this empty method
        /// rather than HResp.Dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
