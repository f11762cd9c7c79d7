/*
 * Keeps agent log lines in the Log table of a SQLite database and lets callers prune old rows or
 * poll for new ones. Every public method opens its own connection through Open, which creates the
 * table when it is missing, so no call order is needed. Dates are stored as fixed-width,
 * zero-padded text, so the date comparisons in DELETE and SELECT order correctly as strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Elmetro.Di.Api.Util
{
    /// <summary>
    /// 에이전트 로그: data\fhira.db 의 Log 테이블 (id, date, level, logger, message).
    /// FormatterServices 로 생성자 없이 만들어져도 동작한다 (실행 폴더의 data\fhira.db).
    /// </summary>
    public class LogUtil : IDisposable
    {
        private string _connStr;

        public LogUtil(string connStr)
        {
            _connStr = connStr;
        }

        private string ConnStr
        {
            get
            {
                // A null _connStr, as in an instance built without running the constructor, falls
                // back to the database under the application's data folder.
                return _connStr ?? string.Format("Data Source={0}; Version = 3;",
                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "fhira.db"));
            }
        }

        private SQLiteConnection Open()
        {
            SQLiteConnection conn = new SQLiteConnection(ConnStr);
            conn.Open();
            using (SQLiteCommand cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS Log (id INTEGER PRIMARY KEY AUTOINCREMENT, date TEXT NOT NULL, level TEXT, logger TEXT, message TEXT)", conn))
            {
                cmd.ExecuteNonQuery();
            }
            return conn;
        }

        public void SaveErrorLog(string msg, string logger, string level)
        {
            SaveErrorLog(new List<string> { msg }, logger, level);
        }

        public void SaveErrorLog(List<string> msgs, string logger, string level)
        {
            try
            {
                using (SQLiteConnection conn = Open())
                {
                    // All messages share one connection but no transaction: if an insert fails
                    // midway, the earlier rows stay and the remaining messages are dropped
                    // silently.
                    foreach (string msg in msgs)
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO Log (date, level, logger, message) VALUES (@date, @level, @logger, @message)", conn))
                        {
                            // Each row takes the local time at its own insert, so messages in one
                            // batch may differ by a few milliseconds.
                            cmd.Parameters.AddWithValue("@date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                            cmd.Parameters.AddWithValue("@level", level);
                            cmd.Parameters.AddWithValue("@logger", logger);
                            cmd.Parameters.AddWithValue("@message", msg);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // 로그 실패는 호출자의 처리를 막지 않는다
            }
        }

        /// <summary>
        /// 기준일 이전 로그 삭제
        /// </summary>
        public void DeleteLogByDate(DateTime date)
        {
            // Unlike SaveErrorLog, this method does not catch failures, so they reach the caller;
            // the strict less-than keeps rows stamped exactly at date.
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Log WHERE date < @date", conn))
            {
                cmd.Parameters.AddWithValue("@date", date.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// fromDate 이후, lastId 보다 새 로그의 건수(cnt)와 마지막 id(maxid). 없으면 null
        /// </summary>
        public DataTable SelectDocLogUseDataTableOrderBYDateTime(DateTime fromDate, string lastId)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) cnt, MAX(id) maxid FROM Log WHERE date >= @date AND id > @id", conn))
            {
                cmd.Parameters.AddWithValue("@date", fromDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                long id;
                // A null or non-numeric lastId becomes 0, which counts every row from fromDate
                // onward because AUTOINCREMENT ids start at 1.
                cmd.Parameters.AddWithValue("@id", long.TryParse(lastId, out id) ? id : 0);
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
            }
            // COUNT and MAX always return one row, so Rows[0] exists. For example, lastId "15"
            // with new ids 16 to 18 gives cnt 3 and maxid 18, while no matching rows give cnt 0
            // and a null result.
            return Convert.ToInt64(dt.Rows[0]["cnt"]) > 0 ? dt : null;
        }

        public void Dispose()
        {
        }
    }
}
