/*
 * Loads validation rules and common code rows from SQLite files in the application's data folder
 * into one DataSet, and builds messages from those code rows. GetStdVldData must run first: it
 * replaces the DataSet, putting today's rules in table 0 and the TBL_COMM_ELMETRO rows in table 1.
 * GetFreeData then opens a second file, named by the decrypted Ykiho setting, merges that file's
 * TBL_COMM_ELMETRO rows into table 1 and places FREE_VLD_ELMETRO rows after it. SetMessage reads
 * only table 1, so until two tables exist it returns the bare code.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Configuration;
using System.Runtime.InteropServices;

namespace Elmetro.Di.Api.Util
{
    /// <summary>
    /// 공통메시지
    /// </summary>
    [Guid("95A79B98-E028-4D0E-A4A4-5A8B2F3F3F4C")]
    public class MessageUtil
    {
        /// <summary>
        /// Replaced whole by GetStdVldData, then changed in place by GetFreeData and read by
        /// SetMessage.
        /// </summary>
        DataSet _dsData = new DataSet();
        String _strErrMsg = String.Empty;
        /// <summary>
        /// Set at the start of each GetStdVldData call and cleared only when a SQLiteException is
        /// caught; other exception types leave the method with it still true.
        /// </summary>
        bool _isConnected = false;
        /// <summary>
        /// A missing file or missing tables still leave this true with an empty free table; it is
        /// cleared only when GetFreeData catches an exception.
        /// </summary>
        bool _hasFreeData = false;

        public bool IsConnected { get { return _isConnected; } }
        public bool HasFreeData { get { return _hasFreeData; } }

        public DataSet DsData { get { return _dsData; } }

        public String StrErrMsg { get { return _strErrMsg; } }

        /// <summary>
        /// Decrypted on every read; if the setting is absent, ToString throws, which GetFreeData
        /// catches because it reads this inside its try block.
        /// </summary>
        public string Ykiho { get { return EncryptionUtil.DecryptStringFromBytes(ConfigurationManager.AppSettings["Ykiho"].ToString()); } }

        public void GetStdVldData()
        {
            _isConnected = true;

            StringBuilder sbErrMsg = new StringBuilder();
            StringBuilder sbQuery = new StringBuilder();

            DBUtil objDB = new DBUtil();

            // Combine with a single argument returns the startup path unchanged.
            String strPath = Path.Combine(Application.StartupPath);

            // DATE gives YYYY-MM-DD and REPLACE strips the dashes, so the result compares as
            // eight-digit text with USE_STA_DD and USE_END_DD. This select comes first, which puts
            // the rules at index 0 and the code list at index 1.
            sbQuery.Append(@"
                    select	SUPL_DATA_FOM_CD
	                    ,	FOM_VER
	                    ,	TBL_FOM_CZITM_CD
	                    ,	FOM_CZITM_CD
	                    ,	TBL_FOM_CZITM_NM
	                    ,	FOM_CZITM_NM
	                    ,	SORT_ORD
	                    ,	ESS_YN_TP_CD
	                    ,	DATA_TY_NM
	                    ,	DATA_SZ
	                    ,	VLD_VAL_TXT
	                    ,	USE_YN
	                    ,	HI_TBL_FOM_CZITM_CD
	                    ,	HI_FOM_CZITM_CD
	                    ,	LWRN_CZITM_RSTRC_TXT
	                    ,	DTL_TXT
	                    ,	USE_STA_DD
	                    ,	USE_END_DD
	                    ,	CHG_NTFC_DD
	                    ,	CRE_DT
                        ,   HI_TBL_FOM_CZITM_NM
                        ,   HI_FOM_CZITM_NM
                        ,   MAX_ROW_CNT
                      from	STD_VLD_ELMETRO
                     where  REPLACE(DATE('now', 'localtime'), '-', '') BETWEEN USE_STA_DD AND USE_END_DD
                     order	by	SUPL_DATA_FOM_CD
		                    ,	FOM_VER
		                    ,	SORT_ORD;
 
                ");

            sbQuery.AppendLine("select * from TBL_COMM_ELMETRO");

            try
            {
                objDB.ConnectionString = String.Format("Data Source={0}{1}", strPath, @"\data\std_vld_elmetro.db; Version = 3;");
                _dsData = objDB.ExecuteReaders(sbQuery.ToString());
            }
            catch (SQLiteException objEx)
            {
                _isConnected = false;
                sbErrMsg.AppendLine(objEx.Message);
            }

            // Rebuilt on each call, so it is empty after a successful load.
            _strErrMsg = sbErrMsg.ToString();
        }

        public void GetFreeData()
        {
            _hasFreeData = true;

            DataTable dtFree = new DataTable();

            DBUtil objDB = new DBUtil();

            String strPath = Path.Combine(Application.StartupPath);

            try
            {
                string strFile = $@"{strPath}\data\{Ykiho}.db";

                FileInfo objFile = new FileInfo(strFile);

                if (objFile.Exists)
                {
                    objDB.ConnectionString = String.Format("Data Source={0}{1}", strFile, "; Version = 3;");

                    // Listing the tables first lets absent tables be skipped instead of making
                    // their queries throw.
                    DataTable dtCheckTable = objDB.ExecuteReader("select * from sqlite_master where type = 'table'");

                    if (dtCheckTable.Rows.Count > 0)
                    {
                        if (dtCheckTable.Select("name = 'TBL_COMM_ELMETRO'").Length > 0)
                        {
                            DataTable dtElmetroComm = objDB.ExecuteReader("select * from TBL_COMM_ELMETRO");

                            // Needs table 1 from GetStdVldData; otherwise the file's code rows are
                            // ignored.
                            if (dtElmetroComm.Rows.Count > 0 && _dsData.Tables.Count > 1)
                            {
                                if (_dsData.Tables[1].Columns.Contains("COMM_TY_CD"))
                                {
                                    // Only the first CUS_VLD_CHK_YN row is removed so the row from
                                    // this file, added by the merge, stands in its place.
                                    DataRow[] dr = _dsData.Tables[1].Select("COMM_TY_CD = 'CUS_VLD_CHK_YN'");

                                    if (dr.Length > 0)
                                    {
                                        _dsData.Tables[1].Rows.Remove(dr[0]);
                                    }
                                }

                                _dsData.Tables[1].Merge(dtElmetroComm);
                            }
                        }

                        if (dtCheckTable.Select("name = 'FREE_VLD_ELMETRO'").Length > 0)
                        {
                            dtFree = objDB.ExecuteReader("select * from FREE_VLD_ELMETRO");
                        }
                    }
                }
            }
            catch (Exception)
            {
                _hasFreeData = false;
            }

            // With the two tables from GetStdVldData loaded, this drops the free table from an
            // earlier call so the new one lands at index 2 again.
            if (_dsData.Tables.Count > 2)
                _dsData.Tables.RemoveAt(2);

            // Added even after a failure, as an empty table.
            _dsData.Tables.Add(dtFree);
        }

        public string SetMessage(string code, params string[] args)
        {
            string r_msg = code;

            if (_dsData == null || _dsData.Tables.Count < 2)
                return r_msg;

            if (_dsData.Tables.Count > 1)
            {
                if (!_dsData.Tables[1].Columns.Contains("COMM_TY_CD")
                    || !_dsData.Tables[1].Columns.Contains("COMM_CD"))

                    return r_msg;
            }

            // Only the first match is used: code "E001", with COMM_CD_NM "File {0} missing" and
            // args "a.db", gives "E001 : File a.db missing".
            DataRow[] drArr = _dsData.Tables[1].Select(String.Format("COMM_TY_CD = 'MSG_CD' and COMM_CD = '{0}'", code));

            if (drArr.Length > 0)
                r_msg = $@"{r_msg} : {String.Format(drArr[0]["COMM_CD_NM"].ToString(), args)}";

            return r_msg;
        }


    }
}
