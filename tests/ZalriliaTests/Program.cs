using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Zalrilia.Apis.Windows;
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
                case "mainform":
                    return RunProgramAndClose();
            }
            return 1;
        }

        /// <summary>
        /// Runs the program's own entry point, logs on in its login form as demo/demo and, once MainForm
        /// shows its first page, prints the module-tagged menu items, then exits through the menu (系统 → 退出)
        /// and answers the exit question with OK. Prints "exit N" with Main's return value.
        /// </summary>
        private static int RunProgramAndClose()
        {
            bool clicked = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name == "LoginForm")
                    {
                        Ui.Field<ComboBox>(f, "cboUser").Text = Ui.Field<TextBox>(f, "txtPassword").Text = "demo";
                        Ui.Field<Button>(f, "btnOK").PerformClick();
                    }
                    else if (f.Text == "退出询问")
                    {
                        Console.WriteLine("asked " + f.Text);
                        Button ok = f.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK || b.Text.Contains("OK") || b.Text.Contains("确定"));
                        if (ok != null) ok.PerformClick(); else f.DialogResult = DialogResult.OK;
                    }
                MainForm main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                if (clicked || main == null || main.MdiChildren.Length == 0) return;
                clicked = true;
                BarManager bars = MainFormFixture.ManagerOf(main);
                foreach (BarItem item in bars.Items.Where(i => i.Tag is string))
                    Console.WriteLine("item " + item.Name + " " + item.Tag + " " + item.Enabled + " " + item.Visibility);
                // Outside the tick: the exit question is modal, and the timer does not tick again while its tick runs.
                main.BeginInvoke((MethodInvoker)(() => bars.Items.First(i => i.Name == "miClose").PerformClick()));
            };
            timer.Start();
            object rc = typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
            Console.WriteLine("exit " + rc);
            return (int)rc;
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
