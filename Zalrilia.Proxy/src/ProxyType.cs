namespace Zalrilia.Proxy
{
    /// <summary>SOCKS protocol version spoken to the proxy.</summary>
    public enum ProxyType { Socks4, Socks5 }
}
