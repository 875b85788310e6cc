// Stand-in for the quote/central server: accepts the program's TcpPoint links on 127.0.0.1 and
// answers each request through a handler picked by (Tag, function code): log-on (LogOnHandlers), quotes
// (QuoteHandlers) and the XML functions (InfoHandlers), all from the files in data/; the web pages
// on port + 1 (WebPages).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Zalrilia.Communication;

namespace Zalrilia.Stubs.QuoteServer
{
    public class QuoteServer : IDisposable
    {
        /// <summary>Answers one request; replies go out through session.Send/Reply.</summary>
        public delegate void Handler(Session session, Datagram request);

        /// <summary>Registers for any function code of a Tag.</summary>
        public const int AnyCode = -1;

        readonly Dictionary<long, Handler> m_Handlers = new Dictionary<long, Handler>();
        readonly List<Session> m_Sessions = new List<Session>();
        TcpListener m_Listener;

        public QuoteServer(int port, string dataDir)
        {
            Port = port;
            DataDir = dataDir;
            Users = new UserStore(Path.Combine(dataDir, "users.xml"));
            Market = new MarketData(dataDir);
            LogOnHandlers.Register(this);
            QuoteHandlers.Register(this);
            InfoHandlers.Register(this);
            Web = new WebPages(port + 1, Market);
        }

        public int Port { get; private set; }
        public string DataDir { get; private set; }
        public UserStore Users { get; private set; }
        public MarketData Market { get; private set; }
        /// <summary>The web pages on http://127.0.0.1:(Port + 1)/.</summary>
        public WebPages Web { get; private set; }

        /// <summary>
        /// Adds the handler of a request kind: Tag = PrimaryFunction, code = Tag2 (the function code,
        /// e.g. AppFunction.LogOn under PrimaryFunction.Login) or AnyCode.
        /// </summary>
        public void On(PrimaryFunction tag, int code, Handler handler)
        {
            m_Handlers[Key((byte)tag, code)] = handler;
        }

        public void Start()
        {
            m_Listener = new TcpListener(IPAddress.Loopback, Port);
            m_Listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "QuoteServer accept" }.Start();
            try { Web.Start(); }
            catch (Exception ex) { Console.WriteLine("web pages on " + Web.Root + " not started: " + ex.Message); }
        }

        public void Dispose()
        {
            if (m_Listener != null)
                m_Listener.Stop();
            Web.Dispose();
            lock (m_Sessions)
                foreach (Session s in m_Sessions.ToArray())
                    s.Close();
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    Session s = new Session(this, m_Listener.AcceptTcpClient());
                    lock (m_Sessions)
                        m_Sessions.Add(s);
                    new Thread(s.Run) { IsBackground = true, Name = "QuoteServer " + s.Remote }.Start();
                }
            }
            catch (Exception) { } // listener stopped
        }

        internal void Closed(Session s)
        {
            lock (m_Sessions)
                m_Sessions.Remove(s);
        }

        internal void Dispatch(Session session, Datagram request)
        {
            Handler h;
            if (!m_Handlers.TryGetValue(Key(request.Tag, request.Tag2), out h) && !m_Handlers.TryGetValue(Key(request.Tag, AnyCode), out h))
            {
                Log(session, "no handler for Tag " + request.Tag + " / " + request.Tag2);
                return;
            }
            try
            {
                h(session, request);
            }
            catch (Exception ex)
            {
                Log(session, "handler for Tag " + request.Tag + " / " + request.Tag2 + " failed: " + ex.Message);
            }
        }

        internal static void Log(Session session, string text)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + session.Remote + " " + text);
        }

        static long Key(byte tag, int code)
        {
            return ((long)tag << 32) | (uint)code;
        }
    }
}
