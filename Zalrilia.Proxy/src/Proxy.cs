/*
 * Opens a TCP connection to a target address through a SOCKS proxy. Connect first connects to the
 * proxy. It then sends the SOCKS4 request when ProxyType is Socks4, and otherwise runs the SOCKS5
 * exchange: greeting, optional user name and password, then the connect request and its reply.
 * Write sends several byte arrays as one write, and Read blocks until an exact count of bytes
 * arrives. Any failure closes the client and rethrows.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Zalrilia.Proxy
{
    /// <summary>A SOCKS4/SOCKS5 proxy through which a TCP connection is opened.</summary>
    public class Proxy
    {
        public ProxyType ProxyType { get; set; }
        public string ProxyAddress { get; set; }
        public ushort ProxyPort { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        /// <summary>Connects to the proxy and asks it for a tunnel to target; throws when refused.</summary>
        public TcpClient Connect(IPEndPoint target)
        {
            TcpClient client = new TcpClient(ProxyAddress, ProxyPort);
            try
            {
                NetworkStream s = client.GetStream();
                byte[] addr = target.Address.GetAddressBytes();
                // The port goes in network byte order, so 8080 becomes 0x1F, 0x90.
                byte[] port = { (byte)(target.Port >> 8), (byte)target.Port };
                if (ProxyType == ProxyType.Socks4)
                {
                    // VN=4, CD=1 (connect), port, IPv4, user id, 0; reply byte 1 is 90 when granted.
                    byte[] user = Encoding.ASCII.GetBytes(UserName ?? string.Empty);
                    Write(s, new byte[] { 4, 1 }, port, addr, user, new byte[] { 0 });
                    if (Read(s, 8)[1] != 90) throw new IOException("SOCKS4 proxy refused the connection");
                }
                else
                {
                    bool auth = !string.IsNullOrEmpty(UserName);
                    // Version 5 and the count of offered methods, followed by the methods: no
                    // authentication (0), plus user name and password (2) when a user name is set.
                    Write(s, auth ? new byte[] { 5, 2, 0, 2 } : new byte[] { 5, 1, 0 });
                    byte method = Read(s, 2)[1];
                    if (method == 2)
                    {
                        // RFC 1929 user name / password sub-negotiation.
                        byte[] u = Encoding.UTF8.GetBytes(UserName ?? string.Empty), p = Encoding.UTF8.GetBytes(Password ?? string.Empty);
                        Write(s, new byte[] { 1, (byte)u.Length }, u, new byte[] { (byte)p.Length }, p);
                        if (Read(s, 2)[1] != 0) throw new IOException("SOCKS5 proxy rejected the user name or password");
                    }
                    else if (method != 0) throw new IOException("SOCKS5 proxy offers no usable authentication");
                    // Address type 1 is a 4-byte IPv4 address, and type 4 is a 16-byte IPv6
                    // address.
                    byte atyp = (byte)(addr.Length == 4 ? 1 : 4);
                    Write(s, new byte[] { 5, 1, 0, atyp }, addr, port);
                    byte[] head = Read(s, 4);
                    if (head[1] != 0) throw new IOException("SOCKS5 proxy refused the connection (" + head[1] + ")");
                    // The reply's bound address is 4 or 16 bytes by its type; for other types a
                    // length byte gives its size, so a 9-byte domain name reads 9 more bytes. The
                    // two port bytes follow and are discarded.
                    int rest = head[3] == 1 ? 4 : head[3] == 4 ? 16 : Read(s, 1)[0];
                    Read(s, rest + 2);
                }
                return client;
            }
            catch
            {
                client.Close();
                throw;
            }
        }

        static void Write(Stream s, params byte[][] parts)
        {
            MemoryStream ms = new MemoryStream();
            foreach (byte[] p in parts) ms.Write(p, 0, p.Length);
            s.Write(ms.ToArray(), 0, (int)ms.Length);
        }

        /// <summary>
        /// Loops because a stream read may return fewer bytes than were asked for.
        /// </summary>
        static byte[] Read(Stream s, int n)
        {
            byte[] b = new byte[n];
            for (int got = 0, r; got < n; got += r)
                if ((r = s.Read(b, got, n - got)) <= 0) throw new IOException("proxy closed the connection");
            return b;
        }
    }
}
