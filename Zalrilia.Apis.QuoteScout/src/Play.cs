/*
 * Plays WAV audio through the Windows PlaySound function in WinMM.dll. PlayWav first purges any
 * sound still playing, then starts the new one asynchronously, so the call returns at once;
 * StopPlay passes a null sound with the purge flag.
 */
using System;
using System.Runtime.InteropServices;

namespace Zalrilia.Apis.QuoteScout
{
    /// <summary>
    /// 播放WAV静态类
    /// </summary>
    public static class Play
    {
        #region 方法扩展

        /// <summary>
        /// 播放WAV音频文件
        /// </summary>
        /// <param name="szSound">音频文件完整路径</param>
        [DllImport(@"WinMM.dll", EntryPoint = "PlaySound")]
        public static extern bool PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);

        /// <summary>
        /// 播放WAV
        /// </summary>
        /// <param name="strPath">音频文件完整路径</param>
        public static void PlayWav(string strPath)
        {
            StopPlay();
            // Only SND_ASYNC is passed, so playback continues after the call returns; a later
            // PlayWav cuts it off through StopPlay.
            PlaySound(strPath, IntPtr.Zero, PlaySoundFlags.SND_ASYNC);
        }

        /// <summary>
        /// 停止当前播放
        /// </summary>
        public static void StopPlay()
        {
            PlaySound(null, IntPtr.Zero, PlaySoundFlags.SND_PURGE);
        }

        #endregion

        #region  枚举

        /// <summary>
        /// The values combine by bitwise OR; for example SND_ASYNC | SND_LOOP is 0x0009.
        /// </summary>
        [Flags]
        public enum PlaySoundFlags : int
        {
            SND_SYNC = 0x0000,
            SND_ASYNC = 0x0001,
            SND_NODEFAULT = 0x0002,
            SND_MEMORY = 0x0004,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_ALIAS = 0x00010000,
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000,
            SND_RESOURCE = 0x00040004,
            SND_PURGE = 0x40
        }

        #endregion
    }
}
