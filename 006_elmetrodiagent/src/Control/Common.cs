/*
 * Holds agent-wide state: three version strings read from appSettings at construction, and the
 * single ServiceManager that forms reach through SYS.ServiceManager. The constructor loads the
 * settings first and then creates the ServiceManager, because the field starts null.
 * GetCurrentPath returns the executable's folder, which the forms use to locate the SQLite files
 * in the data folder.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;

namespace Elmetro.Di.Agent.Control
{
    /// <summary>
    /// 에이전트 공통 정보 (004 Elmetro.Ef.Agent.Update.Control.Common 과 같은 구성)
    /// </summary>
    [GuidAttribute("3C1B7E52-6F0D-4F57-9C1E-5A0B2D7E4C11")]
    public class Common
    {
        private ServiceManager serviceManager = null;

        private string agentVersion = "";
        private string comVersion = "";
        private string agentUpdateVersion = "";

        public Common()
        {
            LoadSystemProperties();

            if (this.ServiceManager == null)
            {
                this.ServiceManager = new ServiceManager();
            }
        }

        public ServiceManager ServiceManager
        {
            get { return serviceManager; }
            set { serviceManager = value; }
        }

        public string AgentVersion
        {
            get { return agentVersion; }
            set { agentVersion = value; }
        }

        public string AgentUpdateVersion
        {
            get { return agentUpdateVersion; }
            set { agentUpdateVersion = value; }
        }

        public string ComVersion
        {
            get { return comVersion; }
            set { comVersion = value; }
        }

        private void LoadSystemProperties()
        {
            // A key missing from appSettings sets the version to null, replacing the empty string
            // the field started with.
            AgentVersion = ConfigurationManager.AppSettings["Elmetro.Di.Agent"];
            ComVersion = ConfigurationManager.AppSettings["AlsaLor"];
            AgentUpdateVersion = ConfigurationManager.AppSettings["Elmetro.Ef.Agent.Update"];
        }

        /// <summary>
        /// 실행 경로
        /// </summary>
        public static string GetCurrentPath()
        {
            return System.Windows.Forms.Application.StartupPath;
        }
    }
}
