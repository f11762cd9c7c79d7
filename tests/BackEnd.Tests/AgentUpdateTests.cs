using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The updater (ElmetroAgentUpdate.exe) run as a user runs it, from a temp working folder holding its files, both
    /// configs (its own and belrinex.exe.config) and data/, against the stand-in central server, whose software list
    /// has std_vld_elmetro.db (SD) at 1.0.0.1.
    /// </summary>
    public class AgentUpdateTests : IClassFixture<CentralServerFixture>
    {
        private const string Config = "<configuration><appSettings><add key=\"Server.Type\" value=\"Tst\" /><add key=\"Server.Secure\" value=\"N\" />"
            + "<add key=\"DocServer.Rest\" value=\"ef/rest\" /><add key=\"DocServer.File\" value=\"ef/file\" /><add key=\"DocServer.Tst.IPAddress\" value=\"127.0.0.1\" />"
            + "<add key=\"DocServer.Tst.Port\" value=\"{0}\" /><add key=\"Std_Vld_Elmetro\" value=\"{1}\" /></appSettings></configuration>";

        private static readonly string ServerDb = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CentralServerData", "files", "std_vld_elmetro.db");

        private static string Folder(string stdVersion)
        {
            string dir = Path.Combine(Path.GetTempPath(), "agentupdate-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "data"));
            // A file missing from the test output folder makes File.Copy throw, so the test fails
            // before the updater starts.
            foreach (string f in new[] { "ElmetroAgentUpdate.exe", "Newtonsoft.Json.dll", "log4net.dll", "System.Data.SQLite.dll", "System.Data.SQLite.dll.config", "cmd" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(dir, f));
            File.WriteAllText(Path.Combine(dir, "ElmetroAgentUpdate.exe.config"), string.Format(Config, CentralServerFixture.Port, stdVersion));
            File.WriteAllText(Path.Combine(dir, "belrinex.exe.config"), string.Format(Config, CentralServerFixture.Port, stdVersion));
            return dir;
        }

        private static Process Run(string dir)
        {
            // The working folder makes the updater's relative data/ and config paths resolve
            // inside the temp folder. UseShellExecute must be false for EnvironmentVariables to be
            // applied, and MONO_IOMAP=all lets mono ignore case and separator differences in
            // paths.
            ProcessStartInfo info = new ProcessStartInfo("mono", "ElmetroAgentUpdate.exe") { WorkingDirectory = dir, UseShellExecute = false };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        private static bool HasVersion(string config, string version)
        {
            // An IOException while the updater is rewriting the file counts as "not yet", and the
            // poll goes on.
            try { return File.ReadAllText(config).Contains("\"Std_Vld_Elmetro\" value=\"" + version + "\""); }
            catch (IOException) { return false; }
        }

        [Fact]
        public void NewerComponentIsDownloadedAndItsVersionLandsInBothConfigs()
        {
            string dir = Folder("1.0.0.0");
            string db = Path.Combine(dir, "data", "std_vld_elmetro.db");
            using (Process updater = Run(dir))
            {
                try
                {
                    // Waits at most 120 × 500 ms = 60 s and stops early once both the version and
                    // a file of the server's size exist. The size check avoids comparing a
                    // half-written download. The asserts run even after a timeout and then fail.
                    for (int i = 0; i < 120 && !(HasVersion(Path.Combine(dir, "belrinex.exe.config"), "1.0.0.1")
                        && File.Exists(db) && new FileInfo(db).Length == new FileInfo(ServerDb).Length); i++)
                        Thread.Sleep(500);
                    Assert.Equal(File.ReadAllBytes(ServerDb), File.ReadAllBytes(db));
                    Assert.True(HasVersion(Path.Combine(dir, "ElmetroAgentUpdate.exe.config"), "1.0.0.1"));
                    Assert.True(HasVersion(Path.Combine(dir, "belrinex.exe.config"), "1.0.0.1"));
                    Assert.False(updater.HasExited); // the notes stay on screen until 닫기
                }
                finally
                {
                    // Killed and waited for so its files are released before the folder is
                    // deleted.
                    if (!updater.HasExited) updater.Kill();
                    updater.WaitForExit();
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void AllCurrentDownloadsNothingAndTheUpdaterEnds()
        {
            string dir = Folder("1.0.0.1");
            string db = Path.Combine(dir, "data", "std_vld_elmetro.db");
            File.Copy(ServerDb, db);
            // A fixed old write time: any download would replace the file and change it, which the
            // assertion below catches.
            DateTime written = new DateTime(2020, 1, 1);
            File.SetLastWriteTimeUtc(db, written);
            using (Process updater = Run(dir))
            {
                // Killed before asserting so a hung updater does not outlive the test.
                bool ended = updater.WaitForExit(60000);
                if (!ended) updater.Kill();
                Assert.True(ended);
                Assert.Equal(written, File.GetLastWriteTimeUtc(db));
                Assert.True(HasVersion(Path.Combine(dir, "belrinex.exe.config"), "1.0.0.1"));
            }
            Directory.Delete(dir, true);
        }
    }
}
