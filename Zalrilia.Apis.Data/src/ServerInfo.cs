namespace Zalrilia.Apis.Data
{
    /// <summary>服务器地址: a host of the server list or of a link.</summary>
    public class ServerInfo
    {
        public ServerInfo(ServerType serverType, string address, short port, ServerLevel level)
        {
            ServerType = serverType;
            Address = address;
            Port = port;
            Level = level;
        }

        /// <summary>A host of the server list: the centre host.</summary>
        public ServerInfo(string address, short port, ServerLevel level)
            : this(ServerType.Center, address, port, level)
        {
        }

        public ServerType ServerType { get; private set; }
        public string Address { get; private set; }
        public short Port { get; private set; }
        public ServerLevel Level { get; private set; }
        public string Name { get; set; }
        public bool AllowDelete { get; set; }
    }
}
