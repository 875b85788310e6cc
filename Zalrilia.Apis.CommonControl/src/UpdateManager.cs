using System;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// The update check: the running program's version against the newest version the server offers
    /// (MaxVersion of the log-on reply). Fetching and installing it is the update service's work, which is
    /// not part of this build. A manual check tells the user the result; an automatic one is silent.
    /// </summary>
    public static class UpdateManager
    {
        /// <summary>MaxVersion of the last log-on reply (LinkerManager sets it).</summary>
        public static Version MaxVersion { get; set; }

        /// <summary>true when the server offers a newer version than the running one.</summary>
        public static bool Update(UpdateMode mode)
        {
            Version current = typeof(UpdateManager).Assembly.GetName().Version;
            bool newer = MaxVersion != null && MaxVersion > current;
            if (mode == UpdateMode.Manual)
                MessageDialog.Show(null, newer ? "发现新版本 " + MaxVersion + "（当前版本 " + current + "）。" : "当前已是最新版本（" + current + "）。", "手动更新");
            return newer;
        }
    }
}
