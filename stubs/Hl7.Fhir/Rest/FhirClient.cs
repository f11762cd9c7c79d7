// STAND-IN for the FHIR STU3 library (Hl7.Fhir.STU3, not served here), written for this project's calls only.
// A FHIR REST client over HttpWebRequest: transaction (POST of the Bundle to the base url) and search (GET).
using System;
using System.IO;
using System.Net;
using System.Text;
using Hl7.Fhir.Model;
using Hl7.Fhir.Serialization;

namespace Hl7.Fhir.Rest
{
    public enum SummaryType { False }

    public enum ResourceFormat { Json }

    public class BeforeRequestEventArgs : EventArgs
    {
        public BeforeRequestEventArgs(HttpWebRequest rawRequest, byte[] body) { RawRequest = rawRequest; Body = body; }
        public HttpWebRequest RawRequest { get; }
        public byte[] Body { get; }
    }

    public class AfterResponseEventArgs : EventArgs { }

    public class FhirClient
    {
        private readonly string endpoint;

        /// <param name="endpoint">the server's FHIR base url</param>
        /// <param name="verifyFhirVersion">false: the server's version is not asked first</param>
        public FhirClient(string endpoint, bool verifyFhirVersion)
        {
            this.endpoint = endpoint;
        }

        public ResourceFormat PreferredFormat { get; set; }

        public event EventHandler<BeforeRequestEventArgs> OnBeforeRequest;
        public event EventHandler<AfterResponseEventArgs> OnAfterResponse;

        /// <summary>The body of the last response, as text.</summary>
        public string LastBodyAsText { get; private set; }

        /// <summary>Sends the Bundle as a transaction; the reply Bundle, or null when the server answers with an
        /// error status or something else than a Bundle (LastBodyAsText then holds its answer, e.g. an OperationOutcome).</summary>
        public Bundle Transaction(Bundle bundle)
        {
            if (bundle.Type == null) bundle.Type = Bundle.BundleType.Transaction;
            byte[] body = Encoding.UTF8.GetBytes(FhirSerializer.SerializeResourceToJson(bundle, SummaryType.False));
            return Send("POST", endpoint, body);
        }

        /// <summary>GET [base]/[resource]?[criteria joined by &amp;]; the Bundle found, or null as in Transaction.</summary>
        public Bundle Search(string resource, string[] criteria)
        {
            string url = endpoint.TrimEnd('/') + "/" + resource;
            if (criteria != null && criteria.Length > 0) url += "?" + string.Join("&", criteria);
            return Send("GET", url, null);
        }

        private Bundle Send(string method, string url, byte[] body)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Accept = "application/fhir+json";
            if (body != null) request.ContentType = "application/fhir+json; charset=utf-8";
            OnBeforeRequest?.Invoke(this, new BeforeRequestEventArgs(request, body));
            if (body != null)
            {
                using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            }

            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                response = (HttpWebResponse)ex.Response; // 4xx/5xx: its body is kept, no Bundle is returned
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                LastBodyAsText = reader.ReadToEnd();
                OnAfterResponse?.Invoke(this, new AfterResponseEventArgs());
                if ((int)response.StatusCode >= 300 || string.IsNullOrWhiteSpace(LastBodyAsText)) return null;
                return FhirJson.Read(LastBodyAsText, out _) as Bundle;
            }
        }
    }
}
