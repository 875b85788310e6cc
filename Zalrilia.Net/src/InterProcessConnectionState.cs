namespace Zalrilia.Net
{
    /// <summary>State of one named-pipe handle: Created after CreateNamedPipe, Error after a failed call, Closed after Close.</summary>
    public enum InterProcessConnectionState
    {
        NotSet,
        Created,
        Error,
        Closed
    }
}
