/*
 * A minimal JSON view of a FHIR OperationOutcome that keeps only each issue's diagnostics text.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Elmetro.Di.Api.Model.HResource
{
    /// <summary>
    /// FHIR OperationOutcome 응답 (issue[].diagnostics)
    /// </summary>
    public class HOperationOutcom : IDisposable
    {
        [JsonProperty(PropertyName = "issue")]
        public List<HIssue> Issues { get; set; }

        public class HIssue
        {
            [JsonProperty(PropertyName = "diagnostics")]
            public string Diagnostics { get; set; }
        }

        /// <summary>
        /// The empty Dispose only lets the type sit in a using block.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
