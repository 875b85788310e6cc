/*
 * Holds one client TCP connection that carries Resolver frames. The constructor resolves the host,
 * connects directly or through the proxy, and reports Connecting. Open then reports Connected,
 * starts a background thread that raises DatagramReceived for each frame it reads, and starts the
 * heartbeat timer. Send may be called from any thread, and it shares one write lock with the
 * heartbeat. A read or write failure leads to Fault, which closes the socket and reports Faulted
 * once, while Dispose reports Offline.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Zalrilia.Communication
{
    /// <summary>
    /// A TCP client end of the wire. The constructor connects (directly or through a SOCKS proxy) and
    /// throws when it cannot; Open starts reading frames and, while HeartbeatEnabled, sends a HeartBeat
    /// datagram every HeartbeatInterval seconds.
    /// </summary>
    public class TcpPoint : IDisposable
    {
        readonly TcpClient m_Client;
        readonly NetworkStream m_Stream;
        readonly object m_SendLock = new object();
        Timer m_Heartbeat;
        CommunicationState m_State = CommunicationState.Offline;

        public event EventHandler<DatagramEventArgs> DatagramReceived;
        public event EventHandler<CommunicationStateEventArgs> StateChanged;

        public TcpPoint(string host, int port, Zalrilia.Proxy.Proxy proxy)
        {
            IPAddress address;
            // A host that parses as an IP address is used as it is. Otherwise the first IPv4
            // address from DNS is used, and First throws when DNS returns none.
            if (!IPAddress.TryParse(host, out address))
                address = Dns.GetHostAddresses(host).First(a => a.AddressFamily == AddressFamily.InterNetwork);
            RemoteEndPoint = new IPEndPoint(address, port);
            if (proxy != null)
                m_Client = proxy.Connect(RemoteEndPoint);
            else
            {
                m_Client = new TcpClient(address.AddressFamily);
                m_Client.Connect(RemoteEndPoint);
            }
            // Turns off Nagle's algorithm, so small frames such as heartbeats go out without
            // delay.
            m_Client.NoDelay = true;
            m_Stream = m_Client.GetStream();
            // The socket handle's value, cut to 32 bits, becomes the SessionId of heartbeats.
            SocketId = (uint)m_Client.Client.Handle.ToInt64();
            Resolver = new Resolver();
            HeartbeatInterval = 6;
            SetState(CommunicationState.Connecting);
        }

        public Resolver Resolver { get; private set; }
        public IPEndPoint RemoteEndPoint { get; private set; }
        public uint SocketId { get; private set; }
        /// <summary>Seconds between heartbeats.</summary>
        public int HeartbeatInterval { get; set; }
        public bool HeartbeatEnabled { get; set; }

        public CommunicationState State
        {
            get { return m_State; }
        }

        /// <summary>Starts the reading thread and the heartbeat.</summary>
        public void Open()
        {
            if (m_State != CommunicationState.Connecting)
                throw new InvalidOperationException("TcpPoint is " + m_State);
            // Connected is set before the reader starts, so a Fault from a reader that fails at
            // once is not overwritten.
            SetState(CommunicationState.Connected);
            Thread reader = new Thread(ReadLoop) { IsBackground = true, Name = "TcpPoint " + RemoteEndPoint };
            reader.Start();
            // The interval is at least one second. The default of 6 gives a first tick after 6000
            // ms and then one every 6000 ms. The timer runs even when heartbeats are disabled,
            // because Beat checks the flag on each tick.
            int ms = Math.Max(1, HeartbeatInterval) * 1000;
            m_Heartbeat = new Timer(_ => Beat(), null, ms, ms);
        }

        public void Send(Datagram datagram)
        {
            if (m_State != CommunicationState.Connected && m_State != CommunicationState.Connecting)
                throw new InvalidOperationException("TcpPoint is " + m_State);
            try
            {
                // Keeps frames from callers and from the timer from mixing their bytes on the
                // stream.
                lock (m_SendLock)
                    Resolver.Write(m_Stream, datagram);
            }
            catch (Exception)
            {
                Fault();
                throw;
            }
        }

        public void Dispose()
        {
            if (m_Heartbeat != null)
                m_Heartbeat.Dispose();
            bool was = m_State != CommunicationState.Offline;
            // Offline is set before the socket closes, so the Fault that the reader thread then
            // hits returns without raising StateChanged.
            m_State = CommunicationState.Offline;
            m_Client.Close();
            if (was)
                OnStateChanged();
        }

        void Beat()
        {
            if (!HeartbeatEnabled || m_State != CommunicationState.Connected)
                return;
            try
            {
                Send(new Datagram { Tag = (byte)PrimaryFunction.HeartBeat, SessionId = SocketId });
            }
            catch (Exception) { }
        }

        void ReadLoop()
        {
            try
            {
                Datagram d;
                while ((d = Resolver.Read(m_Stream)) != null)
                {
                    EventHandler<DatagramEventArgs> h = DatagramReceived;
                    // A subscriber's exception must not break the link.
                    try { if (h != null) h(this, new DatagramEventArgs(d)); }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
            Fault();
        }

        /// <summary>The link broke (remote end closed, read or write failed): Faulted, unless disposed.</summary>
        void Fault()
        {
            // The state is tested and set under the lock, so only the first failure reports
            // Faulted.
            lock (m_SendLock)
            {
                if (m_State == CommunicationState.Offline || m_State == CommunicationState.Faulted)
                    return;
                m_State = CommunicationState.Faulted;
            }
            if (m_Heartbeat != null)
                m_Heartbeat.Dispose();
            m_Client.Close();
            OnStateChanged();
        }

        void SetState(CommunicationState state)
        {
            m_State = state;
            OnStateChanged();
        }

        void OnStateChanged()
        {
            EventHandler<CommunicationStateEventArgs> h = StateChanged;
            if (h != null)
                h(this, new CommunicationStateEventArgs(m_State));
        }
    }
}
