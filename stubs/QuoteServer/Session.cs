// Stand-in for the quote/central server: one client link, read and written with the program's own
// frame codec (Zalrilia.Communication.Resolver).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Zalrilia.Communication;
using Zalrilia.Messages;

namespace Zalrilia.Stubs.QuoteServer
{
    public class Session
    {
        readonly QuoteServer m_Server;
        readonly TcpClient m_Client;
        readonly NetworkStream m_Stream;
        readonly Resolver m_Resolver = new Resolver();
        readonly object m_WriteLock = new object();

        internal Session(QuoteServer server, TcpClient client)
        {
            m_Server = server;
            m_Client = client;
            m_Stream = client.GetStream();
            Remote = (IPEndPoint)client.Client.RemoteEndPoint;
        }

        public QuoteServer Server { get { return m_Server; } }
        public IPEndPoint Remote { get; private set; }
        /// <summary>The user logged on through this link, or null.</summary>
        public string UserId { get; set; }
        public DateTime LastHeartbeat { get; set; }
        /// <summary>Per goods key, the tick count up to which its latest tick was pushed on this link.</summary>
        internal readonly Dictionary<string, int> Pushed = new Dictionary<string, int>();

        public void Send(Datagram datagram)
        {
            lock (m_WriteLock)
                m_Resolver.Write(m_Stream, datagram);
        }

        /// <summary>Sends an XML reply with the request's Tag, Tag2 and SessionId.</summary>
        public void Reply(Datagram request, XmlDataSet data)
        {
            Datagram d = new Datagram { Tag = request.Tag, Tag2 = request.Tag2, SessionId = request.SessionId };
            Send(MessageDataResolver.ToDatagram(MessageDataResolver.FromXmlDataSet(data), d));
        }

        public void Close()
        {
            m_Client.Close();
        }

        internal void Run()
        {
            try
            {
                Datagram d;
                while ((d = m_Resolver.Read(m_Stream)) != null)
                    m_Server.Dispatch(this, d);
            }
            catch (Exception) { }
            Close();
            m_Server.Closed(this);
        }
    }
}
