/*
 * Response that adds an array of HYadm, exposed as HHospital, to the status, error and validation
 * fields inherited from HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("042AB92A-CD22-4CF4-AA4B-3E4DFA5CD3B2")]
    public class HRespYadm : HResp
    {
        private HYadm[] hHospital;

        [DataMember]
        public HYadm[] HHospital
        {
            get { return hHospital; }
            set { hHospital = value; }
        }
    }
}
