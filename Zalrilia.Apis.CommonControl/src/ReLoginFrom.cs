using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 重新登录: the prompt MainForm shows by the connection status while the link to the central
    /// server is lost. It logs on again with the selected user (the password box holds the saved one);
    /// IsSendedRequest is set while its request waits for the reply.
    /// </summary>
    public class ReLoginFrom : Form
    {
        readonly TextBox m_Password = new TextBox { UseSystemPasswordChar = true };
        readonly Label m_State = new Label { AutoSize = false, Text = "与服务器的连接已断开。" };
        readonly Button m_LogOn = new Button { Text = "重新登录" };

        public ReLoginFrom()
        {
            Text = "重新登录";
            ClientSize = new Size(260, 110);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            UserInfo me = UserManager.Users != null ? UserManager.Users.Selected : null;
            UserName = me != null ? me.UserName : string.Empty;
            m_Password.Text = me != null ? me.Password : string.Empty;
            m_State.SetBounds(10, 8, 240, 20);
            Controls.Add(new Label { Text = "用户 " + UserName + " 密码", Location = new Point(10, 38), AutoSize = true });
            m_Password.SetBounds(10, 56, 150, 22);
            m_LogOn.SetBounds(170, 55, 80, 24);
            Controls.AddRange(new Control[] { m_State, m_Password, m_LogOn });
            AcceptButton = m_LogOn;
            m_LogOn.Click += LogOn_Click;
        }

        public string UserName { get; private set; }
        public bool IsSendedRequest { get; private set; }

        /// <summary>Logs on again; the reply's state, or null when no server answered.</summary>
        public LogOnState? ReLogOn(string password)
        {
            IsSendedRequest = true;
            LogOnResponseData r = LinkerManager.LogOn(UserName, password);
            return r == null ? (LogOnState?)null : r.State;
        }

        void LogOn_Click(object sender, EventArgs e)
        {
            string pwd = m_Password.Text;
            m_LogOn.Enabled = false;
            m_State.Text = "正在登录…";
            Task.Run(() => ReLogOn(pwd)).ContinueWith(t =>
            {
                IsSendedRequest = false;
                if (IsDisposed) return;
                if (t.Result == LogOnState.Succeed) { Close(); return; }
                m_State.Text = t.Result == null ? "服务器没有响应。" : "登录被拒绝。";
                m_LogOn.Enabled = true;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
