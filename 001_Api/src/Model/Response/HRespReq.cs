/*
 * Response that adds a single HReq to the status, error and validation fields inherited from
 * HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;

using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [System.Runtime.InteropServices.Guid("5978A380-77B0-4FB7-9243-F86870DCB064")]
    public class HRespReq : HResp
    {
        private HReq hRequest;

        [DataMember]
        public HReq HRequest
        {
            get { return hRequest; }
            set { hRequest = value; }
        }
    }
}
