/*
 * Lets a user build a list of goods codes in a modal dialog. The constructor fills the left list
 * from the goods cache. Items move to the right list by button, by double-click or by a key-driven
 * search in the read-only text box. Each of these three add paths checks the right list by code
 * through IsExistGoods first, so these paths never put the same code in twice. Entries leave the
 * right list by button or by double-click.
 */
namespace Zalrilia.Apis.QuoteDataOperate
{
    using Zalrilia.Apis.Data;
    using Zalrilia.Apis.CommonControl;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Modal picker. The caller checks DialogResult and then reads WareItems, which lists the
    /// selected codes in on-screen order.
    /// </summary>
    public class AddGoodsFrom : Form
    {
        private IContainer components;
        private Button btnAddGoods;
        private Button btnCancel;
        private Button btnOk;
        private Button btnRemoveGood;
        private Label label1;
        private Label label2;
        private Label label3;
        private ListBox lbSelecedList;
        private ListBox listSource;
        private ToolTip tlpInfom;
        private TextBox txtGoodsName;

        /// <summary>
        /// The controls must exist before LoadSoucesData fills listSource, so InitializeComponent
        /// runs first.
        /// </summary>
        public AddGoodsFrom()
        {
            this.InitializeComponent();
            this.LoadSoucesData();
        }

        /// <summary>
        /// Builds a new item from a search result. value holds GoodsCode, the key IsExistGoods
        /// compares.
        /// </summary>
        private void AddWare(QuoteGoods goods)
        {
            // A null search result adds nothing and leaves the current selection as it was.
            if (goods != null)
            {
                // Display text is the code in parentheses followed by the name: code A1 with name
                // N shows as "(A1)N".
                comboboxitem item = new comboboxitem {
                    text = "(" + goods.GoodsCode + ")" + goods.Name,
                    value = goods.GoodsCode
                };
                this.lbSelecedList.Items.Add(item);
                // The list always has at least one entry here, so the newly added last entry is
                // selected.
                if (this.lbSelecedList.Items.Count > 0)
                {
                    this.lbSelecedList.SelectedIndex = this.lbSelecedList.Items.Count - 1;
                }
            }
        }

        private void btnAddGoods_Click(object sender, EventArgs e)
        {
            if (this.listSource.SelectedItem != null)
            {
                // The cast relies on listSource holding only comboboxitem entries, which holds
                // because LoadSoucesData adds nothing else.
                comboboxitem selectedItem = (comboboxitem) this.listSource.SelectedItem;
                if (selectedItem != null)
                {
                    // Duplicates are found by code, not by item instance. The source list keeps
                    // every item, so the same stock can be picked again and only this check
                    // refuses it.
                    if (!this.IsExistGoods(selectedItem.value))
                    {
                        // The same item object now sits in both lists.
                        this.lbSelecedList.Items.Add(selectedItem);
                        // Selecting the last entry highlights the item just added and scrolls the
                        // list so it is visible.
                        if (this.lbSelecedList.Items.Count > 0)
                        {
                            this.lbSelecedList.SelectedIndex = this.lbSelecedList.Items.Count - 1;
                        }
                    }
                    else
                    {
                        MessageDialog.Show(this, "已经存在该商品了！");
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
            // The caller sees OK or Cancel through this value, not through Close.
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            base.Close();
            base.DialogResult = DialogResult.OK;
        }

        private void btnRemoveGood_Click(object sender, EventArgs e)
        {
            if (this.lbSelecedList.SelectedItem != null)
            {
                this.lbSelecedList.Items.Remove(this.lbSelecedList.SelectedItem);
                // Selection moves to the last entry, not to the removed entry's neighbour. An
                // empty list is left with nothing selected.
                if (this.lbSelecedList.Items.Count > 0)
                {
                    this.lbSelecedList.SelectedIndex = this.lbSelecedList.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// The tooltip was created with components as its container, so disposing components also
        /// frees tlpInfom along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the two 316-pixel-high lists side by side, with the add and remove buttons
        /// between them and the search box, OK and Cancel below. The handlers wired here are the
        /// double-clicks on both lists, the four buttons' clicks and the text box's KeyPress.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lbSelecedList = new ListBox();
            this.label3 = new Label();
            this.txtGoodsName = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.tlpInfom = new ToolTip(this.components);
            this.label1 = new Label();
            this.listSource = new ListBox();
            this.label2 = new Label();
            this.btnAddGoods = new Button();
            this.btnRemoveGood = new Button();
            base.SuspendLayout();
            this.lbSelecedList.FormattingEnabled = true;
            this.lbSelecedList.ItemHeight = 12;
            this.lbSelecedList.Location = new Point(289, 24);
            this.lbSelecedList.Name = "lbSelecedList";
            this.lbSelecedList.Size = new Size(211, 316);
            this.lbSelecedList.TabIndex = 3;
            this.lbSelecedList.DoubleClick += new EventHandler(this.lbSelecedList_DoubleClick);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 356);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "选择商品";
            this.txtGoodsName.BackColor = SystemColors.Window;
            this.txtGoodsName.Location = new Point(70, 353);
            this.txtGoodsName.Name = "txtGoodsName";
            this.txtGoodsName.ReadOnly = true;
            this.txtGoodsName.Size = new Size(141, 21);
            this.txtGoodsName.TabIndex = 5;
            this.txtGoodsName.KeyPress += new KeyPressEventHandler(this.txtGoodsName_KeyPress);
            this.btnOk.Location = new Point(322, 351);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(425, 351);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.tlpInfom.IsBalloon = true;
            this.tlpInfom.ToolTipIcon = ToolTipIcon.Info;
            this.tlpInfom.UseAnimation = false;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(265, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "选中列表";
            this.listSource.FormattingEnabled = true;
            this.listSource.ItemHeight = 12;
            this.listSource.Location = new Point(12, 24);
            this.listSource.Name = "listSource";
            this.listSource.Size = new Size(199, 316);
            this.listSource.TabIndex = 9;
            this.listSource.DoubleClick += new EventHandler(this.listSource_DoubleClick);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "备选列表";
            this.btnAddGoods.Location = new Point(226, 106);
            this.btnAddGoods.Name = "btnAddGoods";
            this.btnAddGoods.Size = new Size(57, 23);
            this.btnAddGoods.TabIndex = 11;
            this.btnAddGoods.Text = "添加>>";
            this.btnAddGoods.UseVisualStyleBackColor = true;
            this.btnAddGoods.Click += new EventHandler(this.btnAddGoods_Click);
            this.btnRemoveGood.Location = new Point(226, 227);
            this.btnRemoveGood.Name = "btnRemoveGood";
            this.btnRemoveGood.Size = new Size(57, 23);
            this.btnRemoveGood.TabIndex = 11;
            this.btnRemoveGood.Text = "<<删除";
            this.btnRemoveGood.UseVisualStyleBackColor = true;
            this.btnRemoveGood.Click += new EventHandler(this.btnRemoveGood_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(516, 382);
            base.Controls.Add(this.btnRemoveGood);
            base.Controls.Add(this.btnAddGoods);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.listSource);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.txtGoodsName);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.lbSelecedList);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AddGoodsFrom";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "添加股票";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Scans the selected list in order and stops at the first match. An empty list returns
        /// false, and the cost grows with the number of selected entries.
        /// </summary>
        private bool IsExistGoods(string GoodCode)
        {
            bool flag = false;
            foreach (object obj2 in this.lbSelecedList.Items)
            {
                comboboxitem item = (comboboxitem) obj2;
                // The comparison is ordinal and case-sensitive on the stored code string.
                if (item.value.Equals(GoodCode))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        private bool IsExistSourceList(string GoodCode)
        {
            bool flag = false;
            foreach (object obj2 in this.listSource.Items)
            {
                comboboxitem item = (comboboxitem) obj2;
                if ((item != null) && item.value.Equals(GoodCode))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Does the same as the add button, except that the selection step sits outside the
        /// duplicate check.
        /// </summary>
        private void listSource_DoubleClick(object sender, EventArgs e)
        {
            if (this.listSource.SelectedItem != null)
            {
                comboboxitem selectedItem = (comboboxitem) this.listSource.SelectedItem;
                if (selectedItem != null)
                {
                    if (!this.IsExistGoods(selectedItem.value))
                    {
                        this.lbSelecedList.Items.Add(selectedItem);
                    }
                    else
                    {
                        MessageDialog.Show(this, "已经存在该商品了！");
                    }
                }
                // Runs even when a duplicate was refused, so the last entry ends up selected
                // either way.
                if (this.lbSelecedList.Items.Count > 0)
                {
                    this.lbSelecedList.SelectedIndex = this.lbSelecedList.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// Called only from the constructor and not refilled anywhere else in this form, so cache
        /// changes made while the form is open do not appear.
        /// </summary>
        private void LoadSoucesData()
        {
            // Exchange '81' is the same code that the keyboard path accepts. The display text
            // shows MarketCode, but value holds SecCode, which is what the duplicate check and the
            // caller use.
            DataRow[] rowArray = Caches.Select(MemoryCacheType.Goods, "Exchange='81' And (Sort='10' Or Sort='11')");
            // An empty query result leaves the source list empty, and then only the search box can
            // add items.
            foreach (DataRow row in rowArray)
            {
                comboboxitem item = new comboboxitem {
                    text = "(" + row["MarketCode"] + ")" + row["Name"],
                    value = row["SecCode"].ToString()
                };
                this.listSource.Items.Add(item);
            }
        }

        private void lbSelecedList_DoubleClick(object sender, EventArgs e)
        {
            if (this.lbSelecedList.SelectedItem != null)
            {
                // Unlike the button, this leaves nothing selected afterwards.
                this.lbSelecedList.Items.Remove(this.lbSelecedList.SelectedItem);
            }
        }

        private void txtGoodsName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only letters and digits open the search wizard. The text box is read-only, so
            // keystrokes are used only to start the search.
            if (!e.Handled && char.IsLetterOrDigit(e.KeyChar))
            {
                // The wizard opens at the text box's screen position and receives the pressed key.
                // It is also given a filter string holding the same '81' code as the cache query.
                KeysWizardResult result = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods, base.PointToScreen(this.txtGoodsName.Location), KeysWizardInputBoxDockStyle.Auto, "Value=81");
                if (result.HasResult && (result.Type == KeysWizardFilters.Goods))
                {
                    // Value and Value2 from the wizard are passed together to identify the goods.
                    // A null result ends the handler with no message.
                    QuoteGoods goods = QuoteCategoryManager.FindGoods(result.Value, result.Value2);
                    if (goods != null)
                    {
                        // The wizard's filter is not relied on. Exchange and board are checked
                        // again here.
                        if (goods.ExchangeCode == "81")
                        {
                            if ((goods.Sort == GoodsType.HKGEM) || (goods.Sort == GoodsType.HKMainBoard))
                            {
                                if (!this.IsExistGoods(goods.GoodsCode))
                                {
                                    this.AddWare(goods);
                                    return;
                                }
                                // For a duplicate, the text is cleared, focus stays in the box and
                                // a tooltip explains why. Nothing is added.
                                this.txtGoodsName.Text = "";
                                this.txtGoodsName.Focus();
                                this.tlpInfom.SetToolTip(this.txtGoodsName, "该商品已经存在于选中列表！");
                                return;
                            }
                        }
                        // Reached for a wrong exchange or board. A code that is not found falls
                        // through silently.
                        this.txtGoodsName.Text = "";
                        this.txtGoodsName.Focus();
                        this.tlpInfom.SetToolTip(this.txtGoodsName, "该商品不属于港股创业板或主版！");
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new array on each read, so changing the array does not change the list. Any
        /// entry that is not a comboboxitem becomes null through the as cast.
        /// </summary>
        public comboboxitem[] WareItems
        {
            get
            {
                List<comboboxitem> list = new List<comboboxitem>();
                foreach (object obj2 in this.lbSelecedList.Items)
                {
                    list.Add(obj2 as comboboxitem);
                }
                return list.ToArray();
            }
        }
    }
}
