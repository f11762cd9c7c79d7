/*
 * Loads three lookup tables (key data, common codes and free data) through ServiceLibrary the
 * first time any static member is used, and exposes them with status flags and an error message.
 * The message helpers look up rows of type "MSG_CD" in the common-code table and format the stored
 * text with the caller's arguments. If the load fails, the tables stay as empty DataTables with no
 * columns, so lookups return no rows instead of throwing. IsConnected retries the load on each
 * read while the state is disconnected.
 */
namespace ELMETRO.EformEntry.DataClass
{
    using ELMETRO.EformEntry.Service.Library;
    using System;
    using System.Data;
    using System.Runtime.InteropServices;

    [Guid("522869EB-629B-41FB-8FAA-1B6FD30F06CD"), ComVisible(false)]
    internal class StdVldData
    {
        /// <summary>
        /// These start as empty tables with no columns and are replaced only by a successful load;
        /// GetCommData's column checks depend on that empty shape.
        /// </summary>
        private static DataTable _tblKeyData = new DataTable();
        private static DataTable _tblCommData = new DataTable();
        private static DataTable _tblFreeData = new DataTable();
        private static bool _isConnected = false;
        /// <summary>
        /// Starts true and is cleared only after a successful load.
        /// </summary>
        private static bool _useFreeData = true;
        private static bool _hasFreeData = false;
        private static string _strErrMsg = string.Empty;

        static StdVldData()
        {
            // The static constructor runs once, before the first access to any static member.
            GetData();
        }

        private static void GetData()
        {
            DataSet stdVldDataSet = new DataSet();
            ServiceLibrary library = new ServiceLibrary();
            // The call's return value marks success, and _strErrMsg is passed by ref so the call
            // can fill in the error text.
            _isConnected = library.GetStdVldData(ref stdVldDataSet, ref _strErrMsg);
            if (_isConnected)
            {
                _tblKeyData = stdVldDataSet.Tables[0];
                _tblCommData = stdVldDataSet.Tables[1];
                _tblFreeData = stdVldDataSet.Tables[2];
                _useFreeData = false;
                // True only when the free table has all three columns and at least one row; for
                // example, all three columns with zero rows gives false.
                _hasFreeData = ((_tblFreeData.Columns.Contains("FOM_CZITM_CD") && _tblFreeData.Columns.Contains("YADM_TRMN_ID")) && _tblFreeData.Columns.Contains("YADM_TRMN_NM")) && (_tblFreeData.Rows.Count > 0);
            }
        }

        /// <summary>
        /// Returns the code alone when no message row matches; otherwise it returns the code, " : "
        /// and the formatted text, for example code "X1" with text "{0} required" and argument
        /// "Name" gives "X1 : Name required".
        /// </summary>
        public static string SetMessage(string code, params string[] args)
        {
            string str = code;
            DataRow[] rowArray = GetCommData("MSG_CD", code);
            if (rowArray.Length != 0)
            {
                str = str + " : " + string.Format(rowArray[0]["COMM_CD_NM"].ToString(), args);
            }
            return str;
        }

        /// <summary>
        /// Returns only the formatted text, or an empty string when the code has no message row.
        /// </summary>
        public static string SetErrorMessage(string code, params string[] args)
        {
            string format = string.Empty;
            DataRow[] rowArray = GetCommData("MSG_CD", code);
            if (rowArray.Length != 0)
            {
                format = string.Format(rowArray[0]["COMM_CD_NM"].ToString(), args);
            }
            return format;
        }

        public static DataRow[] GetCommData(string commTyCd)
        {
            // After a failed load the table has no columns, and a Select filter on an unknown
            // column would throw, so an empty array is returned instead.
            if (!_tblCommData.Columns.Contains("COMM_TY_CD"))
            {
                return new DataRow[0];
            }
            return _tblCommData.Select($"COMM_TY_CD = '{EscapeFilterValue(commTyCd)}'");
        }

        public static DataRow[] GetCommData(string commTyCd, string commCd)
        {
            if (!(_tblCommData.Columns.Contains("COMM_TY_CD") && _tblCommData.Columns.Contains("COMM_CD")))
            {
                return new DataRow[0];
            }
            // Both codes must match; the first row found is what the message helpers use.
            return _tblCommData.Select($"COMM_TY_CD = '{EscapeFilterValue(commTyCd)}' and COMM_CD = '{EscapeFilterValue(commCd)}'");
        }

        /// <summary>
        /// Doubles each single quote so that a quote inside a code cannot end the string literal in
        /// the Select filter, for example O'K becomes O''K; null becomes an empty string, which
        /// matches only empty codes.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        public static System.Data.DataTable TblKeyData
        {
            get
            {
                return _tblKeyData;
            }
        }

        public static System.Data.DataTable TblCommData
        {
            get
            {
                return _tblCommData;
            }
        }

        public static System.Data.DataTable TblFreeData
        {
            get
            {
                return _tblFreeData;
            }
        }

        /// <summary>
        /// Each read while disconnected calls GetData again, so it may contact the service and
        /// replace the tables.
        /// </summary>
        public static bool IsConnected
        {
            get
            {
                if (!_isConnected)
                {
                    GetData();
                }
                return _isConnected;
            }
        }

        public static bool UseFreeData
        {
            get
            {
                return _useFreeData;
            }
        }

        public static bool HasFreeData
        {
            get
            {
                return _hasFreeData;
            }
        }

        public static string ErrorMessage
        {
            get
            {
                return _strErrMsg;
            }
        }
    }
}
