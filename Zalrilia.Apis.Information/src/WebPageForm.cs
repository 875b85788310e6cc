using System;
using System.Windows.Forms;

namespace Zalrilia.Apis.Information
{
    /// <summary>
    /// An MDI page showing one web page through WebPageView; the caption follows the page title.
    /// WebSiteForm and SystemFristPageFrom add the navigation interface MainForm wires.
    /// </summary>
    public class WebPageForm : Form
    {
        protected readonly WebPageView m_View = new WebPageView { Dock = DockStyle.Fill };

        public event EventHandler Navigated;

        public WebPageForm()
        {
            Width = 900;
            Height = 600;
            Controls.Add(m_View);
            m_View.Navigated += (s, e) =>
            {
                if (!string.IsNullOrEmpty(m_View.PageTitle)) Text = m_View.PageTitle;
                EventHandler h = Navigated;
                if (h != null) h(this, EventArgs.Empty);
            };
        }

        public WebPageView View { get { return m_View; } }
        public Uri Url { get { return m_View.Url; } }
        public bool CanGoBack { get { return m_View.CanGoBack; } }
        public bool CanGoForward { get { return m_View.CanGoForward; } }
        public bool GoBack() { return m_View.GoBack(); }
        public bool GoForward() { return m_View.GoForward(); }
        public void RefreshNavigate() { m_View.RefreshPage(); }
        public void Navigate(Uri url) { m_View.Navigate(url); }
    }
}
