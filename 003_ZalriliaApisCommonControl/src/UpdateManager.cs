using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// Stand-in for the program's updater: there is no update server, so a check always finds no
    /// newer version. A manual check tells the user so; an automatic one is silent.
    /// </summary>
    public static class UpdateManager
    {
        /// <summary>Always false: no update is ever found.</summary>
        public static bool Update(UpdateMode mode)
        {
            if (mode == UpdateMode.Manual)
                MessageDialog.Show(null, "当前已是最新版本（没有可用的更新）。", "手动更新");
            return false;
        }
    }
}
