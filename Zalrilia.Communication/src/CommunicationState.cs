namespace Zalrilia.Communication
{
    /// <summary>State of a TcpPoint: Connecting once the socket is up, Connected after Open.</summary>
    public enum CommunicationState { Offline, Connecting, Connected, Faulted }
}
