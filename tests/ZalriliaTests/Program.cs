using System;
using System.IO;
using System.Windows.Forms;
using Zalrilia.Diagnostics;

namespace ZalriliaTests
{
    /// <summary>
    /// The test assembly is also an executable, so that a test can run the program's start-up code
    /// (command line, exception reporting) in a child process of its own.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : string.Empty)
            {
                case "cmdline":
                    var cl = AddinConsole.CommandLineArgs;
                    Console.WriteLine(cl["user"] + "|" + cl["Mode"] + "|" + cl.Contains("offline") + "|" + cl[2]);
                    return 0;
                case "crash":
                    return Crash(args[1]);
            }
            return 1;
        }

        /// <summary>
        /// Throws inside the message loop; AddinConsole reports it and the report form is answered
        /// with "send report", which writes the report text to the temp folder.
        /// </summary>
        private static int Crash(string logFile)
        {
            AddinConsole.FileLog.FileName = logFile;
            AddinConsole.EnableExceptionCaught();
            AddinConsole.BugReporting += (s, e) => { e.Name = "zalrilia-test-report"; e.Text = "APPENDED-BY-HANDLER"; };
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is BugReportForm)
                    {
                        timer.Stop();
                        ((Button)f.Controls.Find("btnSendReport", true)[0]).PerformClick();
                        return;
                    }
            };
            var main = new Form();
            bool thrown = false;
            main.Paint += (s, e) =>
            {
                if (thrown) return;
                thrown = true;
                timer.Start();
                throw new InvalidOperationException("quote feed broke");
            };
            Application.Run(main);
            return 0;
        }
    }
}
