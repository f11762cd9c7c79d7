/*
 * Carries a subject code, subject name and two headcounts as plain strings for JSON and
 * data-contract transfer; it has no methods of its own.
 */
using Elmetro.Di.Api.Model.Abstract;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// 의료인정보(CftormyMsg)
    /// </summary>
    [Guid("82EDD954-8581-4BFD-91EB-7202E1425D3F")]
    [DataContract]
    public class HDoctor : AbstractResource
    {
        /// <summary>
        /// JSON uses the JsonProperty keys, which match these field names. DataContractSerializer
        /// uses the PascalCase property names, because no DataMember sets a Name.
        /// </summary>
        private string dgsbjtCd;
        private string dgsbjtNm;
        /// <summary>
        /// Both counts are raw strings, so an empty or non-numeric value is accepted and is never
        /// turned into a number here.
        /// </summary>
        private string totCnt;
        private string sdrCnt;

        /// <summary>진료과목코드</summary>
        [DataMember]
        [JsonProperty(PropertyName = "dgsbjtCd")]
        public string DgsbjtCd
        {
            get { return this.dgsbjtCd; }
            set { this.dgsbjtCd = value; }
        }
        /// <summary>진료과목명</summary>
        [DataMember]
        [JsonProperty(PropertyName = "dgsbjtNm")]
        public string DgsbjtNm
        {
            get { return this.dgsbjtNm; }
            set { this.dgsbjtNm = value; }
        }
        /// <summary>의료인원계</summary>
        [DataMember]
        [JsonProperty(PropertyName = "totCnt")]
        public string TotCnt
        {
            get { return this.totCnt; }
            set { this.totCnt = value; }
        }
        /// <summary>일반의계</summary>
        [DataMember]
        [JsonProperty(PropertyName = "sdrCnt")]
        public string SdrCnt
        {
            get { return this.sdrCnt; }
            set { this.sdrCnt = value; }
        }
    }
}
