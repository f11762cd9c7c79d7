/*
 * Loads a common-code table from a SQLite file in the application's data folder into the in-memory
 * Data table, and formats message text from the rows whose type code is MSG_CD. GetCommData must
 * run before SetMessage can find anything. Until it has run, or if loading failed and the error
 * was swallowed, SetMessage returns the bare code.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Elmetro.Ef.Agent.Update.Util
{
    /// <summary>
    /// 공통메시지 (data\std_vld_elmetro.db 의 TBL_COMM_ELMETRO)
    /// </summary>
    public class MessageUtil
    {
        public DataTable Data { get; } = new DataTable();

        public void GetCommData()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Application.StartupPath + @"\data\std_vld_elmetro.db"))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter("select * from TBL_COMM_ELMETRO", conn))
                {
                    adapter.Fill(Data);
                }
            }
            catch (Exception)
            {
            }
        }

        public string SetMessage(string code, string[] args)
        {
            if (!Data.Columns.Contains("COMM_TY_CD") || !Data.Columns.Contains("COMM_CD"))
                return code;

            DataRow[] drArr = Data.Select(String.Format("COMM_TY_CD = 'MSG_CD' and COMM_CD = '{0}'", code));

            // The first matching row wins, and its name is a format string for args. For example,
            // a row for code E01 whose COMM_CD_NM is "{0} missing", with args ["file"], gives "E01
            // : file missing".
            return drArr.Length > 0 ? code + " : " + String.Format(drArr[0]["COMM_CD_NM"].ToString(), args) : code;
        }
    }
}
