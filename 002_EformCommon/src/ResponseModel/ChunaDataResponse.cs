/*
 * Converts a service reply's JSON, held in the inherited jObject, into a ChunaRequest.
 * DataToChunaData reads four optional sections in a fixed order: metadata values, element values,
 * tables, and then attachment rows taken from the elements' APND_DATA_NO entry. A section whose
 * key is absent is skipped. ToJson goes the other way and serializes the response object itself to
 * indented JSON.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ELMETRO.EformEntry.Model;
using ELMETRO.EformEntry.Util;
using System.Text;
using System.Runtime.InteropServices;

namespace ELMETRO.EformEntry.ResponseModel
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("82905640-0EB8-49B6-9DAD-26F5855A096C")]
	public class ChunaDataResponse : DatasResponse
    {
        /// <summary>
        /// Each metadata and element property is copied as text onto the request entry with the
        /// same name, so property names in the reply have to match names the request knows.
        /// </summary>
        public ChunaRequest DataToChunaData()
        {
            var request = new ChunaRequest();

            #region Metadata
            if(jObject.ContainsKey("metadata"))
                foreach (var prop in (jObject["metadata"] as JObject).Properties())
                    request.Metadata[prop.Name].Value = prop.Value.ToString();
            #endregion

            #region Element
            JObject jElement = null;
            // jElement is declared outside this block because the attachment section below reads
            // it again; when there is no elements section, no attachment rows are built either.
            if (jObject.ContainsKey("elements"))
            {
                jElement = jObject["elements"] as JObject;
                // APND_DATA_NO is left out here because it holds attachment records, which are
                // turned into rows further down instead of being stored as a plain value.
                foreach (var prop in jElement.Properties())
                    if(!prop.Name.Equals("APND_DATA_NO"))
                        request.Elements[prop.Name].Value = prop.Value.ToString();
            }
            #endregion

            #region Table
            if (jObject.ContainsKey("tables"))
                foreach (var prop in (jObject["tables"] as JObject).Properties())
                {
                    string tbStr = prop.Value.ToString();
                    // A table given as a single object is wrapped into a one-element array, e.g.
                    // {"A":"1"} becomes [{"A":"1"}], so JsonToTable gets text that starts with a
                    // bracket whether the reply held one row or many.
                    if (!tbStr.StartsWith("[", StringComparison.Ordinal))
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("[");
                        sb.Append(tbStr);
                        sb.Append("]");
                        tbStr = sb.ToString();
                    }

                    Table table = JsonUtil.JsonToTable(tbStr, prop.Name);
                    request.Tables.AddTable(prop.Name, table);
                }
            #endregion

            #region 첨부파일
            if (jElement != null && jElement.ContainsKey("APND_DATA_NO"))
            {
                string tbStr = jElement["APND_DATA_NO"].ToString();
                // Same wrapping as for tables, so a single attachment object and a list of them
                // are parsed the same way.
                if (!tbStr.StartsWith("[", StringComparison.Ordinal))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("[");
                    sb.Append(tbStr);
                    sb.Append("]");
                    tbStr = sb.ToString();
                }

                JArray jArray = JArray.Parse(tbStr);
                foreach (JToken jToken in jArray.Children())
                {
                    // Each array item must be an object. INSUP_TP_CD and FOM_REF_BIZ_TP_CD fall
                    // back to an empty string when absent, but the other nine keys must be
                    // present, since a missing key yields null and ToString then throws.
                    var tbObj = jToken as JObject;
                    // Values are added by position, twelve per row; the last one is always the
                    // constant "N".
                    request.ApndDatas.Rows.Add(new string[] {	        tbObj["TYPE"].ToString(),
                                                                        tbObj["FORM_TYPE"].ToString(),
                                                                        tbObj["APND_DATA_NO"].ToString(),
                                                                        tbObj["FILE_NO"].ToString(),
                                                                        tbObj["APND_FILE_NM"].ToString(),
                                                                        tbObj["APND_FILE_SZ"].ToString(),
                                                                        tbObj["LOCAL_FILE_PTH"].ToString(),
                                                                        tbObj.ContainsKey("INSUP_TP_CD") ? tbObj["INSUP_TP_CD"].ToString() : "",
                                                                        tbObj.ContainsKey("FOM_REF_BIZ_TP_CD") ? tbObj["FOM_REF_BIZ_TP_CD"].ToString() : "",
                                                                        tbObj["APND_FILE_TBL_CZITM_CD"].ToString(),
                                                                        tbObj["APND_FILE_FOM_CZITM_CD"].ToString(),
                                                                        "N"
                                                                    });
                }
            }
            #endregion
            return request;
        }
		/// <summary>
		/// Serializes this response, not the converted request, so the output has the reply's own
		/// public members.
		/// </summary>
		public string ToJson()
		{
			return JsonConvert.SerializeObject(this, Formatting.Indented);
		}
	}
}
