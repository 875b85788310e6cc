/*
 * Manages investment logs, with a list on the left and an editor on the right. Opened with a
 * goods, the list holds only that goods' logs and the editor's goods is fixed; opened without one,
 * all logs are listed and a goods is picked by typing in the goods box. Selecting one log loads it
 * into the editor and sets m_Current. New clears m_Current, so Save adds a log when it is null and
 * modifies the log otherwise. Each save or delete goes through InvestLogMange, raises investChange
 * and refills the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.InvestLog
{
    /// <summary>
    /// 投资日志管理：列出日志，新建、修改、删除；按合约打开时只列该合约的日志
    /// </summary>
    public class InvestLogFrom : Form
    {
        private readonly QuoteGoods m_Goods;
        /// <summary>
        /// The log being edited; null while a new log is being written.
        /// </summary>
        private InvestLogs m_Current;
        /// <summary>
        /// The goods the log will be saved under, set only through SetGoods.
        /// </summary>
        private string m_Exchange, m_Code, m_Name;
        private ListView lvLogs;
        private TextBox txtGoods, txtCaption, txtContent;
        private ComboBox cmbAlign;
        private Button btnNew, btnSave, btnDelete, btnClose;

        /// <summary>日志有增删改时触发</summary>
        public event EventHandler investChange;

        public InvestLogFrom() : this(null) { }

        public InvestLogFrom(QuoteGoods goods)
        {
            m_Goods = goods;
            InitializeComponent();
            // The log store is set up before FillList reads its collections.
            InvestLogMange.InitInvestLogManage();
            FillList(null);
            NewLog();
        }

        private void InitializeComponent()
        {
            lvLogs = new ListView { Name = "lvLogs", Dock = DockStyle.Left, Width = 360, View = View.Details, FullRowSelect = true, HideSelection = false };
            lvLogs.Columns.Add("时间", 125);
            lvLogs.Columns.Add("代码", 60);
            lvLogs.Columns.Add("名称", 70);
            lvLogs.Columns.Add("标题", 100);
            lvLogs.SelectedIndexChanged += lvLogs_SelectedIndexChanged;

            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5, Padding = new Padding(6) };
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            txtGoods = new TextBox { Name = "txtGoods", Dock = DockStyle.Fill, ReadOnly = true };
            txtGoods.KeyPress += txtGoods_KeyPress;
            txtCaption = new TextBox { Name = "txtCaption", Dock = DockStyle.Fill };
            cmbAlign = new ComboBox { Name = "cmbAlign", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
            cmbAlign.Items.AddRange(new object[] { "左对齐", "右对齐", "居中" });   // index = TextAlign value
            cmbAlign.SelectedIndexChanged += (s, e) => txtContent.TextAlign = BrowseInvestLog.ToHorizontal(SelectedAlign);
            txtContent = new TextBox { Name = "txtContent", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
            panel.Controls.Add(new Label { Text = "商品", Anchor = AnchorStyles.Left, AutoSize = true }, 0, 0);
            panel.Controls.Add(txtGoods, 1, 0);
            panel.Controls.Add(new Label { Text = "标题", Anchor = AnchorStyles.Left, AutoSize = true }, 0, 1);
            panel.Controls.Add(txtCaption, 1, 1);
            panel.Controls.Add(new Label { Text = "对齐", Anchor = AnchorStyles.Left, AutoSize = true }, 0, 2);
            panel.Controls.Add(cmbAlign, 1, 2);
            panel.Controls.Add(txtContent, 0, 3);
            panel.SetColumnSpan(txtContent, 2);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            btnClose = new Button { Name = "btnClose", Text = "关闭", DialogResult = DialogResult.Cancel };
            btnDelete = new Button { Name = "btnDelete", Text = "删除" };
            btnSave = new Button { Name = "btnSave", Text = "保存" };
            btnNew = new Button { Name = "btnNew", Text = "新建" };
            btnDelete.Click += btnDelete_Click;
            btnSave.Click += btnSave_Click;
            btnNew.Click += (s, e) => NewLog();
            buttons.Controls.AddRange(new Control[] { btnClose, btnDelete, btnSave, btnNew });
            panel.Controls.Add(buttons, 0, 4);
            panel.SetColumnSpan(buttons, 2);

            Controls.Add(panel);
            Controls.Add(lvLogs);
            CancelButton = btnClose;
            ClientSize = new Size(780, 460);
            StartPosition = FormStartPosition.CenterParent;
            ShowIcon = false;
            MinimizeBox = false;
            Text = m_Goods == null ? "投资日志" : string.Format("投资日志[{0}]", m_Goods.Name);
        }

        private TextAlign SelectedAlign
        {
            // Index 1 gives Right and index 2 gives Center; any other index, including -1 when
            // nothing is selected, gives Left.
            get { return cmbAlign.SelectedIndex == 1 ? TextAlign.Right : cmbAlign.SelectedIndex == 2 ? TextAlign.Center : TextAlign.Left; }
        }

        /// <summary>重新列出日志，并选中 ID 为 selectId 的一条</summary>
        private void FillList(string selectId)
        {
            Collection<InvestLogs> logs = m_Goods == null ? InvestLogMange.InvestLogCollection
                : InvestLogMange.GetInvestLogList(m_Goods.GoodsCode, m_Goods.ExchangeCode);
            lvLogs.BeginUpdate();
            lvLogs.Items.Clear();
            foreach (InvestLogs log in logs)
            {
                ListViewItem item = new ListViewItem(new string[] { log.ModifyTime, log.GoodCode, log.GoodName, log.Caption }) { Tag = log };
                lvLogs.Items.Add(item);
                // Passing the saved log's ID keeps that log selected after the list is rebuilt;
                // null selects nothing.
                if (selectId != null && log.ID == selectId) item.Selected = true;
            }
            lvLogs.EndUpdate();
        }

        private void NewLog()
        {
            lvLogs.SelectedItems.Clear();
            m_Current = null;
            // With a fixed goods the new log keeps it; otherwise the goods is cleared and must be
            // chosen again.
            SetGoods(m_Goods == null ? null : m_Goods.ExchangeCode, m_Goods == null ? null : m_Goods.GoodsCode, m_Goods == null ? null : m_Goods.Name);
            txtCaption.Text = string.Empty;
            txtContent.Text = string.Empty;
            cmbAlign.SelectedIndex = 0;
        }

        private void SetGoods(string exchange, string code, string name)
        {
            m_Exchange = exchange;
            m_Code = code;
            m_Name = name;
            txtGoods.Text = code == null ? "(键入代码选择商品)" : string.Format("{0}({1})", name, code);
        }

        private void lvLogs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a single selection loads into the editor. A multi-selection made for delete, or
            // a cleared selection, leaves the editor as it is.
            if (lvLogs.SelectedItems.Count != 1) return;
            m_Current = (InvestLogs)lvLogs.SelectedItems[0].Tag;
            SetGoods(m_Current.ExchangeCode, m_Current.GoodCode, m_Current.GoodName);
            txtCaption.Text = m_Current.Caption;
            txtContent.Text = m_Current.Content;
            cmbAlign.SelectedIndex = m_Current.textAign == TextAlign.Right ? 1 : m_Current.textAign == TextAlign.Center ? 2 : 0;
        }

        /// <summary>键入字母或数字时用键盘精灵选择商品（按合约打开时商品固定）</summary>
        private void txtGoods_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (m_Goods != null || !char.IsLetterOrDigit(e.KeyChar)) return;
            KeysWizardResult result = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods);
            if (result.HasResult && result.Type == KeysWizardFilters.Goods)
            {
                QuoteGoods goods = QuoteCategoryManager.FindGoods(result.Value, result.Value2);
                if (goods != null) SetGoods(goods.ExchangeCode, goods.GoodsCode, goods.Name);
            }
            // The key is marked handled whether or not a goods was chosen, so the keystroke goes
            // no further than the wizard.
            e.Handled = true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(m_Code) || string.IsNullOrEmpty(m_Exchange))
            {
                MessageBox.Show(this, "请先选择商品。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (txtCaption.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "请输入标题。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A new log gets an ID built from the current time to the millisecond. An edited log
            // keeps its ID so ModifyInvestLog can match it, and every save stamps a fresh modify
            // time.
            string id = m_Current == null ? DateTime.Now.ToString("yyyyMMddHHmmssfff") : m_Current.ID;
            InvestLogs log = new InvestLogs(id, m_Code, m_Name, m_Exchange, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                txtCaption.Text.Trim(), txtContent.Text, SelectedAlign);
            if (m_Current == null)
                InvestLogMange.AddInvestLog(log);
            else
                InvestLogMange.ModifyInvestLog(log);
            OnInvestChange();
            // Rebuilds the list and reselects the saved log by its ID.
            FillList(id);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvLogs.SelectedItems.Count == 0) return;
            if (MessageBox.Show(this, "确定删除选中的日志吗？", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            Collection<InvestLogs> logs = new Collection<InvestLogs>();
            // Every selected log is deleted, not only the one in the editor.
            foreach (ListViewItem item in lvLogs.SelectedItems) logs.Add((InvestLogs)item.Tag);
            InvestLogMange.RemoveAll(logs);
            OnInvestChange();
            FillList(null);
            // The editor is reset because its log may have been deleted.
            NewLog();
        }

        private void OnInvestChange()
        {
            if (investChange != null) investChange(this, EventArgs.Empty);
        }
    }
}
