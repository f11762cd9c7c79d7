using System.Data;
using System.Runtime.InteropServices;
using ELMETRO.EformEntry.Util;
using Newtonsoft.Json.Linq;

namespace ELMETRO.EformEntry.ResponseModel {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("A5ADD35B-736C-4CCA-B7D6-8C7B3A057C15")]
    public class DatasResponse : Response {
        private object _data;
        public object DATA {
            get { return _data; }
            set {
                _data = value;
                if ( _data != null && !_data.ToString().Equals(string.Empty) ) {
                    // JObject.Parse throws on text that is not a JSON object, so a bad payload
                    // fails here in the setter rather than in the getters below.
                    jObject = JObject.Parse( _data.ToString() );
                } else {
                    jObject = new JObject();
                }
            }
        }

        /// <summary>
        /// This stays null until DATA has been set once. Every method below reads it, so DATA must
        /// be assigned before any of them are called.
        /// </summary>
        protected JObject jObject;


        /// <summary>
        /// Returns the parsed object re-serialized by Newtonsoft, not the original text, so
        /// formatting may differ from the input.
        /// </summary>
        public string GetJsonResult() {
            return jObject.ToString();
        }

        /// <summary>
        /// Metadata 결과중 키에 해당하는 값을 반환
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetMetadataResult( string key ) {
            string value = string.Empty;
            // A response without a "metadata" section yields an empty string rather than an error.
            if ( jObject.ContainsKey( "metadata" ) ) {
                value = JsonUtil.GetKeyData( jObject[ "metadata" ].ToString(), key );
            }
            return value;
        }

        /// <summary>
        /// Elements 결과중 키에 해당하는 값을 반환
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetElementsResult( string key ) {
            string value = string.Empty;
            // A missing "elements" section likewise yields an empty string.
            if ( jObject.ContainsKey( "elements" ) ) {
                value = JsonUtil.GetKeyData( jObject[ "elements" ].ToString(), key );
            }
            return value;
        }

        /// <summary>
        /// Tables 결과 중 키에 해당하는 Table에서 Row Index, Col Index에 해당하는 값을 반환
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetTableResultByColIndex( string key, int rowIndex, int colIndex ) {
            string value = string.Empty;
            if ( jObject.ContainsKey( "tables" ) ) {
                DataTable tbl = JsonUtil.GetKeyTable( jObject[ "tables" ].ToString(), key );
                // Any failure while reading the cell, such as an index out of range or a missing
                // table, is swallowed and returns an empty string. For example, rowIndex 5 on a
                // 3-row table gives "".
                try {
                    value = tbl.Rows[ rowIndex ][ colIndex ].ToString();
                } catch ( System.Exception ) {
                    value = string.Empty;
                }

            }
            return value;
        }

        /// <summary>
        /// Tables 결과 중 키에 해당하는 Table에서 Row Index, Col Name에 해당하는 값을 반환
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetTableResultByColName( string key, int rowIndex, string colName ) {
            string value = string.Empty;
            if ( jObject.ContainsKey( "tables" ) ) {
                DataTable tbl = JsonUtil.GetKeyTable( jObject[ "tables" ].ToString(), key );
                // An unknown column name is handled the same way and returns an empty string.
                try {
                    value = tbl.Rows[ rowIndex ][ colName ].ToString();
                } catch ( System.Exception ) {
                    value = string.Empty;
                }
            }
            return value;
        }

        /// <summary>
        /// Tables 결과 중 키에 해당하는 Table에서 Col 개수를 반환
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int GetTableColCnt( string key ) {
            int colCnt = 0;
            // Returns 0 when there is no "tables" section at all.
            if ( jObject.ContainsKey( "tables" ) ) {
                DataTable tbl = JsonUtil.GetKeyTable( jObject[ "tables" ].ToString(), key );
                colCnt = tbl.Columns.Count;
            }
            return colCnt;
        }

        /// <summary>
        /// Tables 결과 중 키에 해당하는 Table에서 Row 개수를 반환
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int GetTableRowCnt( string key ) {
            int rowCnt = 0;
            if ( jObject.ContainsKey( "tables" ) ) {
                DataTable tbl = JsonUtil.GetKeyTable( jObject[ "tables" ].ToString(), key );
                rowCnt = tbl.Rows.Count;
            }
            return rowCnt;
        }
    }
}
