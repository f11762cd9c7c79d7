/*
 * Queues one large attachment for a separate upload process by writing a row into the FileUpList
 * table of the SQLite database under the executable's data folder. Each AddFile call opens its own
 * connection, creates the table when it is missing, and then inserts the row with up_flag 'N'. The
 * connection is closed when the using block ends. The class keeps no instance state, so an
 * instance needs no setup.
 */
using Elmetro.Di.Api.Model.Referral;
using System;
using System.Data.SQLite;
using System.IO;

namespace Elmetro.Di.Api.Util
{
    /// <summary>
    /// 대용량(영상) 첨부파일 업로드 목록: 파일 업로더(Elmetro.Di.FileUpload.exe)가 읽을 data\fhira.db 의 FileUpList 테이블에 쌓는다.
    /// 생성자 없이 만들어져도 동작한다.
    /// </summary>
    public class FileUpListUtil
    {
        /// <summary>
        /// Enum values are stored by name: BizMode.REQSDBK is written to biz_mode as the text
        /// "REQSDBK", and FileUpMode.SDBK goes into up_mode as "SDBK".
        /// </summary>
        public enum BizMode { REQSDBK }

        public enum FileUpMode { REQ, SDBK }

        public void AddFile(string yadmId, BizMode bizMode, FileUpMode fuMode, string reqSdbkNo, string upDateTime, string reqSdbkRlyNo,
            HApndFile file, int total, string signedPath)
        {
            // The path is built from the application base directory rather than the current
            // directory, so it stays the same however the process was started.
            string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "fhira.db");
            using (SQLiteConnection conn = new SQLiteConnection(string.Format("Data Source={0}; Version = 3;", db)))
            {
                conn.Open();
                // Running CREATE TABLE IF NOT EXISTS before the insert lets the first call on a
                // new database succeed; on later calls it does nothing.
                using (SQLiteCommand cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS FileUpList (id INTEGER PRIMARY KEY AUTOINCREMENT, ykiho TEXT, biz_mode TEXT, up_mode TEXT, req_sdbk_no TEXT, up_dt TEXT, req_sdbk_rly_no TEXT, file_tp TEXT, file_nm TEXT, local_path TEXT, file_sz TEXT, total INTEGER, signed_path TEXT, up_flag TEXT)", conn))
                {
                    cmd.ExecuteNonQuery();
                }
                using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO FileUpList (ykiho, biz_mode, up_mode, req_sdbk_no, up_dt, req_sdbk_rly_no, file_tp, file_nm, local_path, file_sz, total, signed_path, up_flag) VALUES (@ykiho, @biz, @mode, @no, @dt, @rly, @tp, @nm, @path, @sz, @total, @signed, 'N')", conn))
                {
                    cmd.Parameters.AddWithValue("@ykiho", yadmId);
                    cmd.Parameters.AddWithValue("@biz", bizMode.ToString());
                    cmd.Parameters.AddWithValue("@mode", fuMode.ToString());
                    cmd.Parameters.AddWithValue("@no", reqSdbkNo);
                    cmd.Parameters.AddWithValue("@dt", upDateTime);
                    cmd.Parameters.AddWithValue("@rly", reqSdbkRlyNo);
                    cmd.Parameters.AddWithValue("@tp", file.FileTp.ToString());
                    cmd.Parameters.AddWithValue("@nm", file.FileNm);
                    cmd.Parameters.AddWithValue("@path", file.LocalFilePath);
                    cmd.Parameters.AddWithValue("@sz", file.FileSz);
                    cmd.Parameters.AddWithValue("@total", total);
                    cmd.Parameters.AddWithValue("@signed", signedPath);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
