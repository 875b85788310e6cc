/*
 * Lets the user pick factors from a group and turns each picked entry into a SelecedIndex for the
 * caller. Choosing a group fills the factor list and decides whether the date box shows. OK, or a
 * double-click on the list, reads the picked entries. The dialog closes with OK only when at least
 * one entry was picked.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// 添加指标: picks factors from the factor catalogue (group, then factors, with the report period or trading day
    /// when the group is date-related). After OK, selecedIndexList holds them, display-only, as the condition form
    /// builds its own rows (AddFactorToResultTable).
    /// </summary>
    public class AddFactorFrom : Form
    {
        /// <summary>
        /// Rebuilt from scratch on each OK; the caller reads it after the dialog returns OK.
        /// </summary>
        internal readonly Collection<SelecedIndex> selecedIndexList = new Collection<SelecedIndex>();

        private ComboBox cbeFactors;
        private ComboBox cbeDate;
        private Label lcDate;
        private ListBox lbcFList;
        private Button btnOk;
        private Button btnCancel;

        public AddFactorFrom()
        {
            InitializeComponent();
            ConditionSelecedManage.AddFactors(ConditionSelecedManage.FactorsIndex, cbeFactors, true);
        }

        private void cbeFactors_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConditionSelecedManage.FactorsSelectedIndexChanged(ConditionSelecedManage.FactorsIndex, cbeFactors, cbeDate, lcDate, lbcFList);
            // The dates are rebuilt for each group; a hidden date box keeps no items.
            cbeDate.Items.Clear();
            if (!cbeDate.Visible)
                return;
            // Tag "1": a trading day; otherwise a report period (as FactorsSelectedIndexChanged sets it).
            if (cbeDate.Tag != null && cbeDate.Tag.ToString() == "1")
                cbeDate.Items.Add(ConditionSelecedManage.GetLastExchangeDay());
            else
                cbeDate.Items.AddRange(ConditionSelecedManage.GetDateStrItem());
            // The first date is preselected as the default query time.
            cbeDate.SelectedIndex = 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Cleared first, so pressing OK again after the warning does not add the entries
            // twice.
            selecedIndexList.Clear();
            foreach (comboboxitem item in lbcFList.SelectedItems)
            {
                // value is "IndexCode|IndexType|Unit" (custom factors: "Formula|zdyzb|").
                string[] parts = item.value.Split('|');
                string unit = parts.Length > 2 ? parts[2].Trim() : "";
                // N/A and NULL in any letter case count as no unit. For example, "ABC|T1|n/a"
                // gives code ABC, type T1 and an empty unit.
                if (unit.ToUpper() == "N/A" || unit.ToUpper() == "NULL") unit = "";
                SelecedIndex index = new SelecedIndex();
                // Ids run from 1, in the order the entries are listed.
                index.Id = selecedIndexList.Count + 1;
                index.IndexCode = parts[0];
                index.IndexType = parts.Length > 1 ? parts[1] : "";
                index.Name = item.text.Trim();
                index.M_operator = "仅显示";
                index.Value = "";
                index.Unit = unit;
                index.Querytime = "";
                if (index.IndexType == "zdyzb")
                {
                    // The code's suffix gives the date kind: ,0} ,1} a report period; ,2} ,3} a trading day.
                    if (index.IndexCode.Contains(",0}") || index.IndexCode.Contains(",1}"))
                        index.Querytime = ConditionSelecedManage.GetNowYearReport();
                    else if (index.IndexCode.Contains(",2}") || index.IndexCode.Contains(",3}"))
                        index.Querytime = ConditionSelecedManage.GetLastExchangeDay();
                }
                else if (cbeDate.Visible)
                {
                    index.Querytime = cbeDate.Text.Trim();
                    // QuerytimeTag is 1 for a trading day and 2 for a report period, read from the
                    // date box's Tag.
                    index.QuerytimeTag = cbeDate.Tag != null && cbeDate.Tag.ToString() == "1" ? 1 : 2;
                }
                selecedIndexList.Add(index);
            }
            // With nothing picked, the warning shows and the dialog stays open, because
            // DialogResult is left unset.
            if (selecedIndexList.Count == 0)
            {
                Zalrilia.Apis.CommonControl.MessageDialog.Show(this, "请选择要添加的指标！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Label label1 = new Label { Location = new Point(12, 15), AutoSize = true, Text = "指标组" };
            cbeFactors = new ComboBox { Location = new Point(70, 12), Size = new Size(210, 20), DropDownStyle = ComboBoxStyle.DropDownList };
            lcDate = new Label { Location = new Point(12, 43), AutoSize = true, Text = "日期", Visible = false };
            cbeDate = new ComboBox { Location = new Point(70, 40), Size = new Size(210, 20), Visible = false };
            lbcFList = new ListBox { Location = new Point(12, 68), Size = new Size(268, 244), SelectionMode = SelectionMode.MultiExtended };
            btnOk = new Button { Location = new Point(124, 322), Size = new Size(75, 23), Text = "确定" };
            btnCancel = new Button { Location = new Point(205, 322), Size = new Size(75, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            cbeFactors.SelectedIndexChanged += cbeFactors_SelectedIndexChanged;
            lbcFList.DoubleClick += btnOk_Click;
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] { label1, cbeFactors, lcDate, cbeDate, lbcFList, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(292, 356);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "添加指标";
        }
    }
}
