/*
 * Reorders and ticks the category menus held in CategoryMenuManager.lstCategoryMenuData. The list
 * is filled from that collection, with each item ticked by its Visible flag. The up and down
 * buttons move the selected row one place, and OK rebuilds the shared collection in list order
 * with Visible taken from the ticks. Cancel leaves both the collection and the items untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 行情视窗设置: orders the market category menus of the quote lists and ticks the visible ones.
    /// OK writes the order and the ticks back to CategoryMenuManager.lstCategoryMenuData; the caller
    /// saves them.
    /// </summary>
    public class SetQuoteNavigateForm : Form
    {
        private CheckedListBox lstMenu;
        private Button btnUp;
        private Button btnDown;
        private Button btnOk;
        private Button btnCancel;

        public SetQuoteNavigateForm()
        {
            InitializeComponent();
            lstMenu.DisplayMember = "strModeName";
            foreach (CategoryMenuData data in CategoryMenuManager.lstCategoryMenuData)
                lstMenu.Items.Add(data, data.Visible);
        }

        private void MoveItem(int step)
        {
            int index = lstMenu.SelectedIndex;
            int target = index + step;
            // Does nothing when no row is selected or the row is at an end: moving row 0 up gives
            // a target of -1 and returns.
            if (index < 0 || target < 0 || target >= lstMenu.Items.Count)
                return;
            object item = lstMenu.Items[index];
            // Removing and reinserting the row drops its tick, so the tick is saved here and set
            // again at the new place.
            bool isChecked = lstMenu.GetItemChecked(index);
            lstMenu.Items.RemoveAt(index);
            lstMenu.Items.Insert(target, item);
            lstMenu.SetItemChecked(target, isChecked);
            lstMenu.SelectedIndex = target;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            CategoryMenuManager.lstCategoryMenuData.Clear();
            for (int i = 0; i < lstMenu.Items.Count; i++)
            {
                CategoryMenuData data = (CategoryMenuData)lstMenu.Items[i];
                data.Visible = lstMenu.GetItemChecked(i);
                CategoryMenuManager.lstCategoryMenuData.Add(data);
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lstMenu = new CheckedListBox { Location = new Point(12, 12), Size = new Size(180, 200), CheckOnClick = true };
            btnUp = new Button { Location = new Point(200, 12), Size = new Size(60, 23), Text = "上移" };
            btnDown = new Button { Location = new Point(200, 41), Size = new Size(60, 23), Text = "下移" };
            btnOk = new Button { Location = new Point(104, 222), Size = new Size(75, 23), Text = "确定" };
            btnCancel = new Button { Location = new Point(185, 222), Size = new Size(75, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            btnUp.Click += (s, e) => MoveItem(-1);
            btnDown.Click += (s, e) => MoveItem(1);
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] { lstMenu, btnUp, btnDown, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(272, 256);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "行情视窗设置";
        }
    }
}
