/*
 * Response that adds an array of HSdbkYadm, exposed as HospitalList, to the fields inherited from
 * HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("D16FFB7B-26D3-46D8-AEF8-BD998E360D9A")]
    public class HRespSdbkYadm : HResp
    {
        private HSdbkYadm[] hospitalList;

        [DataMember]
        public HSdbkYadm[] HospitalList
        {
            get { return hospitalList; }
            set { hospitalList = value; }
        }

        /// <summary>
        /// This hides HResp's empty Dispose, but IDisposable calls still reach the base method, and
        /// both do nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
