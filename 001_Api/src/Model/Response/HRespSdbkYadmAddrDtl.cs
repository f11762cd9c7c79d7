/*
 * Response that adds an array of HSdbkYadmAddrDtl, exposed as DetailAddress, to the status, error
 * and validation fields inherited from HResp.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Referral;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("0455B0CF-7AAF-45B3-96B2-7FC5DE205A6B")]
    public class HRespSdbkYadmAddrDtl : HResp
    {
        private HSdbkYadmAddrDtl[] detailAddress;

        [DataMember]
        public HSdbkYadmAddrDtl[] DetailAddress
        {
            get { return detailAddress; }
            set { detailAddress = value; }
        }
    }
}
