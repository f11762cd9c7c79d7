// STAND-IN for the FHIR STU3 library (Hl7.Fhir.STU3, not served here), written for this project's calls only.
using System;

namespace Hl7.Fhir.Support
{
    public static class GuidExtensions
    {
        /// <summary>The Guid as a FHIR id: lower-case hex with hyphens (the form "urn:uuid:" takes).</summary>
        public static string ToFhirId(this Guid guid) => guid.ToString("D");
    }
}
