/*
 * Gathers runtime settings from the application configuration file: a SystemProperties object
 * parsed from a configured path, a set of component version strings, and a ServiceManager pointed
 * at the service and document server URLs. The constructor does all the work in a fixed order. It
 * loads the properties and versions first, then creates the ServiceManager, so a new instance is
 * fully filled in before any caller reads it. Every property is a plain read-write accessor, so
 * callers may replace the manager or any version after construction. GetCurrentPath is static and
 * does not touch instance state.
 */
using System;
using System.Runtime.InteropServices;
using Elmetro.Ef.Agent.Update.Util;
using System.Configuration;
using Elmetro.Ef.Agent.Update.Model;
using Elmetro.Ef.Agent.Update.Extension;
namespace Elmetro.Ef.Agent.Update.Control
{
    [GuidAttribute("949360E9-4A05-4BA5-AE94-92A1FBE44E19")]
    public class Common
    {
        private ServiceManager serviceManager = null;
        private SystemProperties properties = null;

        private string agentVersion = "";
        private string comVersion = "";
        private string apiVersion = "";
        private string efromVersion = "";
        private string tokenVersion = "";
        private string agentUpdateVersion = "";
        private string stdVldElmetroVersion = "";
        /// <summary>
        /// The null check holds on every construction because the field starts null, so each new
        /// instance builds its own ServiceManager from the Service.Url and DocServer.Url settings.
        /// </summary>
        public Common()
        {
            LoadSystemProperties();

            if (this.ServiceManager == null) {
                this.ServiceManager = new ServiceManager();
                this.ServiceManager.ServiceUrl = Convert.ToString(ConfigurationManager.AppSettings["Service.Url"]);
                this.ServiceManager.DocServiceUrl = Convert.ToString(ConfigurationManager.AppSettings["DocServer.Url"]);
            }
        }

        public ServiceManager ServiceManager
        {
            get { return serviceManager; }
            set { serviceManager = value; }
        }

        public SystemProperties Properties
        {
            get { return properties; }
            set { properties = value; }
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


        public string ApiVersion
        {
            get { return apiVersion; }
            set { apiVersion = value; }
        }


        public string EformVersion
        {
            get { return efromVersion; }
            set { efromVersion = value; }
        }


        public string TokenVersion
        {
            get { return tokenVersion; }
            set { tokenVersion = value; }
        }

        public string StdVldElmetroVersion
        {
            get { return stdVldElmetroVersion; }
            set { stdVldElmetroVersion = value; }
        }

        private void LoadSystemProperties()
        {

            #region : System Properties :

            // ConfigurationManager.AppSettings returns null for a missing key, so if
            // system.property.path is absent, null is what gets passed to SystemProperties.Parse.
            string guidePath = ConfigurationManager.AppSettings["system.property.path"];

            this.Properties = SystemProperties.Parse(guidePath);
            // Each version is read from its own configuration key. A missing key sets the property
            // to null, replacing the empty-string default the field started with. efromVersion is
            // assigned through its field, which has the same effect as going through the
            // EformVersion setter.
            AgentVersion = ConfigurationManager.AppSettings["Elmetro.Di.Agent"];
            ComVersion = ConfigurationManager.AppSettings["AlsaLor"];
            ApiVersion = ConfigurationManager.AppSettings["Elmetro.Di.Api"];
            efromVersion = ConfigurationManager.AppSettings["Elmetro.Ef.Eform"];
            TokenVersion = ConfigurationManager.AppSettings["Elmetro.Token"];
            AgentUpdateVersion = ConfigurationManager.AppSettings["Elmetro.Ef.Agent.Update"];
            StdVldElmetroVersion = ConfigurationManager.AppSettings["Std_Vld_Elmetro"];
            #endregion
        }

        /// <summary>
        /// UpdateVersion 경로 설정
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentPath()
        {
            // StartupPath is the folder that holds the running executable, without the file name,
            // and it needs no Common instance.
            return System.Windows.Forms.Application.StartupPath;
        }

    }
}
