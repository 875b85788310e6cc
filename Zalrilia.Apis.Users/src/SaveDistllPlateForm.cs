/*
 * Saves an extraction plate under a name the user types, with the box starting at the plate's
 * current name. OK rejects an empty trimmed name, then loads the saved plates afresh and looks for
 * one with the same name. If the user declines to replace it, the dialog stays open and nothing
 * changes. Otherwise the old entry is removed and the given plate is appended at the end, so a
 * replaced plate moves to the last place.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 保存条件表: names an extraction (its columns, view and range) to keep it as a plate. After OK,
    /// List holds the saved plates with this one added, or put in place of the one of the same
    /// name once the user agrees; the caller saves List.
    /// </summary>
    public class SaveDistllPlateForm : Form
    {
        private readonly DataDistillPlateType m_Table;
        private readonly string m_Range;
        private TextBox txtName;
        private Button btnOk;
        private Button btnCancel;

        public SaveDistllPlateForm(DataDistillPlateType table, string rang)
        {
            m_Table = table;
            m_Range = rang;
            InitializeComponent();
            txtName.Text = table.Tablename;
        }

        public Collection<DataDistillPlateType> List { get; private set; }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                MessageDialog.Show(this, "请输入名称.");
                return;
            }
            Collection<DataDistillPlateType> list = UserManager.LoadDistllPlates();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Tablename == name)
                {
                    if (MessageDialog.Show(this, "已经存在一个名称为[" + name + "]的条件表,是否替换?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return;
                    list.RemoveAt(i);
                    break;
                }
            }
            // This changes the plate object that was passed in, so the caller's reference also
            // carries the new name and range.
            m_Table.Tablename = name;
            m_Table.StrRange = m_Range;
            list.Add(m_Table);
            List = list;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Label label1 = new Label { Location = new Point(12, 15), AutoSize = true, Text = "名称:" };
            txtName = new TextBox { Location = new Point(60, 12), Size = new Size(200, 21), MaxLength = 50 };
            btnOk = new Button { Location = new Point(104, 46), Size = new Size(75, 23), Text = "确定" };
            btnCancel = new Button { Location = new Point(185, 46), Size = new Size(75, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] { label1, txtName, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(272, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "保存条件表";
        }
    }
}
