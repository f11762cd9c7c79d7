/*
 * Response for list data whose raw Data is expected to be a JSON array of row objects. Assigning
 * Data builds a Table through JsonUtil for Datas, while the accessor methods re-parse the raw text
 * into a DataTable on each call. Null, empty and the exact text "[]" count as no data in both
 * paths.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using ELMETRO.EformEntry.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ELMETRO.EformEntry.Model;

namespace ELMETRO.EformEntry.ResponseModel {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("A0288617-AB16-49AA-8B1A-D79781399A1F")]
    public class ListResponse : Response {

        private object  _data;
        private Table   _datas;
        
        public object Data {
            get { return _data; }
            set {
                _data = value;
                // Only the exact string "[]" counts as an empty list here; any other text goes to
                // JsonToTable.
                if ( _data != null && !_data.ToString().Equals( "[]" ) && !_data.ToString().Equals( string.Empty ) ) {
                    _datas = JsonUtil.JsonToTable( _data.ToString(), "" );
                } else {
                    _datas = new Table();
                }
            }
        }

        [JsonIgnore]
        public Table Datas {
            get { return _datas; }
        }


        public string GetDataResultByColIndex( int rowIndex, int colIndex ) {
            string value = string.Empty;
            // The DataTable is built from the raw text rather than from Datas, so each call
            // repeats the parse.
            if ( _data == null || _data.ToString().Equals("[]") || _data.ToString().Equals( string.Empty ) ) {
                return string.Empty;
            }
            DataTable table = JArray.Parse( _data.ToString() ).ToObject( typeof( DataTable ) ) as DataTable;
            try {
                 value = table.Rows[ rowIndex ][ colIndex ].ToString();
            } catch ( Exception ) {
                // Row or column indexes outside the table produce an empty string instead of an
                // exception.
                value = string.Empty;
            }
            return value;
        }

        public string GetDataResultByColName( int rowIndex, string colName ) {
            string value = string.Empty;
            if ( _data == null || _data.ToString().Equals( "[]" ) || _data.ToString().Equals( string.Empty ) ) {
                return string.Empty;
            }
            DataTable table = JArray.Parse( _data.ToString() ).ToObject( typeof( DataTable ) ) as DataTable;
            try {
                // A column name absent from the table lands in the catch and yields "".
                value = table.Rows[ rowIndex ][ colName ].ToString();
            } catch ( Exception) {
                value = string.Empty;
            }
            return value;
        }

        public int GetDataColCnt() {
            // Returns 0 for the no-data cases without parsing anything.
            if ( _data == null || _data.ToString().Equals( "[]" ) || _data.ToString().Equals( string.Empty ) ) {
                return 0;
            }
            DataTable table = JArray.Parse( _data.ToString() ).ToObject( typeof( DataTable ) ) as DataTable;
            return table.Columns.Count;

        }

        public int GetDataRowCnt() {
            if ( _data == null || _data.ToString().Equals( "[]" ) || _data.ToString().Equals( string.Empty ) ) {
                return 0;
            }
            DataTable table = JArray.Parse( _data.ToString() ).ToObject( typeof( DataTable ) ) as DataTable;
            return table.Rows.Count;
        }
    }
}
