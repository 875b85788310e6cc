/*
 * Runs the built program as a child mono process against an in-process TestServer and judges it by
 * its log file, its stdout and stderr, and what the server writes to the console. AppCopy gives
 * each run its own copy of the program folder, so log, cache and user files never touch the build
 * output. Child starts the process, collects its output asynchronously and kills it on Dispose.
 * ConsoleCapture tees Console.Out so the server's lines can be asserted, and WaitFor polls a
 * condition for up to 30 seconds, putting the child's output into the failure message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace ZalriliaTests
{
    /// <summary>The start of the built program (Program.Main) with uid=.. pwd=.. server=.. on its command line.</summary>
    public class ProgramStartTests
    {
        /// <summary>A copy of the built program (files, Config, Users, Cache), so its log, cache and user files stay in a temp folder.</summary>
        internal static string AppCopy()
        {
            // The test assembly's folder is where the built program and its data folders lie.
            string source = Path.GetDirectoryName(typeof(ProgramStartTests).Assembly.Location);
            string dir = TestPaths.NewTempDir();
            // Top-level files are copied flat; only the three named subfolders are copied
            // recursively.
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            foreach (string sub in new[] { "Config", "Users", "Cache" })
                foreach (string file in Directory.GetFiles(Path.Combine(source, sub), "*", SearchOption.AllDirectories))
                {
                    // Cutting the source path plus its separator leaves the relative path, e.g.
                    // Config/x.xml, rebuilt under the copy.
                    string target = Path.Combine(dir, file.Substring(source.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
            return dir;
        }

        /// <summary>The program's log file (yyyyMMdd.log in its folder), or "" before it writes one.</summary>
        internal static string ProgramLog(string app)
        {
            // The empty string before any log exists lets callers poll with Contains without a
            // null check.
            string file = Directory.GetFiles(app, "*.log").FirstOrDefault();
            return file == null ? string.Empty : File.ReadAllText(file);
        }

        internal static void WaitFor(Func<bool> condition, Child child, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                // Once the deadline passes the assertion throws, carrying everything the child
                // printed so far.
                Assert.True(DateTime.Now < end, what + "\nstdout: " + child.Output + "\nstderr: " + child.Error);
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void TheProgramLogsOnShowsMainFormAndAsksForTheQuotesOfItsFirstPage()
        {
            string app = AppCopy();
            // The demo user's self-selected plate (the first page) holds one goods.
            Directory.CreateDirectory(Path.Combine(app, "Users", "demo"));
            // Written before the child starts, so the log-on finds the demo user's plate.
            File.WriteAllText(Path.Combine(app, "Users", "demo", "CustomPlate.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration>" +
                "<Plate Code=\"ZXG\" Name=\"自选股\" ReadOnly=\"True\" Color=\"#ff02e2f4\"><Goods Exchange=\"81\" Code=\"00001\" /></Plate></configuration>");
            // The server starts first so the child can connect; disposal runs in reverse, killing
            // the child, restoring the console, then stopping the server.
            using (var server = new TestServer())
            using (var console = new ConsoleCapture())
            using (var child = new Child(app, "Zalrilia.Apis.Windows.exe", "uid=demo pwd=demo server=127.0.0.1:" + server.Port))
            {
                // The status bar asks for its indices too, so the plate's goods may be loaded after the first request.
                WaitFor(() => ProgramLog(app).Contains("载入用户自定义板块自选股:00001"), child, "the self-selected plate was not loaded");
                WaitFor(() => ProgramLog(app).Contains("请求商品实时行情，商品个数:"), child, "MainForm's first page asked for no quotes");
                // This line comes from the server's console log, not from the child.
                Assert.Contains("log-on of 'demo'", console.Text);
                Assert.False(child.HasExited, "the program ended: " + child.Error);
            }
        }

        [Fact]
        public void AWrongPasswordEndsTheProgramWithTheRefusalBeforeAnythingIsLoaded()
        {
            string app = AppCopy();
            using (var server = new TestServer())
            using (var console = new ConsoleCapture())
            using (var child = new Child(app, "Zalrilia.Apis.Windows.exe", "uid=demo pwd=wrong server=127.0.0.1:" + server.Port))
            {
                WaitFor(() => child.HasExited, child, "the program did not end");
                // ExitCode waits for the exit, so the code is read only after the process has
                // fully ended.
                Assert.Equal(1, child.ExitCode);
                Assert.Contains("登录被拒绝", child.Error);
                Assert.Contains("log-on of 'demo' refused: WrongPassword", console.Text);
                // The refusal must come before the local cache is loaded, so its log line is
                // absent.
                Assert.DoesNotContain("载入本地缓存", ProgramLog(app));
            }
        }
    }

    /// <summary>A child process (mono, MONO_IOMAP=all, this DISPLAY) in the given folder; killed on Dispose if still running.</summary>
    internal sealed class Child : IDisposable
    {
        private readonly Process process;
        /// <summary>
        /// One builder per stream, each locked, because the data events arrive on other threads
        /// while the test reads Output and Error.
        /// </summary>
        private readonly StringBuilder output = new StringBuilder(), error = new StringBuilder();

        public Child(string dir, string exe, string args)
        {
            // The program runs under mono; the exe path is quoted so a folder with spaces stays
            // one argument.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, exe) + "\" " + args)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
                StandardErrorEncoding = Encoding.UTF8,
            };
            // MONO_IOMAP=all lets Mono resolve Windows-style paths whose case or separators differ
            // from the files on disk.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            // A UTF-8 locale together with the UTF-8 stream encodings keeps the program's Chinese
            // messages readable in the captured text.
            psi.EnvironmentVariables["LANG"] = "C.UTF-8";
            process = new Process { StartInfo = psi };
            // At end of stream e.Data is null, which appends an empty line.
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (error) error.AppendLine(e.Data); };
            process.Start();
            // Asynchronous reading can only begin after Start; without it a full pipe could block
            // the child.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        public string Output { get { lock (output) return output.ToString(); } }
        public string Error { get { lock (error) return error.ToString(); } }
        public bool HasExited { get { return process.HasExited; } }
        public int ExitCode { get { process.WaitForExit(); return process.ExitCode; } }

        public void Dispose()
        {
            // Kill only while the child runs; the wait is bounded to five seconds so Dispose
            // cannot hang.
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit(5000);
            }
            process.Dispose();
        }
    }

    /// <summary>Also keeps what is written to the console (the in-process stand-in server logs there).</summary>
    internal sealed class ConsoleCapture : IDisposable
    {
        /// <summary>
        /// Captured at construction, so Dispose puts back whatever writer was current then.
        /// </summary>
        private readonly TextWriter original = Console.Out;
        private readonly StringWriter copy = new StringWriter();

        public ConsoleCapture()
        {
            // The synchronized wrapper serializes writes from several threads; the copy is also
            // locked so Text can read it while writes go on.
            Console.SetOut(TextWriter.Synchronized(new Tee(original, copy)));
        }

        public string Text { get { lock (copy) return copy.ToString(); } }

        public void Dispose()
        {
            Console.SetOut(original);
        }

        private sealed class Tee : TextWriter
        {
            private readonly TextWriter a, b;
            public Tee(TextWriter a, TextWriter b) { this.a = a; this.b = b; }
            public override Encoding Encoding { get { return a.Encoding; } }
            /// <summary>
            /// Only these two overloads are overridden; TextWriter routes its other Write overloads
            /// through Write(char).
            /// </summary>
            public override void Write(char value) { a.Write(value); lock (b) b.Write(value); }
            public override void Write(string value) { a.Write(value); lock (b) b.Write(value); }
        }
    }
}
