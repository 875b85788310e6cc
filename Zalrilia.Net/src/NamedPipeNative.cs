using System;
using System.Runtime.InteropServices;

namespace Zalrilia.Net
{
    /// <summary>
    /// The Win32 named-pipe calls (kernel32). They exist on Windows only: under Mono on Linux the first
    /// call throws DllNotFoundException/EntryPointNotFoundException, which the caller logs.
    /// </summary>
    public static class NamedPipeNative
    {
        public const uint PIPE_ACCESS_DUPLEX = 0x00000003;
        public const uint PIPE_TYPE_MESSAGE = 0x00000004;
        public const uint PIPE_READMODE_MESSAGE = 0x00000002;
        public const uint PIPE_WAIT = 0x00000000;
        public const uint PIPE_UNLIMITED_INSTANCES = 255;
        public const int ERROR_PIPE_CONNECTED = 535;

        public static readonly IntPtr InvalidHandle = new IntPtr(-1);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr CreateNamedPipe(string lpName, uint dwOpenMode, uint dwPipeMode, uint nMaxInstances,
            uint nOutBufferSize, uint nInBufferSize, uint nDefaultTimeOut, IntPtr lpSecurityAttributes);

        /// <summary>Waits for a client; lpOverlapped is null (blocking pipe).</summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool ConnectNamedPipe(IntPtr hNamedPipe, byte[] lpOverlapped);

        /// <summary>lpNumberOfBytesRead receives the count (4 bytes); lpOverlapped is 0 (a blocking read).</summary>
        public static bool ReadFile(IntPtr hFile, byte[] lpBuffer, uint nNumberOfBytesToRead, byte[] lpNumberOfBytesRead, uint lpOverlapped)
        {
            return ReadFile(hFile, lpBuffer, nNumberOfBytesToRead, lpNumberOfBytesRead, new IntPtr(lpOverlapped));
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ReadFile(IntPtr hFile, byte[] lpBuffer, uint nNumberOfBytesToRead, byte[] lpNumberOfBytesRead, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool WriteFile(IntPtr hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite, out uint lpNumberOfBytesWritten, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>The last Win32 error of the calls above (kept by the marshaller, as SetLastError is set).</summary>
        public static int GetLastError()
        {
            return Marshal.GetLastWin32Error();
        }
    }
}
