/*
 * Builds a fixed-size log-on dialog whose look and optional rows come from the Nominal settings,
 * and fills the user and server boxes from the given lists. On OK, btnOK_Click writes the chosen
 * server, the auto-select flag and the culture back before calling Program.LogOn, so the shared
 * ServerList changes even when the log-on is then refused. A non-null string from Program.LogOn is
 * shown in lblState and keeps the dialog open. Null closes it with DialogResult.OK, after which
 * the caller can read UserName.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.Windows
{
    /// <summary>
    /// 登录窗体。外观取自 Nominal.config 的 &lt;LoginForm&gt;（标题、背景图、字色、输入区与进度位置、声明、
    /// 语言、自动选择服务器、允许设置服务器）；用户名、密码与服务器经 Program.LogOn 登录，被拒时留在窗体上显示原因。
    /// </summary>
    internal class LoginForm : Form
    {
        private readonly ComboBox cboUser = new ComboBox { Width = 180 };
        private readonly TextBox txtPassword = new TextBox { Width = 180, UseSystemPasswordChar = true };
        private readonly ComboBox cboServer = new ComboBox { Width = 180, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cboLanguage = new ComboBox { Width = 180, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chkAutoServer = new CheckBox { Text = "自动选择服务器", AutoSize = true, BackColor = Color.Transparent };
        private readonly Button btnOK = new Button { Text = "登录", Width = 80 };
        private readonly Button btnCancel = new Button { Text = "取消", Width = 80, DialogResult = DialogResult.Cancel };
        private readonly Label lblState = new Label { AutoSize = true, BackColor = Color.Transparent };
        /// <summary>
        /// Kept so btnOK_Click can write the selection back into the same list the caller passed
        /// in.
        /// </summary>
        private readonly ServerList servers;

        public LoginForm(Nominal nominal, ServerList servers, UserList users)
        {
            this.servers = servers;
            Text = nominal.LogOnFormText;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(480, 300);
            ForeColor = nominal.LoginFormTextColor;
            BackColor = Color.FromArgb(32, 64, 96);
            if (nominal.LogOnImage != null)
            {
                BackgroundImage = nominal.LogOnImage;
                BackgroundImageLayout = ImageLayout.Stretch;
                // With a background image the client area takes the image's own size, so Stretch
                // draws it unscaled; otherwise the 480x300 default stays.
                ClientSize = nominal.LogOnImage.Size;
            }

            // Rows are appended through panel.RowCount++, so the order is user, password, server,
            // the optional language and auto-select rows, then the buttons.
            TableLayoutPanel panel = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, BackColor = Color.Transparent, Location = nominal.LoginPanelLocation };
            AddRow(panel, "用户名", cboUser);
            AddRow(panel, "密码", txtPassword);
            AddRow(panel, "服务器", cboServer);
            if (nominal.ShowLanguage && nominal.Cultures.Count > 0)
            {
                foreach (CultureInfo culture in nominal.Cultures) cboLanguage.Items.Add(culture);
                // Picks the current culture when the configured list holds it, otherwise the first
                // entry; the Count > 0 check above keeps Cultures[0] in range.
                cboLanguage.SelectedItem = nominal.Cultures.Contains(nominal.CurrentCulture) ? nominal.CurrentCulture : nominal.Cultures[0];
                AddRow(panel, "语言", cboLanguage);
            }
            if (nominal.ShowAutoChooseServer)
            {
                chkAutoServer.Checked = servers.AutoSelect;
                // Placed in column 1 with no caption, under the inputs.
                panel.Controls.Add(chkAutoServer, 1, panel.RowCount++);
            }
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, BackColor = Color.Transparent };
            buttons.Controls.Add(btnOK);
            buttons.Controls.Add(btnCancel);
            btnOK.ForeColor = btnCancel.ForeColor = SystemColors.ControlText;
            btnOK.BackColor = btnCancel.BackColor = SystemColors.Control;
            panel.Controls.Add(buttons, 1, panel.RowCount++);
            Controls.Add(panel);

            lblState.Location = nominal.ProgressLocation;
            Controls.Add(lblState);
            if (nominal.ShowDisclaimer && !string.IsNullOrEmpty(nominal.DeclareContent))
            {
                Controls.Add(new Label { Text = nominal.DeclareContent, AutoSize = false, BackColor = Color.Transparent, Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(8, 0, 8, 0) });
            }

            foreach (UserInfo user in users) cboUser.Items.Add(user.UserName);
            if (users.Selected != null)
            {
                cboUser.Text = users.Selected.UserName;
                // The remembered password is filled in only for the selected user and only when
                // Remember is set; picking another name later leaves the box as it is.
                if (users.Selected.Remember) txtPassword.Text = users.Selected.Password;
            }
            foreach (ServerInfo info in servers) cboServer.Items.Add(new ServerItem(info));
            // IndexOf gives -1 when Selected is not in the list, and Math.Max turns that into 0,
            // the first server.
            cboServer.SelectedIndex = Math.Max(0, servers.IndexOf(servers.Selected));
            // Even when disabled, the preselected server is still written back to the list on OK.
            cboServer.Enabled = nominal.AllowSetServer;

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += btnOK_Click;
        }

        /// <summary>The name the user logged on with.</summary>
        public string UserName
        {
            // Trimmed, so " alice " logs on and is reported as "alice".
            get { return cboUser.Text.Trim(); }
        }

        private static void AddRow(TableLayoutPanel panel, string caption, Control input)
        {
            // RowCount++ yields the old count as this row's index and grows the panel by one row,
            // so successive calls fill rows 0, 1, 2 and so on.
            int row = panel.RowCount++;
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left, BackColor = Color.Transparent }, 0, row);
            panel.Controls.Add(input, 1, row);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ServerItem item = cboServer.SelectedItem as ServerItem;
            if (item != null) servers.Selected = item.Info;
            servers.AutoSelect = chkAutoServer.Checked;
            // Set on the current thread before LogOn, so formatting done on this thread afterwards
            // uses the chosen language.
            if (cboLanguage.SelectedItem is CultureInfo culture)
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;

            lblState.Text = "正在登录，请稍候……";
            // Paints the message at once, because LogOn runs on this thread and blocks painting
            // until it returns.
            lblState.Refresh();
            UseWaitCursor = true;
            btnOK.Enabled = false;
            string error;
            // The finally block restores the cursor and the button even if LogOn throws; the
            // exception still leaves the method.
            try
            {
                error = Program.LogOn(UserName, txtPassword.Text);
            }
            finally
            {
                UseWaitCursor = false;
                btnOK.Enabled = true;
            }
            if (error != null)
            {
                // A refusal keeps the form open with the reason.
                lblState.Text = error;
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = DialogResult.OK;
        }

        private sealed class ServerItem
        {
            public ServerItem(ServerInfo info) { Info = info; }
            public ServerInfo Info { get; }
            /// <summary>
            /// For example, Name "quote", Address "host" and Port 8000 give "quote host:8000"; an
            /// empty Name gives "host:8000".
            /// </summary>
            public override string ToString() { return (string.IsNullOrEmpty(Info.Name) ? "" : Info.Name + " ") + Info.Address + ":" + Info.Port; }
        }
    }
}
