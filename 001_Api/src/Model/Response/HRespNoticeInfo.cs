/*
 * Response that adds an array of HNoticeInfo to the status, error and validation fields inherited
 * from HResp.
 */
using Elmetro.Di.Api.Model.File;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Elmetro.Di.Api.Model.Response
{
    [Guid("3A278A19-8EDA-466D-B66D-5D7974A623EA")]
    public class HRespNoticeInfo : HResp
    {
        private HNoticeInfo[] noticeInfos;

        /// <summary>
        /// Bound to the JSON key "data", the same key as the array in HRespAgentInfo.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "data")]
        public HNoticeInfo[] NoticeInfos
        {
            get { return noticeInfos; }
            set { noticeInfos = value; }
        }
    }
}
