/*
 * Holds bed counts for psychiatric wards, special neonatal and child beds, isolation beds and the
 * emergency room, each as a string, for transfer by JSON and data contract. It has no methods of
 * its own to parse, check or total them.
 */
using Elmetro.Di.Api.Model.Abstract;
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// 입원실상급병상(MemberVo)<br />
    /// 응급실정보(ErlroomVo)
    /// </summary>
    [Guid("900D796F-DBA8-49C9-A03F-ED735B9EB0AB")]
    [DataContract]
    public class HSickBed : AbstractResource
    {
        /// <summary>
        /// The counts are kept as raw strings, so an empty, missing or non-numeric value is
        /// accepted without complaint.
        /// </summary>
        private string gninHigCnt;
        private string gninGnlCnt;
        private string spatAduChdlCnt;
        private string spatNbyCnt;
        /// <summary>
        /// The ward counts come in pairs, a Hig and a Gnl total for each ward kind, and nothing
        /// here checks that the two agree.
        /// </summary>
        private string psydeptHigCnt;
        private string psydeptGnlCnt;
        private string isltnCnt;
        /// <summary>
        /// Newtonsoft writes the JsonProperty keys, which equal the field names.
        /// DataContractSerializer uses the PascalCase property names, because no DataMember sets a
        /// Name.
        /// </summary>
        private string asprCnt;

        /// <summary>신경정신과입원실상급병상계</summary>
        [DataMember]
        [JsonProperty(PropertyName = "gninHigCnt")]
        public string GninHigCnt
        {
            get { return this.gninHigCnt; }
            set { this.gninHigCnt = value; }
        }
        /// <summary>신경정신과입원실일반병상계</summary>
        [DataMember]
        [JsonProperty(PropertyName = "gninGnlCnt")]
        public string GninGnlCnt
        {
            get { return this.gninGnlCnt; }
            set { this.gninGnlCnt = value; }
        }
        /// <summary>소아특수병상계</summary>
        [DataMember]
        [JsonProperty(PropertyName = "spatAduChdlCnt")]
        public string SpatAduChdlCnt
        {
            get { return this.spatAduChdlCnt; }
            set { this.spatAduChdlCnt = value; }
        }
        /// <summary>미숙아특수병상계</summary>
        [DataMember]
        [JsonProperty(PropertyName = "spatNbyCnt")]
        public string SpatNbyCnt
        {
            get { return this.spatNbyCnt; }
            set { this.spatNbyCnt = value; }
        }
        /// <summary>정신과입원실상급병상계</summary>
        [DataMember]
        [JsonProperty(PropertyName = "psydeptHigCnt")]
        public string PsydeptHigCnt
        {
            get { return this.psydeptHigCnt; }
            set { this.psydeptHigCnt = value; }
        }
        /// <summary>정신과입원실일반병상계</summary>
        [DataMember]
        [JsonProperty(PropertyName = "psydeptGnlCnt")]
        public string PsydeptGnlCnt
        {
            get { return this.psydeptGnlCnt; }
            set { this.psydeptGnlCnt = value; }
        }
        /// <summary>격리병상계</summary>
        [DataMember]
        [JsonProperty(PropertyName = "isltnCnt")]
        public string IsltnCnt
        {
            get { return this.isltnCnt; }
            set { this.isltnCnt = value; }
        }
        /// <summary>응급실병상수</summary>
        [DataMember]
        [JsonProperty(PropertyName = "asprCnt")]
        public string AsprCnt
        {
            // AsprCnt is the only emergency-room value; the other counts describe ward and special
            // beds.
            get { return this.asprCnt; }
            set { this.asprCnt = value; }
        }
    }
}
