/*
 * This class is itself a Table but serves its data from a separate Table held in Datas. The four
 * accessor methods only delegate to that inner table, so Datas must be assigned before they are
 * called. Error code and message follow the same rules as Response.
 */
using System.Runtime.InteropServices;
using ELMETRO.EformEntry.DataClass;
using ELMETRO.EformEntry.Model;

namespace ELMETRO.EformEntry.ResponseModel {
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("81493B27-F60B-4245-AE16-D631B65C8352")]
    public class TableListResponse : Table {
        private bool   _result;
        private string _errorCode;
        private string _errorMessage;
        private Table  _datas;

        public bool Result {
            get { return _result; }
            set { _result = value; }
        }

        public string ErrorCode {
            get { return _errorCode; }
            set {
                _errorCode = value;
                if ( StdVldData.IsConnected ) {
                    // A non-empty lookup result replaces the message; an empty one keeps it.
                    string msg = StdVldData.SetErrorMessage( _errorCode, _errorMessage );
                    if ( !string.IsNullOrEmpty( msg ) ) {
                        _errorMessage = msg;
                    }
                }
            }
        }

        public string ErrorMessage {
            get { return _errorMessage; }
            set {
                // Once a message is set, further assignments are ignored; only ErrorCode can still
                // replace it.
                if ( string.IsNullOrEmpty( _errorMessage ) ) {
                    _errorMessage = value;
                }
            }
        }

        public Table Datas {
            get { return _datas; }
            set { _datas = value; }
        }

        public string GetDataResultByColIndex( int rowIndex, int colIndex ) {
            return _datas.GetRowDataWithColIndex( rowIndex, colIndex );
        }

        public string GetDataResultByColName( int rowIndex, string colName ) {
            return _datas.GetRowDataWithColName( rowIndex, colName );
        }

        public int GetDataColCnt() {
            return _datas.GetColCnt();
        }

        public int GetDataRowCnt() {
            return _datas.GetRowCnt();
        }
    }
}
