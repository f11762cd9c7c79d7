/*
 * Describes one town-level (eup/myeon/dong, per the doc comments) entry of an address tree: its
 * type, code, name and tree level. Each value is a string behind a plain get/set property whose
 * JSON key matches its field name. No value is checked or converted here.
 */
using Elmetro.Token;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Referral
{
    [Guid("55409B2D-7D0E-4CFA-A6AA-9D289894BFF9")]
    [DataContract]
    public class HSdbkYadmAddrDtl
    {
        /// <summary>
        /// Any string is accepted as the type.
        /// </summary>
        private string emdongTp;
        private string emdongCd;
        private string emdongNm;
        /// <summary>
        /// The tree level is a string, so levels must be parsed before they are compared. As text,
        /// "10" sorts before "9".
        /// </summary>
        private string treeLv;

        /// <summary>
        /// 읍면동구분
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "emdongTp")]
        public string EmdongTp
        {
            get { return this.emdongTp; }
            set { this.emdongTp = value; }
        }

        /// <summary>
        /// 읍면동코드
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "emdongCd")]
        public string EmdongCd
        {
            get { return this.emdongCd; }
            set { this.emdongCd = value; }
        }

        /// <summary>
        /// 읍면동명
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "emdongNm")]
        public string EmdongNm
        {
            get { return this.emdongNm; }
            set { this.emdongNm = value; }
        }

        /// <summary>
        /// 트리레벨
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "treeLv")]
        public string TreeLv
        {
            get { return this.treeLv; }
            set { this.treeLv = value; }
        }
    }
}
