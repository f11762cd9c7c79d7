/*
 * Response that adds a single HReqSdbkSnd, exposed as Referral, to the fields inherited from
 * HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("4C1CCA45-B8C2-4501-959A-5DE9E4C7CC17")]
    public class HRespReqSdbkSnd : HResp ,IDisposable
    {
        private HReqSdbkSnd referral;

        [DataMember]
        public HReqSdbkSnd Referral
        {
            get { return referral; }
            set { referral = value; }
        }

        /// <summary>
        /// IDisposable is listed again on this class, so interface calls reach this empty Dispose
        /// instead of the base one.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
