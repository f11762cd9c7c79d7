/*
 * A self-update window for the agent that asks the file server for the newest agent release,
 * downloads its installer into the temp folder and hands over to it. Loading the form runs
 * DoUpdate, which compares the server's component and agent versions with the ones in SYS and, on
 * a difference, starts an asynchronous WebClient download. The progress and completion events of
 * that client then drive the UI. After a successful download they stop the service, launch the
 * installer and exit the application. GetFileUrl builds every server address from app settings,
 * and the client and saved path fields carry state from the download start to its events.
 */
namespace Elmetro.Di.Agent.Forms
{
    using Elmetro.Di.Agent.Control;
    using Elmetro.Di.Api.Enum;
    using Elmetro.Di.Api.Model.File;
    using Elmetro.Di.Api.Model.Response;
    using Elmetro.Di.Api.Util;
    using System;
    using System.Configuration;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    [Guid("954FD269-8E2D-4D4B-9EBC-788F2E02670F")]
    public partial class AgentUpdateForm : CommonForm
    {
        /// <summary>
        /// Full path of the downloaded installer, set when a download starts and read by
        /// StartInstallShield once it has finished.
        /// </summary>
        private string savedFilePath;
        /// <summary>
        /// Client of the current download; it is null until a download starts, so btnClose_Click
        /// checks it before cancelling.
        /// </summary>
        private WebClient client;
        public AgentUpdateForm()
        {
            this.InitializeComponent();
            this.InitControls();
        }

        public AgentUpdateForm(Common SYS)
            : base(SYS)
        {
            this.InitializeComponent();
            this.InitControls();
        }

        /// <summary>
        /// control
        /// </summary>
        private void InitControls()
        {
            // The bar runs from 0 to 100 so the whole-number percent from
            // Client_DownloadProgressChanged can be assigned to it as is.
            this.pgbUpdate.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbUpdate.Minimum = 0;
            this.pgbUpdate.Maximum = 100;
            this.pgbUpdate.Step = 1;
            this.pgbUpdate.Value = 0;
            // The bar stays hidden until DownloadNewAgent shows it, and the event button and
            // percent label also start hidden.
            this.pgbUpdate.Visible = false;
            this.btnEvent.Visible = false;
            this.lblPercent.Visible = false;
            this.lblResult.Text = string.Empty;
            this.lblPercent.Text = "0%";
        }

        
        #region Event Handling

        /// <summary>
        /// 폼 로드 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AgentUpdateForm_Load(object sender, EventArgs e)
        {
            // The check begins as soon as the form opens, with no version info passed in, so the
            // server is queried first.
            this.DoUpdate();        
        }

        /// <summary>
        /// 폼 클로즈 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AgentUpdateForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose();
        }
        #endregion

        public void DoUpdate(HSoftwareInfo softwareInfo = null)
        {
            this.lblResult.Text = "업데이트를 준비하고 있습니다.";
            try
            {
                if (softwareInfo == null)
                {
                    // When the server lists no releases this call throws, and the catch below
                    // shows its message; when the list is empty, FirstOrDefault yields null and
                    // the up-to-date branch is taken.
                    softwareInfo = this.CheckAvailableAgentVersion();
                }
                 
                // A difference in either the component version or the agent version triggers a
                // download, even if only one of them differs.
                if (softwareInfo != null && (this.SYS.ComVersion != softwareInfo.CompoVer || this.SYS.AgentVersion != softwareInfo.SwVer))
                {
                    this.lblResult.Text = "업데이트를 위한 파일을 다운로드 중입니다.";
                    this.DownloadNewAgent(softwareInfo); // 신규 버전의 에이젼트가 다운로드
                }
                else
                {
                    this.lblResult.Text = "현재 버전이 최신 입니다.";
                }
            }
            catch (Exception ex)
            {
                // Any failure re-enables the event button so the user can run DoUpdate again.
                this.btnEvent.Enabled = true;
                this.lblResult.Text = ex.Message;
            }
        }

        /// <summary>
        /// installshild 수행
        /// </summary>
        private void StartInstallShield()
        {
            Thread.Sleep(2000);
            // Starts the installer saved by the completed download.
            Process.Start(this.savedFilePath);
        }

        /// <summary>
        /// 프로세스 종료
        /// </summary>
        private void KillApplication()
        {
            Thread.Sleep(2000);
            Application.Exit();
        }

        /// <summary>
        /// wcf 서비스 종료
        /// </summary>
        private void KillWCFProcess()
        {
            Thread.Sleep(2000);
            // Stops the service through the shared service manager before the installer runs.
            this.SYS.ServiceManager.ShutdownService();
        }

        /// <summary>
        /// 파일 다운로드
        /// </summary>
        /// <param name="softwareInfo">소프트웨어 정보</param>
        private void DownloadNewAgent(HSoftwareInfo softwareInfo)
        {
            this.pgbUpdate.Visible = true;
            string agentServerUrl = this.GetFileUrl(HSecurityTypeEnum.PLAIN, "agent");   // http://localhost:3333/agent
            string localFilePath = System.IO.Path.GetTempPath();
            // The installer keeps the file name reported by the server and is stored in the user's
            // temp folder.
            this.savedFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), softwareInfo.ApndFileNm);    // 에이젼트 설치파일 이름

            // Both versions form part of the download URL, so a missing one stops the update
            // before any request is sent.
            if (string.IsNullOrEmpty(softwareInfo.CompoVer) || string.IsNullOrEmpty(softwareInfo.SwVer))
            {
                throw new Exception("다운로드 받을 에이젼트정보가 누락되었습니다.");
            }

            if (string.IsNullOrEmpty(localFilePath))
            {
                throw new Exception("다운로드 받을 로컬파일경로 정보가 누락되었습니다.");
            }

            // The versions become path segments, giving {agent url}/download/comVer/{component
            // version}/swVer/{agent version}.
            string downLoadFileUrl = string.Format("{0}/download/comVer/{1}/swVer/{2}", agentServerUrl, softwareInfo.CompoVer, softwareInfo.SwVer);  // http://localhost:3333/agent/download/comVer/2.0/swVer/2.2

            this.client = new WebClient();

            //// SSL 통신을 위한 처리
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // Handlers are attached before the download starts so that no progress or completion
            // event is missed.
            this.client.DownloadProgressChanged += this.Client_DownloadProgressChanged;
            this.client.DownloadFileCompleted += this.Client_DownloadFileCompleted;
            // Returns at once; the rest of the update continues in Client_DownloadFileCompleted.
            this.client.DownloadFileAsync(new Uri(downLoadFileUrl), this.savedFilePath);
        }

        /// <summary>
        /// 신규 에이젼트 버전 체크
        /// </summary>
        /// <returns>최신버전 소프트웨어 정보</returns>
        public HSoftwareInfo CheckAvailableAgentVersion()
        {
            // Starts as an empty object, but it is replaced by the first listed release or by null
            // once the server has answered.
            HSoftwareInfo softwareInfo = new HSoftwareInfo();

            try
            {
                this.lblResult.Text = "업데이트 정보를 조회하고 있습니다.";

                string url = this.GetFileUrl(HSecurityTypeEnum.PLAIN, "agent");                 // http://localhost:3333/agent
                // Sends only the current component version and asks for the automatic-update list
                // ("autoYn/Y").
                string rqstUrl = string.Format("{0}/comVer/{1}/autoYn/Y", url, this.SYS.ComVersion);        // http://localhost:3333/agent/comVer/2.0/autoYn/Y
                HttpUtil httpUtil = new HttpUtil { Url = rqstUrl, SecurityType = HSecurityTypeEnum.PLAIN }; 

                HRespAgentInfo agentInfo = httpUtil.Request<HRespAgentInfo>(HContentTypeEnum.JSON);

                if (agentInfo.SoftwareInfos != null)
                {
                    softwareInfo = agentInfo.SoftwareInfos.FirstOrDefault();
                }
                else
                {
                    throw new Exception("현재 버전이 최신버전 입니다.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return softwareInfo;
        }

        /// <summary>
        /// 다운로드 완료 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Error
            if (e.Error != null)
            {
                // The outer and inner exception messages are joined line by line so the label
                // shows the underlying cause as well.
                StringBuilder errorMessage = new StringBuilder();
                errorMessage.AppendLine(e.Error.Message);

                if (e.Error.InnerException != null)
                {
                    errorMessage.AppendLine(e.Error.InnerException.Message);
                }

                this.lblResult.Text = errorMessage.ToString();
                this.client.Dispose();
                // After an error the button is re-enabled so the update can be retried through
                // btnEvent_Click.
                this.btnEvent.Enabled = true;
                return;
            }

            // Reached when btnClose_Click calls CancelAsync during a download.
            if (e.Cancelled)
            {
                this.lblResult.Text = "업데이트가 취소 되었습니다.";
                this.client.Dispose();
            }
            else
            {
                this.lblResult.Text = "업데이트를 위한 파일 다운로드를 완료하였습니다.";
                Thread.Sleep(2000);
                this.lblResult.Text = "업데이트를 위해 서비스 및 프로세스를 정지 중입니다.";

                // The order matters: the service is stopped first, then the installer is launched,
                // then this application exits, so nothing of the running agent is left in use.
                this.KillWCFProcess();
                this.StartInstallShield();
                this.KillApplication();
            }
        }

        /// <summary>
        /// 다운로드 진행 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Both byte counts are turned into doubles so the division below is not integer
            // division.
            double receive = double.Parse(e.BytesReceived.ToString());
            double total = double.Parse(e.TotalBytesToReceive.ToString());

            // Skips the update when the total size is unknown or zero, which avoids dividing by
            // zero.
            if (total <= 0)
            {
                return;
            }

            // The fraction is truncated, not rounded: 1,535 of 2,048 bytes gives 74.95, shown as
            // 74%.
            int percent = int.Parse(Math.Truncate((receive / total * 100)).ToString());

            this.pgbUpdate.Value = percent;
            this.lblPercent.Text = string.Format("{0}%", percent.ToString());
        }

        /// <summary>
        /// 취소
        /// </summary>
        /// <param name="sender">클릭 오브젝트</param>
        /// <param name="e">클릭 이벤트</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.client != null)
            {
                // Cancelling makes the completion event fire with Cancelled set, and that handler
                // then disposes the client.
                this.client.CancelAsync();
            }
            Close();
        }

        /// <summary>
        /// 시작 버튼 클릭
        /// </summary>
        /// <param name="sender">클릭 오브젝트</param>
        /// <param name="e">클릭 이벤트</param>
        private void btnEvent_Click(object sender, EventArgs e)
        {
            // Disabled first so that repeated clicks cannot start a second update while one is
            // running.
            this.btnEvent.Enabled = false;
            this.DoUpdate();
        }

        /// <summary>
        /// 파일 다운로드를 위한 URL 제공
        /// </summary>
        /// <param name="securityType">보안 타입</param>
        /// <returns>파일 다운로드를 위한 URL 제공</returns>
        public string GetFileUrl(HSecurityTypeEnum securityType, string addUrl = null)
        {
            string secu;

            // These Ope values are defaults; the block below replaces them with the entries for
            // the configured server type.
            string ip = ConfigurationManager.AppSettings["Server.Ope.IPAddress"];
            string port = ConfigurationManager.AppSettings["Server.Ope.Port"];
            string svrType = ConfigurationManager.AppSettings["Server.Type"];

            try
            {
                ip = ConfigurationManager.AppSettings["Server." + svrType + ".IPAddress"];
                port = ConfigurationManager.AppSettings["Server." + svrType + ".Port"];
            }
            catch
            {
                ip = ConfigurationManager.AppSettings["Server.Ope.IPAddress"];
                port = ConfigurationManager.AppSettings["Server.Ope.Port"];
            }

            string fileServer = string.Empty;
            // Only the "Brk" server type has its own file-server path key, and all other types use
            // the shared Server.File entry.
            if(svrType.Equals("Brk"))
            {
                fileServer = ConfigurationManager.AppSettings["Server." + svrType + ".File"];
            }
            else
            {
                fileServer = ConfigurationManager.AppSettings["Server.File"];
            }

            string secure = ConfigurationManager.AppSettings["Server.Secure"];

            // Only "Y" or "y" selects https, and any other value selects http; the Server.Secure
            // entry must be present for Equals to be called on it.
            if (secure.Equals("Y") || secure.Equals("y"))
            {
                secu = "https";
            }
            else
            {
                secu = "http";
            }

            if (addUrl == null)
            {
                return string.Format("{0}://{1}:{2}/{3}", secu, ip, port, fileServer);
            }

            return string.Format("{0}://{1}:{2}/{3}/{4}", secu, ip, port, fileServer, addUrl);
        }


    }
}
