using Elmetro.Di.Api.Enum;
using Hl7.Fhir.Model;
using System.Runtime.Serialization;

namespace Elmetro.Di.Api.Model.Abstract
{
    /// <summary>
    /// FHIR 자원으로 바뀌는 모델의 공통 부분 (Id 는 005 프록시의 AbstractResource 와 같은 계약)
    /// </summary>
    [DataContract(Name = "AbstractResource", Namespace = "http://schemas.datacontract.org/2004/07/Elmetro.Di.Api.Model.Abstract")]
    [KnownType(typeof(Elmetro.Di.Api.Model.Referral.HSick))]
    [KnownType(typeof(Elmetro.Di.Api.Model.Referral.HYadmStc))]
    [KnownType(typeof(Elmetro.Di.Api.Model.Referral.HReq))]
    [KnownType(typeof(Elmetro.Di.Api.Model.Referral.HApndFile))]
    [KnownType(typeof(Elmetro.Di.Api.Model.Referral.HChrgDr))]
    [KnownType(typeof(Elmetro.Di.Api.Model.Referral.HPtnt))]
    [KnownType(typeof(Elmetro.Di.Api.Model.Referral.HSdbk))]
    [KnownType(typeof(Elmetro.Di.Api.Model.Referral.HYadm))]
    public class AbstractResource
    {
        /// <summary>
        /// Only Id is a data member, so Referenced, Type and EntryComponent do not cross the data
        /// contract and must be set again on the receiving side before an entry is built.
        /// </summary>
        [DataMember]
        public string Id { get; set; }

        /// <summary>번들 안에서 이 자원을 가리키는 참조 (Type/Id 또는 urn:uuid)</summary>
        public string Referenced { get; set; }

        /// <summary>생성/수정 구분</summary>
        public HModelType Type { get; set; }

        /// <summary>트랜잭션 번들의 엔트리</summary>
        public Bundle.EntryComponent EntryComponent { get; set; }
    }
}
