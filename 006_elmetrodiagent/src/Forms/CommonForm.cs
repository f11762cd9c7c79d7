using System;
using System.Configuration;
using System.Windows.Forms;
using Elmetro.Di.Agent.Control;

namespace Elmetro.Di.Agent.Forms
{
    /// <summary>
    /// 에이전트 화면의 공통 Form
    /// </summary>
    public class CommonForm : Form
    {
        public CommonForm()
        {
            this.Icon = Properties.Resources.EformElmetro;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        public CommonForm(Common SYS)
            : this()
        {
            // This chains to the parameterless constructor, so forms built either way get the same
            // icon and start position.
            this.SYS = SYS;
        }

        public Common SYS { get; set; }

        public bool IsOpened { get; set; }

        /// <summary>
        /// 설정 파일(belrinex.exe.config)을 새로 읽는다: 실행 중에 기록한 값(버전, 환경설정)까지 보인다
        /// (Mono 의 ConfigurationManager.RefreshSection 은 appSettings 를 다시 읽지 않는다)
        /// </summary>
        protected static Configuration OpenConfig()
        {
            // The file is the config of the running AppDomain. Every call rereads it from disk.
            return ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile }, ConfigurationUserLevel.None);
        }

        protected static string Setting(Configuration config, string key)
        {
            KeyValueConfigurationElement element = config.AppSettings.Settings[key];
            // A missing key gives null instead of throwing, so callers show a blank value.
            return element == null ? null : element.Value;
        }
    }
}
