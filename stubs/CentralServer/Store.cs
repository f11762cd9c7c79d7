// STAND-IN for the central server's database: reference tables read from the data folder (tab-separated files,
// first non-comment line = column names) and the in-memory store of what clients post (FHIR resources, referral
// rows, uploaded files, e-form documents, Chuna data); list filtering and paging by the request's parameters.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace CentralServer
{
    public class StoredFile
    {
        public string FileNo, Name, Path, ApndDataNo;
        public byte[] Data;
    }

    public class Store
    {
        public readonly string DataDir;
        private readonly Dictionary<string, List<JObject>> _tables = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        private long _seq;

        public readonly object Lock = new object();
        /// <summary>FHIR resources by "Type/id".</summary>
        public readonly Dictionary<string, JObject> Resources = new Dictionary<string, JObject>();
        /// <summary>Referral rows (HReqSdbkSnd/Rcv items), with "_doc" = keys of the resources of their bundle.</summary>
        public readonly List<JObject> Referrals = new List<JObject>();
        public readonly List<StoredFile> Files = new List<StoredFile>();
        public readonly List<JObject> Docs = new List<JObject>();
        public readonly List<JObject> Chuna = new List<JObject>();

        public Store(string dataDir)
        {
            DataDir = dataDir;
            foreach (string file in Directory.GetFiles(dataDir, "*.tsv"))
            {
                _tables[Path.GetFileNameWithoutExtension(file)] = ReadTable(file);
            }
            string sql = Path.Combine(dataDir, "std_vld_elmetro.sql"), db = Path.Combine(dataDir, "files", "std_vld_elmetro.db");
            if (File.Exists(sql) && (!File.Exists(db) || File.GetLastWriteTimeUtc(db) < File.GetLastWriteTimeUtc(sql)))
            {
                BuildDb(sql, db);
            }
        }

        /// <summary>The SQLite file the updater downloads, made from its SQL script (written aside, then moved).</summary>
        private static void BuildDb(string sql, string db)
        {
            string tmp = db + "." + Guid.NewGuid().ToString("N");
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + tmp + "; Version = 3;"))
            {
                con.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(sql, Encoding.UTF8), con)) cmd.ExecuteNonQuery();
            }
            SQLiteConnection.ClearAllPools();
            if (File.Exists(db)) File.Delete(db);
            File.Move(tmp, db);
        }

        public List<JObject> Table(string name)
        {
            List<JObject> rows;
            return _tables.TryGetValue(name, out rows) ? rows : new List<JObject>();
        }

        /// <summary>Next number of the store: unique, increasing.</summary>
        public long Next()
        {
            return Interlocked.Increment(ref _seq);
        }

        private static List<JObject> ReadTable(string file)
        {
            List<JObject> rows = new List<JObject>();
            string[] cols = null;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] cells = line.Split('\t');
                if (cols == null) { cols = cells; continue; }
                JObject row = new JObject();
                for (int i = 0; i < cols.Length; i++) row[cols[i]] = i < cells.Length ? cells[i] : "";
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>Column/parameter name without case and underscores: patNm = PAT_NM.</summary>
        public static string Norm(string name)
        {
            return name.Replace("_", "").ToLowerInvariant();
        }

        public static readonly string[] PagingKeys = { "currentPage", "curPageNo", "curPage", "recordCountPerPage", "pageIndex" };

        /// <summary>
        /// Rows whose columns match every non-empty request parameter of the same (normalised) name, except the
        /// names given: codes and numbers equal, names (…Nm) contained. Parameters no column has are ignored.
        /// </summary>
        public static IEnumerable<JObject> Filter(IEnumerable<JObject> rows, Req r, params string[] ignore)
        {
            HashSet<string> skip = new HashSet<string>(ignore.Concat(PagingKeys).Select(Norm));
            List<KeyValuePair<string, string>> conds = r.P.Where(p => !string.IsNullOrEmpty(p.Value) && !skip.Contains(Norm(p.Key)))
                .Select(p => new KeyValuePair<string, string>(Norm(p.Key), p.Value)).ToList();
            return rows.Where(row => conds.All(c => Matches(row, c.Key, c.Value)));
        }

        public static bool Matches(JObject row, string normName, string value)
        {
            JProperty col = row.Properties().FirstOrDefault(p => Norm(p.Name) == normName);
            if (col == null)
            {
                // xxxFrom / xxxTo: a range on column xxx (compared on the value's length: dates, months)
                bool from = normName.EndsWith("from");
                string bas = from ? normName.Substring(0, normName.Length - 4) : normName.EndsWith("to") ? normName.Substring(0, normName.Length - 2) : null;
                col = bas == null ? null : row.Properties().FirstOrDefault(p => Norm(p.Name) == bas);
                if (col == null) return true;
                string c = col.Value.ToString();
                c = c.Length > value.Length ? c.Substring(0, value.Length) : c;
                return from ? string.CompareOrdinal(c, value) >= 0 : string.CompareOrdinal(c, value) <= 0;
            }
            string cell = col.Value.Type == JTokenType.Null ? "" : col.Value.ToString();
            if (normName.EndsWith("nm") || normName.EndsWith("txt") || normName == "subject")
                return cell.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
            return string.Equals(cell, value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>One page (currentPage/curPageNo, recordCountPerPage; default 1 and 10) with rnum and totCnt.</summary>
        public static List<JObject> Page(IEnumerable<JObject> rows, Req r)
        {
            List<JObject> all = rows.ToList();
            int page, size;
            if (!int.TryParse(r.Get("currentPage", "curPageNo", "curPage", "pageIndex"), out page) || page < 1) page = 1;
            if (!int.TryParse(r.Get("recordCountPerPage"), out size) || size < 1) size = 10;
            return all.Skip((page - 1) * size).Take(size).Select((row, i) =>
            {
                JObject copy = Public(row);
                copy["rnum"] = (page - 1) * size + i + 1;
                copy["totCnt"] = all.Count;
                copy["currentPage"] = page;
                copy["recordCountPerPage"] = size;
                return copy;
            }).ToList();
        }

        /// <summary>A copy without the store's own fields (names starting with "_").</summary>
        public static JObject Public(JObject row)
        {
            JObject copy = (JObject)row.DeepClone();
            foreach (JProperty p in copy.Properties().Where(p => p.Name.StartsWith("_")).ToList()) p.Remove();
            return copy;
        }
    }
}
