using System.Windows.Forms;

namespace Zalrilia.Apis.RollingQuote
{
    /// <summary>
    /// 滚动行情: the small quote strip that stands in for MainForm while it is hidden in the tray.
    /// MainUse is the strip (a new one once the last was closed); MainForm restores itself when the
    /// strip closes.
    /// </summary>
    public static class RollingManager
    {
        static RollingQuoteForm s_MainUse;

        public static Form MainUse
        {
            get
            {
                if (s_MainUse == null || s_MainUse.IsDisposed) s_MainUse = new RollingQuoteForm();
                return s_MainUse;
            }
        }
    }
}
