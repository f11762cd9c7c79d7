/*
 * Response that adds an array of HSoftwareInfo to the status, error and validation fields
 * inherited from HResp.
 */
using Elmetro.Di.Api.Model.File;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Elmetro.Di.Api.Model.Response
{
    [Guid("ED6400C7-110A-432D-9903-403F377E6505")]
    public class HRespAgentInfo : HResp
    {
        private HSoftwareInfo[] softwareInfos;

        /// <summary>
        /// JSON uses the key "data" for this array, while data-contract serialization uses the
        /// property name.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "data")]
        public HSoftwareInfo[] SoftwareInfos
        {
            get { return softwareInfos; }
            set { softwareInfos = value; }
        }
    }
}
