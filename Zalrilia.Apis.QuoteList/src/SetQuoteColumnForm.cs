using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.QuoteList
{
    /// <summary>
    /// 设置列表抬头: picks and orders the columns a quote category shows. The choice is offered from
    /// the category's full default column set; the columns now shown come first, checked.
    /// </summary>
    public class SetQuoteColumnForm : Form
    {
        private readonly QuoteCategory m_Category;
        private CheckedListBox lstColumns;
        private Collection<QuoteCategoryDetail> m_NotarizeList = new Collection<QuoteCategoryDetail>();

        /// <summary>
        /// The checked columns in the chosen order, all visible; filled when the user confirms.
        /// </summary>
        public Collection<QuoteCategoryDetail> NotarizeList
        {
            get { return m_NotarizeList; }
        }

        public SetQuoteColumnForm(QuoteCategory category, Collection<QuoteCategoryDetail> columns)
        {
            m_Category = category;
            InitializeComponent();
            foreach (QuoteCategoryDetail d in columns) lstColumns.Items.Add(new Item(d), true);
            QuoteCategoryHead head = QuoteCategoryManager.Default.Find(category);
            if (head == null) return;
            foreach (QuoteCategoryDetail d in QuoteCategoryManager.Default[head])
            {
                if (d == null) continue;
                bool shown = false;
                foreach (Item i in lstColumns.Items) if (i.Detail.FieldName == d.FieldName) { shown = true; break; }
                if (!shown) lstColumns.Items.Add(new Item(d), false);
            }
        }

        private void MoveItem(int delta)
        {
            int i = lstColumns.SelectedIndex, j = i + delta;
            if (i < 0 || j < 0 || j >= lstColumns.Items.Count) return;
            object item = lstColumns.Items[i];
            bool check = lstColumns.GetItemChecked(i);
            lstColumns.Items.RemoveAt(i);
            lstColumns.Items.Insert(j, item);
            lstColumns.SetItemChecked(j, check);
            lstColumns.SelectedIndex = j;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            m_NotarizeList.Clear();
            foreach (Item i in lstColumns.CheckedItems)
                m_NotarizeList.Add(new QuoteCategoryDetail(i.Detail.FieldName, i.Detail.Width, true));
            if (m_NotarizeList.Count == 0)
            {
                MessageDialog.Show(this, "至少需要选择一个栏目！");
                return;
            }
            // The current column set takes the choice at once, as the saved file does at the next log-on. A category
            // the server gives no head (a list on PriceSources' fallback columns) gets one, or the list's rebuild kept its columns.
            QuoteCategoryHead head = QuoteCategoryManager.CurrentSource.Find(m_Category) ?? QuoteCategoryManager.Default.Find(m_Category);
            QuoteCategoryManager.CurrentSource[head ?? new QuoteCategoryHead(m_Category, string.Empty, string.Empty)] = m_NotarizeList;
            DialogResult = DialogResult.OK;
        }

        /// <summary>A column as listed: its caption, as the grid shows it.</summary>
        private class Item
        {
            public readonly QuoteCategoryDetail Detail;
            public Item(QuoteCategoryDetail detail) { Detail = detail; }
            public override string ToString()
            {
                string caption = CommonControl.Properties.Resources.ResourceManager.GetString("GoodsField_" + Detail.FieldName, CommonControl.Properties.Resources.Culture);
                return string.IsNullOrEmpty(caption) ? Detail.FieldName : caption;
            }
        }

        private void InitializeComponent()
        {
            lstColumns = new CheckedListBox { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(200, 300), CheckOnClick = true };
            Button btnUp = new Button { Text = "上移", Location = new System.Drawing.Point(224, 12), Size = new System.Drawing.Size(75, 23) };
            Button btnDown = new Button { Text = "下移", Location = new System.Drawing.Point(224, 41), Size = new System.Drawing.Size(75, 23) };
            Button btnOk = new Button { Text = "确定", Location = new System.Drawing.Point(224, 260), Size = new System.Drawing.Size(75, 23) };
            Button btnCancel = new Button { Text = "取消", Location = new System.Drawing.Point(224, 289), Size = new System.Drawing.Size(75, 23), DialogResult = DialogResult.Cancel };
            btnUp.Click += (s, e) => MoveItem(-1);
            btnDown.Click += (s, e) => MoveItem(1);
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] { lstColumns, btnUp, btnDown, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(311, 324);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "设置列表抬头";
        }
    }
}
