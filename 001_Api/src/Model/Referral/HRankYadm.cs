/*
 * Holds one row of a care-institution ranking result as a plain data contract, per the Korean
 * comment above the class. Each of its four values sits in a private field behind a get/set
 * property.
 */
using Elmetro.Token;
using Hl7.Fhir.Model;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Referral
{
    //요양기관 순위조회
    [Guid("7509A836-8BCB-48C7-A245-A609ECD0F16A")]
    [DataContract]
    public class HRankYadm
    {
        private int cnt;

        private string code;

        private string name;

        private int rk;


        public HRankYadm() { }

        [DataMember, JsonProperty(PropertyName = "cnt")]
        public int Cnt
        {
            get { return this.cnt; }
            set { this.cnt = value; }
        }

        /// <summary>
        /// The wire key is ykiho, not code, so Json.NET fills Code only from a payload carrying
        /// ykiho. Renaming the property leaves the key unchanged.
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "ykiho")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        [DataMember, JsonProperty(PropertyName = "yadmNm")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Rank is read from rnum into an int. A numeric string such as "3" converts, but a
        /// non-numeric value makes Json.NET deserialization throw.
        /// </summary>
        [DataMember, JsonProperty(PropertyName = "rnum")]
        public int Rk
        {
            get { return this.rk; }
            set { this.rk = value; }
        }
    }

}
