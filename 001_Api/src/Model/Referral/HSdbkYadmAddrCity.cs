/*
 * Holds one district entry of an address lookup: a district code, a district name, and a combined
 * name that the doc comment says adds the province name. The three strings are plain get/set
 * properties whose JSON keys equal the field names, so payloads use sgguCd, sgguNm and sgguCdNm
 * unchanged.
 */
using Elmetro.Token;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Referral
{
    [Guid("5967EA42-88F9-4443-99B5-F17BCDEBE0F7")]
    [DataContract]
    public class HSdbkYadmAddrCity
    {
        /// <summary>
        /// Fields start null and stay null for any key absent from the payload.
        /// </summary>
        private string sgguCd;
        private string sgguNm;
        private string sgguCdNm;

        /// <summary>
        /// 시군구코드
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "sgguCd")]
        public string SgguCd
        {
            get { return this.sgguCd; }
            set { this.sgguCd = value; }
        }

        /// <summary>
        /// 시군구명
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "sgguNm")]
        public string SgguNm
        {
            get { return this.sgguNm; }
            set { this.sgguNm = value; }
        }

        /// <summary>
        /// 시군구명(시도명)
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "sgguCdNm")]
        public string SgguCdNm
        {
            get { return this.sgguCdNm; }
            set { this.sgguCdNm = value; }
        }
    }
}
