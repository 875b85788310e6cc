/*
 * Edits a custom plate's code and name in two text boxes. The constructor proposes a code, the
 * properties return the texts trimmed, and OK closes the dialog only once both trimmed texts are
 * non-empty; otherwise a message shows and the dialog stays open. Focus goes to the name box when
 * the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 板块编辑: the code and name of a custom plate. A new plate gets a unique code to start
    /// from; OK needs both a code and a name.
    /// </summary>
    public class PlateEditForm : Form
    {
        private TextBox txtCode;
        private TextBox txtName;
        private Button btnOk;
        private Button btnCancel;

        public PlateEditForm()
        {
            InitializeComponent();
            // Counts up from U1 until CustomPlate.Contains reports false: with U1 and U2 taken the
            // box shows U3, and with no plates it shows U1.
            int i = 1;
            while (UserManager.CustomPlate != null && UserManager.CustomPlate.Contains("U" + i))
                i++;
            txtCode.Text = "U" + i;
        }

        public string PlateCode
        {
            get { return txtCode.Text.Trim(); }
            set { txtCode.Text = value; }
        }

        public string PlateName
        {
            get { return txtName.Text.Trim(); }
            set { txtName.Text = value; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (PlateCode.Length == 0 || PlateName.Length == 0)
            {
                MessageDialog.Show(this, "请输入板块编号和名称.");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Label label1 = new Label { Location = new Point(12, 15), AutoSize = true, Text = "板块编号:" };
            Label label2 = new Label { Location = new Point(12, 45), AutoSize = true, Text = "板块名称:" };
            txtCode = new TextBox { Location = new Point(80, 12), Size = new Size(160, 21), MaxLength = 20 };
            txtName = new TextBox { Location = new Point(80, 42), Size = new Size(160, 21), MaxLength = 20 };
            btnOk = new Button { Location = new Point(84, 76), Size = new Size(75, 23), Text = "确定" };
            btnCancel = new Button { Location = new Point(165, 76), Size = new Size(75, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] { label1, label2, txtCode, txtName, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(254, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "板块";
            Shown += (s, e) => txtName.Focus();
        }
    }
}
