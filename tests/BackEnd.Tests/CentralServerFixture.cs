using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace BackEnd.Tests
{
    /// <summary>
    /// Starts the stand-in central server (stubs/CentralServer) once per test run, in this process, on the port of
    /// the tests' config (Server.Tst.Port, 18480) with its data folder CentralServerData beside the tests; stops it
    /// when the run ends. Use it as IClassFixture&lt;CentralServerFixture&gt; or call CentralServerFixture.Start().
    /// </summary>
    public class CentralServerFixture
    {
        private static readonly object Sync = new object();
        private static CentralServer.Server _server;

        public CentralServerFixture()
        {
            Start();
        }

        public static int Port
        {
            get { return int.Parse(ConfigurationManager.AppSettings["Server.Tst.Port"] ?? "18480"); }
        }

        public static string BaseUrl
        {
            get { return string.Format("http://127.0.0.1:{0}/", Port); }
        }

        public static void Start()
        {
            lock (Sync)
            {
                if (_server != null) return;
                string dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CentralServerData");
                CentralServer.Server server = new CentralServer.Server(Port, dataDir);
                server.Start();
                // answers?
                using (WebClient client = new WebClient())
                {
                    client.DownloadString(BaseUrl + "rm/rest/referral/test");
                }
                AppDomain.CurrentDomain.DomainUnload += (s, e) => server.Dispose();
                AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Dispose();
                _server = server;
            }
        }
    }
}
