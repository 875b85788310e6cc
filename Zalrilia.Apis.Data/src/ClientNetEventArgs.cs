/*
 * Event data for a link change. The constructor stores a ServerInfo and the ClientNetState that
 * link reached, and the private setters keep handlers from changing either.
 */
using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>A server link connected, dropped or failed.</summary>
    public class ClientNetEventArgs : EventArgs
    {
        public ClientNetEventArgs(ServerInfo serverInfo, ClientNetState state)
        {
            ServerInfo = serverInfo;
            ClientNetState = state;
        }

        public ServerInfo ServerInfo { get; private set; }
        public ClientNetState ClientNetState { get; private set; }
    }
}
