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
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(60000), "child process did not finish");
                return output.Trim();
            }
        }

        [Fact]
        public void CommandLineArgsParsesKeyValuePairs()
        {
            Assert.Equal("demo|a=b|True|user=demo", RunSelf("cmdline", "user=demo", "MODE=a=b", "offline"));
        }

        [Fact]
        public void CaughtExceptionIsLoggedHandedToBugReportingAndReported()
        {
            string binDir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            // AddinConsole only shows its report form where the reporting tool sits beside the program.
            File.Copy(typeof(Program).Assembly.Location, Path.Combine(binDir, "BugReport.exe"), true);
            string report = Path.Combine(Path.GetTempPath(), "zalrilia-test-report.txt");
            File.Delete(report);
            string log = Path.Combine(TestPaths.NewTempDir(), "app.log");

            RunSelf("crash", "\"" + log + "\"");

            Assert.Contains("quote feed broke", File.ReadAllText(log));
            string text = File.ReadAllText(report);
            Assert.Contains("Type:System.InvalidOperationException", text);
            Assert.Contains("Message:quote feed broke", text);
            Assert.Contains("Crash Signature:", text);
            Assert.Contains("APPENDED-BY-HANDLER", text);
        }
    }
}
