/*
 * Runs SQL text against a SQLite database and returns the rows in memory. Each call opens and
 * disposes its own connection built from ConnectionString.
 */
using System.Data;
using System.Data.SQLite;

namespace Elmetro.Di.Api.Util
{
    /// <summary>
    /// SQLite 조회
    /// </summary>
    public class DBUtil
    {
        public string ConnectionString { get; set; }

        /// <summary>
        /// 여러 문장의 결과를 각각 테이블로 담는다
        /// </summary>
        public DataSet ExecuteReaders(string query)
        {
            DataSet ds = new DataSet();
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(query, conn))
            {
                // Fill opens and closes the connection itself. Each result set of a
                // multi-statement query becomes its own table.
                adapter.Fill(ds);
            }
            return ds;
        }

        public DataTable ExecuteReader(string query)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(query, conn))
            {
                // Only the first result set is loaded into the table.
                adapter.Fill(dt);
            }
            return dt;
        }
    }
}
