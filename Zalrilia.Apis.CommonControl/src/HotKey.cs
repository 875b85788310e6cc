using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// The global hot key of MainForm (WM_HOTKEY 0x0312 to the window). Where user32 is missing
    /// (Mono off Windows) the failure is logged once (NativeMethod) and there is no hot key.
    /// </summary>
    public static class HotKey
    {
        [DllImport("user32.dll", EntryPoint = "RegisterHotKey", SetLastError = true)]
        static extern bool RegisterHotKeyNative(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey", SetLastError = true)]
        static extern bool UnregisterHotKeyNative(IntPtr hWnd, int id);

        /// <summary>Registers modifiers+key under id for the window; false when it could not.</summary>
        public static bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers modifiers, Keys key)
        {
            if (NativeMethod.IsMissing) return false;
            try { return RegisterHotKeyNative(hWnd, id, (uint)modifiers, (uint)(key & Keys.KeyCode)); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { NativeMethod.Missing(ex); return false; }
        }

        public static bool UnregisterHotKey(IntPtr hWnd, int id)
        {
            if (NativeMethod.IsMissing) return false;
            try { return UnregisterHotKeyNative(hWnd, id); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { NativeMethod.Missing(ex); return false; }
        }
    }
}
