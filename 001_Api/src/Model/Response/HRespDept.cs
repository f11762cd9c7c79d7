/*
 * Response that adds an array of HDept entries to the status, error and validation fields
 * inherited from HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("633B2BF0-03EA-4350-BCA4-64C40735D657")]
    public class HRespDept : HResp
    {
        private HDept[] hDepartments;

        [DataMember]
        public HDept[] HDepartments
        {
            get { return hDepartments; }
            set { hDepartments = value; }
        }
    }
}
