// STAND-IN for the central server (referral REST + FHIR STU3, files, tokens, e-form DocServer REST, Chuna REST)
// that the services (001), the agent (006) and the updater (004) call. Entry point, HTTP plumbing and routing.
// Listens on http://127.0.0.1:<port>/ only. Path = /<family>/<kind>/<operation>:
//   rm/rest, rm/file (Server.Rest, Server.File), ef/rest, ef/file (DocServer.*), chuna/rest (ChunaServer.Rest),
//   dy/rest (DynamicServer.Rest); "auth/..." under any rest prefix is the token service.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CentralServer
{
    public static class Program
    {
        public const int DefaultPort = 18480;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            string dataDir = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CentralServerData");
            using (Server server = new Server(port, dataDir))
            {
                server.Start();
                Console.WriteLine("CentralServer listening on http://127.0.0.1:{0}/ (data {1})", port, dataDir);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }

    /// <summary>One HTTP request, its parameters merged from query, form, JSON and multipart bodies.</summary>
    public class Req
    {
        public string Method, Family, Kind, Op, Text, ContentType;
        public byte[] Body = new byte[0];
        public JToken Json;
        public Dictionary<string, string> P = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string FileName;
        public byte[] File;

        public string this[string key] { get { string v; return P.TryGetValue(key, out v) ? v : null; } }

        /// <summary>First non-empty parameter among the names.</summary>
        public string Get(params string[] keys)
        {
            foreach (string k in keys) { string v = this[k]; if (!string.IsNullOrEmpty(v)) return v; }
            return null;
        }
    }

    /// <summary>A reply: status, content type, bytes.</summary>
    public class Resp
    {
        public int Status = 200;
        public string ContentType = "application/json; charset=utf-8";
        public byte[] Body;
        public Dictionary<string, string> Headers = new Dictionary<string, string>();

        public static Resp Text(string text, int status = 200, string type = "application/json; charset=utf-8")
        {
            return new Resp { Status = status, ContentType = type, Body = Encoding.UTF8.GetBytes(text ?? "") };
        }

        public static Resp Json(object o, int status = 200)
        {
            return Text(o is JToken ? ((JToken)o).ToString(Formatting.None) : JsonConvert.SerializeObject(o), status);
        }

        public static Resp Bytes(byte[] data, string fileName)
        {
            Resp r = new Resp { ContentType = "application/octet-stream", Body = data };
            r.Headers["Content-Disposition"] = "attachment; filename=\"" + Uri.EscapeDataString(fileName ?? "file") + "\"";
            return r;
        }

        /// <summary>Referral REST envelope (Response&lt;T&gt;): result, errorCode, errorMessage, data[].</summary>
        public static Resp Rest(IEnumerable<JToken> data)
        {
            return Json(new JObject { ["result"] = "SUCCESS", ["errorCode"] = "", ["errorMessage"] = "", ["data"] = new JArray(data) });
        }

        public static Resp RestError(string code, string message, int status = 200)
        {
            return Json(new JObject { ["result"] = "FAILURE", ["errorCode"] = code, ["errorMessage"] = message, ["data"] = new JArray() }, status);
        }
    }

    public class Server : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly Store Store;
        private readonly Auth _auth;
        private readonly Referral _referral;
        private readonly EForm _eform;

        public int Port { get; private set; }

        public Server(int port, string dataDir)
        {
            Port = port;
            Store = new Store(dataDir);
            _auth = new Auth();
            _referral = new Referral(Store);
            _eform = new EForm(Store);
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "CentralServer" }.Start();
        }

        private void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            Resp resp;
            try
            {
                resp = Dispatch(Parse(ctx.Request));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                resp = Resp.Json(new JObject { ["result"] = "FAILURE", ["Result"] = false, ["errorCode"] = "Server_Error", ["errorMessage"] = e.Message }, 500);
            }
            try
            {
                ctx.Response.StatusCode = resp.Status;
                ctx.Response.ContentType = resp.ContentType;
                foreach (var h in resp.Headers) ctx.Response.Headers[h.Key] = h.Value;
                byte[] body = resp.Body ?? new byte[0];
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
            }
        }

        private Resp Dispatch(Req r)
        {
            // the token headers, where sent, must carry a valid MAC
            if (!r.Op.StartsWith("auth/") && r.Headers.ContainsKey("authentication-mac") && _auth.Check(r) == null)
            {
                return Resp.Json(new JObject { ["result"] = "FAILURE", ["Result"] = false, ["errorCode"] = "Token_Error", ["errorMessage"] = "invalid token" }, 401);
            }
            if (r.Op.StartsWith("auth/")) return _auth.Handle(r);
            switch (r.Family + "/" + r.Kind)
            {
                case "rm/rest": return _referral.Handle(r);
                case "rm/file": return _eform.File(r, false);
                case "ef/rest": return _eform.Handle(r);
                case "ef/file": return _eform.File(r, true);
                case "chuna/rest": return _eform.Chuna(r);
                case "dy/rest": return _eform.Dynamic(r);
            }
            return Resp.Text("no such path: " + r.Op, 404, "text/plain");
        }

        private static Req Parse(HttpListenerRequest hr)
        {
            Req r = new Req { Method = hr.HttpMethod.ToUpperInvariant(), ContentType = hr.ContentType ?? "" };
            string[] seg = hr.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            r.Family = seg.Length > 0 ? seg[0] : "";
            r.Kind = seg.Length > 1 ? seg[1] : "";
            r.Op = string.Join("/", seg.Skip(2));
            foreach (string key in hr.Headers.AllKeys) r.Headers[key] = hr.Headers[key];
            AddPairs(r, hr.Url.Query.TrimStart('?'));

            using (MemoryStream ms = new MemoryStream())
            {
                hr.InputStream.CopyTo(ms);
                r.Body = Unzip(ms.ToArray());
            }
            if (r.ContentType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
            {
                Multipart(r);
                return r;
            }
            r.Text = Encoding.UTF8.GetString(r.Body);
            string t = r.Text.Trim();
            if (t.StartsWith("H4sI"))
            {
                try { r.Text = Encoding.UTF8.GetString(Unzip(Convert.FromBase64String(t))); t = r.Text.Trim(); } catch { }
            }
            if (t.StartsWith("{") || t.StartsWith("["))
            {
                try
                {
                    r.Json = JToken.Parse(t);
                    if (r.Json is JObject)
                        foreach (JProperty p in ((JObject)r.Json).Properties())
                            if (p.Value is JValue && !r.P.ContainsKey(p.Name)) r.P[p.Name] = Convert.ToString(((JValue)p.Value).Value);
                }
                catch (JsonException) { }
            }
            else if (t.Contains("=") && !t.Contains("\n"))
            {
                AddPairs(r, t);
            }
            return r;
        }

        private static byte[] Unzip(byte[] data)
        {
            if (data.Length < 2 || data[0] != 0x1F || data[1] != 0x8B) return data;
            using (GZipStream gz = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream ms = new MemoryStream())
            {
                gz.CopyTo(ms);
                return ms.ToArray();
            }
        }

        private static void AddPairs(Req r, string s)
        {
            foreach (string pair in s.Split('&'))
            {
                if (pair.Length == 0) continue;
                int i = pair.IndexOf('=');
                string k = Decode(i < 0 ? pair : pair.Substring(0, i));
                string v = i < 0 ? "" : Decode(pair.Substring(i + 1));
                if (!r.P.ContainsKey(k) || string.IsNullOrEmpty(r.P[k])) r.P[k] = v;
            }
        }

        private static string Decode(string s)
        {
            try { return Uri.UnescapeDataString(s.Replace("+", "%20")); } catch { return s; }
        }

        /// <summary>multipart/form-data: text parts become parameters, the file part the uploaded file.</summary>
        private static void Multipart(Req r)
        {
            string boundary = r.ContentType.Split(';').Select(x => x.Trim()).Where(x => x.StartsWith("boundary=")).Select(x => x.Substring(9).Trim('"')).FirstOrDefault();
            if (boundary == null) return;
            Encoding latin = Encoding.GetEncoding("ISO-8859-1");
            string all = latin.GetString(r.Body);
            foreach (string part in all.Split(new[] { "--" + boundary }, StringSplitOptions.None))
            {
                int headEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headEnd < 0) continue;
                string head = Encoding.UTF8.GetString(latin.GetBytes(part.Substring(0, headEnd)));
                string content = part.Substring(headEnd + 4);
                if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);
                string name = Attr(head, "name");
                string file = Attr(head, "filename");
                if (file != null)
                {
                    r.FileName = Path.GetFileName(file.Replace('\\', '/'));
                    r.File = latin.GetBytes(content);
                }
                else if (name != null)
                {
                    r.P[name] = Encoding.UTF8.GetString(latin.GetBytes(content));
                }
            }
        }

        private static string Attr(string head, string name)
        {
            int i = head.IndexOf("; " + name + "=\"", StringComparison.OrdinalIgnoreCase);
            if (i < 0) i = head.IndexOf(";" + name + "=\"", StringComparison.OrdinalIgnoreCase);
            if (i < 0) return null;
            int s = head.IndexOf('"', i) + 1;
            return head.Substring(s, head.IndexOf('"', s) - s);
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch { }
        }
    }
}
