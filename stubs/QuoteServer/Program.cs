// Stand-in for the quote/central server: not the real server, only what the program's tests and
// start-up need, computed from the files in data/.
using System;
using System.IO;
using System.Threading;

namespace Zalrilia.Stubs.QuoteServer
{
    static class Program
    {
        /// <summary>QuoteServer.exe port [dataDir]: listens on 127.0.0.1:port until killed.</summary>
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port) || port < 1 || port > short.MaxValue)
            {
                Console.Error.WriteLine("usage: QuoteServer.exe <port 1..32767> [dataDir]");
                return 2;
            }
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            QuoteServer server = new QuoteServer(port, data);
            server.Start();
            Console.WriteLine("QuoteServer listening on 127.0.0.1:" + port + ", web pages " + server.Web.Root + ", data " + data);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
