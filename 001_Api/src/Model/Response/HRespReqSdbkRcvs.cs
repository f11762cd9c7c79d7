/*
 * Response that adds an array of HReqSdbkRcv, exposed as Referrals, to the fields inherited from
 * HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("660C407F-7811-4594-8C88-95CCB3A77A37")]
    public class HRespReqSdbkRcvs : HResp
    {
        private HReqSdbkRcv[] referrals;

        [DataMember]
        public HReqSdbkRcv[] Referrals
        {
            get { return referrals; }
            set { referrals = value; }
        }

        /// <summary>
        /// This hides the empty HResp.Dispose, while IDisposable calls still map to the base
        /// method, so disposing does nothing either way.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
