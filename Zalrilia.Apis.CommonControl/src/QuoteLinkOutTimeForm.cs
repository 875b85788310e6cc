/*
 * A small always-on-top window listing the quote servers whose link has timed out, rebuilt from
 * LinkerManager.OutTimeQuoteLinker. The timer runs only while the form is visible, and becoming
 * visible refreshes the list at once; closing the form disposes the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>行情连接超时: the quote servers whose link dropped and has not come back (LinkerManager.OutTimeQuoteLinker), refreshed every two seconds.</summary>
    public class QuoteLinkOutTimeForm : Form
    {
        readonly ListBox m_List = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        readonly Timer m_Timer = new Timer { Interval = 2000 };

        public QuoteLinkOutTimeForm()
        {
            Text = "行情连接超时";
            ClientSize = new Size(250, 110);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            Controls.Add(m_List);
            m_Timer.Tick += (s, e) => RefreshList();
            VisibleChanged += (s, e) => { m_Timer.Enabled = Visible; if (Visible) RefreshList(); };
            FormClosed += (s, e) => m_Timer.Dispose();
            RefreshList();
        }

        public ListBox Servers { get { return m_List; } }

        public void RefreshList()
        {
            m_List.Items.Clear();
            foreach (ServerInfo s in LinkerManager.OutTimeQuoteLinker)
                m_List.Items.Add((string.IsNullOrEmpty(s.Name) ? s.ServerType.ToString() : s.Name) + "  " + s.Address + ":" + s.Port + "  连接超时");
            // An empty result is replaced by one placeholder line, so Servers.Items always has at
            // least one entry after a refresh.
            if (m_List.Items.Count == 0) m_List.Items.Add("所有行情连接正常");
        }
    }
}
