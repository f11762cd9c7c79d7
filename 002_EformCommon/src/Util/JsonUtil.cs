/*
 * Converts between the form JSON shape in the class summary and the Table and Data models. Reading
 * goes through Parse, which turns malformed text into null, so GetKeyDatas, GetKeyData and
 * GetKeyTable return an empty Data, an empty string or an empty DataTable; JsonToTable calls
 * JArray.Parse itself, so bad text throws there. Each Set*ToJson method adds one top-level
 * property to the caller's JObject, so a second call on the same JObject throws on the duplicate
 * name. Writing goes through DataToJson and TableToJson, which turn null values into empty
 * strings.
 */
using System.Data;
using ELMETRO.EformEntry.Model;
using Newtonsoft.Json.Linq;

namespace ELMETRO.EformEntry.Util
{
    /// <summary>
    /// 서식 JSON {metadata:{}, elements:{..., APND_DATA_NO:[{}]}, tables:{name:[{}]}} 과 모델 사이 변환
    /// </summary>
    public static class JsonUtil
    {
        /// <summary>
        /// [{col:val}, ...] 을 Table 로
        /// </summary>
        public static Table JsonToTable(string json, string key)
        {
            Table table = new Table(key);
            foreach (JObject row in JArray.Parse(json).Children<JObject>())
            {
                // Column names are taken from every row, not only the first, so a name that first
                // appears in a later row still gets a column before its value is set.
                foreach (JProperty prop in row.Properties())
                    table.Columns.Add(prop.Name);
                table.AddRow();
                // Values go into the row just added (index Count - 1), matched by column name; a
                // nested object or array is stored as its JSON text.
                foreach (JProperty prop in row.Properties())
                    table.SetRowDataWithColName(table.Rows.Count - 1, prop.Name, prop.Value.ToString());
            }
            return table;
        }

        /// <summary>
        /// {key:val} 을 Data 로
        /// </summary>
        public static Data GetKeyDatas(string json)
        {
            Data data = new Data();
            JObject jObject = Parse(json);
            if (jObject != null)
                foreach (JProperty prop in jObject.Properties())
                    data.Add(prop.Name, prop.Value.ToString());
            return data;
        }

        public static string GetKeyData(string json, string key)
        {
            JObject jObject = Parse(json);
            // A missing key gives string.Empty, and so does unparsable text. A string value comes
            // back without quotes, while an object comes back as indented JSON text.
            return jObject != null && jObject[key] != null ? jObject[key].ToString() : string.Empty;
        }

        /// <summary>
        /// {key:[{col:val}]} 에서 key 의 배열(또는 객체 하나)을 DataTable 로
        /// </summary>
        public static DataTable GetKeyTable(string json, string key)
        {
            JObject jObject = Parse(json);
            JToken token = jObject?[key];
            if (token == null)
                return new DataTable();
            // A single object is wrapped in an array, so {"A":{"x":1}} gives a one-row table with
            // column x. An empty array also gives an empty table.
            JArray array = token as JArray ?? new JArray(token);
            return array.Count > 0 ? array.ToObject<DataTable>() : new DataTable();
        }

        public static void SetMetadataToJson(Request request, JObject jObject)
        {
            jObject.Add("metadata", DataToJson(request.Metadata));
        }

        public static void SetElementsToJson(Request request, JObject jObject)
        {
            JObject elements = DataToJson(request.Elements);
            // APND_DATA_NO is written only when there are attachment rows. If Elements already
            // holds that key, Add throws.
            if (request.ApndDatas.Rows.Count > 0)
                elements.Add("APND_DATA_NO", TableToJson(request.ApndDatas));
            jObject.Add("elements", elements);
        }

        public static void SetTablesToJson(Request request, JObject jObject)
        {
            JObject tables = new JObject();
            foreach (Table table in request.Tables)
                tables.Add(table.Key, TableToJson(table));
            jObject.Add("tables", tables);
        }

        private static JObject DataToJson(Data data)
        {
            JObject jObject = new JObject();
            // The indexer overwrites an existing property, so a repeated key keeps its last value.
            foreach (Data item in data)
                jObject[item.Key] = UtilMethods.IsNull(item.Value);
            return jObject;
        }

        private static JArray TableToJson(Table table)
        {
            JArray array = new JArray();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                JObject row = new JObject();
                // Cells are read by column position j and named by that column's Key, so each row
                // must have one value per column.
                for (int j = 0; j < table.Columns.Count; j++)
                    row[table.Columns[j].Key] = UtilMethods.IsNull(table.Rows[i][j].Value);
                array.Add(row);
            }
            return array;
        }

        private static JObject Parse(string json)
        {
            try
            {
                return JObject.Parse(json);
            }
            catch (Newtonsoft.Json.JsonException)
            {
                // Only JSON syntax errors become null. A null string is not a JsonException and
                // still throws.
                return null;
            }
        }
    }
}
