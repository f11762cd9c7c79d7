/*
 * Each PropertyName is the server's JSON key. Renaming a C# property leaves the exchanged JSON
 * unchanged, but editing a PropertyName changes the key sent and read.
 */
using Newtonsoft.Json;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// 의뢰/회송 상태 수정 요청 (PUT referral/update/state), 응답은 이전 상태(bfReqSdbkStatCd)를 담는다
    /// </summary>
    public class HParamReqSdbkSteUpd
    {
        [JsonProperty(PropertyName = "ykiho")]
        public string YadmId { get; set; }

        [JsonProperty(PropertyName = "reqSdbkStatCd")]
        public string ReqSdbkStatCd { get; set; }

        [JsonProperty(PropertyName = "rmk")]
        public string Rmk { get; set; }

        [JsonProperty(PropertyName = "reqSdbkRlyNo")]
        public string ReqSdbkRlyNo { get; set; }

        [JsonProperty(PropertyName = "ssn")]
        public string Ssn { get; set; }

        [JsonProperty(PropertyName = "rcvName")]
        public string RcvName { get; set; }

        [JsonProperty(PropertyName = "bfReqSdbkStatCd")]
        public string BfReqSdbkStatCd { get; set; }
    }
}
