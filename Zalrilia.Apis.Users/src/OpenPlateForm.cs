/*
 * Lists the saved extraction plates whose DistllType text equals the given number, loaded afresh
 * each time the dialog is made, and returns the one picked. OK and a double click both run
 * btnOk_Click, which closes with OK only when a row is selected and leaves dt null otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 打开条件表: lists the saved extraction plates of one kind (DistllType, the type given, as
    /// DataDistillRange numbers the markets) and, after OK, dt is the chosen one.
    /// </summary>
    public class OpenPlateForm : Form
    {
        private ListBox lstPlate;
        private Button btnOk;
        private Button btnCancel;

        public DataDistillPlateType dt;

        public OpenPlateForm(int type)
        {
            InitializeComponent();
            foreach (DataDistillPlateType plate in UserManager.LoadDistllPlates())
            {
                // The number is compared as its text, so 2 matches a DistllType of "2".
                if (plate.DistllType == type.ToString())
                    lstPlate.Items.Add(plate);
            }
            if (lstPlate.Items.Count > 0)
                lstPlate.SelectedIndex = 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            dt = lstPlate.SelectedItem as DataDistillPlateType;
            if (dt != null)
                DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lstPlate = new ListBox { Location = new Point(12, 12), Size = new Size(248, 200), DisplayMember = "Tablename" };
            btnOk = new Button { Location = new Point(104, 222), Size = new Size(75, 23), Text = "确定" };
            btnCancel = new Button { Location = new Point(185, 222), Size = new Size(75, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            lstPlate.DoubleClick += btnOk_Click;
            Controls.AddRange(new Control[] { lstPlate, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(272, 256);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "打开条件表";
        }
    }
}
