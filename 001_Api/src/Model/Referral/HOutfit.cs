/*
 * Holds a facility's equipment counts, one string per device kind, for transfer by JSON and data
 * contract. It has no methods of its own to parse, check or total these values.
 */
using Elmetro.Di.Api.Model.Abstract;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// 의료장비정보(CftormyMsg)
    /// </summary>
    [Guid("221B7A05-F00F-431F-83C3-D266E7277232")]
    [DataContract]
    public class HOutfit : AbstractResource
    {
        /// <summary>
        /// Every count stays a string exactly as received, so an empty, missing or non-numeric
        /// value is not rejected here.
        /// </summary>
        private string ctCnt;
        private string mriCnt;
        private string ubangCnt;
        private string petCnt;
        private string gammaCnt;
        private string cyberCnt;
        private string yangCnt;
        private string cheCnt;
        private string ingongCnt;
        private string choCnt;
        private string golCnt;
        /// <summary>
        /// Its JSON key is "concTCnt", which is capitalised differently from both this field and
        /// the ConCTCnt property. JSON written by Newtonsoft therefore uses exactly that spelling.
        /// </summary>
        private string conctCnt;

        /// <summary>CT대수</summary>
        [DataMember]
        [JsonProperty(PropertyName = "ctCnt")]
        public string CtCnt
        {
            // Newtonsoft uses the JsonProperty keys, which elsewhere match the field names.
            // DataContractSerializer falls back to property names such as CtCnt, since no
            // DataMember sets a Name.
            get { return this.ctCnt; }
            set { this.ctCnt = value; }
        }
        /// <summary>MRI대수</summary>
        [DataMember]
        [JsonProperty(PropertyName = "mriCnt")]
        public string MriCnt
        {
            get { return this.mriCnt; }
            set { this.mriCnt = value; }
        }
        /// <summary>유방촬영기대수</summary>
        [DataMember]
        [JsonProperty(PropertyName = "ubangCnt")]
        public string UbangCnt
        {
            get { return this.ubangCnt; }
            set { this.ubangCnt = value; }
        }
        /// <summary>PET대수</summary>
        [DataMember]
        [JsonProperty(PropertyName = "petCnt")]
        public string PetCnt
        {
            get { return this.petCnt; }
            set { this.petCnt = value; }
        }

        /// <summary>
        /// GammaCnt, YangCnt, CheCnt, ChoCnt and GolCnt carry no summary; like the rest, they are
        /// raw count strings.
        /// </summary>
        [DataMember]
        [JsonProperty(PropertyName = "gammaCnt")]
        public string GammaCnt
        {
            get { return this.gammaCnt; }
            set { this.gammaCnt = value; }
        }
        /// <summary>사이버나이프대수</summary>
        [DataMember]
        [JsonProperty(PropertyName = "cyberCnt")]
        public string CyberCnt
        {
            get { return this.cyberCnt; }
            set { this.cyberCnt = value; }
        }

        [DataMember]
        [JsonProperty(PropertyName = "yangCnt")]
        public string YangCnt
        {
            get { return this.yangCnt; }
            set { this.yangCnt = value; }
        }

        [DataMember]
        [JsonProperty(PropertyName = "cheCnt")]
        public string CheCnt
        {
            get { return this.cheCnt; }
            set { this.cheCnt = value; }
        }
        /// <summary>인공와우대수</summary>
        [DataMember]
        [JsonProperty(PropertyName = "ingongCnt")]
        public string IngongCnt
        {
            get { return this.ingongCnt; }
            set { this.ingongCnt = value; }
        }

        [DataMember]
        [JsonProperty(PropertyName = "choCnt")]
        public string ChoCnt
        {
            get { return this.choCnt; }
            set { this.choCnt = value; }
        }

        [DataMember]
        [JsonProperty(PropertyName = "golCnt")]
        public string GolCnt
        {
            get { return this.golCnt; }
            set { this.golCnt = value; }
        }

        [DataMember]
        [JsonProperty(PropertyName = "concTCnt")]
        public string ConCTCnt
        {
            get { return this.conctCnt; }
            set { this.conctCnt = value; }
        }
    }
}
