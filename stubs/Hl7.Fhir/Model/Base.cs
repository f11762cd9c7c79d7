// STAND-IN for the FHIR STU3 library (Hl7.Fhir.STU3, not served here), written for this project's calls only.
// Base classes and the code lists the callers name. Enum codes: an all-capitals name is its code as is
// (POST, V), any other name in lower case with '-' between words (EnteredInError -> entered-in-error).
using System;
using System.Collections.Generic;

namespace Hl7.Fhir.Model
{
    public abstract class Base { }

    public abstract class Element : Base { }

    public abstract class Resource : Base
    {
        public string Id { get; set; }
        public Meta Meta { get; set; }
        public string TypeName => GetType().Name;
        public ResourceType ResourceType => (ResourceType)Enum.Parse(typeof(ResourceType), TypeName);
    }

    public abstract class DomainResource : Resource
    {
        public List<Extension> Extension { get; set; } = new List<Extension>();
    }

    public enum ResourceType { Basic, Bundle, Composition, Condition, Organization, Patient, Practitioner, ReferralRequest }

    public enum AdministrativeGender { Male, Female, Other, Unknown }

    public enum RequestStatus { Draft, Active, Suspended, Cancelled, Completed, EnteredInError, Unknown }

    public enum RequestIntent { Proposal, Plan, Order, OriginalOrder, ReflexOrder, FillerOrder, InstanceOrder, Option }

    public enum CompositionStatus { Preliminary, Final, Amended, EnteredInError }
}
