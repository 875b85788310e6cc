using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Information;

namespace Zalrilia.Apis.InformationNotify
{
    /// <summary>
    /// 资讯中心: a window of its own (owned by MainForm) showing the news centre page. It starts on a
    /// local default page; SetUrl then loads the server page, or the local error page when the
    /// server page cannot be read. ClosedNotify tells MainForm that the window is gone.
    /// </summary>
    public class InformManagerFrom : Form
    {
        readonly WebPageView m_View = new WebPageView { Dock = DockStyle.Fill };

        public event EventHandler ClosedNotify;

        public InformManagerFrom(string defaultPage)
        {
            Text = "资讯中心";
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(m_View);
            Uri page;
            if (!string.IsNullOrEmpty(defaultPage) && Uri.TryCreate(defaultPage, UriKind.Absolute, out page) && (!page.IsFile || System.IO.File.Exists(page.LocalPath)))
                m_View.Navigate(page);
            m_View.Navigated += (s, e) => { if (!string.IsNullOrEmpty(m_View.PageTitle)) Text = "资讯中心 - " + m_View.PageTitle; };
            // Raised once the window is disposed, so a handler's IsDisposed check sees it closed.
            Disposed += (s, e) => { EventHandler h = ClosedNotify; if (h != null) h(this, EventArgs.Empty); };
        }

        public WebPageView View { get { return m_View; } }

        public void SetUrl(string url, string errorPage)
        {
            Uri u, err;
            if (Uri.TryCreate(url, UriKind.Absolute, out u))
            {
                try
                {
                    WebPageView.Fetch(u);
                    m_View.Navigate(u);
                    return;
                }
                catch (Exception) { }
            }
            if (Uri.TryCreate(errorPage ?? string.Empty, UriKind.Absolute, out err))
                m_View.Navigate(err);
        }
    }
}
