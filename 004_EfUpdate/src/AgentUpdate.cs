/*
 * Brings locally installed component files up to the versions a server lists, then relaunches the
 * main executable. On load the form re-registers two assemblies whose type libraries are older
 * than their DLLs and installs Newtonsoft.Json into the GAC. It then starts a BackgroundWorker
 * that fetches the version list and downloads each entry whose file is missing, empty, of another
 * version or of another size. The worker reports only through the updatelog and updateErrlog
 * strings. The completion handler reads them to close on its own, show what changed, or offer a
 * retry. Every closing path writes current assembly versions into two config files, starts the
 * executable and then ends processes by name prefix.
 */
using log4net;
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;


using Newtonsoft.Json;

using Elmetro.Ef.Agent.Update.Control;
using Elmetro.Ef.Agent.Update.Enum;
using Elmetro.Ef.Agent.Update.Model.Response;
using Elmetro.Ef.Agent.Update.Util;
using System.ComponentModel;

namespace Elmetro.Ef.Agent.Update
{
    [Guid("285F17C9-6666-4AB3-835F-154F1AC177F7")]
    public partial class AgentUpdate : CommonForm
    {
        /// <summary>
        /// Folder against which the worker resolves the listed file names, and where StartAgent and
        /// the second config file are looked up; DownloadNewAgent writes under
        /// Application.StartupPath instead.
        /// </summary>
        private string currentPath = Common.GetCurrentPath();
        /// <summary>
        /// Target paths of the most recent download, reassigned on every DownloadNewAgent call; the
        /// second one is written only for entries coded "SD".
        /// </summary>
        private string savedFilePath, dbSavedFilePath;
        /// <summary>
        /// Replaced by a new WebClient on each download; only DownloadNewAgent uses it.
        /// </summary>
        private WebClient client;

        /// <summary>
        /// Runs BackAgentUpdate_DoWork off the UI thread; its handlers are attached once in
        /// SetInitialize, and it is started from Load and again from the retry button.
        /// </summary>
        private readonly BackgroundWorker backAgentUpdate = new BackgroundWorker();
        /// <summary>
        /// Formats the log and on-screen messages through SetMessage; its data is loaded in
        /// SetInitialize and reloaded after an "SD" download.
        /// </summary>
        private MessageUtil messageUtil = new MessageUtil();
        private delegate void SetControl();
        private static readonly ILog log = LogManager.GetLogger("Agent SystemTray");

        /// <summary>
        /// config 파일명
        /// </summary>
        private string _configFileNameUpdate = "belrinex.exe.config";

        /// <summary>
        /// Set to a formatted error by the worker or by StartAgent; any non-empty value sends the
        /// completion handler to its error branch.
        /// </summary>
        private string updateErrlog = String.Empty;
        /// <summary>
        /// Receives one "[file]" block plus the server's remark text per downloaded entry, so an
        /// empty value after a run means nothing was downloaded.
        /// </summary>
        private string updatelog = String.Empty;

        public AgentUpdate(Common SYS) : base(SYS)
        {
            InitializeComponent();
            // Ends every process whose name starts with this prefix before the form loads and
            // before any file is replaced; the matching executable is started again only through
            // StartAgent.
            KillApplication("belrinex");
        }

        /// <summary>
        /// Held by BackAgentUpdate_DoWork for its whole run; no other code in this class takes it.
        /// </summary>
        private readonly object Locker = new object();


        private void AgentUpdate_Load(object sender, EventArgs e)
        {
            // Must run before RunWorkerAsync below because it attaches the DoWork and completion
            // handlers; calling it a second time would attach them twice.
            SetInitialize();
            txtResult.Text = "업데이트 내역을 조회하고 있습니다.\r\n";

            // Each of these two assemblies is re-registered only when its DLL is newer than its
            // type library.
            reset_GAC_Registry("Elmetro.Ef.Eform");
            reset_GAC_Registry("AlsaLor");

            // Installs the Newtonsoft.Json DLL into the GAC on every load, with no version or date
            // check, before the worker starts.
            Set_GAC_Setting("Newtonsoft.Json");
            // Returns at once; the downloads run on a pool thread and BackHide_RunWorkerCompleted
            // later runs back on the UI thread.
            backAgentUpdate.RunWorkerAsync();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Same order as the automatic path: versions are written to config first, then the
            // executable is started, and the kill comes last because a matching process ends
            // immediately.
            DllConfigSave();
            StartAgent();
            KillApplication("ElmetroAgentUpdate");
        }

        private void SetInitialize()
        {
            messageUtil.GetCommData();
            pgbUpdate.Style = ProgressBarStyle.Marquee;
            backAgentUpdate.DoWork += BackAgentUpdate_DoWork;
            backAgentUpdate.RunWorkerCompleted += BackHide_RunWorkerCompleted;
        }

        /// <summary>
        /// Chooses among three outcomes from the two log strings, not from e.Cancelled. No
        /// downloads and no error closes on its own. Downloads without an error are listed and the
        /// form waits for Close. Any error is shown with Close and retry enabled, even if some
        /// files were already downloaded.
        /// </summary>
        private void BackHide_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (updateErrlog == String.Empty && updatelog == String.Empty)
            {
                // Switches from the marquee animation to a full bar so the finished state is
                // visible.
                pgbUpdate.Style = ProgressBarStyle.Continuous;
                pgbUpdate.Value = 100;
                pgbUpdate.Update();
                // The sleep and DoEvents run on the UI thread; DoEvents lets the appended text
                // paint before the config save, StartAgent's two-second wait and the kill block
                // the form.
                Thread.Sleep(500);
                txtResult.Text += "업데이트가 완료되었습니다. 자동으로 창이 닫힙니다.\r\n";
                txtResult.Update();
                Application.DoEvents();


                DllConfigSave();


                StartAgent();
                KillApplication("ElmetroAgentUpdate");
            }
            else if (updateErrlog == String.Empty)
            {
                pgbUpdate.Style = ProgressBarStyle.Continuous;
                pgbUpdate.Value = 100;
                // Shows the accumulated updatelog; the window stays open until the user closes it,
                // which then runs the same save, start and kill sequence.
                txtResult.Text += "업데이트가 완료되었습니다. 업데이트 내역 확인해주세요.\r\n\r\n" + updatelog + "\r\n";
                txtResult.Update();
                btnClose.Enabled = true;
            }
            else
            {
                // btnReStart is enabled only in this branch, so a retry is offered just when an
                // error was recorded.
                txtResult.Text += updateErrlog + "\r\n";
                txtResult.Update();
                btnClose.Enabled = true;
                btnReStart.Enabled = true;
            }
        }

        /// <summary>
        /// Fetches the server's version list and decides for each entry whether to download it. Any
        /// exception stops the loop at the current entry. Files downloaded before it stay in place,
        /// and their blocks remain in updatelog.
        /// </summary>
        private void BackAgentUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (Locker)
            {
                try
                {
                    // Posts to the selectSwVersion REST endpoint with Timeout set to 3000 and
                    // without TLS, then deserializes the JSON body. A timeout or connection
                    // failure arrives as the WebException handled below.
                    var jsonResponse = JsonConvert.DeserializeObject<JsonResponse>(new HttpUtil
                    {
                        Url = String.Format("{0}", GetRestUrl("selectSwVersion")),
                        Timeout = 3000,
                        SecurityType = HSecurityTypeEnum.NonTLS
                    }.Request(HHttpRequestMethodEnum.POST, HContentTypeEnum.ApplicationJson));
                    // A null Data list means there is nothing to do, and the completion handler
                    // then closes the form automatically.
                    if (jsonResponse.Data != null)
                    {
                        for (int i = 0; i < jsonResponse.LenOfData(); i++)
                        {
                            MasterDataJson masterDataJson = jsonResponse.Data[i];
                            // Placement depends on the code: "SD" files go to currentPath\data and
                            // all other codes to currentPath itself. For example, a.dll coded "EF"
                            // is checked at currentPath\a.dll.
                            string savedPath = currentPath + "\\" + masterDataJson.apnd_file_nm;
                            if (masterDataJson.sw_Biz_tp_cd == "SD")
                            {
                                savedPath = currentPath + "\\data\\" + masterDataJson.apnd_file_nm;
                            }
                            FileInfo fileInfo = new FileInfo(savedPath);
                            // Entries coded "EX" or "AU" are skipped entirely: never checked,
                            // downloaded or logged.
                            if (masterDataJson.sw_Biz_tp_cd != "EX" && masterDataJson.sw_Biz_tp_cd != "AU")
                            {
                                // A missing or zero-length file is downloaded regardless of
                                // version or size.
                                if (!fileInfo.Exists || fileInfo.Length == 0)
                                {
                                    DownloadNewAgent(masterDataJson.sw_Biz_tp_cd, masterDataJson.Compo_Ver, masterDataJson.apnd_file_nm);
                                    updatelog += "[" + masterDataJson.apnd_file_nm + "]" + "\r\n" + masterDataJson.rmk_dtl_txt + "\r\n\r\n";
                                }
                                else
                                {
                                    // Because && binds tighter than ||, this is an OR of six
                                    // code-and-version pairs. It is true when the code is AG, EF,
                                    // TK, AP, DI or SD and the matching version held by SYS
                                    // differs from Compo_Ver. Any other code never matches here
                                    // and falls through to the size check.
                                    if (masterDataJson.sw_Biz_tp_cd == "AG"
                                        && SYS.AgentVersion != masterDataJson.Compo_Ver
                                        || (masterDataJson.sw_Biz_tp_cd == "EF"
                                            && SYS.EformVersion != masterDataJson.Compo_Ver
                                            || (masterDataJson.sw_Biz_tp_cd == "TK"
                                                && SYS.TokenVersion != masterDataJson.Compo_Ver
                                                || (masterDataJson.sw_Biz_tp_cd == "AP"
                                                    && SYS.ApiVersion != masterDataJson.Compo_Ver
                                                    || (masterDataJson.sw_Biz_tp_cd == "DI"
                                                        && SYS.ComVersion != masterDataJson.Compo_Ver
                                                        || (masterDataJson.sw_Biz_tp_cd == "SD"
                                                            && SYS.StdVldElmetroVersion != masterDataJson.Compo_Ver))))))
                                    {
                                        DownloadNewAgent(masterDataJson.sw_Biz_tp_cd, masterDataJson.Compo_Ver, masterDataJson.apnd_file_nm);
                                        updatelog += "[" + masterDataJson.apnd_file_nm + "]" + "\r\n" + masterDataJson.rmk_dtl_txt + "\r\n\r\n";
                                    }
                                    else
                                    {
                                        // Last check for files that exist with the expected
                                        // version: a byte-size difference from apnd_file_sz also
                                        // triggers a download. A value Convert.ToInt32 cannot
                                        // convert throws into the general catch below.
                                        if (Convert.ToInt32(fileInfo.Length) != Convert.ToInt32(masterDataJson.apnd_file_sz))
                                        {
                                            DownloadNewAgent(masterDataJson.sw_Biz_tp_cd, masterDataJson.Compo_Ver, masterDataJson.apnd_file_nm);
                                            updatelog += "[" + masterDataJson.apnd_file_nm + "]" + "\r\n" + masterDataJson.rmk_dtl_txt + "\r\n\r\n";
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                catch (WebException webException)
                {
                    // The WebException status, such as a timeout, goes into the message. Setting
                    // e.Cancel marks the run as cancelled, though the completion handler decides
                    // by updateErrlog alone.
                    updateErrlog = messageUtil.SetMessage("error.agentupdate.update", new[] { webException.Status.ToString() });
                    log.Error(updateErrlog);
                    e.Cancel = true;
                }
                catch (Exception ex)
                {
                    updateErrlog = messageUtil.SetMessage("error.agentupdate.unknown", new[] { ex.Message });
                    log.Error(updateErrlog);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Replaces one component file by downloading it from the file server. For "EF" and "DI"
        /// the assembly is unregistered before the file is overwritten and registered again after
        /// DownloadFile returns. Exceptions are not caught here; they end in the worker's catch
        /// blocks.
        /// </summary>
        private void DownloadNewAgent(String sw_biz_tp_cd, String compo_ver, String apnd_file_nm)
        {
            if (sw_biz_tp_cd == "EF")
            {
                // Removes the type library registration and the GAC entry before the DLL on disk
                // is overwritten.
                Remove_GAC_Registry("Elmetro.Ef.Eform");
            }
            if (sw_biz_tp_cd == "DI")
            {
                Remove_GAC_Registry("AlsaLor");
            }

            String fileUrl = GetFileUrl(HSecurityTypeEnum.NonTLS);
            // Path.Combine with a single argument returns it unchanged, so downloadPath is just
            // Application.StartupPath.
            String downloadPath = Path.Combine(Application.StartupPath);
            savedFilePath = Path.Combine(downloadPath, apnd_file_nm);
            // The "/data/" part is joined into the folder string, giving for example
            // StartupPath/data/file.db with mixed separators, which Windows accepts.
            dbSavedFilePath = Path.Combine(downloadPath + "/data/", apnd_file_nm);

            if (String.IsNullOrEmpty(downloadPath))
                throw new Exception("다운로드 받을 로컬파일경로 정보가 누락되었습니다.");

            String requestUrl = String.Format("{0}/agentDownload?sw_biz_tp_cd={1}&compo_ver={2}", fileUrl, sw_biz_tp_cd, compo_ver);

            client = new WebClient();

            // SecurityProtocol is process-wide, so TLS 1.2 also applies to every later
            // ServicePointManager-based connection in this process.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            if (sw_biz_tp_cd == "SD")
            {
                // DownloadFile blocks until the file is written and overwrites an existing one;
                // for "SD" the data folder must already exist.
                client.DownloadFile(new Uri(requestUrl), dbSavedFilePath);


                //app.config 파일 stdDbVersion 업데이트 해주기
                SetValueBySectionNameAndKey("appSettings", "Std_Vld_Elmetro", compo_ver);
                // Copies the new version, under the same key, into the second config file named by
                // _configFileNameUpdate, matching the call above that writes this process's own
                // config.
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Std_Vld_Elmetro", compo_ver);
            }
            else
            {
                client.DownloadFile(new Uri(requestUrl), savedFilePath);
            }

            while (client.IsBusy) ;
            // Registration runs only after DownloadFile has returned, so gacutil and RegAsm see
            // the complete new file.
            if (sw_biz_tp_cd == "EF")
            {
                Set_GAC_Registry("Elmetro.Ef.Eform");
            }

            if (sw_biz_tp_cd == "DI")
            {
                Set_GAC_Registry("AlsaLor");
            }

            if (sw_biz_tp_cd == "SD")
            {
                // Clears and refills messageUtil's data after a data-folder download, so the
                // completion message below is formatted from the reloaded data.
                messageUtil.Data.Clear();
                messageUtil.GetCommData();
            }

            // Logs the file name and version for each finished download; nothing here reaches the
            // on-screen text.
            log.Info(messageUtil.SetMessage("msg.agentupdate.completed", new[] { apnd_file_nm, compo_ver }));
        }

        /// <summary>
        /// GAC ASSeembly 와 COM ASSeembly 등록.
        /// </summary>
        private void Set_GAC_Registry(String fileNm)
        {
            // Drives a hidden cmd.exe through redirected stdin: each Write queues one command
            // line, and closing stdin lets cmd exit after running them.
            ProcessStartInfo pro_info = new ProcessStartInfo();
            Process pro = new Process();

            String beforeApnd_file_nm = Path.Combine(Application.StartupPath);

            pro_info.FileName = @"cmd";
            pro_info.WindowStyle = ProcessWindowStyle.Hidden;
            pro_info.CreateNoWindow = true;
            pro_info.UseShellExecute = false;
            pro_info.RedirectStandardOutput = true;
            pro_info.RedirectStandardInput = true;
            pro_info.RedirectStandardError = true;

            pro.EnableRaisingEvents = false;
            pro.StartInfo = pro_info;
            pro.Start();

            // Installs the DLL into the GAC, then exports and registers its type library with the
            // 32-bit RegAsm; the DLL name is relative, so cmd resolves it against the working
            // directory it inherits from this process.
            pro.StandardInput.Write("\"" + beforeApnd_file_nm + "/Utils/gacutil.exe\" /i " + fileNm + ".dll\r\n");
            pro.StandardInput.Write("\"" + beforeApnd_file_nm + "/Utils/RegAsm/x86" + "/RegAsm.exe\" " + fileNm + ".dll /tlb" + "\r\n");
            // On a 64-bit OS the type library is also registered through the 64-bit RegAsm, so it
            // is registered for 64-bit as well as 32-bit.
            if (Environment.Is64BitOperatingSystem)
            {
                // 64비트의 PC에서 Component 등록
                pro.StandardInput.Write("\"" + beforeApnd_file_nm + "/Utils/RegAsm/x64" + "/RegAsm.exe\" " + fileNm + ".dll /tlb" + "\r\n");
            }
            // Closing stdin is what ends cmd; while it stays open, ReadToEnd below would keep
            // waiting for more output.
            pro.StandardInput.Close();

            // Reads all output before WaitForExit so a full output buffer cannot stall cmd before
            // it exits.
            String out_result = pro.StandardOutput.ReadToEnd();

            StringBuilder out_result_build = new StringBuilder();

            out_result_build.Append("[Result Info]" + DateTime.Now + "\r\n");
            out_result_build.Append(out_result);
            out_result_build.Append("\r\n");

            pro.WaitForExit();
            pro.Close();
        }

        /// <summary>
        /// GAC ASSeembly 와 COM ASSeembly 등록 해제.
        /// </summary>
        private void Remove_GAC_Registry(String fileNm)
        {
            ProcessStartInfo pro_info = new ProcessStartInfo();
            Process pro = new Process();

            String beforeApnd_file_nm = Path.Combine(Application.StartupPath);

            pro_info.FileName = @"cmd";
            pro_info.WindowStyle = ProcessWindowStyle.Hidden;
            pro_info.CreateNoWindow = true;
            pro_info.UseShellExecute = false;
            pro_info.RedirectStandardOutput = true;
            pro_info.RedirectStandardInput = true;
            pro_info.RedirectStandardError = true;

            pro.EnableRaisingEvents = false;
            pro.StartInfo = pro_info;
            pro.Start();

            // Reverses Set_GAC_Registry's order: the type library registrations are removed with
            // /u first and the GAC entry last.
            pro.StandardInput.Write("\"" + beforeApnd_file_nm + "/Utils/RegAsm/x86" + "/RegAsm.exe\" " + fileNm + ".dll /tlb /u" + "\r\n");
            if (Environment.Is64BitOperatingSystem)
            {
                // 64비트의 PC에서 Component 등록 해제
                pro.StandardInput.Write("\"" + beforeApnd_file_nm + "/Utils/RegAsm/x64" + "/RegAsm.exe\" " + fileNm + ".dll /tlb /u" + "\r\n");
            }

            // gacutil /u takes the assembly name without the .dll extension, unlike /i, which
            // takes the file.
            pro.StandardInput.Write("\"" + beforeApnd_file_nm + "/Utils/gacutil.exe\" /u " + fileNm + "\r\n");
            pro.StandardInput.Close();

            String out_result = pro.StandardOutput.ReadToEnd();

            StringBuilder out_result_build = new StringBuilder();

            out_result_build.Append("[Result Info]" + DateTime.Now + "\r\n");
            out_result_build.Append(out_result);
            out_result_build.Append("\r\n");

            pro.WaitForExit();
            pro.Close();
        }

        /// <summary>
        /// GAC ASSeembly 와 COM ASSeembly 등록.
        /// </summary>
        private void Set_GAC_Setting(String fileNm)
        {
            ProcessStartInfo pro_info = new ProcessStartInfo();
            Process pro = new Process();

            String beforeApnd_file_nm = Path.Combine(Application.StartupPath);

            pro_info.FileName = @"cmd";
            pro_info.WindowStyle = ProcessWindowStyle.Hidden;
            pro_info.CreateNoWindow = true;
            pro_info.UseShellExecute = false;
            pro_info.RedirectStandardOutput = true;
            pro_info.RedirectStandardInput = true;
            pro_info.RedirectStandardError = true;

            pro.EnableRaisingEvents = false;
            pro.StartInfo = pro_info;
            pro.Start();

            // Only the GAC install step of Set_GAC_Registry; no type library is exported or
            // registered.
            pro.StandardInput.Write("\"" + beforeApnd_file_nm + "/Utils/gacutil.exe\" /i " + fileNm + ".dll\r\n");
            pro.StandardInput.Close();

            String out_result = pro.StandardOutput.ReadToEnd();

            StringBuilder out_result_build = new StringBuilder();

            out_result_build.Append("[Result Info]" + DateTime.Now + "\r\n");
            out_result_build.Append(out_result);
            out_result_build.Append("\r\n");

            pro.WaitForExit();
            pro.Close();
        }

        // 파일 다운로드 URL.
        public string GetFileUrl(HSecurityTypeEnum securityType, string addUrl = null)
        {
            string token = string.Empty;

            string server = System.Configuration.ConfigurationManager.AppSettings["DocServer.Ope.IPAddress"];
            string port = System.Configuration.ConfigurationManager.AppSettings["DocServer.Ope.Port"];
            string serverLoc = System.Configuration.ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                // Server.Type selects the key family; for example, Server.Type = Ope reads
                // DocServer.Ope.IPAddress and DocServer.Ope.Port.
                server = System.Configuration.ConfigurationManager.AppSettings[string.Format("DocServer.{0}.IPAddress", serverLoc)];
                port = System.Configuration.ConfigurationManager.AppSettings[string.Format("DocServer.{0}.Port", serverLoc)];
            }
            catch
            {
                server = System.Configuration.ConfigurationManager.AppSettings["DocServer.Ope.IPAddress"];
                port = System.Configuration.ConfigurationManager.AppSettings["DocServer.Ope.Port"];
            }

            string api = string.Empty;

            // Only the exact value Brk selects DocServer.Brk.File; any other Server.Type uses
            // DocServer.File.
            if (serverLoc.Equals("Brk"))
            {
                api = System.Configuration.ConfigurationManager.AppSettings["DocServer.Brk.File"];
            }
            else
            {
                api = System.Configuration.ConfigurationManager.AppSettings["DocServer.File"];
            }

            string secure = System.Configuration.ConfigurationManager.AppSettings["Server.Secure"];
            // Only Y or y gives https; any other value, including an empty one, gives http.
            if (((secure.Equals("Y")) || secure.Equals("y")))
            {
                token = "https";
            }
            else
            {
                token = "http";
            }

            if (addUrl == null)
            {
                return string.Format("{0}://{1}:{2}/{3}", token, server, port, api);
            }
            else
            {
                return string.Format("{0}://{1}:{2}/{3}/{4}", token, server, port, api, addUrl);
            }

        }

        //TLS 지원 API Url 생성.
        private String GetRestUrl(String addUrl)
        {
            String token = "";
            String server = "";
            String port = "";
            
            String serverLoc = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                // For Brk, three key prefixes are tried in order. An absent key reads as null,
                // which differs from "", so only an explicitly empty IPAddress value moves on to
                // the next prefix. If all three are empty, server and port stay empty.
                if (serverLoc == "Brk") {
                    if (ConfigurationManager.AppSettings[String.Format("DocServer.{0}.IPAddress", serverLoc)] != "")
                    {
                        server = ConfigurationManager.AppSettings[String.Format("DocServer.{0}.IPAddress", serverLoc)];
                        port = ConfigurationManager.AppSettings[String.Format("DocServer.{0}.Port", serverLoc)];
                    } else if (ConfigurationManager.AppSettings[String.Format("Server.{0}.IPAddress", serverLoc)] != "")
                    {
                        server = ConfigurationManager.AppSettings[String.Format("Server.{0}.IPAddress", serverLoc)];
                        port = ConfigurationManager.AppSettings[String.Format("Server.{0}.Port", serverLoc)];
                    } else if (ConfigurationManager.AppSettings[String.Format("ChunaServer.{0}.IPAddress", serverLoc)] != "")
                    {
                        server = ConfigurationManager.AppSettings[String.Format("ChunaServer.{0}.IPAddress", serverLoc)];
                        port = ConfigurationManager.AppSettings[String.Format("ChunaServer.{0}.Port", serverLoc)];
                    }
                } else {
                    server = ConfigurationManager.AppSettings[String.Format("DocServer.{0}.IPAddress", serverLoc)];
                    port = ConfigurationManager.AppSettings[String.Format("DocServer.{0}.Port", serverLoc)];
                }
            }
            catch
            {
                // Any lookup failure is rethrown as InvalidOperationException naming the DocServer
                // keys, whichever prefix was being read.
                throw new InvalidOperationException("config 파일에서 " + String.Format("DocServer.{0}.IPAddress", serverLoc) + " 또는 " + String.Format("DocServer.{0}.Port", serverLoc) + " 에 해당하는 값을 찾을 수 없습니다.");
            }

            String api = String.Empty;

            if (serverLoc.Equals("Brk"))
            {
                api = ConfigurationManager.AppSettings["DocServer.Brk.Rest"];
            }
            else
            {
                api = ConfigurationManager.AppSettings["DocServer.Rest"];
            }

            String secure = ConfigurationManager.AppSettings["Server.Secure"];

            // Only Y or y gives https; any other value gives http.
            if ((secure.Equals("Y") || secure.Equals("y")))
            {
                token = "https";
            }
            else
            {
                token = "http";
            }


            return String.Format("{0}://{1}:{2}/{3}/{4}", token, server, port, api, addUrl);
        }

        /// <summary>
        /// Reads the version of six assemblies from disk and writes them under fixed keys into both
        /// config files. Each file is read into memory and loaded from bytes, which leaves the file
        /// on disk unlocked. The relative names resolve against the current working directory.
        /// </summary>
        private void DllConfigSave()
        {
            try
            {
                byte[] agentDllData = System.IO.File.ReadAllBytes(@"belrinex.exe");
                Assembly agentAssembly = System.Reflection.Assembly.Load(agentDllData);
                String elmetroAgentVersion = GetAssemblyVerSion(agentAssembly.GetName().Version.ToString());

                byte[] apiDllData = System.IO.File.ReadAllBytes(@"Elmetro.Di.Api.dll");
                Assembly apiAssembly = System.Reflection.Assembly.Load(apiDllData);
                String hiraapiVersion = GetAssemblyVerSion(apiAssembly.GetName().Version.ToString());

                byte[] eformDllData = System.IO.File.ReadAllBytes(@"Elmetro.Ef.Eform.dll");
                Assembly eformAssembly = System.Reflection.Assembly.Load(eformDllData);
                String eformVersion = GetAssemblyVerSion(eformAssembly.GetName().Version.ToString());

                byte[] tokenDllData = System.IO.File.ReadAllBytes(@"Elmetro.Token.dll");
                Assembly tokenAssembly = System.Reflection.Assembly.Load(tokenDllData);
                String tokenVersion = GetAssemblyVerSion(tokenAssembly.GetName().Version.ToString());

                byte[] comDllData = System.IO.File.ReadAllBytes(@"AlsaLor.dll");
                Assembly comAssembly = System.Reflection.Assembly.Load(comDllData);
                String comVersion = GetAssemblyVerSion(comAssembly.GetName().Version.ToString());

                byte[] updateDllData = System.IO.File.ReadAllBytes(@"ElmetroAgentUpdate.exe");
                Assembly updateAssembly = System.Reflection.Assembly.Load(updateDllData);
                String updateVersion = GetAssemblyVerSion(updateAssembly.GetName().Version.ToString());

                // These six calls write this process's own config and the next six the second
                // config file, with the same values in both.
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Di.Agent", elmetroAgentVersion);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Di.Api", hiraapiVersion);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Ef.Eform", eformVersion);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Token", tokenVersion);
                SetValueBySectionNameAndKey("appSettings", "AlsaLor", comVersion);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Ef.Agent.Update", updateVersion);

                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Di.Agent", elmetroAgentVersion);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Di.Api", hiraapiVersion);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Ef.Eform", eformVersion);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Token", tokenVersion);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "AlsaLor", comVersion);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Ef.Agent.Update", updateVersion);
            }
            catch
            {
                // Fallback when any read, load or version step above throws: the values already in
                // this process's config, null for an absent key, are written back to both files so
                // they carry the same keys.
                String elmetroDiAgentVersion = ConfigurationManager.AppSettings["Elmetro.Di.Agent"];
                String elmetroDiApiVersion = ConfigurationManager.AppSettings["Elmetro.Di.Api"];
                String eformVersion = ConfigurationManager.AppSettings["Elmetro.Ef.Eform"];
                String tokenVersion = ConfigurationManager.AppSettings["Elmetro.Token"];
                String comVersion = ConfigurationManager.AppSettings["AlsaLor"];
                String updateVersion = ConfigurationManager.AppSettings["Elmetro.Ef.Agent.Update"];

                SetValueBySectionNameAndKey("appSettings", "Elmetro.Di.Agent", elmetroDiAgentVersion);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Di.Api", elmetroDiApiVersion);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Ef.Eform", eformVersion);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Token", tokenVersion);
                SetValueBySectionNameAndKey("appSettings", "AlsaLor", comVersion);
                SetValueBySectionNameAndKey("appSettings", "Elmetro.Ef.Agent.Update", updateVersion);

                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Di.Agent", elmetroDiAgentVersion);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Di.Api", elmetroDiApiVersion);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Ef.Eform", eformVersion);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Token", tokenVersion);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "AlsaLor", comVersion);
                SetValueBySectionNameAndKeyAgentUpdate("appSettings", "Elmetro.Ef.Agent.Update", updateVersion);
            }
        }


        /// <summary>
        /// 버전 구함.
        /// </summary>
        /// <param name="AssemblyVersion"></param>
        /// <returns></returns>
        private string GetAssemblyVerSion(string AssemblyVersion)
        {
            Char delimiter = '.';
            String[] version = AssemblyVersion.Split(delimiter);
            return version[0] + "." + version[1] + "." + version[2] + "." + version[3].PadLeft(3, '0');
        }

        /// <summary>
        /// config App셋팅 파일에 셋팅하고 저장(프로세스 사용)
        /// </summary>
        /// <param name="key">저장하고자 하는 변수명</param>
        /// <param name="value">저장하고자 하는 변수값</param>
        /// <returns>저장 후 다시 읽은 변수값</returns>
        internal string SetValueBySectionNameAndKeyAgentUpdate(string sectionName, string key, string value)
        {
            // Edits the second config file, currentPath plus _configFileNameUpdate, as raw XML
            // rather than through the Configuration API.
            System.IO.FileInfo file = new System.IO.FileInfo(string.Format("{0}\\{1}", currentPath, _configFileNameUpdate));
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(file.FullName);

            string returnValue = string.Empty;

            // Finds the add element with the given key under any element named sectionName; the
            // key is inserted into the XPath text as is.
            XmlNode xNode = xDoc.SelectSingleNode(string.Format("//{0}/add[@key='{1}']", sectionName, key));
            if (xNode != null)
            {
                xNode.Attributes["value"].Value = value;
            }
            else
            {
                // A missing key is added as a new add element under the first matching section; if
                // the section is missing too, nothing is added but the file is still saved.
                XmlElement xElement = xDoc.CreateElement("add");
                xElement.SetAttribute("key", key);
                xElement.SetAttribute("value", value);
                XmlNode chNode = xDoc.SelectSingleNode("//" + sectionName);
                if (chNode != null) chNode.AppendChild(xElement);
            }
            xDoc.Save(file.FullName);
            // RefreshSection makes ConfigurationManager re-read the section from this process's
            // own config, so the value returned below comes from that config, not from the file
            // just edited.
            System.Configuration.ConfigurationManager.RefreshSection(sectionName);

            returnValue = GetValueBySectionNameAndKeyUpdate(sectionName, key);

            return returnValue;
        }

        /// <summary>
        /// config App셋팅 파일에 셋팅한 값을 돌려주는 기능(프로세스 사용)
        /// </summary>
        /// <param name="key">받아올때의 변수명</param>
        /// <returns>결과(string값으로 넘어오니 형변환이 필요할수도 있다.)</returns>
        private string GetValueBySectionNameAndKeyUpdate(string sectionName, string key)
        {
            // Returns an empty string when the section is not a NameValueCollection or the key is
            // absent.
            string test = string.Empty;
            NameValueCollection nColl = System.Configuration.ConfigurationManager.GetSection(sectionName) as NameValueCollection;
            if (nColl != null)
            {
                object o = nColl[key];
                if (o != null)
                    test = o.ToString();
            }
            return test;
        }

        internal string SetValueBySectionNameAndKey(string sectionName, string key, string value)
        {
            string returnValue = string.Empty;

            XmlDocument xDoc = new XmlDocument();
            // Same edit as the AgentUpdate variant, but on this process's own config file as the
            // AppDomain reports it, so the read-back after RefreshSection reflects the value just
            // saved.
            xDoc.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            XmlNode xNode = xDoc.SelectSingleNode(string.Format("//{0}/add[@key='{1}']", sectionName, key));
            if (xNode != null)
            {
                xNode.Attributes["value"].Value = value;
            }
            else
            {
                XmlElement xElement = xDoc.CreateElement("add");
                xElement.SetAttribute("key", key);
                xElement.SetAttribute("value", value);
                XmlNode chNode = xDoc.SelectSingleNode("//" + sectionName);
                if (chNode != null) chNode.AppendChild(xElement);
            }
            xDoc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            System.Configuration.ConfigurationManager.RefreshSection(sectionName);

            returnValue = GetValueBySectionNameAndKey(sectionName, key);

            return returnValue;
        }

        private string GetValueBySectionNameAndKey(string sectionName, string key)
        {
            // Returns an empty string when the section is not a NameValueCollection or the key is
            // absent.
            string test = string.Empty;
            NameValueCollection nColl = System.Configuration.ConfigurationManager.GetSection(sectionName) as NameValueCollection;
            if (nColl != null)
            {
                object o = nColl[key];
                if (o != null)
                    test = o.ToString();
            }
            return test;
        }

        private void KillApplication(string application)
        {
            // Matches by case-sensitive name prefix, and ProcessName carries no .exe extension;
            // every process whose name begins with the argument is ended, so a prefix abc also
            // ends abcd.
            Process[] processes = Process.GetProcesses();

            foreach (Process p in processes)
            {
                if (p.ProcessName.StartsWith(application))
                {
                    p.Kill();
                }
            }
        }

        private void StartAgent()
        {
            try
            {
                // Blocks the calling thread, which is the UI thread in every caller in this class,
                // for two seconds before launching.
                Thread.Sleep(2000);
                Process.Start(Path.Combine(currentPath, "belrinex.exe"));
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Process.Start raises Win32Exception when the file cannot be started, and this
                // logs the missing-file message. Each caller goes straight on to KillApplication,
                // so this text reaches only the log.
                updateErrlog = messageUtil.SetMessage("error.agentupdate.fileNotExists", new String[] { });
                log.Error(updateErrlog);
            }
            catch (Exception ex)
            {

                updateErrlog = messageUtil.SetMessage("error.agentupdate.unknown", new[] { ex.Message });
                log.Error(updateErrlog);
            }
        }

        private void btnReStart_Click(object sender, EventArgs e)
        {
            // With both buttons disabled, neither handler can run again until the completion
            // handler re-enables them; calling RunWorkerAsync while the worker is busy would
            // throw.
            btnClose.Enabled = false;
            btnReStart.Enabled = false;
            // Only the error text is cleared, so updatelog keeps the blocks appended by earlier
            // attempts and the next success lists them again.
            updateErrlog = String.Empty;
            txtResult.Text += "다시 업데이트 내역을 조회하고 있습니다.\r\n";
            txtResult.Update();
            backAgentUpdate.RunWorkerAsync();
        }

        /// <summary>
        /// GAC ASSeembly 와 COM ASSeembly 등록.
        /// </summary>
        private void reset_GAC_Registry(String Filenm)
        {

            String dllFilePath = currentPath + "\\" + Filenm + ".dll";
            String tlbFilePath = currentPath + "\\" + Filenm + ".tlb";

            // 파일객체 생성
            FileInfo   dllFi = new FileInfo(dllFilePath);
            FileInfo   tlbFi = new FileInfo(tlbFilePath);

           // A missing file reports the earliest possible file time, so a DLL with no .tlb beside
           // it is re-registered, while a missing DLL never triggers it.
           if (dllFi.LastWriteTime > tlbFi.LastWriteTime)
            {
                Remove_GAC_Registry(Filenm);
                Set_GAC_Registry(Filenm);
            }
            
        }

        private void createtable_TBIEF101()
        {
            // sqlite 테이블 생성 시작
            String PATH = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "data");
            // Opens data\fhira.db under the startup folder; SQLite creates the database file if it
            // is absent, but the data folder must already exist.
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + PATH + "\\fhira.db");
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand("select count(*) cnt from sqlite_master Where Name = 'TBIEF101'", conn);

            // sqlite_master has one row per schema object, so a count of zero means the table is
            // absent, and it is created with all ten columns.
            if (Convert.ToInt32(cmd.ExecuteScalar()) <= 0)
            {
                cmd.CommandText = "CREATE TABLE TBIEF101 (REQ_DATA_NO TEXT, FOM_REF_BIZ_TP_CD TEXT, INSUP_TP_CD	TEXT, COUNT	TEXT, NTFC_TY_SYM TEXT, ESS_PARA_DTL_TXT TEXT, SHW_PARA_DTL_TXT TEXT, CRD_DT TEXT, READ_CHECK TEXT DEFAULT 'N', SERVER_TYPE TEXT )";
                cmd.ExecuteNonQuery();
            }
            else
            {
                // For an existing table, each later column is detected by a substring match on the
                // stored CREATE statement and added if absent. ADD COLUMN appends it at the end,
                // and existing rows read READ_CHECK as 'N' through its default.
                cmd = new SQLiteCommand("SELECT count(*) FROM SQLITE_MASTER WHERE NAME = 'TBIEF101' and sql like '%READ_CHECK%'", conn);
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                {
                    cmd.CommandText = "ALTER TABLE TBIEF101 ADD COLUMN READ_CHECK TEXT DEFAULT 'N' ";
                    cmd.ExecuteNonQuery();
                }


                cmd = new SQLiteCommand("SELECT count(*) FROM SQLITE_MASTER WHERE NAME = 'TBIEF101' and sql like '%CRD_DT%'", conn);
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                {
                    cmd.CommandText = "ALTER TABLE TBIEF101 ADD COLUMN CRD_DT TEXT";
                    cmd.ExecuteNonQuery();
                }


                cmd = new SQLiteCommand("SELECT count(*) FROM SQLITE_MASTER WHERE NAME = 'TBIEF101' and sql like '%SERVER_TYPE%'", conn);
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                {
                    cmd.CommandText = "ALTER TABLE TBIEF101 ADD COLUMN SERVER_TYPE TEXT";
                    cmd.ExecuteNonQuery();
                }

            }
            // 데이터 테이블 생성 끝...
        }


        private void AgentUpdate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the window runs the same save, start and kill sequence as btnClose_Click.
            DllConfigSave();
            StartAgent();
            KillApplication("ElmetroAgentUpdate");
        }
    }
}
