/*
 * A province code and name pair, usable both as a data contract and as JSON with sidoCd and sidoNm
 * keys.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// 시도 코드 (HSdbkYadmInfo.sidoCd)
    /// </summary>
    [DataContract]
    public class HSdbkYadmSidoInfo
    {
        [DataMember, JsonProperty(PropertyName = "sidoCd")]
        public string SidoCd { get; set; }

        [DataMember, JsonProperty(PropertyName = "sidoNm")]
        public string SidoNm { get; set; }
    }
}
