/*
 * Dialog that changes a user's password. The user comes from the UserID query value of the given
 * address, or else from the selected stored user. Pressing OK reads the three boxes on the UI
 * thread, runs ChangePassword on a worker task, and shows the outcome back on the UI thread.
 * ChangePassword makes its local checks first, then calls LinkerManager. On success it updates the
 * selected stored user when the names match.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 修改密码. The address MainForm builds (PassWordService page with UserID and UserGroup) names the
    /// user; the change itself goes to the central server (LinkerManager.ModifyPassword), which checks
    /// the old password. A multi-user licence may not change it.
    /// </summary>
    public class ModifyPassWordForm : Form
    {
        readonly TextBox m_Old = new TextBox { UseSystemPasswordChar = true }, m_New = new TextBox { UseSystemPasswordChar = true }, m_Confirm = new TextBox { UseSystemPasswordChar = true };
        readonly Label m_State = new Label { AutoSize = false, ForeColor = Color.Firebrick };
        readonly Button m_Ok = new Button { Text = "确定" }, m_Cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };

        public ModifyPassWordForm(Uri uri)
        {
            Uri = uri;
            string user = null;
            // Splits the query on '&'. The last UserID= pair wins, matched in any letter case, and
            // its value is unescaped; for example "?UserID=ab%20c&UserGroup=1" gives "ab c".
            foreach (string pair in (uri == null ? string.Empty : uri.Query.TrimStart('?')).Split('&'))
                if (pair.StartsWith("UserID=", StringComparison.OrdinalIgnoreCase)) user = Uri.UnescapeDataString(pair.Substring(7));
            // An empty or missing UserID falls back to the selected user's name, and to an empty
            // string when no user is selected.
            UserId = !string.IsNullOrEmpty(user) ? user : UserManager.Users != null && UserManager.Users.Selected != null ? UserManager.Users.Selected.UserName : string.Empty;
            Text = "修改密码 - " + UserId;
            ClientSize = new Size(300, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            string[] labels = { "原密码", "新密码", "确认新密码" };
            TextBox[] boxes = { m_Old, m_New, m_Confirm };
            // Rows sit 30 pixels apart, and each label is placed 3 pixels lower than its box.
            for (int i = 0; i < 3; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + 30 * i), AutoSize = true });
                boxes[i].SetBounds(100, 12 + 30 * i, 185, 22);
                Controls.Add(boxes[i]);
            }
            m_State.SetBounds(12, 102, 276, 20);
            m_Ok.SetBounds(130, 130, 75, 26);
            m_Cancel.SetBounds(212, 130, 75, 26);
            Controls.AddRange(new Control[] { m_State, m_Ok, m_Cancel });
            // Enter triggers OK. Esc triggers Cancel, whose DialogResult closes the form.
            AcceptButton = m_Ok;
            CancelButton = m_Cancel;
            m_Ok.Click += Ok_Click;
        }

        public Uri Uri { get; private set; }
        public string UserId { get; private set; }

        /// <summary>Checks the entries and asks the server; message says why not (or that it is done).</summary>
        public bool ChangePassword(string oldPwd, string newPwd, string confirm, out string message)
        {
            // The local checks run in order before any server call: a multi-user licence, an empty
            // new password, then a confirmation that does not match. A null old password is sent
            // as an empty string.
            if (ApplicationParamater.IsMultiLisence) { message = "当前帐户为多用户帐户，不能修改密码。"; return false; }
            if (string.IsNullOrEmpty(newPwd)) { message = "新密码不能为空。"; return false; }
            if (newPwd != confirm) { message = "两次输入的新密码不一致。"; return false; }
            string reply;
            if (!LinkerManager.ModifyPassword(UserId, oldPwd ?? string.Empty, newPwd, out reply))
            {
                // A reply of WrongPassword becomes the old-password message. Any other reply is
                // shown after the failure text.
                message = reply == "WrongPassword" ? "原密码不正确。" : "修改密码失败：" + reply;
                return false;
            }
            UserInfo me = UserManager.Users != null ? UserManager.Users.Selected : null;
            // The stored password is updated only when the selected user is the one being changed.
            // It is written to the user file only if Remember is set.
            if (me != null && string.Equals(me.UserName, UserId, StringComparison.OrdinalIgnoreCase))
            {
                me.Password = newPwd;
                if (me.Remember)
                    try { UserManager.SaveUsers(); } catch (Exception) { } // no user file loaded
            }
            message = "密码已修改。";
            return true;
        }

        void Ok_Click(object sender, EventArgs e)
        {
            string o = m_Old.Text, n = m_New.Text, c = m_Confirm.Text;
            m_Ok.Enabled = false;
            m_State.Text = "正在修改，请稍候…";
            // The box texts are read before the task starts, because controls may only be touched
            // on the UI thread. The continuation runs on the UI context captured here.
            Task.Run(() => { string msg; bool ok = ChangePassword(o, n, c, out msg); return Tuple.Create(ok, msg); }).ContinueWith(t =>
            {
                // If the form was closed while the request ran, the result is dropped.
                if (IsDisposed) return;
                m_Ok.Enabled = true;
                m_State.Text = t.Result.Item2;
                // On success, a message box confirms the change and DialogResult OK then closes
                // the form. On failure, the form stays open with the reason shown and OK enabled
                // again.
                if (t.Result.Item1)
                {
                    MessageDialog.Show(this, t.Result.Item2, "修改密码");
                    DialogResult = DialogResult.OK;
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
