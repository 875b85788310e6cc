// Stand-in for BugReport.exe, the outside program that sends a crash report. AddinConsole starts it beside the
// program with the report file (written to the temp folder) as its one argument; the stand-in sends nothing and
// keeps the report in the folder BugReports beside itself.
using System;
using System.IO;

namespace Zalrilia.Stubs.BugReport
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: BugReport.exe <report file>");
                return 2;
            }
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BugReports");
            Directory.CreateDirectory(dir);
            File.Copy(args[0], Path.Combine(dir, Path.GetFileName(args[0])), true);
            return 0;
        }
    }
}
