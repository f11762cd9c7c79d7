/*
 * Response that adds a single HSdbkYadmInfo, exposed as SearchParams, to the status, error and
 * validation fields inherited from HResp.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Elmetro.Di.Api.Model.Referral;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("E4E1F7C8-7A2F-41B5-9AE6-07D2891758D9")]
    public class HRespSdbkYadmInfo : HResp
    {
        private HSdbkYadmInfo searchParams;

        [DataMember]
        public HSdbkYadmInfo SearchParams
        {
            get { return searchParams; }
            set { searchParams = value; }
        }
    }
}
