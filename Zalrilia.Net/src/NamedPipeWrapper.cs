namespace Zalrilia.Net
{
    /// <summary>Creates the server end of a local message-mode named pipe (\\.\pipe\name).</summary>
    public static class NamedPipeWrapper
    {
        /// <summary>A failed create returns a PipeHandle whose Handle is NamedPipeNative.InvalidHandle (State Error).</summary>
        public static PipeHandle Create(string name, uint outBuffer, uint inBuffer)
        {
            return new PipeHandle(NamedPipeNative.CreateNamedPipe(@"\\.\pipe\" + name,
                NamedPipeNative.PIPE_ACCESS_DUPLEX,
                NamedPipeNative.PIPE_TYPE_MESSAGE | NamedPipeNative.PIPE_READMODE_MESSAGE | NamedPipeNative.PIPE_WAIT,
                NamedPipeNative.PIPE_UNLIMITED_INSTANCES, outBuffer, inBuffer, 0, System.IntPtr.Zero));
        }
    }
}
