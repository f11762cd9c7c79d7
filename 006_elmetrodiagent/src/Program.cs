/*
 * Runs a single-instance tray application. A named mutex blocks a second copy, which shows a
 * message and returns, while the first loads the tray icon's config, initializes it and runs a
 * formless message loop.
 */
namespace Elmetro.Di.Agent
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>The program.</summary>
    [Guid("1E8425FD-D5E9-451C-988C-010B0A91807A")]
    internal static class Program
    {
        /// <summary>The the main entry point for the application.</summary>
        [STAThread]
        private static void Main()
        {
            bool createdNew;
            var appInstanceId = "d1198438-7054-41d8-9299-2ee060c49528";
            // Passing true makes the first process own the mutex, and createdNew comes back false
            // when one with this name already exists.
            var instanceMutex = new Mutex(true, appInstanceId, out createdNew);
            if (!createdNew)
            {
                MessageBox.Show("이미 프로그램이 실행중 입니다.");
                Application.Exit();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (var tray = new TrayIcon(new Control.Common()))
            {
                tray.ReloadConfigFile();
                tray.Initialize();
                // With no form, this loop runs until Application.Exit is called elsewhere, and the
                // tray is disposed after it.
                Application.Run();
            }

            // Keeps the mutex reachable until Main ends, so collection cannot release it while the
            // loop runs.
            GC.KeepAlive(instanceMutex);
        }
    }
}
