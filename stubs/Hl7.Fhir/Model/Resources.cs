// STAND-IN for the FHIR STU3 library (Hl7.Fhir.STU3, not served here), written for this project's calls only.
// The resources 001 builds into transaction Bundles and reads back.
using System.Collections.Generic;

namespace Hl7.Fhir.Model
{
    /// <summary>
    /// The resources keep only the fields the callers use. Bundle has no Identifier, Total or Link,
    /// and its entries hold only full url, resource, request and response. The library's Bundle has
    /// all of these, and its entries also have search and link parts.
    /// </summary>
    public class Bundle : Resource
    {
        public enum BundleType { Document, Message, Transaction, TransactionResponse, Batch, BatchResponse, History, Searchset, Collection }
        public enum HTTPVerb { GET, POST, PUT, DELETE }

        public class EntryComponent : Element
        {
            public string FullUrl { get; set; }
            public Resource Resource { get; set; }
            public RequestComponent Request { get; set; }
            public ResponseComponent Response { get; set; }
        }

        public class RequestComponent : Element
        {
            public HTTPVerb? Method { get; set; }
            public string Url { get; set; }
        }

        public class ResponseComponent : Element
        {
            public string Location { get; set; }
        }

        public BundleType? Type { get; set; }
        public List<EntryComponent> Entry { get; set; } = new List<EntryComponent>();
        public Signature Signature { get; set; }
    }

    public class ReferralRequest : DomainResource
    {
        public class RequesterComponent : Element
        {
            public ResourceReference Agent { get; set; }
        }

        public List<Identifier> Identifier { get; set; } = new List<Identifier>();
        public RequestStatus? Status { get; set; }
        public RequestIntent? Intent { get; set; }
        public CodeableConcept Type { get; set; }
        public ResourceReference Subject { get; set; }
        public string AuthoredOn { get; set; }
        public RequesterComponent Requester { get; set; }
        public CodeableConcept Specialty { get; set; }
        public List<ResourceReference> Recipient { get; set; } = new List<ResourceReference>();
        public List<CodeableConcept> ReasonCode { get; set; } = new List<CodeableConcept>();
        public List<ResourceReference> ReasonReference { get; set; } = new List<ResourceReference>();
        public List<ResourceReference> SupportingInfo { get; set; } = new List<ResourceReference>();
    }

    public class Composition : DomainResource
    {
        public enum ConfidentialityClassification { U, L, M, N, R, V }

        public class SectionComponent : Element
        {
            public string Title { get; set; }
            public CodeableConcept Code { get; set; }
            public List<ResourceReference> Entry { get; set; } = new List<ResourceReference>();
        }

        public CompositionStatus? Status { get; set; }
        public CodeableConcept Type { get; set; }
        public ResourceReference Subject { get; set; }
        public string Date { get; set; }
        public List<ResourceReference> Author { get; set; } = new List<ResourceReference>();
        public string Title { get; set; }
        public ConfidentialityClassification? Confidentiality { get; set; }
        public List<SectionComponent> Section { get; set; } = new List<SectionComponent>();
    }

    public class Patient : DomainResource
    {
        public List<Identifier> Identifier { get; set; } = new List<Identifier>();
        public List<HumanName> Name { get; set; } = new List<HumanName>();
        public List<ContactPoint> Telecom { get; set; } = new List<ContactPoint>();
        public AdministrativeGender? Gender { get; set; }
        public string BirthDate { get; set; }
    }

    public class Practitioner : DomainResource
    {
        public List<Identifier> Identifier { get; set; } = new List<Identifier>();
        public List<HumanName> Name { get; set; } = new List<HumanName>();
        public AdministrativeGender? Gender { get; set; }
    }

    public class Organization : DomainResource
    {
        public List<Identifier> Identifier { get; set; } = new List<Identifier>();
        public string Name { get; set; }
    }

    public class Condition : DomainResource
    {
        public CodeableConcept Code { get; set; }
        public ResourceReference Subject { get; set; }
    }

    public class Basic : DomainResource
    {
        public List<Identifier> Identifier { get; set; } = new List<Identifier>();
        public CodeableConcept Code { get; set; }
        public ResourceReference Subject { get; set; }
    }
}
