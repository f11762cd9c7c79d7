// STAND-IN for the central server's e-form part ({DocServer.Rest}/..., {DocServer.File}/...), the Chuna REST
// ({ChunaServer.Rest}/...), the DynamicServer REST and the file service ({Server.File}/upload, download):
// e-form documents posted are stored, numbered and listed/filtered/paged; uploaded files download again; the
// updater's software list and component files, notices, menu links and form lists come from the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace CentralServer
{
    public class EForm
    {
        private readonly Store _s;

        public EForm(Store store)
        {
            _s = store;
        }

        /// <summary>Reply of the e-form and Chuna REST: result, errorCode ("" when done), errorMessage, data.</summary>
        private static Resp Ok(JToken data)
        {
            return Resp.Json(new JObject { ["result"] = true, ["errorCode"] = "", ["errorMessage"] = "", ["data"] = data });
        }

        private static Resp Fail(string code, string message)
        {
            return Resp.Json(new JObject { ["result"] = false, ["errorCode"] = code, ["errorMessage"] = message, ["data"] = null });
        }

        private static JArray List(IEnumerable<JObject> rows)
        {
            return new JArray(rows);
        }

        /// <summary>The agent sends its configured Ykiho as it is kept, encrypted (001's EncryptionUtil: AES, Base64).</summary>
        private static string PlainYkiho(string ykiho)
        {
            if (string.IsNullOrEmpty(ykiho) || ykiho.All(char.IsDigit)) return ykiho;
            try
            {
                using (Aes aes = Aes.Create())
                using (ICryptoTransform decryptor = aes.CreateDecryptor(Encoding.UTF8.GetBytes("ElmetroDiAgentK1"), Encoding.UTF8.GetBytes("ElmetroDiAgentV1")))
                {
                    byte[] data = Convert.FromBase64String(ykiho.Replace(' ', '+'));
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception)
            {
                return ykiho;
            }
        }

        public Resp Handle(Req r)
        {
            if (r["ykiho"] != null) r.P["ykiho"] = PlainYkiho(r["ykiho"]);
            switch (r.Op)
            {
                case "selectLinkUrl": return Ok(List(_s.Table("links").Select(Store.Public)));
                case "selectStdFomList": // service addresses on this server, as the caller reached it
                    return Ok(List(_s.Table("stdfom").Select(x => { JObject o = Store.Public(x); o["urlAddr"] = "http://" + r.Headers["Host"] + "/" + x["urlAddr"]; return o; })));
                case "selectStdFomVldList": return Ok(List(_s.Table("stdfomvld").Select(Store.Public)));
                case "selectSwVersion": return Ok(List(Software()));
                case "efomNtfcList":
                case "efomNtfcReqList":
                    return Ok(List(Store.Filter(_s.Table("notices"), r, "reqDataNo")
                        .Where(n => string.IsNullOrEmpty(r["reqDataNo"]) || string.CompareOrdinal((string)n["req_data_no"], r["reqDataNo"]) > 0)
                        .Select(Store.Public)));
                case "selectConnNtfc":
                    return Ok(new JObject { ["count"] = Store.Filter(_s.Table("notices"), r).Count() });
                case "getServerType":
                    return Ok(new JObject { ["SERVER_TYPE"] = r.Get("serverType") ?? "Tst", ["YKIHO"] = r["ykiho"] });
                case "createDoc": return Save(r, true, false);
                case "createTmpDoc": return Save(r, false, false);
                case "updateTmpDoc": return Save(r, false, true);
                case "selectDoc":
                    lock (_s.Lock)
                    {
                        JObject doc = FindDoc(r);
                        return doc == null ? Fail("error.doc.notFound", "no document " + r["docNo"]) : Ok(doc["_json"].DeepClone());
                    }
                case "selectDocList":
                    lock (_s.Lock) return Ok(List(Store.Page(Store.Filter(_s.Docs, r), r)));
                case "updateTmpDocStat": return SetDoc(r, "N", d => d["SMIT_YN"] = "Y");
                case "updateSmitDocCncl": return SetDoc(r, "Y", d => { d["SMIT_YN"] = "N"; d["CNCL_YN"] = "Y"; });
                case "deleteTmpDoc": return SetDoc(r, "N", d => d["DEL_YN"] = "Y");
                case "updateTmpDocReqSdbkNo": return SetDoc(r, null, d => d["REQ_DATA_NO"] = d["_reqDataNo"] = r["reqDataNo"]);
                case "updateReqDocStat":
                    lock (_s.Lock)
                    {
                        List<JObject> hits = _s.Table("requests").Where(x => (string)x["REQ_DATA_NO"] == r["reqDataNo"]).ToList();
                        hits.ForEach(x => x["PRS_STAT"] = "Y");
                        return hits.Count == 0 ? Fail("error.doc.notFound", "no request " + r["reqDataNo"]) : Ok(new JObject { ["REQ_DATA_NO"] = r["reqDataNo"], ["PRS_STAT"] = "Y" });
                    }
                case "selectRevReqDocList":
                case "selectAsmReqDocList":
                case "selectDmtReqDocList":
                case "selectDrgReqDocList":
                case "selectNdrgAsmReqList":
                case "selectNdrgMntrReqList":
                case "selectRSDocList":
                    lock (_s.Lock) return Ok(List(Store.Page(Store.Filter(_s.Table("requests").Where(x => (string)x["LIST"] == r.Op), r, "reqGb"), r)));
                case "selectRvStdInqList":
                    return Ok(List(Store.Page(Store.Filter(_s.Table("guidelines"), r, "openStDt", "openEdDt")
                        .Where(x => string.CompareOrdinal((string)x["OPEN_DT"], r["openStDt"] ?? "") >= 0
                            && (string.IsNullOrEmpty(r["openEdDt"]) || string.CompareOrdinal((string)x["OPEN_DT"], r["openEdDt"]) <= 0)), r)));
                case "selectRvStdInqDetail":
                    return Ok(List(Store.Filter(_s.Table("guidelines"), r).Select(Store.Public)));
                case "selectRvStdInqFileList":
                    return Ok(List(Store.Filter(_s.Table("guidelinefiles"), r).Select(x =>
                    {
                        JObject o = Store.Public(x);
                        o["APND_FILE_SZ"] = new FileInfo(Path.Combine(_s.DataDir, "files", (string)x["APND_FILE_NM"])).Length;
                        return o;
                    })));
            }
            return Resp.Text("no such path: " + r.Op, 404, "text/plain");
        }

        /// <summary>The software components with the size of their files.</summary>
        private IEnumerable<JObject> Software()
        {
            return _s.Table("software").Select(x =>
            {
                JObject o = Store.Public(x);
                FileInfo f = new FileInfo(Path.Combine(_s.DataDir, "files", (string)x["APND_FILE_NM"]));
                o["APND_FILE_SZ"] = f.Exists ? f.Length.ToString() : "0";
                return o;
            });
        }

        // ---------------------------------------------------------------- e-form documents

        /// <summary>A document row: metadata and elements (not lists) flattened, the JSON under "_json".</summary>
        private static JObject Row(JObject json)
        {
            JObject row = new JObject();
            foreach (string part in new[] { "metadata", "elements" })
                if (json[part] is JObject)
                    foreach (JProperty p in ((JObject)json[part]).Properties().Where(p => p.Value is JValue))
                        row[p.Name] = p.Value.ToString();
            return row;
        }

        private JObject FindDoc(Req r)
        {
            return _s.Docs.FirstOrDefault(d => (string)d["DOC_NO"] == r["docNo"] && (string.IsNullOrEmpty(r["ykiho"]) || (string)d["YKIHO"] == r["ykiho"]));
        }

        /// <summary>createDoc / createTmpDoc: a new numbered document (submitted or temporary); updateTmpDoc: replaces
        /// the temporary document its metadata DOC_NO names.</summary>
        private Resp Save(Req r, bool submit, bool update)
        {
            JObject json = r.Json as JObject;
            if (json == null || !(json["metadata"] is JObject)) return Fail("error.doc.invalid", "document JSON with metadata expected");
            JObject meta = (JObject)json["metadata"];
            if (string.IsNullOrEmpty((string)meta["SUPL_DATA_FOM_CD"])) return Fail("error.doc.invalid", "SUPL_DATA_FOM_CD missing");
            lock (_s.Lock)
            {
                string docNo = (string)meta["DOC_NO"];
                JObject old = _s.Docs.FirstOrDefault(d => (string)d["DOC_NO"] == docNo);
                if (update && (old == null || (string)old["SMIT_YN"] == "Y" || (string)old["DEL_YN"] == "Y"))
                    return Fail("error.doc.notFound", "no temporary document " + docNo);
                if (!update) docNo = DateTime.Now.ToString("yyyyMMdd") + _s.Next().ToString("D10");
                meta["DOC_NO"] = docNo;
                JObject row = Row(json);
                row["DOC_NO"] = docNo;
                row["YKIHO"] = (string)row["YKIHO"] ?? r["ykiho"] ?? "";
                row["SMIT_YN"] = submit ? "Y" : "N";
                row["DEL_YN"] = "N";
                row["CRE_DT"] = old != null ? old["CRE_DT"] : DateTime.Now.ToString("yyyyMMddHHmmss");
                row["SMIT_DT"] = submit ? DateTime.Now.ToString("yyyyMMddHHmmss") : "";
                row["_docNo"] = docNo;
                row["_fomCd"] = (string)meta["SUPL_DATA_FOM_CD"];
                row["_reqDataNo"] = (string)row["REQ_DATA_NO"] ?? (string)old?["_reqDataNo"];
                row["_json"] = json;
                if (old != null) _s.Docs.Remove(old);
                _s.Docs.Add(row);
                return Ok(new JObject { ["DOC_NO"] = docNo, ["SUPL_DATA_FOM_CD"] = meta["SUPL_DATA_FOM_CD"], ["FOM_VER"] = meta["FOM_VER"], ["SMIT_YN"] = row["SMIT_YN"] });
            }
        }

        /// <summary>A state change of one document whose SMIT_YN must be the one given (null: any).</summary>
        private Resp SetDoc(Req r, string smitYn, Action<JObject> change)
        {
            lock (_s.Lock)
            {
                JObject doc = FindDoc(r);
                if (doc == null || (string)doc["DEL_YN"] == "Y" || smitYn != null && (string)doc["SMIT_YN"] != smitYn)
                    return Fail("error.doc.notFound", "no such document " + r["docNo"]);
                change(doc);
                return Ok(new JObject { ["DOC_NO"] = doc["DOC_NO"], ["SMIT_YN"] = doc["SMIT_YN"], ["DEL_YN"] = doc["DEL_YN"] });
            }
        }

        // ---------------------------------------------------------------- Chuna

        public Resp Chuna(Req r)
        {
            lock (_s.Lock)
            {
                Func<JObject, bool> key = c => (string)c["YKIHO"] == r["ykiho"] && (string)c["PAT_JNO"] == r["patJno"] && (string)c["DIAG_DD"] == r["diagDd"]
                    && (string.IsNullOrEmpty(r["insupTpCd"]) || (string)c["INSUP_TP_CD"] == r["insupTpCd"]);
                switch (r.Op)
                {
                    case "createChunaData":
                    case "updateChunaData":
                        JObject json = r.Json as JObject;
                        if (json == null || !(json["metadata"] is JObject || json["elements"] is JObject)) return Fail("error.chuna.invalid", "Chuna JSON expected");
                        JObject row = Row(json);
                        row["YKIHO"] = (string)row["YKIHO"] ?? r["ykiho"] ?? "";
                        row["_json"] = json;
                        JObject old = _s.Chuna.FirstOrDefault(c => (string)c["YKIHO"] == (string)row["YKIHO"] && (string)c["PAT_JNO"] == (string)row["PAT_JNO"]
                            && (string)c["DIAG_DD"] == (string)row["DIAG_DD"] && (string)c["INSUP_TP_CD"] == (string)row["INSUP_TP_CD"]);
                        if (r.Op == "createChunaData" && old != null) return Fail("error.chuna.duplicate", "already registered");
                        if (r.Op == "updateChunaData" && old == null) return Fail("error.chuna.notFound", "not registered");
                        if (old != null) _s.Chuna.Remove(old);
                        _s.Chuna.Add(row);
                        return Ok(Store.Public(row));
                    case "deleteChunaData":
                        int n = _s.Chuna.RemoveAll(c => key(c));
                        return n == 0 ? Fail("error.chuna.notFound", "not registered") : Ok(new JObject { ["count"] = n });
                    case "selectChunaData":
                        JObject hit = _s.Chuna.FirstOrDefault(c => (string)c["YKIHO"] == r["ykiho"] && (string)c["DIAG_DD"] == r["diagDd"] && (string)c["PAT_HPIN"] == r["patHpin"]);
                        return hit == null ? Fail("error.chuna.notFound", "not registered") : Ok(hit["_json"].DeepClone());
                    case "selectPatChunaCnt":
                        return Ok(new JObject { ["CNT"] = Chunas(r).Count() });
                    case "selectYadmChunaList":
                        return Ok(List(Store.Page(Chunas(r), r)));
                }
            }
            return Resp.Text("no such path: " + r.Op, 404, "text/plain");
        }

        private IEnumerable<JObject> Chunas(Req r)
        {
            return Store.Filter(_s.Chuna, r, "diagYr", "searchGubun")
                .Where(c => string.IsNullOrEmpty(r["diagYr"]) || ((string)c["DIAG_DD"] ?? "").StartsWith(r["diagYr"]));
        }

        // ---------------------------------------------------------------- DynamicServer

        /// <summary>requestData / requestSimpleData: the request's data rows back, each numbered.</summary>
        public Resp Dynamic(Req r)
        {
            if (r.Op != "requestData" && r.Op != "requestSimpleData") return Resp.Text("no such path: " + r.Op, 404, "text/plain");
            JObject json = r.Json as JObject;
            if (json == null) return Fail("error.dynamic.invalid", "JSON expected");
            return Ok(new JObject { ["RCV_NO"] = DateTime.Now.ToString("yyyyMMdd") + _s.Next().ToString("D10"), ["request"] = json });
        }

        // ---------------------------------------------------------------- files

        /// <summary>{File}/upload, download (by file number or a Basic resource's id, attachment number or server path), agentDownload,
        /// downRvStdInqFile; e-form replies (doc = true) carry one object, referral replies a list.</summary>
        public Resp File(Req r, bool doc)
        {
            switch (r.Op)
            {
                case "upload":
                    byte[] data = r.File;   // the multipart's file part
                    if (data == null) return doc ? Fail("error.file.empty", "no file") : Resp.RestError("File_Error", "no file");
                    StoredFile f;
                    lock (_s.Lock)
                    {
                        string name = r.FileName;
                        string apnd = r.Get("ApndDataNo", "apndDataNo");
                        f = new StoredFile
                        {
                            FileNo = _s.Next().ToString("D12"),
                            ApndDataNo = string.IsNullOrEmpty(apnd) || apnd == "0" ? DateTime.Now.ToString("yyyyMMdd") + _s.Next().ToString("D10") : apnd,
                            Name = name,
                            Data = data
                        };
                        f.Path = "/upload/" + DateTime.Now.ToString("yyyyMMdd") + "/" + f.FileNo + "/" + name;
                        _s.Files.Add(f);
                    }
                    JObject info = new JObject();
                    foreach (var p in r.P.Where(p => p.Key != "referralType" && p.Key != "fileType")) info[p.Key] = p.Value; // enums stay the client's
                    info["fileNo"] = f.FileNo;
                    info["apndDataNo"] = f.ApndDataNo;
                    info["apndFileNm"] = info["fileName"] = f.Name;
                    info["filePath"] = f.Path;
                    info["size"] = info["apndFileSz"] = f.Data.Length.ToString();
                    return doc ? Ok(info) : Resp.Rest(new[] { info });
                case "download":
                    StoredFile hit;
                    lock (_s.Lock)
                    {
                        string no = r.Get("fileNo", "FileNo", "id"), apnd = r.Get("apndDataNo", "ApndDataNo"), path = r.Get("filePath", "serverFilePath", "FilePath", "path");
                        JObject basic;   // a referral's file number (ApndFile.FileNo) is its Basic resource's id: the file is the attachment's url
                        if (no != null && _s.Resources.TryGetValue("Basic/" + no, out basic)) { path = (string)basic.SelectToken("extension[0].valueAttachment.url"); no = null; }
                        hit = _s.Files.LastOrDefault(x => (no == null || x.FileNo == no) && (apnd == null || x.ApndDataNo == apnd) && (path == null || x.Path == path)
                            && (no ?? apnd ?? path) != null);
                    }
                    return hit == null ? Resp.Text("no such file", 404, "text/plain") : Resp.Bytes(hit.Data, hit.Name);
                case "agentDownload":
                    JObject sw = _s.Table("software").FirstOrDefault(x => (string)x["SW_BIZ_TP_CD"] == r["sw_biz_tp_cd"] && (string.IsNullOrEmpty(r["compo_ver"]) || (string)x["COMPO_VER"] == r["compo_ver"]));
                    return sw == null ? Resp.Text("no such component", 404, "text/plain") : DataFile((string)sw["APND_FILE_NM"]);
                case "downRvStdInqFile":
                    JObject g = _s.Table("guidelinefiles").FirstOrDefault(x => (string)x["APND_GRP_DOC_NO"] == r["apndGrpDocNo"] && (string)x["APND_FILE_ID"] == r["apndFileId"]);
                    return g == null ? Resp.Text("no such file", 404, "text/plain") : DataFile((string)g["APND_FILE_NM"]);
            }
            return Resp.Text("no such path: " + r.Op, 404, "text/plain");
        }

        private Resp DataFile(string name)
        {
            string path = Path.Combine(_s.DataDir, "files", name);
            return System.IO.File.Exists(path) ? Resp.Bytes(System.IO.File.ReadAllBytes(path), name) : Resp.Text("no such file", 404, "text/plain");
        }
    }
}
