/*
 * Response that adds an array of HRankYadm entries to the status, error and validation fields
 * inherited from HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("93976339-1441-4903-837D-8CD4BFE9F5F8")]
    public class HRespRankYadm : HResp
    {
        private HRankYadm[] hRankYadm;

        [DataMember]
        public HRankYadm[] HRankYadm
        {
            get { return hRankYadm; }
            set { hRankYadm = value; }
        }
    }
}
