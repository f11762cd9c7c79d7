using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.ServiceModel;
using System.Windows.Forms;
using Elmetro.Di.Agent.Control;
using Elmetro.Di.Agent.Forms;
using Elmetro.Di.Api.Contract;
using Elmetro.Di.Api.Model.Response;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The agent (006, belrinex): ServiceManager hosting 001's four services, the notice check, the main screen.
    /// Its local database is data/fhira.db beside the test host (Application.StartupPath), as the agent's own.
    /// Mono's WCF leaves an open TransactionScope on each thread that opens a WSHttpBinding channel (its
    /// TransactionChannelFactory/Listener) and SQLite connections on that thread join it: each test here runs on a
    /// thread of its own, as other classes' calls may have left one on the test threads.
    /// </summary>
    public class AgentTests : IClassFixture<CentralServerFixture>
    {
        /// <summary>
        /// Same file the agent opens, since GetCurrentPath is resolved beside the test host; a new
        /// connection is opened from it for each statement.
        /// </summary>
        private static readonly string ConnStr = "Data Source=" + Path.Combine(Common.GetCurrentPath(), "data", "fhira.db");

        [Fact]
        public void StartUpService_hosts_the_four_services_that_answer_from_the_central_server()
        {
            OnOwnThread(() =>
            {
                ServiceManager manager = new ServiceManager();
                manager.StartUpService();
                try
                {
                    // Joining the codes makes the check exact: two matches would give "E11,E11…"
                    // and fail, as would none.
                    HRespSick sick = Channel<IService>("rm").HSrchSickList("11100001", "E11", null, null, null, null);
                    Assert.Equal("E11", string.Join(",", sick.HDiagnosis.Select(s => s.Code)));
                    // One call per hosted path (rm, rtsmgr, emrmgr, dymgr); each reply is raw text
                    // from the central server, so only a fragment is looked for.
                    Assert.Contains("\"CNT\":0", Channel<IChunaService>("rtsmgr").selectPatChunaCnt("P0001", "11100001", "2026", "4", null));
                    Assert.Contains("2026120300000000003", Channel<Elmetro.Di.Api.Contract.IDocService>("emrmgr").efomNtfcList("0", "11100001", "03"));
                    Assert.Contains("EF01010002", Channel<IDynamicService>("dymgr").requestData("11100001", "{\"elements\":{\"FNCT_NM\":\"selectLinkList\",\"BIZ_TXT\":\"전자서식\"}}"));
                }
                finally
                {
                    // In finally so a failed assertion still releases port 3333 for the next test
                    // that starts the services.
                    manager.ShutdownService();
                }
            });
        }

        [Fact]
        public void ShutdownService_frees_the_port()
        {
            OnOwnThread(() =>
            {
                ServiceManager manager = new ServiceManager();
                manager.StartUpService();
                manager.ShutdownService();

                // Start throws a SocketException if anything still listens on 3333, so reaching
                // Stop is the whole assertion.
                TcpListener listener = new TcpListener(IPAddress.Loopback, 3333);
                listener.Start();
                listener.Stop();
            });
        }

        [Fact]
        public void NoticeCheck_stores_the_notices_and_confirming_one_marks_it_read()
        {
            OnOwnThread(() =>
            {
                // Starting without the table means any stored row, and its READ_CHECK 'Y', can
                // only come from this run.
                Exec("DROP TABLE IF EXISTS TBIEF101");
                Type trayType = typeof(MainForm).Assembly.GetType("Elmetro.Di.Agent.TrayIcon");
                using (IDisposable tray = (IDisposable)Activator.CreateInstance(trayType, new Common()))
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // NoticeCheck shows the newest unread notice modally: confirm it as a user would
                    timer.Tick += (s, e) =>
                    {
                        // Polls every 200 ms. The ticks run on this thread's message loop, which
                        // the modal notice dialog keeps pumping while NoticeCheck waits. The timer
                        // is stopped before the click so the button is pressed once.
                        AgentNoticeForm form = Application.OpenForms.OfType<AgentNoticeForm>().FirstOrDefault();
                        if (form != null)
                        {
                            timer.Stop();
                            ((Button)form.Controls.Find("btnConfirm", true)[0]).PerformClick();
                        }
                    };
                    // Started before NoticeCheck, which blocks in the modal dialog until it is
                    // confirmed.
                    timer.Start();
                    Call(tray, "createtable_TBIEF101");
                    Call(tray, "NoticeCheck");
                }

                // Notices of type '03' are the ones the central server lists for "03", as
                // efomNtfcList in the service test returns.
                DataTable rows = Select("SELECT REQ_DATA_NO, CRD_DT, READ_CHECK FROM TBIEF101 WHERE NTFC_TY_SYM = '03'");
                Assert.Equal("2026120300000000003", rows.Rows[0]["REQ_DATA_NO"]);
                Assert.Equal("2026-12-03", rows.Rows[0]["CRD_DT"]);
                Assert.Equal("Y", rows.Rows[0]["READ_CHECK"]);
            });
        }

        [Fact]
        public void MainForm_SetTab_shows_the_page_data()
        {
            OnOwnThread(() =>
            {
                // The log tab's first grid row is asserted below, so this row must be the first
                // one the tab loads.
                Exec("INSERT INTO Log (date, level, logger, message) VALUES ('2026-12-10 10:00:00.000', 'INFO', 'AgentTests', 'log row of the test')");
                using (MainForm form = new MainForm(new Common()))
                {
                    form.Show();
                    form.SetTab(0);
                    Assert.Equal("log row of the test", Grid(form, "dgvLog").Rows[0]["message"]);
                    form.SetTab(1);
                    // The settings grid holds Key/Value rows; the test host's configuration is
                    // expected to give Server.Type = Tst.
                    Assert.Contains(Grid(form, "dgvSetting").Rows.Cast<DataRow>(), r => (string)r["Key"] == "Server.Type" && (string)r["Value"] == "Tst");
                }
            });
        }

        /// <summary>
        /// Every body runs on a new thread and the caller waits for it. The exception is captured
        /// in the closure and rethrown through ExceptionDispatchInfo, which keeps its type and
        /// original stack trace in the test report.
        /// </summary>
        private static void OnOwnThread(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    // Made before every body so the agent's logging and the main form's log tab
                    // find the folder and the Log table.
                    Directory.CreateDirectory(Path.Combine(Common.GetCurrentPath(), "data"));
                    Exec("CREATE TABLE IF NOT EXISTS Log (id INTEGER PRIMARY KEY AUTOINCREMENT, date TEXT NOT NULL, level TEXT, logger TEXT, message TEXT)");
                    body();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            // Windows Forms expects an STA thread for the forms, dialogs and button clicks these
            // tests use.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        private static T Channel<T>(string path)
        {
            // Uses the agent's own binding factory so client and host settings match.
            return ChannelFactory<T>.CreateChannel(ServiceManager.CreateBinding(), new EndpointAddress("http://localhost:3333/" + path));
        }

        private static void Call(object target, string method)
        {
            // Only non-public instance methods with no parameters. A misspelled name gives null
            // from GetMethod and a NullReferenceException here.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
        }

        private static DataTable Grid(Form form, string name)
        {
            // Searches child controls recursively and takes the first match; the cast fails if the
            // grid is not bound to a DataTable.
            return (DataTable)((DataGridView)form.Controls.Find(name, true)[0]).DataSource;
        }

        private static void Exec(string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnStr))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static DataTable Select(string sql)
        {
            DataTable dt = new DataTable();
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, ConnStr))
            {
                // Fill opens and closes the connection itself.
                adapter.Fill(dt);
            }
            return dt;
        }
    }
}
