/*
 * Response that adds an array of HSdbkYadmAddrCity, exposed as City, to the status, error and
 * validation fields inherited from HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("E2FB9B84-0B09-4CDC-B611-E42DB2FB6898")]
    public class HRespSdbkYadmAddrCity : HResp
    {
        private HSdbkYadmAddrCity[] city;

        [DataMember]
        public HSdbkYadmAddrCity[] City
        {
            get { return city; }
            set { city = value; }
        }
    }
}
