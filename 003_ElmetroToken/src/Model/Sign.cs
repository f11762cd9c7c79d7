/*
 * Holds the outcome of a digital signature. SigData and OrgData serialize as "encrypted" and
 * "source", while Success, ErrorMessage and ErrorCd are JsonIgnore, so JSON output carries only
 * the signed text and its source. TokenService.GetSignedData hands back the instance KSignUtil
 * builds.
 */
using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Elmetro.Token.Model
{
    [Guid("302BAF84-AF36-4079-AC8D-A3151716CD8D")]
    public class Sign : IDisposable
    {
        private bool success;

        private string sigData;

        private string orgData;

        private string errorCd;

        private string errorMessage;

        [JsonIgnore]
        public bool Success
        {
            get { return this.success; }
            set { this.success = value; }
        }

        [JsonProperty(PropertyName = "encrypted")]
        public string SigData
        {
            get { return this.sigData; }
            set { this.sigData = value; }
        }

        [JsonProperty(PropertyName = "source")]
        public string OrgData
        {
            get { return this.orgData; }
            set { this.orgData = value; }
        }

        [JsonIgnore]
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        [JsonIgnore]
        public string ErrorCd
        {
            get { return this.errorCd; }
            set { this.errorCd = value; }
        }

        /// <summary>
        /// Empty; it exists so the object can be used in a using statement without releasing
        /// anything.
        /// </summary>
        public void Dispose()
        {
           
        }
    }
}
