/*
 * Runs a Windows tray icon for a background agent. On start it launches a service through Common,
 * prunes and watches a local SQLite database, fetches an updater file from the server when needed,
 * writes component versions into two XML config files and pulls notifications from a REST endpoint
 * into the table TBIEF101. Notifications go from HttpUtil requests into SQLite rows, and
 * NoticePopupSelect then reads the newest unread row back and shows it in a notice form. An hourly
 * timer repeats the notification fetch, and a FileSystemWatcher on the database file drives
 * error-log popups through the maxLogid marker. Tray menu items open forms, restart through the
 * updater executable, or exit, which stops the service.
 */
using Elmetro.Di.Api.Util;
using Elmetro.Di.Agent.Control;
using Elmetro.Di.Agent.Forms;
using System;
using System.Collections;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Net;
using System.Reflection;
using System.Xml;
using Elmetro.Di.Agent.Model.Response;
using Newtonsoft.Json;
using Elmetro.Di.Api.Model.Response;
using System.Threading;
using System.Diagnostics;

namespace Elmetro.Di.Agent
{
    /// <summary>
    /// Owns one tray icon for the life of the process. Build it with the shared Common instance,
    /// call Initialize once on the thread that runs the WinForms message loop, and call Dispose to
    /// remove the icon. Dispose releases only the NotifyIcon, so the service is stopped by the
    /// ApplicationExit handler rather than by Dispose.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("31FD8E9D-612A-4881-AFD2-E04A37A5A86F")]
    internal class TrayIcon : IDisposable
    {       
        /// <summary>
        /// Tray icon created in the constructor; Initialize sets its icon, menu and tooltip, and
        /// Dispose releases it.
        /// </summary>
        private NotifyIcon ni;
        /// <summary>
        /// Shared agent context: it supplies ServiceManager for start and shutdown and
        /// AgentUpdateVersion for the update check, and it is passed to every form this class
        /// opens.
        /// </summary>
        private Control.Common sys;

        /// <summary>
        /// File name used in two places: under _tempdir by ReloadConfigFile and configExists, and
        /// under currentPath by realconfigExists.
        /// </summary>
        private string _configFileName = "belrinex.exe.config";
        /// <summary>
        /// Folder that holds the temporary config copy, which ReloadConfigFile merges and then
        /// deletes.
        /// </summary>
        private string _tempdir = @"C:\Temp";
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("Agent SystemTray");

        /// <summary>
        /// The updater's config file in currentPath. SetValueBySectionNameAndKeyAgentUpdate loads
        /// and rewrites it, so the file must already exist there or the load throws.
        /// </summary>
        private string _configFileNameUpdate = "ElmetroAgentUpdate.exe.config";
        private static string res_directory = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "data");
        /// <summary>
        /// Connection string for every TBIEF101 query and for getlogmaxID. It points at the data
        /// folder under the startup path, which is the same database that LogUtil opens through
        /// Common.GetCurrentPath and that the watcher observes.
        /// </summary>
        private static string strConn = "Data Source=" + res_directory + "\\fhira.db";

        /// <summary>
        /// The constructor calls GetStdVldData on this object before Initialize uses SetMessage to
        /// build log texts.
        /// </summary>
        private MessageUtil messageUtil = new MessageUtil();
        string currentPath = Common.GetCurrentPath();

        /// <summary>
        /// Highest Log id already reported. Initialize seeds it from getlogmaxID, and
        /// ErrorLogPopupSelect replaces it with the maxid of each query, so the next count starts
        /// after that id.
        /// </summary>
        private string maxLogid = string.Empty;

        /// <summary>
        /// Set only by NoticeCheck when its request, parsing or storing throws. Once it is true, an
        /// exception that later reaches Initialize's outer catch no longer shows the administrator
        /// prompt and no longer shuts the service down.
        /// </summary>
        private bool noticeFailed = false;

        /// <summary>
        /// Read once when the object is built. Only the value "Y" lets Log_Alram show popups, so a
        /// later change to the setting takes effect only in a new instance.
        /// </summary>
        public string chkError = ConfigurationManager.AppSettings["Doc.ErrPopup"];

        /// <summary>
        /// Owner window for the restart confirmation; Restart_Click disposes it after the user
        /// answers Yes.
        /// </summary>
        private Form restartMsgFrm = new Form();

        /// <summary>
        /// Each download method replaces this with a new WebClient, so it holds the one used last.
        /// </summary>
        private WebClient client;

        /// <summary>
        /// Full target path of the latest DownloadNewAgent call: the startup folder joined with the
        /// file name the server gave.
        /// </summary>
        private string savedFilePath;

        /// <summary>
        /// Row count reported by the last ErrorLogPopupSelect query.
        /// </summary>
        public int cnt;

        /// <summary>
        /// Popup text built by ErrorLogPopupSelect and read by Log_Alram; an empty string means
        /// there is nothing to show.
        /// </summary>
        public string message;

        public TrayIcon(Common common)
        {
            ni = new NotifyIcon();
            sys = common;
            // Loads message data before any SetMessage call in this class needs it.
            messageUtil.GetStdVldData();
        }       

        public void Dispose()
        {
            ni.Dispose();
        }

        /// <summary>
        /// Starts the agent. maxLogid is read first, so the watcher armed later reports only log
        /// rows written after this point. Steps inside the outer try that have their own catch log
        /// a message and let startup continue. StartUpService, InitWatcher, createtable_TBIEF101
        /// and the timer setup have no catch of their own, so a throw from any of them goes to the
        /// outer catch.
        /// </summary>
        public void Initialize()
        {
            maxLogid = getlogmaxID();
            ni.Icon = Elmetro.Di.Agent.Properties.Resources.EformElmetro;
            ni.Visible = true;
            ni.ContextMenuStrip = CreateMenu();

            // A missing or unknown Server.Type matches none of the branches and leaves the tooltip
            // text unset.
            string serverType = ConfigurationManager.AppSettings["Server.Type"];

            if (serverType == "Ope")
            {
                ni.Text = "ELMETRO e-Form Agent - 운영서버";
            }
            else if (serverType == "Dev")
            {
                ni.Text = "ELMETRO e-Form Agent - 검증서버";
            }
            else if (serverType == "Brk")
            {
                ni.Text = "ELMETRO e-Form Agent - 브로커서버";
            }
            else if (serverType == "Tst")
            {
                ni.Text = "ELMETRO e-Form Agent - 테스트서버";
            }
            // Registered before the service starts, so every normal exit, including the menu's
            // exit item, stops the service.
            Application.ApplicationExit += Application_ApplicationExit;           
            try
            {
                // If this throws, every later step is skipped and control goes to the outer catch.
                sys.ServiceManager.StartUpService();

                //fhira.db 로그 삭제
                try
                {
                    // Prunes old log rows first (see DeleteLog). A failure is logged and does not
                    // stop startup.
                    DeleteLog();
                }
                catch (Exception)
                {
                    string message = messageUtil.SetMessage("error.agent.fhiraDeleteError");
                    log.Error(message);
                }

                //파일감시 초기화
                InitWatcher();

                //에이전트 업데이트
                try
                {
                    // Downloads an updater file when the server's version list calls for one. Any
                    // exception is logged and startup goes on.
                    CheckAvailableAgentUpdateVersion();
                }
                catch (Exception)
                {
                    string message = messageUtil.SetMessage("error.agent.agentUpdateError");
                    log.Error(message);
                }

                //config parameter 생성
                try
                {
                    // Writes the current component versions into both config files.
                    DllConfigSave();
                }
                catch (Exception)
                {
                    string message = messageUtil.SetMessage("error.agent.appConfigSaveFail");
                    log.Error(message);
                }

                //알림 테이블 생성
                createtable_TBIEF101();

                //알림 체크
                try
                {
                    // Comes after createtable_TBIEF101, so the table and its added columns exist
                    // before notices are stored or read. Failures inside NoticeCheck's own try are
                    // handled there, so this catch sees only errors outside that try.
                    NoticeCheck();
                }
                catch (Exception)
                {
                    string message = messageUtil.SetMessage("error.agent.selectNotice");
                    log.Error(message);
                }

                //REST-API 요청 이력 영역
                try
                {
                    // Fetches types "01" and "02" before the popup, so NoticePopupSelect("N")
                    // picks the newest unread row from what was just stored.
                    getefomNtfcList("01");
                    getefomNtfcList("02");

                    NoticePopupSelect("N");
                }
                catch (Exception)
                {
                    string message = messageUtil.SetMessage("error.agent.selectReqDocListFailed");
                    log.Error(message);
                }
                // Drops everything up to and including the last dash to get the server label.
                // Example: for the text "X Agent - label", idx is 8, Substring(0, 9) is "X Agent
                // -", and Replace leaves " label" with its leading space. With no dash, idx is -1
                // and the whole text is used.
                int idx = ni.Text.LastIndexOf("-");
                string serverTypeText = idx < 0 ? ni.Text : ni.Text.Replace(ni.Text.Substring(0, idx + 1), "");
                string message1 = messageUtil.SetMessage("msg.agent.start", serverTypeText);
                log.Info(message1);

                //--------------------------------------------
                //timer 선언
                System.Timers.Timer timer = new System.Timers.Timer();

                //interval 설정
                timer.Interval = 3600000;

                //elapsed 이벤트리스너 등록
                timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);

                //timer start
                timer.Start();
            }
            catch (Exception)
            {
                // Reached when startup fails outside the per-step catches. Unless NoticeCheck
                // failed earlier, the user is told to run with administrator rights, and the
                // service is stopped before the application exits.
                if (noticeFailed == false)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine($"API 서비스 기동 중 오류가 발생하였습니다.");
                    sb.AppendLine($"관리자 권한으로 실행하세요.");
                    MessageBox.Show(sb.ToString());
                    sys.ServiceManager.ShutdownService();
                    Application.Exit();
                }
            }
        }

        // 주기적 알림 조회
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Raised every 3,600,000 ms, that is hourly, by the timer Initialize starts. A
            // System.Timers.Timer with no synchronizing object raises this on a thread-pool
            // thread, so any notice form NoticeCheck opens is created there and not on the tray's
            // UI thread. Only NoticeCheck shows a popup on this path; the "01" and "02" rows
            // stored here are not displayed.
            getefomNtfcList("01");
            getefomNtfcList("02");
            NoticeCheck();
        }

        // 파일감시
        private void InitWatcher()
        {
            // Watches only LastWrite changes to fhira.db under the data folder. Any write to that
            // file, including the TBIEF101 inserts made by this class, raises Changed and runs
            // Log_Alram on a thread-pool thread.
            string path = Common.GetCurrentPath();
            FileSystemWatcher watcher = new FileSystemWatcher
            {
                Path = path + "/data/",
                NotifyFilter = NotifyFilters.LastWrite,
                Filter = "fhira.db",
                IncludeSubdirectories = true
            };

            //이벤트 등록
            watcher.Changed += new FileSystemEventHandler(Log_Alram);
            watcher.EnableRaisingEvents = true;

        }

        // 로그감시
        private void Log_Alram(object sender, FileSystemEventArgs e)
        {
            // Does nothing unless chkError is "Y". The popup is modal, so this watcher callback
            // stays blocked until the user closes it.
            if (chkError == "Y")
            {
                ErrorLogPopupSelect();
                if (message != string.Empty)
                {
                    AgentPopUp agentPopUp = new AgentPopUp("Error");
                    agentPopUp.Value = message.ToString();
                    agentPopUp.ShowDialog();
                }
            }
        }

        // 럿져오기( 예..건 발생했습니다...)
        private void ErrorLogPopupSelect()
        {
            // message is reset first, so a null result leaves it empty and Log_Alram shows
            // nothing. The query gets a window that starts 60 seconds before now, plus the last
            // reported id. From the first row returned, cnt goes into the text and maxid becomes
            // the new marker. Example: a row with cnt 3 and maxid "123" gives a message naming 3
            // entries and sets maxLogid to "123".
            DataTable dt = new DataTable();
            message = string.Empty;

            string path = Common.GetCurrentPath();
            // Builds the same database path from Common.GetCurrentPath instead of using strConn.
            using (LogUtil lu = new LogUtil($"Data Source={path}{"\\data\\fhira.db; Version = 3;"}"))
            {
                DateTime filterTime = DateTime.Now;
                DateTime searchDateFrom = filterTime.AddSeconds(-60);
                dt = lu.SelectDocLogUseDataTableOrderBYDateTime(searchDateFrom, maxLogid);

                if (dt != null)
                {
                    cnt = Convert.ToInt32(dt.Rows[0]["cnt"]);
                    message = $"ELMETRO e-Form Agent  \r\n" + cnt + "건의 로그가 발생하였습니다!";
                    maxLogid = dt.Rows[0]["maxid"].ToString();
                }
            }
        }

        // Notice Show
        private void NoticePopupSelect(string noticeYn)
        {
            // Shows the newest unread stored notice. With noticeYn "N" it covers request types
            // "01" and "02", filtered by the display flags. Any other value covers type "03" with
            // no flag filter. At most one form opens, because the query ends in LIMIT 1.
            var serverType = ConfigurationManager.AppSettings["Server.Type"];
            ArrayList strValue = new ArrayList();
            ArrayList strValue1 = new ArrayList();
            string typeWhere = string.Empty;
            string typeWhere1 = string.Empty;

            //표시여부 filter get
            string typeAll = ConfigurationManager.AppSettings["Doc.TypeAll"];

            string typeSupplement = ConfigurationManager.AppSettings["Doc.TypeSupplement"];
            string typeDissent = ConfigurationManager.AppSettings["Doc.TypeDissent"];
            string typeSupplementTA = ConfigurationManager.AppSettings["Doc.TypeSupplementTA"];
            string typeDissentTA = ConfigurationManager.AppSettings["Doc.TypeDissentTA"];
            string typeAssessment = ConfigurationManager.AppSettings["Doc.TypeAssessment"];
            string typeMedicalfee = ConfigurationManager.AppSettings["Doc.TypeMedicalfee"];
            string typeDRG = ConfigurationManager.AppSettings["Doc.TypeDRG"];

            // Builds two IN-lists of quoted codes: strValue for FOM_REF_BIZ_TP_CD and strValue1
            // for INSUP_TP_CD. Doc.TypeAll set to "Y" takes every code at once.
            if(typeAll == "Y")
            {
                strValue.Add("'02','03','04','05','07'");
                strValue1.Add("'4','5','7','8'");
            }
            else
            {
                // Either supplement flag adds business code '02' and either dissent flag adds
                // '03'. Codes '04', '05' and '07' each follow one flag.
                if (typeSupplement == "Y" || typeSupplementTA == "Y")
                {
                    strValue.Add("'02'");
                }
                if (typeDissent == "Y" || typeDissentTA == "Y")
                {
                    strValue.Add("'03'");
                }
                if (typeAssessment == "Y")
                {
                    strValue.Add("'04'");
                }
                if (typeMedicalfee == "Y")
                {
                    strValue.Add("'05'");
                }
                if (typeDRG == "Y")
                {
                    strValue.Add("'07'");
                }

                // '4' comes from the non-TA supplement or dissent flags and '8' from the TA ones,
                // while '5' and '7' are always added. Example: with only Doc.TypeSupplement set to
                // "Y", strValue is ['02'] and strValue1 is ['4','5','7'].
                if (typeSupplement == "Y" || typeDissent == "Y")
                {
                    strValue1.Add("'4'");
                }
                strValue1.Add("'5'");
                strValue1.Add("'7'");

                if (typeSupplementTA == "Y" || typeDissentTA == "Y")
                {
                    strValue1.Add("'8'");
                }
            }

            // Joins the items with a comma between each pair and none after the last: ['02'] gives
            // "'02'" and ['02','04'] gives "'02','04'". An empty list leaves typeWhere empty.
            for (int i = 0; i < strValue.Count; i++)
            {
                if (i < strValue.Count - 1)
                {
                    typeWhere += strValue[i] + ",";
                }
                else
                {
                    typeWhere += strValue[i];
                }
            }

            for (int i = 0; i < strValue1.Count; i++)
            {
                if (i < strValue1.Count - 1)
                {
                    typeWhere1 += strValue1[i] + ",";
                }
                else
                {
                    typeWhere1 += strValue1[i];
                }
            }

            DataTable dt = new DataTable();

            // The connection is not opened here; SQLiteDataAdapter.Fill opens a closed connection
            // itself and closes it again when done.
            using (SQLiteConnection conn = new SQLiteConnection(strConn))
            {
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.CommandType = CommandType.Text;

                string strSql = string.Empty;

                // The outer SELECT takes one row from the UNION of two inner queries, and UNION
                // also drops rows that appear in both.
                strSql += @"SELECT   REQ_DATA_NO";
                strSql += @"     ,   ESS_PARA_DTL_TXT";
                strSql += @"     ,   SHW_PARA_DTL_TXT";
                strSql += @"     ,   CRD_DT" ;
                strSql += @"     ,   READ_CHECK FROM  (" ;
                strSql += @" SELECT  REQ_DATA_NO";
                strSql += @"     ,   ESS_PARA_DTL_TXT";
                strSql += @"     ,   SHW_PARA_DTL_TXT";
                strSql += @"     ,   CRD_DT";
                // The READ_CHECK column is the count of unread rows in the same notice family
                // minus one, which is how many remain besides the one shown. Example: 3 unread
                // rows give 2. This count ignores the type lists and SERVER_TYPE.
                if (noticeYn == "N")
                {
                    strSql += @"     , (SELECT COUNT(*) - 1";
                    strSql += @"          FROM TBIEF101";
                    strSql += @"         WHERE NTFC_TY_SYM IN  ('01', '02') ";
                    strSql += @"           AND READ_CHECK = 'N'  ) AS READ_CHECK";
                }
                else
                {
                    strSql += @"     , (SELECT COUNT(*) - 1";
                    strSql += @"          FROM TBIEF101";
                    strSql += @"         WHERE NTFC_TY_SYM = '03'";
                    strSql += @"           AND READ_CHECK = 'N'  ) AS READ_CHECK";
                }
                strSql += @"  FROM TBIEF101";
                // For "N", this first half needs both the business code and the insurance code to
                // be in the lists. The second half below checks only the business code, so a row
                // that passes either half qualifies.
                if (noticeYn == "N")
                {
                    strSql += @"   WHERE NTFC_TY_SYM IN  ('01', '02')";
                    strSql += @"   AND FOM_REF_BIZ_TP_CD IN (" + typeWhere + ")";
                    strSql += @"   AND INSUP_TP_CD    IN (" + typeWhere1 + ")";
                    strSql += @"   AND READ_CHECK = 'N'";
                }
                else
                {
                    strSql += @"   WHERE NTFC_TY_SYM = '03'";
                    strSql += @"   AND READ_CHECK = 'N'";
                }
                // Both halves keep only rows stored for the current Server.Type, which is bound as
                // a parameter.
                strSql += @" AND SERVER_TYPE = @serverType";                                  
                strSql += @" UNION  " ;
                strSql += @" SELECT REQ_DATA_NO";
                strSql += @"     ,  ESS_PARA_DTL_TXT";
                strSql += @"     ,  SHW_PARA_DTL_TXT";
                strSql += @"     ,  CRD_DT";
                if (noticeYn == "N")
                {
                    strSql += @"     ,  (SELECT COUNT(*) - 1 ";
                    strSql += @"           FROM TBIEF101";
                    strSql += @"          WHERE NTFC_TY_SYM IN  ('01', '02')";
                    strSql += @"            AND READ_CHECK = 'N'  ) AS READ_CHECK";
                }
                else
                {
                    strSql += @"     ,  (SELECT COUNT(*) - 1 ";
                    strSql += @"           FROM TBIEF101";
                    strSql += @"          WHERE NTFC_TY_SYM = '03' ";
                    strSql += @"            AND READ_CHECK = 'N'  ) AS READ_CHECK";
                }
                strSql += @"   FROM TBIEF101";
                if (noticeYn == "N")
                {
                    strSql += @"    WHERE NTFC_TY_SYM IN  ('01', '02')";
                    strSql += @"   AND FOM_REF_BIZ_TP_CD IN (" + typeWhere + ")";
                    strSql += @"    AND READ_CHECK = 'N'";
                }
                else
                {
                    strSql += @"    WHERE NTFC_TY_SYM = '03'";
                    strSql += @"    AND READ_CHECK = 'N'";
                }
                strSql += @" AND SERVER_TYPE = @serverType";            
                // Sorts by REQ_DATA_NO with the highest first and keeps one row.
                strSql += @") ORDER BY REQ_DATA_NO DESC LIMIT  1 ";
  
                cmd.CommandText = strSql;
                cmd.Parameters.AddWithValue("@serverType", serverType);
                cmd.Connection = conn;

                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }

                // No unread notice, so no form is shown.
                if (dt.Rows.Count == 0)
                    return;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Passes the row's fields and the count of other unread rows to the notice
                    // form, which is shown modally.
                    var frm = new AgentNoticeForm(sys)
                    {
                        noticeYn = noticeYn,
                        title = dt.Rows[i]["ESS_PARA_DTL_TXT"].ToString(),
                        regdt = dt.Rows[i]["CRD_DT"].ToString(),
                        content = dt.Rows[i]["SHW_PARA_DTL_TXT"].ToString(),
                        noticecnt = dt.Rows[i]["READ_CHECK"].ToString(),
                        reqdatano = dt.Rows[i]["REQ_DATA_NO"].ToString()
                    };
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Reads the version of six files in the process's working directory and writes each one,
        /// formatted by GetAssemblyVerSion, under a fixed key into both the live config and the
        /// updater config. Each file is read into memory and loaded from the byte array, so the
        /// file on disk is not held open. If any step fails, the catch writes back to both files
        /// the values ConfigurationManager already holds for the same keys.
        /// </summary>
        private void DllConfigSave()
        {
            try
            {
                // Relative file names resolve against the current working directory, not against
                // currentPath.
                byte[] dllsBytes1 = System.IO.File.ReadAllBytes("belrinex.exe");
                var b1 = Assembly.Load(dllsBytes1);
                var elmetroAgentVer = GetAssemblyVerSion((b1.GetName().Version).ToString());

                byte[] dllsBytes2 = System.IO.File.ReadAllBytes("Elmetro.Di.Api.dll");
                var b2 = Assembly.Load(dllsBytes2);
                var elmetroDiVer = GetAssemblyVerSion((b2.GetName().Version).ToString());

                byte[] dllsBytes3 = System.IO.File.ReadAllBytes("Elmetro.Ef.Eform.dll");
                var b3 = Assembly.Load(dllsBytes3);
                var elmetroEfVer = GetAssemblyVerSion((b3.GetName().Version).ToString());

                byte[] dllsBytes4 = System.IO.File.ReadAllBytes("Elmetro.Token.dll");
                var b4 = Assembly.Load(dllsBytes4);
                var elmetroTokenVer = GetAssemblyVerSion((b4.GetName().Version).ToString());

                byte[] dllsBytes5 = System.IO.File.ReadAllBytes("AlsaLor.dll");
                var b5 = Assembly.Load(dllsBytes5);
                var alsaLorVer = GetAssemblyVerSion((b5.GetName().Version).ToString());

                byte[] dllsBytes6 = System.IO.File.ReadAllBytes("ElmetroAgentUpdate.exe");
                var b6 = Assembly.Load(dllsBytes6);
                var elmetroUpdateVer = GetAssemblyVerSion((b6.GetName().Version).ToString());

                // The live config is written first, using the running process's config file.
                var _Agent = SetValueBySectionNameAndKey("appSettings", "Elmetro.Di.Agent", elmetroAgentVer);
                var _Api = SetValueBySectionNameAndKey("appSettings", "Elmetro.Di.Api", elmetroDiVer);
                var _Eform = SetValueBySectionNameAndKey("appSettings", "Elmetro.Ef.Eform", elmetroEfVer);
                var _Token = SetValueBySectionNameAndKey("appSettings", "Elmetro.Token", elmetroTokenVer);
                var _DiCom = SetValueBySectionNameAndKey("appSettings", "AlsaLor", alsaLorVer);
                var _Update = SetValueBySectionNameAndKey("appSettings", "Elmetro.Ef.Agent.Update", elmetroUpdateVer);

                // The same six keys and values then go into the updater's config file.
                var _AgentUp = SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Di.Agent", elmetroAgentVer);
                var _ApiUp = SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Di.Api", elmetroDiVer);
                var _EformUp = SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Ef.Eform", elmetroEfVer);
                var _TokenUp = SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Token", elmetroTokenVer);
                var _DiComUp = SetValueBySectionNameAndKeyAgentUpdate("appSettings", "AlsaLor", alsaLorVer);
                var _UpdateUp = SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Ef.Agent.Update", elmetroUpdateVer);

                // Doc.ReStartValue is added as "Y" to both files only when the config beside the
                // executable has no such key. realconfigExists returns its "" default in that
                // case, so an existing value, even "N", is kept.
                if (realconfigExists("configuration/appSettings/add[@key='Doc.ReStartValue']", "") == "")
                {
                    SetValueBySectionNameAndKey("appSettings", "Doc.ReStartValue", "Y");
                    SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Doc.ReStartValue", "Y");
                }
            }
            catch
            {
                // Fallback: the values already loaded for these keys are written back to both
                // files.
                var _Agent = ConfigurationManager.AppSettings["Elmetro.Di.Agent"];
                var _Api = ConfigurationManager.AppSettings["Elmetro.Di.Api"];
                var _Eform = ConfigurationManager.AppSettings["Elmetro.Ef.Eform"];
                var _Token = ConfigurationManager.AppSettings["Elmetro.Token"];
                var _DiCom = ConfigurationManager.AppSettings["AlsaLor"];
                var _Update = ConfigurationManager.AppSettings["Elmetro.Ef.Agent.Update"];

                SetValueBySectionNameAndKey("appSettings", "Elmetro.Di.Agent", _Agent);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Di.Api", _Api);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Ef.Eform", _Eform);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Token", _Token);
                SetValueBySectionNameAndKey("appSettings", "AlsaLor", _DiCom);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Ef.Agent.Update", _Update);

                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Di.Agent", _Agent);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Di.Api", _Api);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Ef.Eform", _Eform);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Token", _Token);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "AlsaLor", _DiCom);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Ef.Agent.Update", _Update);
            }
        }

        private string GetAssemblyVerSion(string AssemblyVersion)
        {
            char spilter = '.';
            string[] AssemblyArray = AssemblyVersion.Split(spilter);
 
            return AssemblyArray[0] + '.' + AssemblyArray[1] + '.' + AssemblyArray[2] + '.' + AssemblyArray[3].PadLeft(3, '0');
        }

        /// <summary>
        /// 环境变量-设置(Sec=root;Key=language;Value=zh-CN)
        /// </summary>
        /// <param name="sectionName">名(如:appSettings)</param>
        /// <param name="key">键值(如:version)</param>
        /// <param name="value">版本值(如:1.0.1)</param>
        internal string SetValueBySectionNameAndKeyAgentUpdate(string sectionName, string key, string value)
        {
            FileInfo crFileInfo = new FileInfo(string.Format("{0}\\{1}", currentPath, _configFileNameUpdate));

            XmlDocument doc = new XmlDocument();
            doc.Load(crFileInfo.FullName);
            string msg = string.Empty;

            XmlNode node = doc.SelectSingleNode(string.Format("//{0}/add[@key='{1}']", sectionName, key));
            if (node != null)
            {
                XmlElement element = (XmlElement)node;
                element.Attributes["value"].Value = value;
            }
            else
            {
                XmlElement elem = doc.CreateElement("add");
                elem.SetAttribute("key", key);
                elem.SetAttribute("value", value);
                XmlNode appNode = doc.SelectSingleNode("//" + sectionName);
                if (appNode != null)
                {
                    appNode.AppendChild(elem);
                }
            }

            doc.Save(crFileInfo.FullName);
            ConfigurationManager.RefreshSection(sectionName);

            return GetValueBySectionNameAndKeyUpdate(sectionName, key);
        }

        /// <summary>
        /// 특성값 Get
        /// </summary>
        private string GetValueBySectionNameAndKeyUpdate(string sectionName, string key)
        {
            // Returns "" instead of null when the section is not a NameValueCollection or the key
            // is absent.
            string value = string.Empty;
            System.Collections.Specialized.NameValueCollection section = ConfigurationManager.GetSection(sectionName) as System.Collections.Specialized.NameValueCollection;
            if (section != null)
            {
                string configValue = section[key];
                if (configValue != null)
                {
                    value = configValue.ToString();
                }
            }

            return value;
        }

        /// <summary>
        /// 환경변수-설정(Sec=root;Key=language;Value=zh-CN)
        /// </summary>
        /// <param name="sectionName">명(如:appSettings)</param>
        /// <param name="key">키值  (如:version)</param>
        /// <param name="value">版本값(如:１.０.５)</param>
        /// <example>
        /// SetValueBySectionNameAndKey("appSettings","version","6.0.5")
        /// </example>
        internal string SetValueBySectionNameAndKey(string sectionName, string key, string value)
        {
            // Same edit as SetValueBySectionNameAndKeyAgentUpdate, applied to the running
            // process's config file as AppDomain reports it. The RefreshSection call afterwards
            // makes ConfigurationManager reread the saved file, so the returned value and later
            // AppSettings reads see the change.
            string msg = string.Empty;
            XmlDocument doc = new XmlDocument();
            doc.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

            XmlNode node = doc.SelectSingleNode(string.Format("//{0}/add[@key='{1}']", sectionName, key));
            if (node != null)
            {
                XmlElement element = (XmlElement)node;
                element.Attributes["value"].Value = value;
            }
            else
            {
                XmlElement elem = doc.CreateElement("add");
                elem.SetAttribute("key", key);
                elem.SetAttribute("value", value);
                XmlNode appNode = doc.SelectSingleNode("//" + sectionName);
                if (appNode != null)
                {
                    appNode.AppendChild(elem);
                }
            }

            doc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            ConfigurationManager.RefreshSection(sectionName);

            return GetValueBySectionNameAndKey(sectionName, key);
        }

        /// <summary>
        /// 값 Get
        /// </summary>
        private string GetValueBySectionNameAndKey(string sectionName, string key)
        {
            // Returns "" for a missing section or key, so callers test against an empty string
            // rather than null.
            string value = string.Empty;
            System.Collections.Specialized.NameValueCollection section = ConfigurationManager.GetSection(sectionName) as System.Collections.Specialized.NameValueCollection;
            if (section != null)
            {
                string configValue = section[key];
                if (configValue != null)
                {
                    value = configValue.ToString();
                }
            }

            return value;
        }

        /// <summary>
        /// Merges a config copy left in _tempdir into the live config, and returns at once when no
        /// copy exists. If any compared key differs, the live appSettings are rewritten with the
        /// copy's values, except Doc.ErrPopup, which is written with its current live value. The
        /// copy is deleted only after this succeeds. Any exception is logged and leaves the copy in
        /// place for a later call.
        /// </summary>
        public void ReloadConfigFile()
        {
            try
            {
                string configFilePath = string.Format("{0}\\{1}", _tempdir, _configFileName);
                FileInfo crFileInfo = new FileInfo(configFilePath);

                if (!crFileInfo.Exists)
                    return;

                XmlDocument doc = new XmlDocument();
                // With no XmlResolver, loading does not fetch any external resource the document
                // refers to.
                doc.XmlResolver = null;
                doc.Load(crFileInfo.FullName);

                // These eight keys are read directly and must exist in the copy; a missing one
                // throws, which ends in the catch with the file kept. The other keys go through
                // configExists with the default "N" or "".
                var SecureOld = doc.SelectSingleNode("configuration/appSettings/add[@key='Server.Secure']").Attributes["value"].Value;
                var TokenOld = doc.SelectSingleNode("configuration/appSettings/add[@key='Server.UseToken']").Attributes["value"].Value;
                var ServetOld = doc.SelectSingleNode("configuration/appSettings/add[@key='Server.Type']").Attributes["value"].Value;
                var BrkIpOld = doc.SelectSingleNode("configuration/appSettings/add[@key='Server.Brk.IPAddress']").Attributes["value"].Value;
                var BrkPortOld = doc.SelectSingleNode("configuration/appSettings/add[@key='Server.Brk.Port']").Attributes["value"].Value;
                var TstIpOld = doc.SelectSingleNode("configuration/appSettings/add[@key='Server.Tst.IPAddress']").Attributes["value"].Value;
                var TstPortOld = doc.SelectSingleNode("configuration/appSettings/add[@key='Server.Tst.Port'] ").Attributes["value"].Value;
                var NoticeRcvOld = doc.SelectSingleNode("configuration/appSettings/add[@key='Notice.Rcv']").Attributes["value"].Value;
                var DocErrPopOld = configExists("configuration/appSettings/add[@key='Doc.ErrPopup']", "N");
                var TypeAllOld = configExists("configuration/appSettings/add[@key='Doc.TypeAll']", "N");
                var Doc1TypeOld = configExists("configuration/appSettings/add[@key='Doc.TypeSupplement']", "N");
                var Doc2TypeOld = configExists("configuration/appSettings/add[@key='Doc.TypeDissent']", "N");
                var Doc1TypeTAOld = configExists("configuration/appSettings/add[@key='Doc.TypeSupplementTA']", "N");
                var Doc2TypeTAOld = configExists("configuration/appSettings/add[@key='Doc.TypeDissentTA']", "N");
                var Doc3TypeOld = configExists("configuration/appSettings/add[@key='Doc.TypeAssessment']", "N");
                var Doc4TypeOld = configExists("configuration/appSettings/add[@key='Doc.TypeMedicalfee']", "N");
                var Doc32TypeOld = configExists("configuration/appSettings/add[@key='Doc.TypeDRG']", "N");
                var YkihoOld = configExists("configuration/appSettings/add[@key='Ykiho']", "");
                var ReStartValueOld = configExists("configuration/appSettings/add[@key='Doc.ReStartValue']", "");

                // Current values from the loaded configuration; a key it lacks reads as null.
                var SecureNew = ConfigurationManager.AppSettings["Server.Secure"];
                var TokenNew = ConfigurationManager.AppSettings["Server.UseToken"];
                var ServetNew = ConfigurationManager.AppSettings["Server.Type"];
                var BrkIpNew = ConfigurationManager.AppSettings["Server.Brk.IPAddress"];
                var BrkPortNew = ConfigurationManager.AppSettings["Server.Brk.Port"];
                var TstIpNew = ConfigurationManager.AppSettings["Server.Tst.IPAddress"];
                var TstPortNew = ConfigurationManager.AppSettings["Server.Tst.Port"];
                var NoticeRcvNew = ConfigurationManager.AppSettings["Notice.Rcv"];
                var DocErrPopNew = ConfigurationManager.AppSettings["Doc.ErrPopup"];
                var TypeAllNew = ConfigurationManager.AppSettings["Doc.TypeAll"];
                var Doc1TypeNew = ConfigurationManager.AppSettings["Doc.TypeSupplement"];
                var Doc2TypeNew = ConfigurationManager.AppSettings["Doc.TypeDissent"];
                var Doc1TypeTANew = ConfigurationManager.AppSettings["Doc.TypeSupplementTA"];
                var Doc2TypeTANew = ConfigurationManager.AppSettings["Doc.TypeDissentTA"];
                var Doc3TypeNew = ConfigurationManager.AppSettings["Doc.TypeAssessment"];
                var Doc4TypeNew = ConfigurationManager.AppSettings["Doc.TypeMedicalfee"];
                var Doc32TypeNew = ConfigurationManager.AppSettings["Doc.TypeDRG"];
                var YkihoNew = ConfigurationManager.AppSettings["Ykiho"];
                var ReStartValueNew = ConfigurationManager.AppSettings["Doc.ReStartValue"];

                // A difference in any one key starts the rewrite. Equals on a non-null old value
                // against a null new value also counts as a difference.
                if (!SecureOld.Equals(SecureNew) ||
                    !TokenOld.Equals(TokenNew) ||
                    !ServetOld.Equals(ServetNew) ||
                    !BrkIpOld.Equals(BrkIpNew) ||
                    !BrkPortOld.Equals(BrkPortNew) ||
                    !TstIpOld.Equals(TstIpNew) ||
                    !TstPortOld.Equals(TstPortNew) ||
                    !NoticeRcvOld.Equals(NoticeRcvNew) ||
                    !DocErrPopOld.Equals(DocErrPopNew) ||
                    !TypeAllOld.Equals(TypeAllNew) ||
                    !Doc1TypeOld.Equals(Doc1TypeNew) ||
                    !Doc2TypeOld.Equals(Doc2TypeNew) ||
                    !Doc1TypeTAOld.Equals(Doc1TypeTANew) ||
                    !Doc2TypeTAOld.Equals(Doc2TypeTANew) ||
                    !Doc3TypeOld.Equals(Doc3TypeNew) ||
                    !Doc4TypeOld.Equals(Doc4TypeNew) ||
                    !Doc32TypeOld.Equals(Doc32TypeNew) ||
                    !YkihoOld.Equals(YkihoNew) ||
                    !ReStartValueOld.Equals(ReStartValueNew))
                {
                    // Writes through the Configuration API to the executable's config. ForceSave
                    // marks the section for saving, and the refresh makes AppSettings show the
                    // result at once.
                    Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    config.AppSettings.Settings["Server.Secure"].Value = SecureOld;
                    config.AppSettings.Settings["Server.UseToken"].Value = TokenOld;
                    config.AppSettings.Settings["Server.Type"].Value = ServetOld;
                    config.AppSettings.Settings["Server.Brk.IPAddress"].Value = BrkIpOld;
                    config.AppSettings.Settings["Server.Brk.Port"].Value = BrkPortOld;
                    config.AppSettings.Settings["Server.Tst.IPAddress"].Value = TstIpOld;
                    config.AppSettings.Settings["Server.Tst.Port"].Value = TstPortOld;
                    config.AppSettings.Settings["Notice.Rcv"].Value = NoticeRcvOld;
                    config.AppSettings.Settings["Doc.ErrPopup"].Value = DocErrPopNew;
                    config.AppSettings.Settings["Doc.TypeAll"].Value = TypeAllOld;
                    config.AppSettings.Settings["Doc.TypeSupplement"].Value = Doc1TypeOld;
                    config.AppSettings.Settings["Doc.TypeDissent"].Value = Doc2TypeOld;
                    config.AppSettings.Settings["Doc.TypeSupplementTA"].Value = Doc1TypeTAOld;
                    config.AppSettings.Settings["Doc.TypeDissentTA"].Value = Doc2TypeTAOld;
                    config.AppSettings.Settings["Doc.TypeAssessment"].Value = Doc3TypeOld;
                    config.AppSettings.Settings["Doc.TypeMedicalfee"].Value = Doc4TypeOld;
                    config.AppSettings.Settings["Doc.TypeDRG"].Value = Doc32TypeOld;
                    config.AppSettings.Settings["Ykiho"].Value = YkihoOld;
                    config.AppSettings.Settings["Doc.ReStartValue"].Value = ReStartValueOld;
                    config.AppSettings.SectionInformation.ForceSave = true;
                    config.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                }

                // Deleted after a successful comparison, so the copy is applied only once.
                crFileInfo.Delete();
            }
            catch (Exception)
            {
                string message = messageUtil.SetMessage("error.agent.appConfigLoadFail");
                log.Error(message);
            }
        }

        /// <summary>
        /// Reads one attribute value from the _tempdir copy by XPath and parses the file again on
        /// every call. It returns strPara when the node is missing or on any error, for example
        /// when the file does not exist.
        /// </summary>
        public string configExists(string xmlPara, string strPara)
        {
            try
            {
                string configFilePath = string.Format("{0}\\{1}", _tempdir, _configFileName);
                FileInfo crFileInfo = new FileInfo(configFilePath);

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(crFileInfo.FullName);

                if (doc.SelectSingleNode(xmlPara) != null)
                {
                    return doc.SelectSingleNode(xmlPara).Attributes["value"].Value;
                }
                else
                {
                    return strPara;
                }
            }
            catch
            {
                return strPara;
            }
        }

        /// <summary>
        /// Same lookup against the config beside the executable in currentPath. DllConfigSave uses
        /// it with a "" default to test whether a key exists.
        /// </summary>
        public string realconfigExists(string xmlPara, string strPara)
        {
            try
            {
                string configFilePath = string.Format("{0}\\{1}", currentPath, _configFileName);
                FileInfo crFileInfo = new FileInfo(configFilePath);

                XmlDocument doc = new XmlDocument();
                doc.Load(crFileInfo.FullName);

                if (doc.SelectSingleNode(xmlPara) != null)
                {
                    return doc.SelectSingleNode(xmlPara).Attributes["value"].Value;
                }
                else
                {
                    return strPara;
                }
            }
            catch
            {
                return strPara;
            }
        }

        /// <summary>
        /// 로그 삭제(90일 경과분)
        /// </summary>
        private void DeleteLog()
        {
            // The cutoff is midnight today minus 90 days, so the hour of the run does not matter:
            // any run on day D uses D minus 90 at 00:00. Which rows DeleteLogByDate removes
            // relative to that cutoff is decided inside LogUtil.
            string path = Common.GetCurrentPath();
            using (LogUtil lu = new LogUtil($"Data Source={path}{"\\data\\fhira.db; Version = 3;"}"))
            {
                DateTime filterTime = DateTime.Now.Date;
                lu.DeleteLogByDate(filterTime.AddDays(-90));
            }
        }



        /// <summary>
        /// Stops the service started in Initialize whenever the application exits normally.
        /// </summary>
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            sys.ServiceManager.ShutdownService();
        }

        /// <summary>
        /// Fetches type "03" notices newer than the last one stored for this server type, stores
        /// each in TBIEF101 and then shows the newest unread "03" row. It runs only when Notice.Rcv
        /// is "Y". Errors inside the try set noticeFailed instead of propagating.
        /// </summary>
        private void NoticeCheck()
        {
            var noticercvYn = ConfigurationManager.AppSettings["Notice.Rcv"];
            var serverType = ConfigurationManager.AppSettings["Server.Type"];

            if (noticercvYn.Equals("Y"))
            {
                try
                {
                    var url = "";
                    HttpUtil http = new HttpUtil();
                    var ykiho = ConfigurationManager.AppSettings["Ykiho"];
                    var NtfcTySym = "03";
                    // Starts from the highest REQ_DATA_NO stored for type "03" on this
                    // Server.Type, or "0" when none is stored (see getreqdatano).
                    string reqdatano = getreqdatano(NtfcTySym, serverType);

                    StringBuilder parameters = new StringBuilder();
                    parameters.AppendFormat("reqDataNo={0}", reqdatano);
                    parameters.AppendFormat("&ykiho={0}", ykiho);
                    parameters.AppendFormat("&ntfcTySym={0}", NtfcTySym);

                    url = GetRestUrl("efomNtfcList");
                    http.Url = string.Format("{0}?{1}", url, parameters.ToString());
                    http.SecurityType = Api.Enum.HSecurityTypeEnum.Token;

                    // The same URL is requested twice: once as HRespNoticeInfo to get each item's
                    // crd_dt, and once as raw JSON for the other fields. Item e of one response is
                    // paired with item e of the other, so both must list the same items in the
                    // same order.
                    HRespNoticeInfo noticeInfo = http.Request<HRespNoticeInfo>(Api.Enum.HContentTypeEnum.HTML);

                    var json = http.Request(Api.Enum.HHttpRequestMethodEnum.Get, Api.Enum.HContentTypeEnum.HTML);
                    var jsonObj = JsonConvert.DeserializeObject<JsonResponse>(json);

                    if (jsonObj.Data != null)
                    {
                        // Each item is inserted with its own connection and its own transaction.
                        for (var e = 0; e < jsonObj.LenOfData(); e++)
                        {
                            var Data = jsonObj.Data[e];
                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine("INSERT INTO TBIEF101(REQ_DATA_NO, FOM_REF_BIZ_TP_CD, INSUP_TP_CD, COUNT, NTFC_TY_SYM, ESS_PARA_DTL_TXT, SHW_PARA_DTL_TXT, CRD_DT, SERVER_TYPE) VALUES(@reqDataNo, @fomRefBizTpCd, @insupTpCd, @count, @ntfcTySym, @essParaDtlTxt, @shwParaDtlTxt, @crdDt, @serverType)");

                            using (SQLiteConnection conn = new SQLiteConnection(strConn))
                            {
                                string sql = sb.ToString();

                                conn.Open();
                                SQLiteTransaction sqltr = conn.BeginTransaction();
                                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                                cmd.Connection = conn;
                                cmd.Transaction = sqltr;
                                cmd.Parameters.AddWithValue("@reqDataNo", Data.req_data_no);
                                cmd.Parameters.AddWithValue("@fomRefBizTpCd", Data.fom_ref_biz_tp_cd);
                                cmd.Parameters.AddWithValue("@insupTpCd", Data.insup_tp_cd);
                                cmd.Parameters.AddWithValue("@count", Data.count);
                                cmd.Parameters.AddWithValue("@ntfcTySym", Data.ntfc_ty_sym);
                                cmd.Parameters.AddWithValue("@essParaDtlTxt", Data.ess_para_dtl_txt);
                                cmd.Parameters.AddWithValue("@shwParaDtlTxt", Data.shw_para_dtl_txt);
                                // Keeps the first 10 characters of crd_dt, so "YYYY-MM-DD
                                // hh:mm:ss" becomes "YYYY-MM-DD". A shorter string throws
                                // ArgumentOutOfRangeException, which the outer catch handles.
                                cmd.Parameters.AddWithValue("@crdDt", noticeInfo.NoticeInfos[e].crd_dt.Substring(0, 10));
                                cmd.Parameters.AddWithValue("@serverType", serverType);
                                try
                                {
                                    cmd.CommandText = sql;
                                    cmd.ExecuteNonQuery();
                                    sqltr.Commit();
                                    sb.Clear();
                                }
                                catch (SQLiteException ex)
                                {
                                    // A failed insert is rolled back and its message shown, and
                                    // the method returns, skipping the remaining items and the
                                    // popup.
                                    sqltr.Rollback();
                                    MessageBox.Show(ex.Message);
                                    return;
                                }
                            }
                        }
                        // Runs even when the list was empty, so an older unread "03" row is still
                        // shown.
                        NoticePopupSelect("Y");
                    }
                }
                catch
                {
                    noticeFailed = true;
                }
            }
        }

        #region REGION Menu
        #region REGION Menu 생성
        /// <summary>
        /// Tray Icon 우측 버튼의 context menu 생성
        /// </summary>
        /// <returns>ContextMenuStrip 객체</returns>
        private ContextMenuStrip CreateMenu()
        {
            // Builds the menu from top to bottom: about, separator, three MainForm entries,
            // separator, restart, exit. The three MainForm entries share one handler and are told
            // apart by their Name values, which SetMainFormTab maps to tab numbers, so renaming an
            // entry changes which tab opens.
            ContextMenuStrip menuStrip = new ContextMenuStrip();
            // About Menu 생성
            ToolStripMenuItem mnuAbout = new ToolStripMenuItem();
            mnuAbout.Name = "mnuAbout";
            mnuAbout.Text = "ELMETRO e-Form Agent 정보";
            mnuAbout.Click += new System.EventHandler(About_Click);
            menuStrip.Items.Add(mnuAbout);
            // 분리선 생성 
            ToolStripSeparator menuSpr = new ToolStripSeparator();
            menuStrip.Items.Add(menuSpr);
            // 감사 이력 조회 생성
            ToolStripMenuItem mnuLog = new ToolStripMenuItem();
            mnuLog.Name = "mnuLog";
            mnuLog.Text = "로그조회";
            mnuLog.Click += new System.EventHandler(MainForm_Click);
            menuStrip.Items.Add(mnuLog);
            // 알림메시지 조회 생성
            ToolStripMenuItem mnuNotice = new ToolStripMenuItem();
            mnuNotice.Name = "mnuNotice";
            mnuNotice.Text = "알림메시지조회";
            mnuNotice.Click += new System.EventHandler(MainForm_Click);
            menuStrip.Items.Add(mnuNotice);

            //설정 정보 생성
            ToolStripMenuItem mnuSetting = new ToolStripMenuItem();
            mnuSetting.Name = "mnuSetting";
            mnuSetting.Text = "환경설정";
            mnuSetting.Click += new System.EventHandler(MainForm_Click);
            menuStrip.Items.Add(mnuSetting);
            // 분리선 생성 
            menuSpr = new ToolStripSeparator();
            menuStrip.Items.Add(menuSpr);

            // 재시작 생성
            ToolStripMenuItem mnuRestart = new ToolStripMenuItem();
            mnuRestart.Name = "mnuRestart";
            mnuRestart.Text = "재시작";
            mnuRestart.Click += new System.EventHandler(Restart_Click);
            menuStrip.Items.Add(mnuRestart);
            // Exit Menu 생성
            ToolStripMenuItem mnuExit = new ToolStripMenuItem();
            mnuExit.Name = "mnuExit";
            mnuExit.Text = "종료";
            mnuExit.Click += new System.EventHandler(Exit_Click);
            menuStrip.Items.Add(mnuExit);
            return menuStrip;
        }
        #endregion
        #region REGION Tray icon 종료
        private void Exit_Click(object sender, EventArgs e)
        {
            var message = messageUtil.SetMessage("msg.agent.end");
            log.Info(message);
            // Application.Exit raises ApplicationExit, so Application_ApplicationExit stops the
            // service after this log line.
            Application.Exit();
        }
        #endregion
        #region REGION Tray icon 재시작
        private void Restart_Click(object sender, EventArgs e)
        {
            // On Yes, starts the updater executable and then kills the matching processes. Kill
            // ends a process at once, so this process's ApplicationExit handlers, including the
            // service shutdown, do not run on this path.
            if (MessageBox.Show(restartMsgFrm, "ELMETRO e-Form Agent를 재시작 합니다. 계속 하시겠습니까?", "ELMETRO e-Form Agent 재시작",
                 MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                restartMsgFrm.Dispose();
                Thread.Sleep(100);
                var message = messageUtil.SetMessage("msg.agent.end");
                log.Info(message);
                // 에이전트 업데이트를 시작
                StartInstallShield();
                // 에이전트 프로세스 강제 종료
                KillApplication();
            }

        }
        #endregion
        private void StartInstallShield()
        {
            // Waits 200 ms, then starts the updater executable from currentPath without waiting
            // for it to finish.
            Thread.Sleep(200);
            Process.Start(Path.Combine(currentPath, "ElmetroAgentUpdate.exe"));
        }

        private void KillApplication()
        {
            // After a 200 ms pause, kills every running process whose name starts with the given
            // prefix, this process included. Because the current process may be killed at any
            // point in the loop, nothing placed after this call is sure to run.
            Thread.Sleep(200);
            var runningProcesses = Process.GetProcesses();

            foreach (Process proc in runningProcesses)
            {
                if (proc.ProcessName.StartsWith("belrinex"))
                {
                    proc.Kill();
                }
            }
        }
        #region REGION AgentInfoForm Click
        private void MainForm_Click(object sender, EventArgs e)
        {
            // Reuses an open form named "MainForm", restoring it if it is minimized; otherwise it
            // creates a new modeless one. Either way the tab follows the clicked item. The sender
            // cast relies on this handler being wired only to the three ToolStripMenuItem entries.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Name == "MainForm")
                {
                    if (frm.WindowState == FormWindowState.Minimized)
                        frm.WindowState = FormWindowState.Normal;
                    frm.Activate();
                    SetMainFormTab(frm, (ToolStripMenuItem)sender);
                    return;
                }
            }
            MainForm mainForm = new MainForm(sys);
            mainForm.Show();
            SetMainFormTab(mainForm, (ToolStripMenuItem)sender);
        }
        #endregion
        #region REGION Tray Anget 정보
        private void About_Click(object sender, EventArgs e)
        {
            // Brings an open AgentInfoForm to the front if one exists. Otherwise it opens a new
            // one modally, so the menu handler blocks until that form closes.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Name == "AgentInfoForm")
                {
                    if (frm.WindowState == FormWindowState.Minimized)
                        frm.WindowState = FormWindowState.Normal;
                    frm.Activate();
                    return;
                }
            }
            AgentInfoForm infoForm = new AgentInfoForm(sys);
            infoForm.ShowDialog();
        }
        #endregion
        #region REGION MainForm Tab 설정
        private void SetMainFormTab(Form frm, ToolStripMenuItem menuItem)
        {
            MainForm mForm = (MainForm)frm;
            // mnuLog maps to tab 0, mnuSetting to 1, mnuNotice to 2, and any other name to 3.
            int tabNumber = 0;
            if (menuItem.Name.Equals("mnuLog"))
            {
                tabNumber = 0;
            }
            else if (menuItem.Name.Equals("mnuSetting"))
            {
                tabNumber = 1;
            }
            else if (menuItem.Name.Equals("mnuNotice"))
            {
                tabNumber = 2;
            }
            else
            {
                tabNumber = 3;
            }
            mForm.SetTab(tabNumber);
        }
        #endregion
        #endregion

        #region REGION Agent 업데이트 관련 Rest 요청
        /// <summary>
        /// Agent 업데이트 정보 조회
        /// </summary>
        public void CheckAvailableAgentUpdateVersion()
        {
            // Asks the selectSwVersion endpoint for component entries and acts only on rows whose
            // sw_Biz_tp_cd is "AU". Such a row calls DownloadNewAgent when its file is missing
            // from currentPath, when its Compo_Ver differs from sys.AgentUpdateVersion, or when
            // the local size differs from apnd_file_sz. Example: same version, 1048576 bytes
            // locally and a server size of "1048000" gives a download.
            var url = string.Format("{0}", GetRestUrlUpdate("selectSwVersion"));
            HttpUtil http = new HttpUtil();
            http.Url = url;
            http.SecurityType = Api.Enum.HSecurityTypeEnum.Token;

            var resultJson = http.Request(Api.Enum.HHttpRequestMethodEnum.Get, Api.Enum.HContentTypeEnum.HTML);
            var resultJsonObj = JsonConvert.DeserializeObject<JsonResponse>(resultJson);
            if (resultJsonObj.Data != null)
            {
                for (var i = 0; i < resultJsonObj.LenOfData(); i++)
                {
                    var Data = resultJsonObj.Data[i];
                    FileInfo crFileInfo = new FileInfo(currentPath + "\\" + Data.apnd_file_nm);
                    if (Data.sw_Biz_tp_cd != "EX")    // 업로드 예약 상태가 아닌 경우에 한해
                    {
                        if (Data.sw_Biz_tp_cd == "AU")
                        {
                            if (!crFileInfo.Exists)
                            {
                                DownloadNewAgent(Data.sw_Biz_tp_cd, Data.Compo_Ver, Data.apnd_file_nm);
                            }
                            else if (sys.AgentUpdateVersion != Data.Compo_Ver)
                            {
                                DownloadNewAgent(Data.sw_Biz_tp_cd, Data.Compo_Ver, Data.apnd_file_nm);
                            } 
                            else if (Convert.ToInt32(crFileInfo.Length) != Convert.ToInt32(Data.apnd_file_sz))
                            {
                                DownloadNewAgent(Data.sw_Biz_tp_cd, Data.Compo_Ver, Data.apnd_file_nm);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region REGION freDB 업데이트 관련 Rest 요청
        /// <summary>
        /// freDB 업데이트 정보 조회
        /// </summary>
        public void CheckAvailableFreeDbUpdate()
        {
            // Downloads data\<Ykiho>.db from the file server and replaces any local copy; it does
            // nothing when Ykiho is empty. Example: Ykiho "12345678" targets data\12345678.db
            // under the startup path.
            var ykiho = ConfigurationManager.AppSettings["Ykiho"];

            if (string.IsNullOrEmpty(ykiho))
            {
                return;
            }

            //제외자 환경별 AP서버 정보 조회
            var url = GetFileUrl(Api.Enum.HSecurityTypeEnum.Token);

            var as_file_copy_path = System.IO.Path.Combine(new string[] { Application.StartupPath + "\\data\\" });

            as_file_copy_path = System.IO.Path.Combine(new string[] { as_file_copy_path + ykiho + ".db" });

            if (string.IsNullOrEmpty(as_file_copy_path))
                throw new Exception("다운로드 받을 로컬파일경로 정보가 누락되었습니다.");

            var downloadURL = string.Format("{0}/downloadDbFile?ykiho={1}", url, ykiho);

            client = new WebClient();
            // Sets TLS 1.2 on ServicePointManager, which is process-wide and so also affects later
            // connections.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            //파일 삭제 후 다시만들기
            System.IO.File.Delete(as_file_copy_path);

            client.DownloadFileAsync(new Uri(downloadURL), as_file_copy_path);

            while (client.IsBusy)
            {
            }
            var message = messageUtil.SetMessage("msg.agentupdate.completed");
            log.Info(message);
        }
        #endregion

        #region REGION Agent Download 영역
        /// <summary>
        /// Downloads, synchronously, the component for sw_biz_tp_cd and compo_ver from
        /// agentDownload into the startup folder under apnd_file_nm. The updater executable is
        /// first deleted from the current working directory, and File.Delete does not throw when
        /// that file is absent. Every exception ends in the empty catch without logging, so
        /// CheckAvailableAgentUpdateVersion moves on to the next row.
        /// </summary>
        private void DownloadNewAgent(string sw_biz_tp_cd, string compo_ver, string apnd_file_nm)
        {
            try
            {
                //제외자 환경별 AP서버 정보 조회
                var url = GetFileUrl(Api.Enum.HSecurityTypeEnum.Token);
                var ap_file_copy_path = System.IO.Path.Combine(new string[] { Application.StartupPath });

                savedFilePath = System.IO.Path.Combine(ap_file_copy_path, apnd_file_nm);

                if (string.IsNullOrEmpty(ap_file_copy_path))
                    throw new Exception("다운로드 받을 로컬파일경로 정보가 누락되었습니다.");

                var downloadURL = string.Format("{0}/agentDownload?sw_biz_tp_cd={1}&compo_ver={2}", url, sw_biz_tp_cd, compo_ver);

                client = new WebClient();
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                //파일 삭제 후 다시만들기
                System.IO.File.Delete("ElmetroAgentUpdate.exe");

                client.DownloadFile(new Uri(downloadURL), savedFilePath);

                var message = messageUtil.SetMessage("msg.agentupdate.completed", apnd_file_nm, compo_ver);
                log.Info(message);

            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region REGION 파일 DOWNLOAD URL을 반환
        /// <summary>
        /// 서버 타입 (Ope/Dev/Med) 에 따른 Document Server Rest URL 반환
        /// <param name="addUrl">Url에 추가할 명칭</param>
        /// </summary>
        private string GetRestUrl(string addUrl)
        {
            string httpSecType;
            string serverIP = "";
            string serverPort = "";
            

            var ServerType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                
                serverIP = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", ServerType)];
                serverPort = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", ServerType)];
            }
            catch 
            {
                throw new InvalidOperationException("config 파일에서 "+ string.Format("DocServer.{0}.IPAddress", ServerType) + " 또는 " + string.Format("DocServer.{0}.Port", ServerType) + " 에 해당하는 값을 찾을 수 없습니다.");
            }

            var ServerRest = string.Empty;
            if (ServerType.Equals("Brk"))
            {
                ServerRest = ConfigurationManager.AppSettings["DocServer.Brk.Rest"];
            }
            else
            {
                ServerRest = ConfigurationManager.AppSettings["DocServer.Rest"];
            }

            var secure = ConfigurationManager.AppSettings["Server.Secure"];

            if (secure.Equals("Y") || secure.Equals("y"))
            {
                httpSecType = "https";
            }
            else
            {
                httpSecType = "http";
            }

            return string.Format("{0}://{1}:{2}/{3}/{4}", httpSecType, serverIP, serverPort, ServerRest, addUrl);
        }
        #endregion

        #region REGION 파일 DOWNLOAD URL을 반환
        /// <summary>
        /// 서버 타입 (Ope/Dev/Med) 에 따른 Document Server Rest URL 반환
        /// <param name="addUrl">Url에 추가할 명칭</param>
        /// </summary>
        private string GetRestUrlUpdate(string addUrl)
        {
            // Builds the same URL shape as GetRestUrl, except that for Server.Type "Brk" the host
            // and port come from the first of DocServer.Brk, Server.Brk and ChunaServer.Brk whose
            // IPAddress value is not "". An absent key reads as null, which is not "", so only a
            // key that is present with an empty value moves the search on. When all three are
            // empty, both stay "".
            string httpSecType;
            string serverIP = "";
            string serverPort = "";


            var ServerType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                if (ServerType == "Brk")
                {
                    if (ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", ServerType)] != "")
                    {
                        serverIP = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", ServerType)];
                        serverPort = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", ServerType)];
                    }
                    else if (ConfigurationManager.AppSettings[string.Format("Server.{0}.IPAddress", ServerType)] != "")
                    {
                        serverIP = ConfigurationManager.AppSettings[string.Format("Server.{0}.IPAddress", ServerType)];
                        serverPort = ConfigurationManager.AppSettings[string.Format("Server.{0}.Port", ServerType)];
                    }
                    else if (ConfigurationManager.AppSettings[string.Format("ChunaServer.{0}.IPAddress", ServerType)] != "")
                    {
                        serverIP = ConfigurationManager.AppSettings[string.Format("ChunaServer.{0}.IPAddress", ServerType)];
                        serverPort = ConfigurationManager.AppSettings[string.Format("ChunaServer.{0}.Port", ServerType)];
                    }
                }
                else
                {
                    serverIP = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", ServerType)];
                    serverPort = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", ServerType)];
                }
            }
            catch
            {
                throw new InvalidOperationException("config 파일에서 " + string.Format("DocServer.{0}.IPAddress", ServerType) + " 또는 " + string.Format("DocServer.{0}.Port", ServerType) + " 에 해당하는 값을 찾을 수 없습니다.");
            }

            var ServerRest = string.Empty;

            if (ServerType.Equals("Brk"))
            {
                ServerRest = ConfigurationManager.AppSettings["DocServer.Brk.Rest"];
            }
            else
            {
                ServerRest = ConfigurationManager.AppSettings["DocServer.Rest"];
            }

            var secure = ConfigurationManager.AppSettings["Server.Secure"];

            if (secure.Equals("Y") || secure.Equals("y"))
            {
                httpSecType = "https";
            }
            else
            {
                httpSecType = "http";
            }

            return string.Format("{0}://{1}:{2}/{3}/{4}", httpSecType, serverIP, serverPort, ServerRest, addUrl);
        }
        #endregion


        #region REGION 파일 DOWNLOAD URL을 반환
        /// <summary>
        /// 서버 타입 (Ope/Dev/Med) 에 따른 Document Server Rest URL 반환
        /// <param name="addUrl">Url에 추가할 명칭</param>
        /// </summary>
        public string GetFileUrl (Api.Enum.HSecurityTypeEnum securityType, string addUrl = null)
        {
            string httpSecType;
            string serverIP = ConfigurationManager.AppSettings["DocServer.Ope.IPAddress"];
            string serverPort = ConfigurationManager.AppSettings["DocServer.Ope.Port"];
            var ServerType = ConfigurationManager.AppSettings["Server.Type"];            
            
            try {
                //제외자 환경별 AP서버 정보 조회
                serverIP = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", ServerType)];
                serverPort = ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", ServerType)];
            }
            catch
            {
                serverIP = ConfigurationManager.AppSettings["DocServer.Ope.IPAddress"];
                serverPort = ConfigurationManager.AppSettings["DocServer.Ope.Port"];
            }

            var ServerFile = string.Empty;
            if (ServerType.Equals("Brk"))
            {
                ServerFile = ConfigurationManager.AppSettings["DocServer.Brk.File"];
            }
            else
            {
                ServerFile = ConfigurationManager.AppSettings["DocServer.File"];
            }

            var secure = ConfigurationManager.AppSettings["Server.Secure"];

            if (secure.Equals("Y") || secure.Equals("y"))
            {
                httpSecType = "https";
            }
            else
            {
                httpSecType = "http";
            }

            if (addUrl == null) {
                return string.Format("{0}://{1}:{2}/{3}", httpSecType, serverIP, serverPort, ServerFile);
            }
            
            return string.Format("{0}://{1}:{2}/{3}/{4}", httpSecType, serverIP, serverPort, ServerFile, addUrl);
        }
        #endregion

        #region 알림 리스트 조회
        private void getefomNtfcList(string ntfcTySym)
        {
            // Fetches notices of type ntfcTySym newer than the last stored REQ_DATA_NO and inserts
            // into TBIEF101 those that pass the display flags. Type "01" items get a fixed label
            // chosen by business code, insurance code and flag. Type "02" items keep the server's
            // texts. Items of any other type are not stored.
            bool insertYn = false;
            var ykiho = ConfigurationManager.AppSettings["Ykiho"];
            
            //설정파일에 요양기관번호가 없는 경우 리턴 
            if (string.IsNullOrEmpty(ykiho))
            {
                return;
            }

            //표시여부 filter get
            var typeAll = ConfigurationManager.AppSettings["Doc.TypeAll"];
            
            var typeSupplement = ConfigurationManager.AppSettings["Doc.TypeSupplement"];
            var typeDissent = ConfigurationManager.AppSettings["Doc.TypeDissent"];
            var typeSupplementTA = ConfigurationManager.AppSettings["Doc.TypeSupplementTA"];
            var typeDissentTA = ConfigurationManager.AppSettings["Doc.TypeDissentTA"];
            var typeAssessment = ConfigurationManager.AppSettings["Doc.TypeAssessment"];
            var typeMedicalfee = ConfigurationManager.AppSettings["Doc.TypeMedicalfee"];
            var typeDRG = ConfigurationManager.AppSettings["Doc.TypeDRG"];

            HttpUtil http = new HttpUtil();

            var ServerType = ConfigurationManager.AppSettings["Server.Type"];
            // Uses the highest REQ_DATA_NO stored for this type and server type, or "0" when there
            // is none.
            string reqdatano = getreqdatano(ntfcTySym, ServerType);

            StringBuilder parameters = new StringBuilder();
            parameters.AppendFormat("reqDataNo={0}", reqdatano);
            parameters.AppendFormat("&ykiho={0}", ykiho);
            parameters.AppendFormat("&ntfcTySym={0}", ntfcTySym);

            http.Url = string.Format("{0}?{1}", GetRestUrl("efomNtfcList"), parameters.ToString());
            http.SecurityType = Api.Enum.HSecurityTypeEnum.Token;

            // As in NoticeCheck, the typed response and the raw response are paired by index e to
            // supply crd_dt.
            HRespNoticeInfo noticeInfo = http.Request<HRespNoticeInfo>(Api.Enum.HContentTypeEnum.HTML);
            var json = http.Request(Api.Enum.HHttpRequestMethodEnum.Get, Api.Enum.HContentTypeEnum.HTML);
            var jsonObj = JsonConvert.DeserializeObject<JsonResponse>(json);

            if (jsonObj.Data != null)
            {
                for (var e = 0; e < jsonObj.LenOfData(); e++)
                {
                    var Data = jsonObj.Data[e];
                    StringBuilder sb = new StringBuilder();
                    string ess_para_dtl_txt = string.Empty;
                    string shw_para_dtl_txt = string.Empty;
                    // Reset for each item, so an item that matches nothing does not inherit the
                    // previous item's insert decision.
                    insertYn = false;

                    if (Data.ntfc_ty_sym == "01")
                    {
                        // An insurance code below 8 selects the non-TA labels and exactly 8
                        // selects the TA labels; codes above 8 match none of these four branches.
                        // Example: business "02", insurance "4", count 3 and Doc.TypeSupplement
                        // "Y" store the first label with 3 in its text. The same item with
                        // insurance "8" needs Doc.TypeSupplementTA instead.
                        if (Data.fom_ref_biz_tp_cd == "02" && Convert.ToInt32(Data.insup_tp_cd) < 8)
                        {
                            if (typeAll == "Y" || typeSupplement == "Y")
                            {
                                ess_para_dtl_txt = "심사(심사보완)";
                                shw_para_dtl_txt = "심사(심사보완) 자료요청이 " + Data.count + "건 있습니다.\r\n";
                                insertYn = true;
                            }
                        }

                        if (Data.fom_ref_biz_tp_cd == "03" && Convert.ToInt32(Data.insup_tp_cd) < 8)
                        {
                            if (typeAll == "Y" || typeDissent == "Y")
                            {
                                ess_para_dtl_txt = "심사(이의신청 보완)";
                                shw_para_dtl_txt = "심사(이의신청 보완) 자료요청이 " + Data.count + "건 있습니다.\r\n";
                                insertYn = true;
                            }
                            
                        }
                        if (Data.fom_ref_biz_tp_cd == "02" && Convert.ToInt32(Data.insup_tp_cd) == 8)
                        {
                            if (typeAll == "Y" || typeSupplementTA == "Y")
                            {
                                ess_para_dtl_txt = "자보심사(심사보완)";
                                shw_para_dtl_txt = "자보심사(심사보완) 자료요청이 " + Data.count + "건 있습니다.\r\n";
                                insertYn = true;
                            }
                            
                        }
                        if (Data.fom_ref_biz_tp_cd == "03" && Convert.ToInt32(Data.insup_tp_cd) == 8)
                        {
                            if (typeAll == "Y" || typeDissentTA == "Y")
                            {
                                ess_para_dtl_txt = "자보심사(이의신청 보완)";
                                shw_para_dtl_txt = "자보심사(이의신청 보완) 자료요청이 " + Data.count + "건 있습니다.\r\n";
                                insertYn = true;
                            }
                            
                        }

                        // Codes 04, 05 and 07 do not depend on the insurance code.
                        if (Data.fom_ref_biz_tp_cd == "04")
                        {
                            if (typeAll == "Y" || typeAssessment == "Y")
                            {
                                ess_para_dtl_txt = "평가(신뢰도 점검)";
                                shw_para_dtl_txt = "평가(신뢰도 점검) 자료요청이 " + Data.count + "건 있습니다.\r\n";
                                insertYn = true;
                            }
                            
                        }
                        if (Data.fom_ref_biz_tp_cd == "05")
                        {

                            if (typeAll == "Y" || typeMedicalfee == "Y")
                            {
                                ess_para_dtl_txt = "진료비확인";
                                shw_para_dtl_txt = "진료비확인 자료요청이 " + Data.count + "건 있습니다.\r\n";
                                insertYn = true;
                            }
                            
                        }
                        if (Data.fom_ref_biz_tp_cd == "07")
                        {
                            if (typeAll == "Y" || typeDRG == "Y")
                            {
                                ess_para_dtl_txt = "신포괄모니터링";
                                shw_para_dtl_txt = "신포괄모니터링 자료요청이 " + Data.count + "건 있습니다.\r\n";
                                insertYn = true;
                            }                            
                        }
                    }
                    else if (Data.ntfc_ty_sym == "02")
                    {
                        // Type "02" items are stored whatever the display flags say.
                        ess_para_dtl_txt = Data.ess_para_dtl_txt;
                        shw_para_dtl_txt = Data.shw_para_dtl_txt;
                        insertYn = true;
                    }
                   
                // The insert works as in NoticeCheck: one connection and one transaction per item.
                // A SQLiteException rolls back, is shown in a message box and ends the method,
                // skipping the remaining items.
                if(insertYn == true) {
                        sb.AppendLine("INSERT INTO TBIEF101(REQ_DATA_NO, FOM_REF_BIZ_TP_CD, INSUP_TP_CD, COUNT, NTFC_TY_SYM, ESS_PARA_DTL_TXT, SHW_PARA_DTL_TXT, CRD_DT, SERVER_TYPE) VALUES(@reqDataNo, @fomRefBizTpCd, @insupTpCd, @count, @ntfcTySym, @essParaDtlTxt, @shwParaDtlTxt, @crdDt, @serverType)");

                        using (SQLiteConnection conn = new SQLiteConnection(strConn))
                        {
                            string sql = sb.ToString();

                            conn.Open();
                            SQLiteTransaction sqltr = conn.BeginTransaction();
                            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                            cmd.Connection = conn;
                            cmd.Transaction = sqltr;
                            cmd.Parameters.AddWithValue("@reqDataNo", Data.req_data_no);
                            cmd.Parameters.AddWithValue("@fomRefBizTpCd", Data.fom_ref_biz_tp_cd);
                            cmd.Parameters.AddWithValue("@insupTpCd", Data.insup_tp_cd);
                            cmd.Parameters.AddWithValue("@count", Data.count);
                            cmd.Parameters.AddWithValue("@ntfcTySym", Data.ntfc_ty_sym);
                            cmd.Parameters.AddWithValue("@essParaDtlTxt", ess_para_dtl_txt);
                            cmd.Parameters.AddWithValue("@shwParaDtlTxt", shw_para_dtl_txt);
                            cmd.Parameters.AddWithValue("@crdDt", noticeInfo.NoticeInfos[e].crd_dt.Substring(0, 10));
                            cmd.Parameters.AddWithValue("@serverType", ServerType);
                            try
                            {
                                cmd.CommandText = sql;
                                cmd.ExecuteNonQuery();
                                sqltr.Commit();
                                sb.Clear();
                            }
                            catch (SQLiteException ex)
                            {
                                sqltr.Rollback();
                                MessageBox.Show(ex.Message);
                                return;
                            }
                        }
                    }
                }

            }

        }
        #endregion

        #region reqdatano 조회
        private string getreqdatano(string ntfcTySym, string servertype)
        {
            // Returns the largest REQ_DATA_NO stored for this type and server type. MAX over no
            // rows still returns one row holding NULL, which ToString turns into "", so the result
            // stays "0" and the first request asks for everything after 0.
            string reqdatano = "0";
            DataTable dt = new DataTable();

            using (SQLiteConnection conn = new SQLiteConnection(strConn))
            {
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.CommandType = CommandType.Text;
                conn.Open();
                string strSql = "select MAX(req_data_no) req_data_no " ;
                strSql = strSql + " from TBIEF101 where NTFC_TY_SYM = @ntfcTySym "; 
                strSql = strSql + "   and server_type = @serverType ";
                
                cmd.CommandText = strSql;
                cmd.Parameters.AddWithValue("@ntfcTySym", ntfcTySym);
                cmd.Parameters.AddWithValue("@serverType", servertype);
                cmd.Connection = conn;

                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                    if (dt.Rows[0]["req_data_no"].ToString() != "")
                    {
                        reqdatano = dt.Rows[0]["req_data_no"].ToString();
                    }                    
                }
            return reqdatano;
            }
        }
        #endregion

        #region getmaxID 조회
        private string getlogmaxID()
        {
            // Returns the highest id in the Log table, or "0" when the table is empty, because MAX
            // then gives one NULL row that reads as "". It is called once at startup to seed
            // maxLogid, and it does not create the table.
            string maxID = "0";

            DataTable dt = new DataTable();

            using (SQLiteConnection conn = new SQLiteConnection(strConn))
            {
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.CommandType = CommandType.Text;
                conn.Open();
                string strSql = "select MAX(id) maxid " ;
                strSql = strSql + " from Log " ; 
 
                cmd.CommandText = strSql;
                cmd.Connection = conn;

                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                    if (dt.Rows[0]["maxid"].ToString() != "")
                    {
                        maxID = dt.Rows[0]["maxid"].ToString();
                    }
                }
                return maxID;
            }
        }
        #endregion

        private void createtable_TBIEF101()
        {
            // On first run, creates TBIEF101 with READ_CHECK defaulting to 'N', so inserts that
            // leave it out count as unread in NoticePopupSelect. On an existing database it adds
            // READ_CHECK, CRD_DT or SERVER_TYPE if missing, so a database created with fewer
            // columns still works with the inserts and queries in this class.
            string appStartupPath = System.IO.Path.Combine(Application.StartupPath, "data");

            SQLiteConnection conn = new SQLiteConnection("Data Source=" + appStartupPath + "\\fhira.db");
            conn.Open();

            SQLiteCommand cmd = new SQLiteCommand("select count(*) cnt from sqlite_master Where Name = 'TBIEF101'", conn);
            int iExistYn = Convert.ToInt32(cmd.ExecuteScalar());
            if (iExistYn <= 0)
            {
                //TABLE 생성할 명령 구문
                cmd.CommandText = "CREATE TABLE TBIEF101 (" +
                    "REQ_DATA_NO TEXT, FOM_REF_BIZ_TP_CD TEXT, INSUP_TP_CD	TEXT, COUNT	TEXT, NTFC_TY_SYM TEXT, " +
                    "ESS_PARA_DTL_TXT TEXT, SHW_PARA_DTL_TXT TEXT, " +
                    "CRD_DT TEXT, READ_CHECK TEXT DEFAULT 'N', SERVER_TYPE TEXT )";

                cmd.ExecuteNonQuery();
            }
            else
            {
                // Column presence is tested with LIKE against the table's stored CREATE statement,
                // which ALTER TABLE ADD COLUMN also updates. Any text containing the name counts
                // as a match, including another column whose name contains it.
                cmd = new SQLiteCommand("SELECT count(*) FROM SQLITE_MASTER WHERE NAME = 'TBIEF101' and sql like '%READ_CHECK%'", conn);
                int read_check_yn = Convert.ToInt32(cmd.ExecuteScalar());
                if (read_check_yn == 0)
                {
                    cmd.CommandText = "ALTER TABLE TBIEF101 ADD COLUMN READ_CHECK TEXT DEFAULT 'N' ";

                    cmd.ExecuteNonQuery();
                }

                cmd = new SQLiteCommand("SELECT count(*) FROM SQLITE_MASTER WHERE NAME = 'TBIEF101' and sql like '%CRD_DT%'", conn);
                int read_crd_dt = Convert.ToInt32(cmd.ExecuteScalar());
                if (read_crd_dt == 0)
                {
                    cmd.CommandText = "ALTER TABLE TBIEF101 ADD COLUMN CRD_DT TEXT";

                    cmd.ExecuteNonQuery();
                }

                cmd = new SQLiteCommand("SELECT count(*) FROM SQLITE_MASTER WHERE NAME = 'TBIEF101' and sql like '%SERVER_TYPE%'", conn);
                int read_server_type = Convert.ToInt32(cmd.ExecuteScalar());
                if (read_server_type == 0)
                {
                    cmd.CommandText = "ALTER TABLE TBIEF101 ADD COLUMN SERVER_TYPE TEXT";

                    cmd.ExecuteNonQuery();
                }
            }
        }
    }

}
