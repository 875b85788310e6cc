/*
 * Edits the goods held by each custom plate. The plate combo is filled from
 * UserManager.CustomPlate when the form is shown, and each change of plate rebinds the goods list
 * through ShowGoods. Adding and deleting change plate.GoodsList in place and call ShowGoods again,
 * so the bound list shows the new contents. If the form closes without OK, the plates are read
 * back from the user config directory, dropping the edits; with OK they stay for the caller to
 * save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 板块商品: the goods of the custom plate chosen at the top. A letter or digit typed in the add
    /// box opens the goods lookup; Delete takes the selected goods out. Changes land on
    /// UserManager.CustomPlate as they are made: OK keeps them (the caller saves), closing any other
    /// way reloads the saved plates.
    /// </summary>
    public class PlateGoodsForm : Form
    {
        private ComboBox cboPlate;
        private ListBox lstGoods;
        private TextBox txtAdd;
        private Button btnDelete;
        private Button btnOk;
        private Button btnCancel;

        public PlateGoodsForm()
        {
            InitializeComponent();
        }

        /// <summary>The goods code shown in the add box at the start.</summary>
        public string Symbol
        {
            get { return txtAdd.Text; }
            set { txtAdd.Text = value; }
        }

        /// <summary>
        /// The combo is filled on every show, not in the constructor. Selecting index 0 raises
        /// SelectedIndexChanged, which shows that plate's goods.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            cboPlate.Items.Clear();
            if (UserManager.CustomPlate != null)
            {
                foreach (Plate plate in UserManager.CustomPlate)
                    cboPlate.Items.Add(plate);
            }
            if (cboPlate.Items.Count > 0)
                cboPlate.SelectedIndex = 0;
        }

        private void ShowGoods()
        {
            Plate plate = cboPlate.SelectedItem as Plate;
            // Clearing the source first makes the next assignment a real change even though the
            // same list object is given again, so the items are read anew.
            lstGoods.DataSource = null;
            if (plate != null)
            {
                // The list's manager keeps its position when the list shrinks; Mono would select past the end.
                ((CurrencyManager)lstGoods.BindingContext[plate.GoodsList]).Refresh();
                lstGoods.DataSource = plate.GoodsList;
                lstGoods.DisplayMember = "Name";
            }
        }

        /// <summary>
        /// A typed letter or digit only opens the lookup with that key, and Handled keeps the
        /// character out of the read-only box. A goods already in the plate, or one FindGoods does
        /// not find, adds nothing.
        /// </summary>
        private void txtAdd_KeyPress(object sender, KeyPressEventArgs e)
        {
            Plate plate = cboPlate.SelectedItem as Plate;
            if (plate == null || !char.IsLetterOrDigit(e.KeyChar))
                return;
            KeysWizardResult result = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods, PointToScreen(txtAdd.Location));
            e.Handled = true;
            if (result.HasResult)
            {
                QuoteGoods goods = QuoteCategoryManager.FindGoods(result.Value, result.Value2);
                if (goods != null && !plate.GoodsList.Contains(goods))
                {
                    plate.GoodsList.Add(goods);
                    ShowGoods();
                    // Selects the new goods by its position in the freshly rebound list.
                    lstGoods.SelectedIndex = plate.GoodsList.IndexOf(goods);
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Plate plate = cboPlate.SelectedItem as Plate;
            Goods goods = lstGoods.SelectedItem as Goods;
            if (plate != null && goods != null)
            {
                plate.GoodsList.Remove(goods);
                ShowGoods();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DialogResult != DialogResult.OK)
                UserManager.LoadUserCustomPlate(UserManager.UserConfigDirectory);
        }

        private void InitializeComponent()
        {
            Label label1 = new Label { Location = new Point(12, 15), AutoSize = true, Text = "板块:" };
            Label label2 = new Label { Location = new Point(12, 265), AutoSize = true, Text = "添加:" };
            cboPlate = new ComboBox { Location = new Point(60, 12), Size = new Size(200, 20), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
            lstGoods = new ListBox { Location = new Point(12, 40), Size = new Size(248, 214) };
            txtAdd = new TextBox { Location = new Point(60, 262), Size = new Size(119, 21), ReadOnly = true, BackColor = SystemColors.Window };
            btnDelete = new Button { Location = new Point(185, 261), Size = new Size(75, 23), Text = "删除" };
            btnOk = new Button { Location = new Point(104, 296), Size = new Size(75, 23), Text = "确定", DialogResult = DialogResult.OK };
            btnCancel = new Button { Location = new Point(185, 296), Size = new Size(75, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            cboPlate.SelectedIndexChanged += (s, e) => ShowGoods();
            txtAdd.KeyPress += txtAdd_KeyPress;
            btnDelete.Click += btnDelete_Click;
            Controls.AddRange(new Control[] { label1, label2, cboPlate, lstGoods, txtAdd, btnDelete, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(272, 330);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "板块商品";
        }
    }
}
