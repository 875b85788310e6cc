/*
 * Dialog for editing the shared goods list kept by AddGoodsToViewManager. The list box is rebuilt
 * from the manager after every change, so it shows only what the manager holds. A typed letter or
 * digit opens the keyboard wizard limited to goods, and the pick goes through AddGoods. The Delete
 * key and the delete button share one removal path, and AddGoodsChange fires only when the manager
 * reports a real change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 添加商品管理: the list of AddGoodsToViewManager. Typing a code opens the keyboard wizard to add a
    /// goods, Delete removes the selected one; AddGoodsChange is raised after each change.
    /// </summary>
    public class AddGoodsManageForm : Form
    {
        readonly ListBox m_List = new ListBox { Dock = DockStyle.Fill };
        readonly Button m_Delete = new Button { Text = "删除", Dock = DockStyle.Bottom };
        readonly Button m_Close = new Button { Text = "关闭", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

        public event EventHandler AddGoodsChange;

        public AddGoodsManageForm()
        {
            Text = "添加商品管理（输入代码添加）";
            Size = new Size(320, 400);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            Controls.Add(m_List);
            Controls.Add(m_Delete);
            Controls.Add(m_Close);
            // Enter and Esc both act as 关闭.
            AcceptButton = CancelButton = m_Close;
            m_List.KeyPress += List_KeyPress;
            // The Delete key removes the selection the same way the button does.
            m_List.KeyDown += (s, e) => { if (e.KeyCode == Keys.Delete) DeleteSelected(); };
            m_Delete.Click += (s, e) => DeleteSelected();
            Fill();
        }

        /// <summary>
        /// The list's items are private Item wrappers, not QuoteGoods objects.
        /// </summary>
        public ListBox GoodsList { get { return m_List; } }

        void Fill()
        {
            // Clearing and re-adding the items drops the current selection.
            m_List.Items.Clear();
            foreach (QuoteGoods g in AddGoodsToViewManager.Goods)
                m_List.Items.Add(new Item(g));
        }

        void List_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only a letter or digit opens the wizard, and the key event is passed along to it.
            if (!char.IsLetterOrDigit(e.KeyChar)) return;
            KeysWizardResult r = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods);
            // A cancelled wizard, or a pick of another type, adds nothing.
            if (r.HasResult && r.Type == KeysWizardFilters.Goods)
                AddGoods(QuoteCategoryManager.FindGoods(r.Value, r.Value2));
        }

        public void AddGoods(QuoteGoods goods)
        {
            // Null goods, or goods whose Id is already listed, are refused; the list is then not
            // refilled and AddGoodsChange is not raised.
            if (!AddGoodsToViewManager.Add(goods)) return;
            Fill();
            Changed();
        }

        void DeleteSelected()
        {
            Item item = m_List.SelectedItem as Item;
            // If nothing is selected, or the manager no longer holds the goods, nothing changes.
            if (item == null || !AddGoodsToViewManager.Remove(item.Goods)) return;
            Fill();
            Changed();
        }

        void Changed()
        {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot leave it null.
            EventHandler h = AddGoodsChange;
            if (h != null) h(this, EventArgs.Empty);
        }

        class Item
        {
            public readonly QuoteGoods Goods;
            public Item(QuoteGoods g) { Goods = g; }
            /// <summary>
            /// The list box shows each entry as the goods code, a space and the name.
            /// </summary>
            public override string ToString() { return Goods.GoodsCode + " " + Goods.Name; }
        }
    }
}
