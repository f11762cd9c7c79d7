/*
 * Turns the JSON held by DatasResponse into a Document and reads the attachment list stored under
 * elements.APND_DATA_NO. DataToDocument fills the document in four passes: metadata (optionally
 * filtered and ordered by StdVldData.TblKeyData), plain elements, named tables, and attachment
 * rows laid out in ApndDatas column order. The GetApndFile accessors rebuild the attachment table
 * from JSON on every call and present ROW_STAT as an extra column whose value is "N".
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using ELMETRO.EformEntry.DataClass;
using ELMETRO.EformEntry.Model;
using ELMETRO.EformEntry.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ELMETRO.EformEntry.ResponseModel {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("ED6BDBB9-FA7E-4B7E-8A83-F25AE5DBCE9E")]
    public class DocumentResponse : DatasResponse {
        public string GetApndFileByColIndex( int rowIndex, int colIndex ) {
            string value = string.Empty;
            if ( jObject.ContainsKey( "elements" ) ) {
                DataTable tbl = JsonUtil.GetKeyTable( jObject["elements"].ToString(), "APND_DATA_NO" );
                try {
                    // A column index equal to the column count is the extra ROW_STAT slot and
                    // returns "N". For example, with 11 real columns index 11 gives "N" and index
                    // 12 gives "" through the catch.
                    if ( colIndex.Equals( tbl.Columns.Count ) ) {
                        value = "N";
                    } else {
                        value = tbl.Rows[ rowIndex ][ colIndex ].ToString();
                    }
                } catch ( Exception ) {
                    // Out-of-range row or column indexes end up here and yield an empty string.
                    value = string.Empty;
                }

            }
            return value;
        }

        public string GetApndFileByColName( int rowIndex, string colName ) {
            string value = string.Empty;
            // ROW_STAT is answered with "N" before any lookup, matching the extra column of
            // GetApndFileByColIndex.
            if ( colName.Equals( "ROW_STAT" ) ) {
                return "N";
            }
            if ( jObject.ContainsKey( "elements" ) ) {
                DataTable tbl = JsonUtil.GetKeyTable( jObject["elements"].ToString(), "APND_DATA_NO" );
                try {
                    value = tbl.Rows[ rowIndex ][ colName ].ToString();
                } catch ( Exception ) {
                    value = string.Empty;
                }
            }
            return value;
        }

        public int GetApndFileRowCnt() {
            int rowCnt = 0;
            if ( jObject.ContainsKey( "elements" ) ) {
                DataTable tbl = JsonUtil.GetKeyTable( jObject["elements"].ToString(), "APND_DATA_NO" );
                rowCnt = tbl.Rows.Count;
            }
            return rowCnt;
        }
        /// <summary>
        /// Counts only the columns that come from the JSON; the extra ROW_STAT slot is not
        /// included.
        /// </summary>
        public int GetApndFileColCnt() {
            int colCnt = 0;
            if ( jObject.ContainsKey( "elements" ) ) {
                DataTable tbl = JsonUtil.GetKeyTable( jObject["elements"].ToString(), "APND_DATA_NO" );
                colCnt = tbl.Columns.Count;
            }
            return colCnt;
        }

        public Document DataToDocument() {
            var doc = new Document();
            JObject metaObj = null;
            JObject elemObj = null;
            // If DATA was never assigned there is no parsed object, and the caller gets an empty
            // Document.
            if ( jObject == null ) {
                return doc;
            }
            if ( jObject.ContainsKey( "metadata" ) ) {
                metaObj = jObject[ "metadata" ] as JObject;

                string supl_data_fom_cd = string.Empty;
                string fom_ver = string.Empty;
                DataTable metaDt = new DataTable();
                if ( metaObj.ContainsKey( "SUPL_DATA_FOM_CD" ) ) {
                    supl_data_fom_cd = metaObj[ "SUPL_DATA_FOM_CD" ].ToString();
                }
                if ( metaObj.ContainsKey( "FOM_VER" ) ) {
                    fom_ver = metaObj[ "FOM_VER" ].ToString();
                }
                // Only when StdVldData is connected are definition rows selected, sorted by
                // SORT_ORD. Single quotes are doubled because the values go into a
                // DataTable.Select filter string.
                if ( StdVldData.IsConnected ) {
                    metaDt =
                    UtilMethods.CopyToDataTable( StdVldData.TblKeyData.Select(
                        string.Format( "SUPL_DATA_FOM_CD = '{0}' and FOM_VER = '{1}' and TBL_FOM_CZITM_CD = '{2}'", supl_data_fom_cd.Replace( "'", "''" ), fom_ver.Replace( "'", "''" ), "METADATA" ), "SORT_ORD" ) );
                }
                // With no definition rows, including when StdVldData is not connected, every
                // metadata property is copied in JSON order. Otherwise only the defined items
                // present in the JSON are copied, in SORT_ORD order.
                if ( metaDt.Rows.Count < 1 ) {
                    foreach ( JProperty item in metaObj.Properties() ) {
                        doc.Metadata.Add( item.Name, item.Value.ToString() );
                    }
                } else {
                    foreach ( DataRow row in metaDt.Rows ) {
                        string ckKey = row[ "FOM_CZITM_CD" ].ToString();
                        if ( metaObj.ContainsKey( ckKey ) ) {
                            doc.Metadata.Add( ckKey, metaObj[ ckKey ].ToString() );
                        }
                    }
                    // DOC_NO is written through the indexer after the filtered copy, since the
                    // filter above adds only the defined items.
                    if ( metaObj.ContainsKey("DOC_NO" ) ) {
                        doc.Metadata["DOC_NO"].Value = metaObj["DOC_NO"].ToString();
                    }
                }
            }
            if ( jObject.ContainsKey( "elements" ) ) {
                elemObj = jObject["elements"] as JObject;
                foreach ( JProperty item in elemObj.Properties() ) {
                    // APND_DATA_NO is skipped here because it becomes ApndDatas rows below. Other
                    // values are stored as their JSON text, so nested objects stay as JSON
                    // strings.
                    if ( !item.Name.Equals("APND_DATA_NO") ) {
                        doc.Elements.Add( item.Name, item.Value.ToString() );
                    }

                }
            }
            if ( jObject.ContainsKey( "tables" ) ) {
                foreach ( JProperty item in ((JObject)jObject["tables"]).Properties() ) {
                    string jsonString = item.Value.ToString();
                    // A single table object is wrapped as a one-element array, so {"A":"1"}
                    // becomes [{"A":"1"}] and JsonToTable always receives array text.
                    if ( !jsonString.StartsWith( "[", StringComparison.Ordinal ) ) {
                        StringBuilder sb = new StringBuilder();
                        sb.Append( "[" );
                        sb.Append( jsonString );
                        sb.Append( "]" );
                        jsonString = sb.ToString();
                    }
                    Table tbl = JsonUtil.JsonToTable( jsonString, item.Name );
                    doc.Tables.AddTable( item.Name, tbl );
                }
            }

            if ( elemObj != null && elemObj.ContainsKey("APND_DATA_NO") ) {
                string apndDataString = elemObj["APND_DATA_NO"].ToString();
                // Uses the same wrapping as for tables, so a lone attachment object and an array
                // of attachments are handled alike.
                if ( !apndDataString.StartsWith( "[", StringComparison.Ordinal ) ) {
                    StringBuilder sb = new StringBuilder();
                    sb.Append( "[" );
                    sb.Append( apndDataString );
                    sb.Append( "]" );
                    apndDataString = sb.ToString();
                }
                JArray jarry = JArray.Parse( apndDataString );

                foreach ( JToken jItem in jarry.Children() ) {
                    var jObj = jItem as JObject;

                    // Values follow the ApndDatas column order. Absent keys become empty strings,
                    // and ROW_STAT is set to "N" for every row read from JSON.
                    doc.ApndDatas.Rows.Add( new string[]
                                            {
                                                jObj.ContainsKey("TYPE") ? jObj["TYPE"].ToString() : "",
                                                jObj.ContainsKey("FORM_TYPE") ? jObj["FORM_TYPE"].ToString() : "",
                                                jObj.ContainsKey("APND_DATA_NO") ? jObj["APND_DATA_NO"].ToString() : "",
                                                jObj.ContainsKey("FILE_NO") ? jObj["FILE_NO"].ToString() : "",
                                                jObj.ContainsKey("APND_FILE_NM") ? jObj["APND_FILE_NM"].ToString() : "",
                                                jObj.ContainsKey("APND_FILE_SZ") ? jObj["APND_FILE_SZ"].ToString() : "",
                                                jObj.ContainsKey("LOCAL_FILE_PTH") ? jObj["LOCAL_FILE_PTH"].ToString() : "",
                                                jObj.ContainsKey("INSUP_TP_CD") ? jObj["INSUP_TP_CD"].ToString() : "",
                                                jObj.ContainsKey("FOM_REF_BIZ_TP_CD") ? jObj["FOM_REF_BIZ_TP_CD"].ToString() : "",
                                                jObj.ContainsKey("APND_FILE_TBL_CZITM_CD") ? jObj["APND_FILE_TBL_CZITM_CD"].ToString() : "",
                                                jObj.ContainsKey("APND_FILE_FOM_CZITM_CD") ? jObj["APND_FILE_FOM_CZITM_CD"].ToString() : "",
                                                "N"
                                            } );
                }
            }
            return doc;
        }

        /// <summary>
        /// Newtonsoft writes the public properties, including the raw DATA. The parsed object is a
        /// protected field and is not written separately.
        /// </summary>
        public string ToJson() {
            return JsonConvert.SerializeObject( this, Formatting.Indented );
        }
    }
}
