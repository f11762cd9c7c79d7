// STAND-IN for the central server's referral part ({Server.Rest}/...): the reference searches rv/* (institutions,
// regions, departments, disease codes, insurers, patient numbers) from the data folder, the FHIR STU3 endpoint
// baseDstu3 (transaction Bundles of a referral or send-back: stored, given ids) and referral/* (search, by id,
// counts, statistics, state/comment/reply updates, the stored Bundle back) computed from what was posted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace CentralServer
{
    public class Referral
    {
        private readonly Store _s;

        public Referral(Store store)
        {
            _s = store;
        }

        public Resp Handle(Req r)
        {
            string op = r.Op;
            if (op == "baseDstu3" || op.StartsWith("baseDstu3/")) return Transaction(r);
            if (op.StartsWith("referral/search/document/")) return Document(op.Substring("referral/search/document/".Length));
            if (op.StartsWith("referral/search/statistics/")) return Ranking(r, op.Split('/'));
            if (op.StartsWith("referral/search/count/") && op != "referral/search/count/patient")
            {
                string no = op.Substring("referral/search/count/".Length);
                lock (_s.Lock) return Resp.Text(_s.Referrals.Count(x => (string)x["reqSdbkNo"] == no).ToString(), 200, "text/plain; charset=utf-8");
            }
            if (op.StartsWith("rv/sick/validationSickSym/"))
            {
                string code = op.Substring("rv/sick/validationSickSym/".Length);
                return Resp.Text(_s.Table("sick").Count(x => code.StartsWith((string)x["sickSym"], StringComparison.OrdinalIgnoreCase)).ToString(), 200, "text/plain; charset=utf-8");
            }
            switch (op)
            {
                case "referral/test": return Resp.Text("test", 200, "text/plain; charset=utf-8");
                case "rv/validDate": // the earliest date a referral may carry: three working days back
                    DateTime day = DateTime.Now.Date;
                    for (int n = 0; n < 3; ) { day = day.AddDays(-1); if (day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday) n++; }
                    return Resp.Text(day.ToString("yyyyMMdd"), 200, "text/plain; charset=utf-8");
                case "rv/searchReqYadmPaging":
                    return Resp.Rest(Store.Page(Institutions(r, "yadm", r.Get("inqYkiho"), r.Get("inqYadmNm", "yadmNm")), r));
                case "rv/searchInsuredOrgPaging": // an insurer number not in the data is not found
                    List<JObject> insurers = Institutions(r, "insured", r.Get("inqNumber"), r.Get("inqOrgNm")).ToList();
                    if (insurers.Count == 0 && !string.IsNullOrEmpty(r["inqNumber"])) return Resp.RestError("Not_Found", "no insurer " + r["inqNumber"]);
                    return Resp.Rest(Store.Page(insurers, r));
                case "rv/searchSdbkYadmPaging":
                    return Resp.Rest(Store.Page(SdbkInstitutions(r), r));
                case "rv/verifyYadm":
                    if (!_s.Table("yadm").Any(y => (string)y["ykiho"] == r["ykiho"])) return Resp.RestError("Not_Found", "no institution " + r["ykiho"]);
                    return Resp.Rest(_s.Table("yadm").Where(y => (string)y["ykiho"] == r["ykiho"]).Select(Store.Public));
                case "rv/yadmInfo": // an institution with its departments (the dgsbjtCd list of its row)
                    return Resp.Rest(_s.Table("yadm").Where(y => (string)y["ykiho"] == r["ykiho"]).Select(y => new JObject
                    {
                        ["yadmInfm"] = Store.Public(y),
                        ["dignosisSubject"] = new JArray(((string)y["dgsbjtCd"]).Split(',').Join(_s.Table("department"), c => c, d => (string)d["commCd"],
                            (c, d) => new JObject { ["dgsbjtCd"] = c, ["dgsbjtNm"] = d["commCdNm"] }))
                    }));
                case "rv/searchParam":
                    return Resp.Rest(new[] { new JObject
                    {
                        ["sidoCd"] = new JArray(_s.Table("sido").Select(Store.Public)),
                        ["dgsbjtCd"] = new JArray(_s.Table("department").Select(d => new JObject { ["dgsbjtCd"] = d["commCd"], ["dgsbjtCdNm"] = d["commCdNm"] })),
                        ["oftDivCd"] = new JArray(_s.Table("oftdiv").Select(Store.Public))
                    } });
                case "rv/searchParamSgguCd":
                    return Resp.Rest(Store.Filter(_s.Table("sggu"), r).Select(Store.Public));
                case "rv/searchParamEmdongRo":
                    return Resp.Rest(Store.Filter(_s.Table("emdong"), r).Select(Store.Public));
                case "rv/department":
                    return Resp.Rest(_s.Table("department").Select(d => { JObject o = Store.Public(d); if (r["detailYn"] != "Y") o.Remove("fromDate"); return o; }));
                case "rv/sick":
                    return Resp.Rest(Sick(r));
                case "rv/qualification":
                    return Qualification(r.Text.Trim().Trim('"'));
                case "rv/hpin":
                    return Resp.Rest(new JToken[] { "H" + Hash(r.Text.Trim().Trim('"'), 11) });
                case "rv/patient/insured":
                    return Patient(r["ssn"] ?? "");
                case "rv/patientJno": // the patient's chart number, not the SSN
                    return Resp.Rest(new JToken[] { "J" + Hash(r.Text.Trim().Trim('"'), 12) });
                case "referral/search":
                    return Search(r);
                case "referral/search/unassign":
                    lock (_s.Lock) return Resp.Rest(Store.Page(_s.Referrals.Where(x => (string)x["_patRef"] == "Patient/" + Hash(r["jno"] ?? "", 16)
                        && Receives(x, r["ykiho"])), r));
                case "referral/search/count/patient":
                    lock (_s.Lock) return Resp.Rest(new JToken[] { _s.Referrals.Count(x => (string)x["_patRef"] == "Patient/" + Hash(r["jno"] ?? "", 16)
                        && ((string)x["_reg"]).StartsWith(r["wrtYms"] ?? "")).ToString() });
                case "referral/search/statistics":
                case "referral/search/statisticsByMonth":
                case "referral/search/statisticsByDay":
                    return Statistics(r, op);
                case "referral/search/rpy": // the reply stored by referral/update/rpy
                    lock (_s.Lock) return Resp.Rest(_s.Referrals.Where(x => (string)x["reqSdbkRlyNo"] == r["reqSdbkRlyNo"])
                        .Select(x => new JObject { ["reqSdbkRlyNo"] = x["reqSdbkRlyNo"], ["rsTxt"] = x["rpyTxt"] }));
                case "referral/update/state":
                case "referral/update/comment":
                case "referral/update/rpy":
                    return Update(r, op);
                case "referral/selectEFormListByInterface":
                    lock (_s.Lock) return Resp.Rest(_s.Docs.Where(d => (string)d["_reqDataNo"] == r["reqSdbkNo"] && !string.IsNullOrEmpty(r["reqSdbkNo"]))
                        .Select((d, i) => new JObject { ["rowNumber"] = i + 1, ["suplDataFomCd"] = d["_fomCd"], ["suplDataFomNm"] = d["_fomCd"], ["docNo"] = d["_docNo"], ["reqDataNo"] = d["_reqDataNo"], ["reqSdbkRlyNo"] = r["reqSdbkNo"] }));
            }
            return Resp.Text("no such path: " + op, 404, "text/plain");
        }

        private IEnumerable<JObject> Institutions(Req r, string table, string code, string name)
        {
            return _s.Table(table).Where(y => (string)y["ykiho"] != r["ykiho"]
                && (string.IsNullOrEmpty(code) || (string)y["ykiho"] == code)
                && (string.IsNullOrEmpty(name) || ((string)y["yadmNm"]).Contains(name))
                && (string.IsNullOrEmpty(r["smePlcYn"]) || (string)y["smePlcYn"] == r["smePlcYn"]));
        }

        /// <summary>Institutions to send back to: by name, region, department (any of the list), division.</summary>
        private IEnumerable<JObject> SdbkInstitutions(Req r)
        {
            JObject q = r.Json as JObject ?? new JObject();
            string[] depts = q["dgsbjtCd"] is JArray ? q["dgsbjtCd"].Select(x => (string)x).ToArray() : new string[0];
            string[] divs = q["oftDivCd"] is JArray ? q["oftDivCd"].Select(x => (string)x).ToArray() : new string[0];
            return Store.Filter(_s.Table("yadm"), r, "reqYkiho", "insuredTp", "clbtYn", "emdongTp").Where(y =>
                (string)y["ykiho"] != r["reqYkiho"]
                && (depts.Length == 0 || depts.Any(d => ((string)y["dgsbjtCd"]).Split(',').Contains(d)))
                && (divs.Length == 0 || divs.Contains((string)y["oftDivCd"])));
        }

        private IEnumerable<JObject> Sick(Req r)
        {
            string from = r["fromCode"], to = r["toCode"];
            return Store.Filter(_s.Table("sick"), r, "sickSym", "ykiho", "clbtDiagTpCd").Where(s =>
                (string.IsNullOrEmpty(r["sickSym"]) || ((string)s["sickSym"]).StartsWith(r["sickSym"], StringComparison.OrdinalIgnoreCase))
                && (string.IsNullOrEmpty(from) || string.CompareOrdinal((string)s["sickSym"], from) >= 0)
                && (string.IsNullOrEmpty(to) || string.CompareOrdinal((string)s["sickSym"], to) <= 0)).Select(Store.Public);
        }

        /// <summary>Insurance status of a patient (13-digit SSN): the type from the SSN's 7th digit.</summary>
        private static Resp Qualification(string ssn)
        {
            if (ssn.Length != 13 || !ssn.All(char.IsDigit)) return Resp.RestError("Validate_Error", "invalid ssn");
            return Resp.Rest(new[] { new JObject { ["jnoTranKey"] = Hash(ssn, 20), ["gaibjaTypeNm"] = "12".Contains(ssn[6]) || "34".Contains(ssn[6]) ? "건강보험" : "의료급여", ["errorCode"] = "" } });
        }

        /// <summary>rv/patient/insured: the reference of the Patient (kept by the server) of a 13-digit SSN.</summary>
        private Resp Patient(string ssn)
        {
            if (ssn.Length != 13 || !ssn.All(char.IsDigit)) return Resp.RestError("Validate_Error", "invalid ssn");
            string key = "Patient/" + Hash(ssn, 16);
            char sex = ssn[6];
            string century = "1256".IndexOf(sex) >= 0 ? "19" : "3478".IndexOf(sex) >= 0 ? "20" : "18";
            lock (_s.Lock)
            {
                if (!_s.Resources.ContainsKey(key))
                    _s.Resources[key] = new JObject
                    {
                        ["resourceType"] = "Patient",
                        ["id"] = key.Substring(8),
                        ["meta"] = new JObject { ["versionId"] = "1" },
                        ["identifier"] = new JArray(new JObject { ["use"] = "official", ["system"] = "urn:oid:1.2.410.100110.40.1.3.1.1", ["value"] = ssn }),
                        ["gender"] = "1357".IndexOf(sex) >= 0 ? "male" : "female",
                        ["birthDate"] = century + ssn.Substring(0, 2) + "-" + ssn.Substring(2, 2) + "-" + ssn.Substring(4, 2)
                    };
            }
            return Resp.Rest(new JToken[] { key });
        }

        public static string Hash(string text, int length)
        {
            using (SHA1 sha = SHA1.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => (b % 10).ToString())).Substring(0, length);
            }
        }

        // ---------------------------------------------------------------- FHIR

        /// <summary>POST [base]: a transaction Bundle; every entry stored under Type/id, references rewritten.</summary>
        private Resp Transaction(Req r)
        {
            JObject bundle = r.Json as JObject;
            if (bundle == null || (string)bundle["resourceType"] != "Bundle" || !(bundle["entry"] is JArray))
                return Outcome("invalid", "a transaction Bundle is expected");
            JArray entries = (JArray)bundle["entry"];
            JArray outEntries = new JArray();
            lock (_s.Lock)
            {
                Dictionary<string, string> ids = new Dictionary<string, string>();
                List<JObject> resources = new List<JObject>();
                foreach (JObject e in entries)
                {
                    JObject res = e["resource"] as JObject;
                    if (res == null || res["resourceType"] == null) return Outcome("invalid", "entry without resource");
                    string type = (string)res["resourceType"];
                    string method = (string)e["request"]?["method"] ?? "POST";
                    string url = (string)e["request"]?["url"] ?? "";
                    string id = method == "PUT" && url.Contains("/") ? url.Split('/', '?')[1] : null;
                    if (string.IsNullOrEmpty(id) || id.StartsWith("urn:")) id = (string)res["id"];
                    if (string.IsNullOrEmpty(id) || method == "POST" && _s.Resources.ContainsKey(type + "/" + id)) id = _s.Next().ToString();
                    res["id"] = id;
                    if (e["fullUrl"] != null) ids[(string)e["fullUrl"]] = type + "/" + id;
                    if (!string.IsNullOrEmpty((string)e["request"]?["url"])) ids[(string)e["request"]["url"]] = type + "/" + id;
                    resources.Add(res);
                }
                foreach (JObject res in resources)
                {
                    foreach (JValue refv in res.Descendants().OfType<JProperty>().Where(p => p.Name == "reference").Select(p => p.Value).OfType<JValue>())
                    {
                        string to;
                        if (ids.TryGetValue((string)refv.Value ?? "", out to)) refv.Value = to;
                    }
                    string key = res["resourceType"] + "/" + res["id"];
                    JObject old;
                    int version = _s.Resources.TryGetValue(key, out old) ? (int)(old["meta"]?["versionId"] ?? 1) + 1 : 1;
                    res["meta"] = new JObject { ["versionId"] = version.ToString(), ["lastUpdated"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") };
                    _s.Resources[key] = res;
                    outEntries.Add(new JObject
                    {
                        ["fullUrl"] = key,
                        ["resource"] = res.DeepClone(),
                        ["response"] = new JObject { ["status"] = version == 1 ? "201 Created" : "200 OK", ["location"] = key + "/_history/" + version }
                    });
                }
                foreach (JObject rr in resources.Where(x => (string)x["resourceType"] == "ReferralRequest")) Index(rr, resources);
            }
            return Resp.Json(new JObject { ["resourceType"] = "Bundle", ["id"] = _s.Next().ToString(), ["type"] = "transaction-response", ["entry"] = outEntries });
        }

        private static Resp Outcome(string code, string text)
        {
            return Resp.Json(new JObject
            {
                ["resourceType"] = "OperationOutcome",
                ["issue"] = new JArray(new JObject { ["severity"] = "error", ["code"] = code, ["diagnostics"] = text })
            }, 400);
        }

        private static string Ext(JObject res, string url)
        {
            return (string)(res["extension"] as JArray)?.FirstOrDefault(x => (string)x["url"] == url)?["valueString"];
        }

        /// <summary>The referral row (HReqSdbkSnd/Rcv items) of a stored ReferralRequest and its bundle.</summary>
        private void Index(JObject rr, List<JObject> bundle)
        {
            Func<string, JObject> find = reference => reference == null ? null : _s.Resources.TryGetValue(reference, out JObject o) ? o : null;
            JObject snd = find((string)rr["requester"]?["agent"]?["reference"]);
            JObject dr = bundle.FirstOrDefault(x => (string)x["resourceType"] == "Practitioner");
            JArray codings = rr["specialty"]?["coding"] as JArray ?? new JArray();
            Func<string, JToken> spec = sys => codings.FirstOrDefault(c => (string)c["system"] == sys);
            bool sendback = ((string)rr["identifier"]?[0]?["system"] ?? "").EndsWith("sendback");
            string status = (string)rr["status"];
            string now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");

            JObject row = _s.Referrals.FirstOrDefault(x => (string)x["resrId"] == (string)rr["id"]);
            if (row == null)
            {
                row = new JObject { ["reqSdbkRlyNo"] = DateTime.Now.ToString("yyyyMMdd") + _s.Next().ToString("D11"), ["regDt"] = now, ["_reg"] = DateTime.Now.ToString("yyyyMMddHHmmss"), ["rsTxt"] = "", ["rpyTxt"] = "" };
                _s.Referrals.Add(row);
            }
            row["reqSdbkNo"] = (string)rr["identifier"]?[0]?["value"];
            row["resrId"] = (string)rr["id"];
            row["resrVerNo"] = (string)rr["meta"]["versionId"];
            row["clbtDiagTpCd"] = sendback ? "02" : "01";
            row["reqSdbkStatCd"] = status == "draft" ? "9" : status == "completed" ? "2" : status == "suspended" ? "3" : status == "cancelled" ? "4" : "1";
            row["chgDt"] = now;
            row["smitTpCd"] = "";
            row["fomVer"] = Ext(rr, "http://www.elmetro.or.kr/referral/form/release");
            row["patNm"] = Ext(rr, "http://www.elmetro.or.kr/patient/name") ?? (string)rr["subject"]?["display"];
            row["patTelno"] = Ext(rr, "http://www.elmetro.or.kr/patient/contact");
            row["sndYkiho"] = (string)snd?["identifier"]?[0]?["value"];
            row["sndYadmNm"] = (string)snd?["name"] ?? (string)rr["requester"]?["agent"]?["display"];
            // every receiving institution (a send-back goes to up to three): recpYkiho1.., the first also as recpYkiho
            row["_recp"] = new JArray((rr["recipient"] as JArray ?? new JArray()).Select(x =>
            {
                JObject org = find((string)x["reference"]);
                return new JArray((string)org?["identifier"]?[0]?["value"], (string)org?["name"] ?? (string)x["display"]);
            }));
            for (int i = 0; i < row["_recp"].Count(); i++)
            {
                row["recpYkiho" + (i + 1)] = row["_recp"][i][0];
                row["recpYadmNm" + (i + 1)] = row["_recp"][i][1];
            }
            row["recpYkiho"] = row["recpYkiho1"];
            row["recpYadmNm"] = row["recpYadmNm1"];
            row["drLcsNo"] = (string)dr?["identifier"]?[0]?["value"];
            row["chrgDrNm"] = (string)dr?["name"]?[0]?["text"] ?? ((string)dr?["name"]?[0]?["family"] + (string)dr?["name"]?[0]?["given"]?[0]);
            row["recpDgsbjtCd"] = row["recpDgsbjtCd1"] = (string)spec("http://www.elmetro.or.kr/recipient/department")?["code"];
            row["recpDgsbjtNm"] = row["recpDgsbjtNm1"] = (string)spec("http://www.elmetro.or.kr/recipient/department")?["display"];
            row["sndDeptCd"] = (string)spec("http://www.elmetro.or.kr/department")?["code"];
            row["sndDeptNm"] = (string)spec("http://www.elmetro.or.kr/department")?["display"];
            row["apndFileYn"] = bundle.Any(x => (string)x["resourceType"] == "Basic" || (string)x["resourceType"] == "DocumentReference") ? "Y" : "N";
            row["apndEformYn"] = "N";
            row["_patRef"] = (string)rr["subject"]?["reference"];
            row["_doc"] = new JArray(bundle.Select(x => x["resourceType"] + "/" + x["id"]));
            JObject patient = find((string)row["_patRef"]);
            if (patient != null)
            {
                // the patient's name and contact, as the referral gives them
                string name = (string)row["patNm"] ?? "";
                if (name.Length > 0) patient["name"] = new JArray(new JObject { ["text"] = name, ["family"] = name.Substring(0, 1), ["given"] = new JArray(name.Substring(1)) });
                if (!string.IsNullOrEmpty((string)row["patTelno"])) patient["telecom"] = new JArray(new JObject { ["system"] = "phone", ["value"] = row["patTelno"] });
                row["patSex"] = (string)patient["gender"] == "male" ? "M" : "F";
                row["patBth"] = ((string)patient["birthDate"]).Replace("-", "");
                if (!bundle.Contains(patient)) ((JArray)row["_doc"]).Add(row["_patRef"]);
            }
        }

        /// <summary>Whether the institution is one of the row's receivers.</summary>
        private static bool Receives(JObject row, string ykiho)
        {
            return row["_recp"].Any(x => (string)x[0] == ykiho);
        }

        /// <summary>GET referral/search/document/{id}: the stored Bundle of a referral (by FHIR id or relay number).</summary>
        private Resp Document(string id)
        {
            lock (_s.Lock)
            {
                JObject row = _s.Referrals.FirstOrDefault(x => (string)x["resrId"] == id || (string)x["reqSdbkRlyNo"] == id || (string)x["reqSdbkNo"] == id);
                if (row == null) return Outcome("not-found", "no referral " + id);
                JArray entries = new JArray(row["_doc"].Select(k => (string)k).Where(_s.Resources.ContainsKey)
                    .Select(k => new JObject { ["fullUrl"] = k, ["resource"] = _s.Resources[k].DeepClone() }));
                return Resp.Json(new JObject { ["resourceType"] = "Bundle", ["id"] = row["reqSdbkRlyNo"], ["type"] = "searchset", ["total"] = entries.Count, ["entry"] = entries });
            }
        }

        // ---------------------------------------------------------------- referral rows

        /// <summary>referral/search: by id (GET reqSdbkRlyNo/resrId) or by the HParamReqSdbk filter (POST).</summary>
        private Resp Search(Req r)
        {
            lock (_s.Lock)
            {
                IEnumerable<JObject> rows = _s.Referrals;
                // resrId: the FHIR id of the ReferralRequest (callers also hand the relay number under this name)
                if (!string.IsNullOrEmpty(r["resrId"])) return Resp.Rest(rows.Where(x => (string)x["resrId"] == r["resrId"] || (string)x["reqSdbkRlyNo"] == r["resrId"]).Select(Store.Public));
                // GET by id: ykiho is the sender (sndRecpTpCd 1) or the recipient (2); POST: sndYkiho / recpYkiho
                string side = r["sndRecpTpCd"], ykiho = r["ykiho"];
                if (!string.IsNullOrEmpty(ykiho))
                    rows = rows.Where(x => side == "2" ? Receives(x, ykiho) : side == "1" ? (string)x["sndYkiho"] == ykiho : (string)x["sndYkiho"] == ykiho || Receives(x, ykiho));
                if (!string.IsNullOrEmpty(r["recpYkiho"])) rows = rows.Where(x => Receives(x, r["recpYkiho"]));
                string from = r["fromDate"], to = r["toDate"];
                rows = rows.Where(x => (string.IsNullOrEmpty(from) || string.CompareOrdinal(((string)x["_reg"]).Substring(0, 8), from) >= 0)
                    && (string.IsNullOrEmpty(to) || string.CompareOrdinal(((string)x["_reg"]).Substring(0, 8), to) <= 0));
                rows = Store.Filter(rows, r, "ykiho", "recpYkiho", "sndRecpTpCd", "fromDate", "toDate", "sortStdCd");
                return Resp.Rest(Store.Page(rows.OrderByDescending(x => (string)x["_reg"]).ThenByDescending(x => (string)x["reqSdbkRlyNo"]), r));
            }
        }

        /// <summary>Counts by state of an institution's referrals in a period (total, by month, or days of a month).</summary>
        private Resp Statistics(Req r, string op)
        {
            lock (_s.Lock)
            {
                string ykiho = r["ykiho"];
                string from = r["fromDate"] ?? r["srchDt"] ?? "", to = r["toDate"] ?? r["srchDt"] ?? "";
                string state = r["reqSdbkStat"];
                int len = op.EndsWith("ByDay") ? 8 : op.EndsWith("ByMonth") ? 6 : 0;
                var rows = _s.Referrals.Where(x => ((string)x["sndYkiho"] == ykiho || Receives(x, ykiho))
                    && (string.IsNullOrEmpty(state) || (string)x["reqSdbkStatCd"] == state)
                    && string.CompareOrdinal(((string)x["_reg"]).Substring(0, from.Length), from) >= 0
                    && string.CompareOrdinal(((string)x["_reg"]).Substring(0, to.Length), to) <= 0);
                var groups = rows.GroupBy(x => len == 0 ? "" : ((string)x["_reg"]).Substring(0, len)).OrderBy(g => g.Key);
                List<JObject> result = groups.Select(g => new JObject
                {
                    ["ykiho"] = ykiho,
                    ["stcDt"] = g.Key,
                    ["totCnt"] = g.Count(),
                    ["sndReqCnt"] = g.Count(x => (string)x["clbtDiagTpCd"] == "01" && (string)x["sndYkiho"] == ykiho),
                    ["recpReqCnt"] = g.Count(x => (string)x["clbtDiagTpCd"] == "01" && Receives(x, ykiho)),
                    ["sndSdbkCnt"] = g.Count(x => (string)x["clbtDiagTpCd"] == "02" && (string)x["sndYkiho"] == ykiho),
                    ["recpSdbkCnt"] = g.Count(x => (string)x["clbtDiagTpCd"] == "02" && Receives(x, ykiho))
                }).ToList();
                return Resp.Rest(op.EndsWith("ByMonth") ? Store.Page(result, r) : result);
            }
        }

        /// <summary>statistics/{reqSend}/{recpSnd}: institutions ranked by count of referrals (1) or send-backs (2),
        /// sent by (1) or received from (2) the asking institution.</summary>
        private Resp Ranking(Req r, string[] seg)
        {
            // statistics/{REQUEST|SENDBACK}/{SEND|RECEPTION}, as 001's HSrchRankYadm passes them on
            string kind = seg.Length > 3 && seg[3] == "SENDBACK" ? "2" : "1", dir = seg.Length > 4 && seg[4] == "RECEPTION" ? "2" : "1", ykiho = r["ykiho"];
            lock (_s.Lock)
            {
                var rows = _s.Referrals.Where(x => ((string)x["clbtDiagTpCd"]).TrimStart('0') == kind
                    && (dir == "1" ? (string)x["sndYkiho"] == ykiho : Receives(x, ykiho))
                    && string.CompareOrdinal(((string)x["_reg"]).Substring(0, 8), r["fromDate"] ?? "") >= 0
                    && string.CompareOrdinal(((string)x["_reg"]).Substring(0, 8), r["toDate"] ?? "99999999") <= 0);
                return Resp.Rest(rows.SelectMany(x => dir == "1" ? x["_recp"].Select(y => (string)y[0] + "\t" + (string)y[1]) : new[] { (string)x["sndYkiho"] + "\t" + (string)x["sndYadmNm"] }).GroupBy(k => k)
                    .OrderByDescending(g => g.Count()).Select((g, i) => new JObject { ["cnt"] = g.Count(), ["ykiho"] = g.Key.Split('\t')[0], ["yadmNm"] = g.Key.Split('\t')[1], ["rnum"] = i + 1 }));
            }
        }

        /// <summary>update/state (state, remark; answers the state before), update/comment and update/rpy (text).</summary>
        private Resp Update(Req r, string op)
        {
            lock (_s.Lock)
            {
                JObject row = _s.Referrals.FirstOrDefault(x => (string)x["reqSdbkRlyNo"] == r["reqSdbkRlyNo"]);
                if (row == null) return Resp.RestError("Not_Found", "no referral " + r["reqSdbkRlyNo"]);
                JObject echo = r.Json as JObject ?? new JObject();
                echo = (JObject)echo.DeepClone();
                if (op.EndsWith("state"))
                {
                    echo["bfReqSdbkStatCd"] = row["reqSdbkStatCd"];
                    if (!string.IsNullOrEmpty(r["reqSdbkStatCd"])) row["reqSdbkStatCd"] = r["reqSdbkStatCd"];
                    if (r["rmk"] != null) row["rsTxt"] = r["rmk"];
                    if (r["rcvName"] != null) row["rcvChrgpNm"] = r["rcvName"];
                }
                else if (op.EndsWith("comment")) row["rsTxt"] = r["rsTxt"];
                else row["rpyTxt"] = r["rsTxt"];
                row["chgDt"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                return Resp.Rest(new[] { echo });
            }
        }
    }
}
