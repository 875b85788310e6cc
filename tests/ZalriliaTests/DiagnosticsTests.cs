/*
 * Runs the test assembly's own program as a child process under mono and checks what it does with
 * given command-line arguments. RunSelf is shared with other test classes. The crash test checks
 * two results of one run: the exception text in a log file, and a report kept by the reporting
 * tool that sits beside the program.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ZalriliaTests
{
    public class DiagnosticsTests
    {
        internal static string RunSelf(params string[] args)
        {
            string exe = typeof(Program).Assembly.Location;
            // The arguments are joined with single spaces, so an argument containing spaces must
            // bring its own quotes, as the crash test does for the log path.
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            using (var p = Process.Start(psi))
            {
                // Standard output is read to the end before waiting, so the child cannot stall on
                // a full pipe; the wait then allows 60 s.
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(60000), "child process did not finish");
                return output.Trim();
            }
        }

        [Fact]
        public void CommandLineArgsParsesKeyValuePairs()
        {
            // The arguments are two key=value pairs, one whose value itself contains '=', and a
            // bare word; the expected line is what the cmdline mode prints for them.
            Assert.Equal("demo|a=b|True|user=demo", RunSelf("cmdline", "user=demo", "MODE=a=b", "offline"));
        }

        [Fact]
        public void CaughtExceptionIsLoggedHandedToBugReportingAndReported()
        {
            string binDir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            // AddinConsole only shows its report form where the reporting tool (the stand-in stubs/BugReport) sits beside
            // the program; the tool keeps the report it is handed in BugReports beside itself.
            Assert.True(File.Exists(Path.Combine(binDir, "BugReport.exe")));
            string report = Path.Combine(binDir, "BugReports", "zalrilia-test-report.txt");
            // An old report is removed first, so the wait below passes only on a report written by
            // this run.
            File.Delete(report);
            string log = Path.Combine(TestPaths.NewTempDir(), "app.log");

            RunSelf("crash", "\"" + log + "\"");

            Assert.Contains("quote feed broke", File.ReadAllText(log));
            // The report is polled for because the tool writes it after the child's output has
            // already been read.
            Ui.WaitFor(() => File.Exists(report), "the reporting tool kept no report");
            string text = File.ReadAllText(report);
            Assert.Contains("Type:System.InvalidOperationException", text);
            Assert.Contains("Message:quote feed broke", text);
            Assert.Contains("Crash Signature:", text);
            Assert.Contains("APPENDED-BY-HANDLER", text);
        }
    }
}
