/*
 * Four integer counters carried as data members. Inheriting AbstractResource adds the Id member,
 * and the base lists this type as known, so it can travel where the base type is declared.
 */
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Referral
{
    /// <summary>
    /// 기관 의뢰/회송 통계
    /// </summary>
    [DataContract(Name = "HYadmStc", Namespace = "http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Referral")]
    public class HYadmStc : Elmetro.Di.Api.Model.Abstract.AbstractResource
    {
        [DataMember]
        public int RecpReqCnt { get; set; }

        [DataMember]
        public int RecpSdbkCnt { get; set; }

        [DataMember]
        public int SndReqCnt { get; set; }

        [DataMember]
        public int SndSdbkCnt { get; set; }
    }
}
