// STAND-IN for the FHIR STU3 library (Hl7.Fhir.STU3, not served here), written for this project's calls only.
// Data types: the elements the callers set and read; primitives give their value from ToString().
using System;
using System.Collections.Generic;

namespace Hl7.Fhir.Model
{
    /// <summary>
    /// Bare property bags for the FHIR data types the callers set and read. Unlike the library's
    /// Element, which carries an element id and its own extension list, these Element types hold
    /// only the properties declared here.
    /// </summary>
    public class Extension : Element
    {
        public string Url { get; set; }
        /// <summary>value[x]: FhirString or Attachment ("valueString" / "valueAttachment").</summary>
        public Element Value { get; set; }
    }

    public class FhirString : Element
    {
        public FhirString() { }
        public FhirString(string value) { Value = value; }
        public string Value { get; set; }
        public override string ToString() => Value;
    }

    public class Attachment : Element
    {
        public string Url { get; set; }
        public long? Size { get; set; }
        public string Title { get; set; }
    }

    public class Signature : Element
    {
        public byte[] Blob { get; set; }
    }

    public class Meta : Element
    {
        public DateTimeOffset? LastUpdated { get; set; }
    }

    public class Identifier : Element
    {
        public enum IdentifierUse { Usual, Official, Temp, Secondary }
        public IdentifierUse? Use { get; set; }
        public string System { get; set; }
        public string Value { get; set; }
    }

    public class HumanName : Element
    {
        public string Family { get; set; }
        public List<string> Given { get; set; } = new List<string>();
        public HumanName AndFamily(string family) { Family = family; return this; }
        public HumanName WithGiven(string given) { Given.Add(given); return this; }
    }

    public class ContactPoint : Element
    {
        public enum ContactPointSystem { Phone, Fax, Email, Pager, Url, Sms, Other }
        public enum ContactPointUse { Home, Work, Temp, Old, Mobile }
        public ContactPointSystem? System { get; set; }
        public string Value { get; set; }
        public ContactPointUse? Use { get; set; }
    }

    public class CodeableConcept : Element
    {
        public List<Coding> Coding { get; set; } = new List<Coding>();
        public string Text { get; set; }
    }

    public class Coding : Element
    {
        public string System { get; set; }
        public string Code { get; set; }
        public string Display { get; set; }
    }

    public class ResourceReference : Element
    {
        public ResourceReference() { }
        public ResourceReference(string reference) { Reference = reference; }
        public ResourceReference(string reference, string display) { Reference = reference; Display = display; }
        public string Reference { get; set; }
        public string Display { get; set; }
        /// <summary>Reference as a (relative or absolute) Uri; callers compare its ToString() with "Type/id".</summary>
        public Uri Url => Reference == null ? null : new Uri(Reference, UriKind.RelativeOrAbsolute);
    }
}
