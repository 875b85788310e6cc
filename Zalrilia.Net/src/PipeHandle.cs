using System;

namespace Zalrilia.Net
{
    /// <summary>The server end of one named pipe: its handle and state.</summary>
    public class PipeHandle
    {
        public IntPtr Handle { get; private set; }

        public InterProcessConnectionState State { get; private set; }

        public PipeHandle(IntPtr handle)
        {
            Handle = handle;
            State = handle == NamedPipeNative.InvalidHandle ? InterProcessConnectionState.Error : InterProcessConnectionState.Created;
        }

        /// <summary>Writes the buffer as one message; a failure leaves State Error.</summary>
        public void WriteByte(byte[] bytes)
        {
            if (State == InterProcessConnectionState.Closed || Handle == NamedPipeNative.InvalidHandle)
                return;
            uint written;
            if (!NamedPipeNative.WriteFile(Handle, bytes, (uint)bytes.Length, out written, IntPtr.Zero) || written != bytes.Length)
                State = InterProcessConnectionState.Error;
        }

        /// <summary>Closes the handle once. The handle value is kept, so a later pipe call on it fails
        /// (ERROR_INVALID_HANDLE) rather than looking like a failed create.</summary>
        public void Close()
        {
            if (State == InterProcessConnectionState.Closed)
                return;
            if (Handle != NamedPipeNative.InvalidHandle)
                NamedPipeNative.CloseHandle(Handle);
            State = InterProcessConnectionState.Closed;
        }
    }
}
