/*
 * Edits the alert thresholds of one goods and writes them into QuoteScoutOption. Without an alert,
 * the form starts on QuoteGoodsManager.MainGoods, and the keyboard wizard can replace that goods.
 * With an alert, the goods field is locked and each field is loaded from the alert, clamped to the
 * spinner range. On OK, a new alert is refused if no goods is chosen or the goods is already
 * listed; otherwise it is filled and added. An edited alert is changed in place and passed to
 * ModifyPredictVigilance.
 */
using System;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.QuoteScout
{
    /// <summary>
    /// 添加/修改预警商品: the alert thresholds of one goods. A new alert starts on the main goods;
    /// typing a code picks another goods. OK adds the alert to (or replaces it in) QuoteScoutOption's list.
    /// </summary>
    public class AddVigilanceItemForm : Form
    {
        /// <summary>
        /// Null when adding; otherwise the alert object that OK writes the fields back into.
        /// </summary>
        private readonly PredictVigilance m_Edit;
        private QuoteGoods m_Goods;
        private TextBox txtGoods;
        private NumericUpDown numUpLimit, numDownLimit, numUpExtent, numDownExtent, numSwing, numTurnoverRate,
            numStandard, numIncreaseExtent, numDegressionExtent, numIncreaseUp, numDegressionDown;
        private ComboBox cmbUpBargaining, cmbDownBargaining;
        private CheckBox ckEqualizer;
        /// <summary>
        /// Index i of this array matches item i of each bargaining combo (无, 买入, 卖出), so
        /// SelectedIndex maps straight to a value and back.
        /// </summary>
        private static readonly BargainingType[] Bargainings = { BargainingType.Price, BargainingType.Buy, BargainingType.Sell };

        public AddVigilanceItemForm() : this(null) { }

        /// <summary>
        /// With an alert, the form edits it and its goods cannot change.
        /// </summary>
        public AddVigilanceItemForm(PredictVigilance vigilance)
        {
            m_Edit = vigilance;
            InitializeComponent();
            if (vigilance == null)
            {
                SetGoods(QuoteGoodsManager.MainGoods);
                return;
            }
            Text = "修改预警商品";
            txtGoods.Enabled = false;
            // OK does not read m_Goods in edit mode, so a lookup that returns null here does not
            // block saving.
            m_Goods = QuoteCategoryManager.FindGoods(vigilance.ExchangeCode, vigilance.GoodCode);
            txtGoods.Text = vigilance.GoodCode + " " + vigilance.GoodName;
            // Each stored value is clamped before it is assigned, because NumericUpDown.Value
            // throws outside Minimum..Maximum (0..99999999 here).
            numUpLimit.Value = Clamp(vigilance.UpLimitPrice);
            numDownLimit.Value = Clamp(vigilance.DownLimitPrice);
            numUpExtent.Value = Clamp(vigilance.UpExtent);
            numDownExtent.Value = Clamp(vigilance.DownExtent);
            numSwing.Value = Clamp(vigilance.Swing);
            numTurnoverRate.Value = Clamp(vigilance.TurnoverRate);
            numStandard.Value = Clamp(vigilance.StandardPrice);
            numIncreaseExtent.Value = Clamp(vigilance.IncreaseExtent);
            numDegressionExtent.Value = Clamp(vigilance.DegressionExtent);
            numIncreaseUp.Value = Clamp(vigilance.IncreaseUp);
            numDegressionDown.Value = Clamp(vigilance.DegressionDown);
            // A value missing from Bargainings gives IndexOf -1, which Math.Max turns into 0 (无).
            cmbUpBargaining.SelectedIndex = Math.Max(0, Array.IndexOf(Bargainings, vigilance.UpLimitBargaining));
            cmbDownBargaining.SelectedIndex = Math.Max(0, Array.IndexOf(Bargainings, vigilance.DownLimitBargaing));
            ckEqualizer.Checked = vigilance.StartUpEqualizerAlarm;
        }

        private static decimal Clamp(decimal v)
        {
            // Example: -3 gives 0, 123456789 gives 99999999, and 12.5 stays 12.5.
            return Math.Max(0, Math.Min(99999999m, v));
        }

        private void SetGoods(QuoteGoods goods)
        {
            m_Goods = goods;
            txtGoods.Text = goods == null ? string.Empty : goods.GoodsCode + " " + goods.Name;
            // The base price of the cumulative checks starts at the last price.
            if (goods != null) numStandard.Value = Clamp(goods.Last);
        }

        private void txtGoods_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only letters and digits open the wizard; other keys such as Backspace reach the text
            // box as usual.
            if (!char.IsLetterOrDigit(e.KeyChar)) return;
            KeysWizardResult r = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods);
            if (r.HasResult && r.Type == KeysWizardFilters.Goods)
            {
                QuoteGoods goods = QuoteCategoryManager.FindGoods(r.Value, r.Value2);
                if (goods != null) SetGoods(goods);
            }
            // The typed character is swallowed whether or not a goods was picked, so the box only
            // shows what SetGoods wrote.
            e.Handled = true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (m_Edit == null && m_Goods == null)
            {
                MessageDialog.Show(this, "请选择预警商品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The duplicate check applies only to new alerts; an edited alert keeps its goods and
            // would otherwise match itself.
            if (m_Edit == null && QuoteScoutOption.IsExistSameGoods(m_Goods.GoodsCode, m_Goods.ExchangeCode))
            {
                MessageDialog.Show(this, "该商品已在预警列表中！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            PredictVigilance pv = m_Edit ?? new PredictVigilance();
            if (m_Edit == null)
            {
                pv.GoodCode = m_Goods.GoodsCode;
                pv.ExchangeCode = m_Goods.ExchangeCode;
                pv.GoodName = m_Goods.Name;
                // The key is the goods code followed by the exchange code, so one goods on one
                // exchange gets one alert.
                pv.ID = pv.GoodCode + pv.ExchangeCode;
            }
            pv.UpLimitPrice = numUpLimit.Value;
            pv.DownLimitPrice = numDownLimit.Value;
            pv.UpExtent = numUpExtent.Value;
            pv.DownExtent = numDownExtent.Value;
            pv.Swing = numSwing.Value;
            pv.TurnoverRate = numTurnoverRate.Value;
            pv.StandardPrice = numStandard.Value;
            pv.IncreaseExtent = numIncreaseExtent.Value;
            pv.DegressionExtent = numDegressionExtent.Value;
            pv.IncreaseUp = numIncreaseUp.Value;
            pv.DegressionDown = numDegressionDown.Value;
            // Math.Max guards a SelectedIndex of -1, so the array is never indexed out of range.
            pv.UpLimitBargaining = Bargainings[Math.Max(0, cmbUpBargaining.SelectedIndex)];
            pv.DownLimitBargaing = Bargainings[Math.Max(0, cmbDownBargaining.SelectedIndex)];
            pv.StartUpEqualizerAlarm = ckEqualizer.Checked;
            if (m_Edit == null)
                QuoteScoutOption.AddPredictVigilance(pv);
            else
                QuoteScoutOption.ModifyPredictVigilance(pv);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Adds a two-decimal spinner row; Minimum stays at its default of 0, matching the Clamp
        /// bounds.
        /// </summary>
        private NumericUpDown AddRow(TableLayoutPanel table, string caption)
        {
            NumericUpDown num = new NumericUpDown { DecimalPlaces = 2, Maximum = 99999999m, Width = 120 };
            AddRow(table, caption, num);
            return num;
        }

        /// <summary>
        /// The table has two columns, so each call fills one row with the label, then the control;
        /// the call order in InitializeComponent is the on-screen order.
        /// </summary>
        private void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        private ComboBox NewBargaining()
        {
            ComboBox cmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            cmb.Items.AddRange(new object[] { "无", "买入", "卖出" });
            cmb.SelectedIndex = 0;
            return cmb;
        }

        private void InitializeComponent()
        {
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(8) };
            txtGoods = new TextBox { Width = 120 };
            txtGoods.KeyPress += txtGoods_KeyPress;
            AddRow(table, "商品(键入代码)", txtGoods);
            numUpLimit = AddRow(table, "上限价");
            AddRow(table, "上破交易提示", cmbUpBargaining = NewBargaining());
            numDownLimit = AddRow(table, "下限价");
            AddRow(table, "下破交易提示", cmbDownBargaining = NewBargaining());
            numUpExtent = AddRow(table, "涨幅");
            numDownExtent = AddRow(table, "跌幅");
            numSwing = AddRow(table, "振幅");
            numTurnoverRate = AddRow(table, "换手率");
            numStandard = AddRow(table, "基准价");
            numIncreaseExtent = AddRow(table, "累计涨幅");
            numDegressionExtent = AddRow(table, "累计跌幅");
            numIncreaseUp = AddRow(table, "累计上涨");
            numDegressionDown = AddRow(table, "累计下跌");
            AddRow(table, string.Empty, ckEqualizer = new CheckBox { Text = "启用均价预警", AutoSize = true });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button btnOk = new Button { Text = "确定" };
            btnOk.Click += btnOk_Click;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(280, 500);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "添加预警商品";
        }
    }
}
