using System;
using System.IO;
using System.Net.Sockets;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace ZalriliaTests
{
    /// <summary>
    /// The stand-in quote server on a free loopback port (at most 32767, since ServerInfo keeps ports as
    /// short), serving a copy of its data folder, with the program's server list pointed at it.
    /// </summary>
    internal sealed class TestServer : IDisposable
    {
        private static readonly Random random = new Random();

        /// <param name="prepareData">edits the data copy (e.g. users.xml) before the server reads it</param>
        public TestServer(Action<string> prepareData = null)
        {
            Zalrilia.Diagnostics.AddinConsole.FileLog.FileName = Path.Combine(Path.GetTempPath(), "zalrilia-tests", "program.log");
            DataDir = TestPaths.NewTempDir();
            string source = Path.Combine(Path.GetDirectoryName(typeof(TestServer).Assembly.Location), "data");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(DataDir, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            prepareData?.Invoke(DataDir);
            for (int attempt = 0; ; attempt++)
            {
                Port = 20000 + random.Next(12700);
                Server = new Zalrilia.Stubs.QuoteServer.QuoteServer(Port, DataDir);
                try
                {
                    Server.Start();
                    break;
                }
                catch (SocketException)
                {
                    if (attempt > 20) throw;
                }
            }
            var list = new ServerList();
            Host = new ServerInfo("127.0.0.1", (short)Port, ServerLevel.Normal) { Name = "test" };
            list.Add(Host);
            list.Selected = Host;
            ApplicationParamater.ServerList = list;
        }

        /// <summary>After Server was disposed (an outage), a new server on the same port and data.</summary>
        public void Restart()
        {
            Server = new Zalrilia.Stubs.QuoteServer.QuoteServer(Port, DataDir);
            Server.Start();
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static short ClosedPort()
        {
            while (true)
            {
                var listener = new TcpListener(System.Net.IPAddress.Loopback, 20000 + random.Next(12700));
                try
                {
                    listener.Start();
                    return (short)((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
                }
                catch (SocketException)
                {
                }
                finally
                {
                    listener.Stop();
                }
            }
        }

        public int Port { get; private set; }
        public string DataDir { get; private set; }
        public ServerInfo Host { get; private set; }
        public Zalrilia.Stubs.QuoteServer.QuoteServer Server { get; private set; }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
