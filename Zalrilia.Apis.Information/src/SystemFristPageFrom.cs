using System;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// 导航首页: the navigation page of the information site. Its function links (path "/function",
    /// the function key after '?', e.g. "/function?hqbj_hkgp") are not followed but raised as
    /// FunctionEnter, which MainForm dispatches.
    /// </summary>
    public class SystemFristPageFrom : WebPageForm, IWebNavigateFistPage
    {
        public event EventHandler<FunctionExcuteArgs> FunctionEnter;

        public SystemFristPageFrom()
        {
            Text = "导航首页";
            m_View.Intercept = url =>
            {
                if (!url.AbsolutePath.EndsWith("/function", StringComparison.OrdinalIgnoreCase)) return false;
                EventHandler<FunctionExcuteArgs> h = FunctionEnter;
                if (h != null) h(this, new FunctionExcuteArgs(url.ToString()));
                return true;
            };
        }
    }
}
