/*
 * Single-threaded-apartment entry point that runs the AgentUpdate form, built with a new Common,
 * until the form closes.
 */
using System;
using System.Windows.Forms;
using Elmetro.Ef.Agent.Update.Control;

namespace Elmetro.Ef.Agent.Update
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new AgentUpdate(new Common()));
        }
    }
}
