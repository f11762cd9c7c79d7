// STAND-IN for the central server's sign-in (token) service: {rest}/auth/requestToken, updateToken, revokeToken,
// as 003 TokenService calls it. Issues a token (toKenId, verifier, hex key, HMACSHA256, 17-digit expiredDate) to a
// well-formed Credential, and checks the MAC headers (HMAC of toKenId + verifier + timestamp, upper-case hex).
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace CentralServer
{
    public class Auth
    {
        public class Token
        {
            public string Id, Verifier, Key, UserId, Expired;
        }

        private readonly ConcurrentDictionary<string, Token> _tokens = new ConcurrentDictionary<string, Token>();
        private static readonly RandomNumberGenerator Rng = RandomNumberGenerator.Create();

        public Resp Handle(Req r)
        {
            switch (r.Op)
            {
                case "auth/requestToken":
                    string bad = CheckCredential(r);
                    if (bad != null) return Resp.Json(new JObject { ["errorCode"] = "Credential_Error", ["errorMessage"] = bad }, 401);
                    return Resp.Json(Issue(r["ykiho"]));
                case "auth/updateToken":
                case "auth/revokeToken":
                    Token t = Check(r);
                    if (t == null) return Resp.Json(new JObject { ["errorCode"] = "Token_Error", ["errorMessage"] = "invalid token headers" }, 401);
                    Token removed;
                    _tokens.TryRemove(t.Id, out removed);
                    if (r.Op == "auth/revokeToken") return Resp.Json(new JObject());
                    return Resp.Json(Issue(t.UserId));
            }
            return Resp.Text("no such path: " + r.Op, 404, "text/plain");
        }

        /// <summary>Credential: applicationId, ykiho (8 characters), timestamp (17 digits), random (hex), certificate.</summary>
        private static string CheckCredential(Req r)
        {
            if (string.IsNullOrEmpty(r["applicationId"])) return "applicationId missing";
            if (r["ykiho"] == null || r["ykiho"].Length != 8) return "ykiho must have 8 characters";
            if (r["timestamp"] == null || !Regex.IsMatch(r["timestamp"], "^[0-9]{17}$")) return "timestamp must be yyyyMMddHHmmssfff";
            if (r["random"] == null || !Regex.IsMatch(r["random"], "^[0-9A-Fa-f]+$")) return "random must be hex";
            if (string.IsNullOrEmpty(r["certificate"])) return "certificate missing";
            return null;
        }

        private JObject Issue(string userId)
        {
            Token t = new Token
            {
                Id = Hex(16),
                Verifier = Hex(16),
                Key = Hex(32),
                UserId = userId,
                Expired = DateTime.Now.AddHours(1).ToString("yyyyMMddHHmmssfff")
            };
            _tokens[t.Id] = t;
            return new JObject
            {
                ["toKenId"] = t.Id,
                ["expiredDate"] = t.Expired,
                ["nonce"] = Hex(8),
                ["verifier"] = t.Verifier,
                ["digestAlgorithm"] = "SHA256",
                ["key"] = t.Key,
                ["macAlgorithm"] = "HMACSHA256"
            };
        }

        /// <summary>The token the request's headers name, if the headers' MAC, user and expiry hold; else null.</summary>
        public Token Check(Req r)
        {
            Token t;
            string id = r.Headers.ContainsKey("authentication-token-identifier") ? r.Headers["authentication-token-identifier"] : "";
            if (!_tokens.TryGetValue(id, out t)) return null;
            string verifier = r.Headers.ContainsKey("authentication-token-verifier") ? r.Headers["authentication-token-verifier"] : "";
            string stamp = r.Headers.ContainsKey("authentication-timestamp") ? r.Headers["authentication-timestamp"] : "";
            string mac = r.Headers.ContainsKey("authentication-mac") ? r.Headers["authentication-mac"] : "";
            string user = r.Headers.ContainsKey("userId") ? r.Headers["userId"] : "";
            if (verifier != t.Verifier || user != t.UserId || !Regex.IsMatch(stamp, "^[0-9]{17}$")) return null;
            if (string.CompareOrdinal(t.Expired, DateTime.Now.ToString("yyyyMMddHHmmssfff")) < 0) return null;
            byte[] key = Enumerable.Range(0, t.Key.Length / 2).Select(i => Convert.ToByte(t.Key.Substring(i * 2, 2), 16)).ToArray();
            using (HMACSHA256 hmac = new HMACSHA256(key))
            {
                string expected = BitConverter.ToString(hmac.ComputeHash(Encoding.ASCII.GetBytes(t.Id + t.Verifier + stamp))).Replace("-", "");
                return expected == mac ? t : null;
            }
        }

        private static string Hex(int bytes)
        {
            byte[] b = new byte[bytes];
            Rng.GetBytes(b);
            return BitConverter.ToString(b).Replace("-", "");
        }
    }
}
