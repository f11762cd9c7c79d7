/*
 * Response that adds a single HSdbk, exposed as HSendback, to the status, error and validation
 * fields inherited from HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("65B59F28-CC73-4FA4-94E4-2E5519381072")]
    public class HRespSdbk : HResp
    {
        private HSdbk hSendback;

        [DataMember]
        public HSdbk HSendback
        {
            get { return hSendback; }
            set { hSendback = value; }
        }
    }
}
