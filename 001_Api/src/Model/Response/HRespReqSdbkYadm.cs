/*
 * Declares HRespYadmStc, a response that adds an array of HYadmStc entries to the status, error
 * and validation fields inherited from HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("4515F2A4-A859-4B9B-85FB-C6FF1D71745F")]
    public class HRespYadmStc : HResp
    {
        private HYadmStc[] hYadmStc;

        [DataMember]
        public HYadmStc[] HYadmStc
        {
            get { return hYadmStc; }
            set { hYadmStc = value; }
        }
    }
}
