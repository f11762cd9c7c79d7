/*
 * Response that adds a single HReqSdbkRcv, exposed as Referral, to the fields inherited from
 * HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("9880D0D5-5E35-49BD-9FF3-64B9AA91F453")]
    public class HRespReqSdbkRcv : HResp
    {
        private HReqSdbkRcv referral;

        [DataMember]
        public HReqSdbkRcv Referral
        {
            get { return referral; }
            set { referral = value; }
        }

        /// <summary>
        /// This hides HResp.Dispose; IDisposable is not listed again here, so calls through the
        /// interface still reach the base method, and both are empty.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
