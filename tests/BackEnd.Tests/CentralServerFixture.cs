using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading;

namespace BackEnd.Tests
{
    /// <summary>
    /// Starts the stand-in central server (stubs/CentralServer) once per test run, in this process, on the port of
    /// the tests' config (Server.Tst.Port, 18490; the programs' default is 18480) with its data folder CentralServerData beside the tests; stops it
    /// when the run ends. Use it as IClassFixture&lt;CentralServerFixture&gt; or call CentralServerFixture.Start().
    /// </summary>
    public class CentralServerFixture
    {
        /// <summary>
        /// Start may be called from several fixtures; the lock lets only one create the server.
        /// </summary>
        private static readonly object Sync = new object();
        private static CentralServer.Server _server;

        public CentralServerFixture()
        {
            Start();
        }

        public static int Port
        {
            // Port from the test config's appSettings, 18490 if the key is absent.
            get { return int.Parse(ConfigurationManager.AppSettings["Server.Tst.Port"] ?? "18490"); }
        }

        public static string BaseUrl
        {
            get { return string.Format("http://127.0.0.1:{0}/", Port); }
        }

        public static void Start()
        {
            lock (Sync)
            {
                // One server per process; later calls return at once.
                if (_server != null) return;
                string dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CentralServerData");
                // the port may be held a while by another test run on this machine: wait for it
                for (int i = 0; ; i++)
                {
                    // A new Server for every attempt; a failed one is disposed before the next.
                    CentralServer.Server server = new CentralServer.Server(Port, dataDir);
                    try
                    {
                        // Retries up to 240 × 500 ms = 2 minutes. After that the filter no longer
                        // matches and the exception propagates.
                        server.Start();
                        _server = server;
                        break;
                    }
                    catch (Exception) when (i < 240)
                    {
                        server.Dispose();
                        Thread.Sleep(500);
                    }
                }
                using (WebClient client = new WebClient())
                {
                    // A request to the test path confirms the server answers before any test uses
                    // it.
                    client.DownloadString(BaseUrl + "rm/rest/referral/test");
                }
                // Disposed on whichever comes first, domain unload or process exit; both handlers
                // may fire.
                AppDomain.CurrentDomain.DomainUnload += (s, e) => _server.Dispose();
                AppDomain.CurrentDomain.ProcessExit += (s, e) => _server.Dispose();
            }
        }
    }
}
