/*
 * A read-only dialog showing a text report that Info builds once, when the form is created; it is
 * not refreshed while open. Info gathers the program name and version, the selected user and
 * expiry date, and the server time. It adds the configured servers with the selected one marked,
 * the timed-out quote links, and details of the operating system, runtime, machine, primary screen
 * and start-up folder.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>系统信息: program version, user, servers and their link state, server time, and the machine.</summary>
    public class SystemInfoForm : Form
    {
        readonly TextBox m_Text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public SystemInfoForm()
        {
            Text = "系统信息";
            ClientSize = new Size(420, 300);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;
            Button ok = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(m_Text);
            Controls.Add(ok);
            // The single OK button is both Accept and Cancel, so Enter and Escape both close the
            // dialog with OK.
            AcceptButton = CancelButton = ok;
            m_Text.Text = Info();
        }

        public static string Info()
        {
            StringBuilder b = new StringBuilder();
            // The version reported is that of the assembly containing this form.
            Assembly a = typeof(SystemInfoForm).Assembly;
            b.AppendLine("程序: " + ApplicationParamater.NominalInfo.MainFormText + "  " + a.GetName().Name + " " + a.GetName().Version);
            UserInfo me = UserManager.Users != null ? UserManager.Users.Selected : null;
            if (me != null) b.AppendLine("用户: " + me.UserName + "  到期: " + me.MaturityDate.ToString("yyyy-MM-dd"));
            b.AppendLine("服务器时间: " + ApplicationParamater.ServerTimeNow.ToString("yyyy-MM-dd HH:mm:ss"));
            ServerList list = ApplicationParamater.ServerList;
            if (list != null)
                foreach (ServerInfo s in list)
                    b.AppendLine("服务器: " + s.Name + " " + s.Address + ":" + s.Port + (s == list.Selected ? " (当前)" : ""));
            foreach (ServerInfo s in LinkerManager.OutTimeQuoteLinker)
                b.AppendLine("连接超时: " + s.ServerType + " " + s.Address + ":" + s.Port);
            b.AppendLine("操作系统: " + Environment.OSVersion + (Environment.Is64BitProcess ? " 64位" : " 32位"));
            // The presence of the Mono.Runtime type tells Mono from .NET; Environment.Version is
            // the common language runtime version.
            b.AppendLine("运行环境: " + (Type.GetType("Mono.Runtime") != null ? "Mono " : ".NET ") + Environment.Version);
            b.AppendLine("计算机: " + Environment.MachineName + "  处理器: " + Environment.ProcessorCount);
            // Only the primary screen's size is reported.
            b.AppendLine("屏幕: " + Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height);
            b.AppendLine("程序目录: " + Application.StartupPath);
            return b.ToString();
        }
    }
}
