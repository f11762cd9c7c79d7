/*
 * Carries one medical-subject row, its code and name plus two headcounts, as plain strings for
 * serialization, with no logic of its own beyond what AbstractResource supplies.
 */
using Elmetro.Di.Api.Model.Abstract;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// 진료과별 의료인정보(CftperdsMsg)
    /// </summary>
    [Guid("62AEA21F-AF8F-4B30-9035-D4B03CDB6485")]
    [DataContract]
    public class HDiagnosisSubject : AbstractResource
    {
        /// <summary>
        /// Newtonsoft writes these values under the JsonProperty keys. DataContractSerializer,
        /// given a DataMember without a Name, uses the property names such as DgsbjtCd instead.
        /// </summary>
        private string dgsbjtCd;
        private string dgsbjtNm;
        /// <summary>
        /// The counts stay strings exactly as received; nothing here parses them, so blank or
        /// non-numeric values pass through unchanged.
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
