using System;
using System.Runtime.InteropServices;
using Zalrilia.Diagnostics;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// Win32 window look-ups for MainForm's hot key (hiding the helper windows with the main window).
    /// Where user32 is missing (Mono off Windows) the call is logged once and does nothing, as its
    /// callers expect a window that is not there.
    /// </summary>
    public static class NativeMethod
    {
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
        static extern IntPtr FindWindowNative(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        static extern bool ShowWindowNative(IntPtr hWnd, int nCmdShow);

        static bool s_Missing;

        /// <summary>The top-level window of the class and/or caption; IntPtr.Zero when none (or no user32).</summary>
        public static IntPtr FindWindow(string className, string windowName)
        {
            if (s_Missing) return IntPtr.Zero;
            try { return FindWindowNative(className, windowName); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { Missing(ex); return IntPtr.Zero; }
        }

        /// <summary>ShowWindow with an SW_ value (0 hide, 1 show normal).</summary>
        public static bool ShowWindow(IntPtr hWnd, uint cmdShow)
        {
            if (s_Missing || hWnd == IntPtr.Zero) return false;
            try { return ShowWindowNative(hWnd, (int)cmdShow); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { Missing(ex); return false; }
        }

        internal static void Missing(Exception ex)
        {
            if (s_Missing) return;
            s_Missing = true;
            AddinConsole.FileLog.Write("user32 not available, window calls do nothing: " + ex.Message);
        }

        internal static bool IsMissing { get { return s_Missing; } }
    }
}
