/*
 * Response that adds a single HYadmInfo to the status, error and validation fields inherited from
 * HResp.
 */
using Elmetro.Di.Api.Model.Referral;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Response
{
    [DataContract]
    [Guid("5378C75D-5756-49EF-A2E8-F26BB64A2EA6")]
    public class HRespYadmInfo : HResp
    {
        private HYadmInfo yadmInfo;        

        /// <summary>
        /// The JSON key is "yadmInfm", while data-contract serialization uses the property name
        /// YadmInfo.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "yadmInfm")]
        public HYadmInfo YadmInfo
        {
            get { return yadmInfo; }
            set { yadmInfo = value; }
        }
    }
}
