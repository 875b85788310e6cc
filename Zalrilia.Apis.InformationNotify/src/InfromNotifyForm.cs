using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Information;

namespace Zalrilia.Apis.InformationNotify
{
    /// <summary>
    /// The news pop-up MainForm places in the bottom-right corner every minute: IsHasAccess reads the
    /// news page and says whether it has anything to show; SetUrl shows it.
    /// </summary>
    public class InfromNotifyForm : Form
    {
        readonly WebPageView m_View = new WebPageView { Dock = DockStyle.Fill };

        public InfromNotifyForm()
        {
            Text = "最新消息";
            Size = new Size(300, 200);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Controls.Add(m_View);
        }

        public WebPageView View { get { return m_View; } }

        /// <summary>True when the page can be read and has text in its body.</summary>
        public bool IsHasAccess(string url)
        {
            Uri u;
            if (!Uri.TryCreate(url, UriKind.Absolute, out u)) return false;
            try
            {
                string html = WebPageView.Fetch(u);
                return System.Text.RegularExpressions.Regex.Replace(html, "<[^>]*>", "").Trim().Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void SetUrl(string url)
        {
            m_View.Navigate(new Uri(url));
        }
    }
}
