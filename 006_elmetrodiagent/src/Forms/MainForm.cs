/*
 * Presents the agent's main window as four tabs: log, settings, notifications and service
 * endpoints. Each tab holds a DataGridView that is filled only when its tab is selected or SetTab
 * is called. The log and notification tabs query fhira.db in the data folder. The settings tab
 * lists SettingKeys from a freshly opened config file and writes edits back through its save
 * button. The service tab lists the endpoints of the hosts in SYS.ServiceManager. The constructor
 * loads nothing, so the first tab stays empty until the selection changes or SetTab runs.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.ServiceModel;
using System.Windows.Forms;
using Elmetro.Di.Agent.Control;

namespace Elmetro.Di.Agent.Forms
{
    /// <summary>
    /// 에이전트 메인 화면: [0] 로그, [1] 환경설정, [2] 알림메시지, [3] 서비스
    /// </summary>
    public class MainForm : CommonForm
    {
        /// <summary>환경설정 화면에서 보이고 저장하는 설정 (TrayIcon.ReloadConfigFile 이 유지하는 키)</summary>
        private static readonly string[] SettingKeys =
        {
            "Server.Secure", "Server.UseToken", "Server.Type", "Server.Brk.IPAddress", "Server.Brk.Port",
            "Server.Tst.IPAddress", "Server.Tst.Port", "Notice.Rcv", "Doc.ErrPopup", "Doc.TypeAll",
            "Doc.TypeSupplement", "Doc.TypeDissent", "Doc.TypeSupplementTA", "Doc.TypeDissentTA",
            "Doc.TypeAssessment", "Doc.TypeMedicalfee", "Doc.TypeDRG", "Ykiho", "Doc.ReStartValue",
        };

        private readonly TabControl tabMain = new TabControl { Name = "tabMain", Dock = DockStyle.Fill };
        private readonly DataGridView dgvLog = NewGrid("dgvLog");
        private readonly DataGridView dgvSetting = NewGrid("dgvSetting");
        private readonly DataGridView dgvNotice = NewGrid("dgvNotice");
        private readonly DataGridView dgvService = NewGrid("dgvService");

        public MainForm(Common SYS)
            : base(SYS)
        {
            this.Name = "MainForm";
            this.Text = "ELMETRO e-Form Agent";
            this.ClientSize = new Size(760, 480);

            // This is the only editable grid. In its table the Key column is read-only, so only
            // values can change.
            dgvSetting.ReadOnly = false;
            Button btnSave = new Button { Name = "btnSave", Text = "저장", Dock = DockStyle.Bottom };
            btnSave.Click += btnSave_Click;

            AddPage("로그조회", dgvLog);
            AddPage("환경설정", dgvSetting, btnSave);
            AddPage("알림메시지조회", dgvNotice);
            AddPage("서비스", dgvService);
            // The handler is attached after the pages are added, so adding them does not trigger a
            // load.
            tabMain.SelectedIndexChanged += (s, e) => LoadTab(tabMain.SelectedIndex);
            this.Controls.Add(tabMain);
        }

        /// <summary>
        /// 탭 선택 후 그 화면의 자료를 읽는다
        /// </summary>
        public void SetTab(int tabNumber)
        {
            // When the index changes, the SelectedIndexChanged handler can load the tab as well.
            // The explicit call covers re-selecting the tab already shown.
            tabMain.SelectedIndex = tabNumber;
            LoadTab(tabNumber);
        }

        private static DataGridView NewGrid(string name)
        {
            // Every grid starts read-only, without the blank new-row line, and with columns
            // stretched to the grid's width. Callers relax ReadOnly where editing is needed.
            return new DataGridView
            {
                Name = name, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
        }

        /// <summary>
        /// Controls are added in the order given. On the settings page the Fill grid comes before
        /// the bottom-docked button, so the button docks first.
        /// </summary>
        private void AddPage(string text, params System.Windows.Forms.Control[] controls)
        {
            TabPage page = new TabPage(text);
            page.Controls.AddRange(controls);
            tabMain.TabPages.Add(page);
        }

        private void LoadTab(int tabNumber)
        {
            // Any index other than 0, 1 or 2 falls to the default branch, which lists the service
            // endpoints.
            switch (tabNumber)
            {
                case 0:
                    // Shows only the newest 1000 rows by id.
                    dgvLog.DataSource = Select("SELECT * FROM Log ORDER BY id DESC LIMIT 1000");
                    break;
                case 1:
                    DataTable settings = new DataTable();
                    // The table is rebuilt on every selection of this tab, so unsaved edits are
                    // lost when the user leaves the tab and comes back.
                    settings.Columns.Add("Key").ReadOnly = true;
                    settings.Columns.Add("Value");
                    Configuration config = OpenConfig();
                    foreach (string key in SettingKeys)
                    {
                        // A key absent from the file gets a null value, which the row stores as
                        // DBNull and the grid shows as an empty cell.
                        settings.Rows.Add(key, Setting(config, key));
                    }
                    dgvSetting.DataSource = settings;
                    break;
                case 2:
                    // Shows only notifications for the configured Server.Type, newest date first.
                    // Rows with the same date are ordered by request number, descending.
                    dgvNotice.DataSource = Select("SELECT REQ_DATA_NO, NTFC_TY_SYM, ESS_PARA_DTL_TXT, SHW_PARA_DTL_TXT, CRD_DT, READ_CHECK"
                        + " FROM TBIEF101 WHERE SERVER_TYPE = @serverType ORDER BY CRD_DT DESC, REQ_DATA_NO DESC");
                    break;
                default:
                    DataTable services = new DataTable();
                    services.Columns.Add("Address");
                    services.Columns.Add("Contract");
                    services.Columns.Add("State");
                    // There is one row per endpoint, so a host with several endpoints repeats its
                    // state on each of its rows.
                    foreach (ServiceHost host in SYS.ServiceManager.Hosts)
                    {
                        foreach (var endpoint in host.Description.Endpoints)
                        {
                            services.Rows.Add(endpoint.Address.Uri.ToString(), endpoint.Contract.Name, host.State.ToString());
                        }
                    }
                    dgvService.DataSource = services;
                    break;
            }
        }

        /// <summary>
        /// The connection is not opened here because the adapter's Fill opens the closed connection
        /// and closes it again.
        /// </summary>
        private static DataTable Select(string sql)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Common.GetCurrentPath() + "\\data\\fhira.db"))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
            {
                cmd.Parameters.AddWithValue("@serverType", ConfigurationManager.AppSettings["Server.Type"]);
                adapter.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// 환경설정 저장
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited so its value reaches the bound DataTable before
            // the rows are read.
            dgvSetting.EndEdit();
            Configuration config = OpenConfig();
            foreach (DataRow row in ((DataTable)dgvSetting.DataSource).Rows)
            {
                string key = row["Key"].ToString();
                // An empty cell is DBNull, whose ToString is the empty string. Saving therefore
                // writes every key that was missing from the file with an empty value.
                string value = row["Value"].ToString();
                // The indexer returns null for a key not yet in the file, so such keys are added
                // instead of assigned.
                if (config.AppSettings.Settings[key] == null)
                {
                    config.AppSettings.Settings.Add(key, value);
                }
                else
                {
                    config.AppSettings.Settings[key].Value = value;
                }
            }
            // Writes only the modified settings back to the config file.
            config.Save(ConfigurationSaveMode.Modified);
            // Drops the cached appSettings section so that later ConfigurationManager.AppSettings
            // reads, such as the Server.Type in Select, can reflect the saved file.
            ConfigurationManager.RefreshSection("appSettings");
            MessageBox.Show(this, "저장하였습니다. 설정은 재시작 후 적용됩니다.", this.Text);
        }
    }
}
