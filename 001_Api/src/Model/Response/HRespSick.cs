/*
 * Response that adds an array of HSick, exposed as HDiagnosis, to the status, error and validation
 * fields inherited from HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{

    [DataContract]
    [Guid("7C6714D1-69A8-48E3-B126-877EFC8B2CEE")]
    public class HRespSick : HResp
    {
        private HSick[] hDiagnosis;

        [DataMember]
        public HSick[] HDiagnosis
        {
            get { return hDiagnosis; }
            set { hDiagnosis = value; }
        }
    }
}
