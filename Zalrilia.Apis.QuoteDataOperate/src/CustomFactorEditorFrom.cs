/*
 * Lets the user build a custom factor's formula from index labels, operator buttons and function
 * buttons, then checks it and stores it in ConditionSelecedManage.CustomFactors. Choosing a group
 * in cbeFactors fills the index list from ConditionSelecedManage.FactorsIndex and, for dated
 * groups, the period combo. Double-clicking an index inserts its label at the caret and records
 * the label and its token in dic. On OK the label text is rewritten into tokens, while a separate
 * copy is reduced to digits and operators and compiled by Calculate to test its shape;
 * OperationSymbolConvert then wraps trig arguments for degrees. In edit mode the constructor runs
 * FormulaConvert over the stored formula, so dic already holds the labels that the saved
 * description contains.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// Dialog for adding or editing one entry of ConditionSelecedManage.CustomFactors. The formula
    /// box holds readable labels. On save each label is swapped for its "{ID}" or "{ID,period}"
    /// code and stored as Formula, while the typed text is kept as FormulaDescription.
    /// </summary>
    public class CustomFactorEditorFrom : Form
    {
        /// <summary>
        /// Chooses the save path in btnOk_Click. False appends a new CustomFactor after rejecting a
        /// name that is already taken. True copies the values onto the entry found by
        /// OldFormulaName.
        /// </summary>
        private bool IsEditorState;
        /// <summary>
        /// Maps each label inserted into the formula box to its code token. If a label is added
        /// twice, the first code is kept.
        /// </summary>
        Dictionary<string, string> dic = new Dictionary<string, string>();
        /// <summary>
        /// Source of SelecedIndex.Id. It is reset only on load, so ids stay unique across group
        /// switches within one showing of the dialog.
        /// </summary>
        private int MaxId;
        /// <summary>
        /// Name the edited factor had when the dialog opened. The edit is applied to the list entry
        /// with this name, so renaming the factor works.
        /// </summary>
        private string OldFormulaName = string.Empty;
        /// <summary>
        /// Items shown in lbcFactorList for the current group. It is cleared and refilled on every
        /// group change. Each SelecedIndex supplies the Name shown in the list and the IndexCode
        /// used in a token.
        /// </summary>
        Collection<SelecedIndex> gvDatasoure = new Collection<SelecedIndex>();

        /// <summary>
        /// Opens in add mode: dic starts empty, IsEditorState stays false, and the name is checked
        /// for duplicates on OK.
        /// </summary>
        public CustomFactorEditorFrom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null factor opens the dialog in add mode, the same as the parameterless constructor.
        /// </summary>
        public CustomFactorEditorFrom(CustomFactor custormfactor)
        {
            InitializeComponent();
            if (custormfactor != null)
            {
                IsEditorState = true;
                txtFactorName.Text = custormfactor.FactorName;
                txtExplanation.Text = custormfactor.Explanation;
                txtFormula.Text = custormfactor.FormulaDescription;
                // Taken from the factor here, before the user can change txtFactorName, because
                // the save step looks the entry up by this value.
                OldFormulaName = custormfactor.FactorName;
                dic.Clear();
                // The box shows the saved description. The coded formula is parsed only to rebuild
                // dic, so the labels in the description can be turned back into codes on save.
                FormulaConvert(custormfactor.Formula, ConditionSelecedManage.FactorsIndex, dic);
            }
        }

        /// <summary>
        /// Runs after the constructor, so in edit mode the text boxes and dic are already filled
        /// when the groups load. Resetting MaxId here makes numbering start at zero for each load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MaxId = 0;
            LoadData();
        }

        private void LoadData()
        {
            if (cbeFactors.Items.Count <= 0)
            {
                // Groups are filled only while the combo is empty, so a repeated load keeps the
                // existing items.
                ConditionSelecedManage.AddFactors(ConditionSelecedManage.FactorsIndex, cbeFactors, false);
            }
        }

        /// <summary>
        /// DataSource is assigned before DisplayMember, so each SelecedIndex appears by its Name
        /// property. That is the same text a double-click inserts after any period prefix.
        /// </summary>
        private void Binddata()
        {
            lbcFactorList.DataSource = gvDatasoure;
            lbcFactorList.DisplayMember = "Name";
        }

        /// <summary>
        /// Rebuilds the index list for the chosen group. Rows of FactorsIndex whose IdxGroupName
        /// equals the item's text become SelecedIndex objects, the date selector is set up from the
        /// group's HaveDate, and the list is rebound. The filter is expected to match at least one
        /// row, because the first row is read directly.
        /// </summary>
        private void cbeFactors_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbeFactors.SelectedItem == null)
            {
                return;
            }

            object selectvalue = cbeFactors.SelectedItem;
            string valuegroupname = cbeFactors.SelectedItem.ToString();
            // Single quotes are doubled because DataTable.Select takes the group name inside a
            // quoted filter literal.
            DataRow[] idxrow = ConditionSelecedManage.FactorsIndex.Select(string.Format("IdxGroupName='{0}'", valuegroupname.Replace("'", "''")));
            gvDatasoure.Clear();
            // Collection<T> raises no change notifications. The list is unbound here and rebound
            // by Binddata after refilling, so the ListBox shows the new rows.
            lbcFactorList.DataSource = null;
            // The first row's HaveDate decides the date selector for the whole group: "0" hides
            // it, "1" shows it, and any other value shows it with tag "2".
            if (idxrow[0]["HaveDate"] != null && idxrow[0]["HaveDate"].ToString() == "0")
            {
                cbeDate.Visible = false;
                lcDate.Visible = false;
                cbeDate.Tag = "0";
            }
            else if (idxrow[0]["HaveDate"] != null && idxrow[0]["HaveDate"].ToString() == "1")
            {
                cbeDate.Visible = true;
                lcDate.Visible = true;
                cbeDate.Tag = "1";
            }
            else
            {
                cbeDate.Visible = true;
                lcDate.Visible = true;
                cbeDate.Tag = "2";
            }
            // Ids continue from MaxId across groups. Example: a first group with three rows gets
            // ids 0, 1 and 2, and a second group chosen afterwards starts at 3.
            for (int i = 0; i < idxrow.Length; i++)
            {
                string name = idxrow[i]["IdxName"].ToString();
                // Names with spaces are listed and inserted with the spaces removed and a
                // two-space prefix.
                if (name.Contains(" ") || name.Contains(" "))
                {
                    name = name.Replace(" ", "").Replace(" ", "");
                    name = "  " + name;
                }
                // ID is kept as text; the double-click handler wraps it as "{ID}" or
                // "{ID,period}".
                string indexcode = idxrow[i]["ID"].ToString();
                string indextype = idxrow[i]["Type"].ToString();
                string unit = "";
                int querytimeTag = 0;
                // A cell holding the text "null" in any letter case counts as no unit. A DBNull
                // cell is not null here, but its ToString is empty, so unit stays empty in that
                // case too.
                if (idxrow[i]["Unit"] != null && idxrow[i]["Unit"].ToString().ToLower() != "null")
                {
                    unit = idxrow[i]["Unit"].ToString();
                }
                string querytime = "";
                // Per row, HaveDate "1" takes the last exchange day and "2" the current year's
                // report period. Other values leave the query time empty with tag 0.
                if (idxrow[0]["HaveDate"] != null && idxrow[i]["HaveDate"].ToString() == "1")
                {
                    querytimeTag = 1;
                    querytime = ConditionSelecedManage.GetLastExchangeDay();
                }
                else if (idxrow[0]["HaveDate"] != null && idxrow[i]["HaveDate"].ToString() == "2")
                {
                    querytimeTag = 2;
                    querytime = ConditionSelecedManage.GetNowYearReport();
                }
                SelecedIndex si = new SelecedIndex();
                si.Id = this.MaxId;
                si.IndexCode = indexcode;
                si.IndexType = indextype;
                si.Name = name;
                si.Querytime = querytime;
                si.QuerytimeTag = querytimeTag;
                si.Unit = unit;
                si.Value = "";
                gvDatasoure.Add(si);
                this.MaxId++;
            }
            // When the date selector shows, the list is moved just under it and shortened from its
            // designer height of 292 to 236 to make room for the combo row. Example: with cbeDate
            // at top 27 and height 20, the list starts at 49.
            if (cbeDate.Visible)
            {
                lbcFactorList.Location = new Point(lcFactors.Left, cbeDate.Top + cbeDate.Height + 2);
                lbcFactorList.Height = 236;
                // The period codes set below become the second part of a "{ID,code}" token.
                // ConvertFormulaValueToText maps them back to these same texts, so both lists must
                // change together.
                cbeDate.Items.Clear();
                comboboxitem item = null;
                // Group names are compared after Trim. "最新股本数据" offers only period code 4, "日行情指标"
                // offers codes 2 and 3, and every other dated group offers codes 0 and 1.
                if (cbeFactors.SelectedItem.ToString().Trim() == ("最新股本数据"))
                {
                    item = new comboboxitem();
                    item.text = "最新";
                    item.value = "4";
                    cbeDate.Items.Add(item);
                }
                else if (cbeFactors.SelectedItem.ToString().Trim() == ("日行情指标"))
                {
                    item = new comboboxitem();
                    item.text = "本交易日";
                    item.value = "2";
                    cbeDate.Items.Add(item);

                    item = new comboboxitem();
                    item.text = "上一交易日";
                    item.value = "3";
                    cbeDate.Items.Add(item);
                }
                else
                {
                    item = new comboboxitem();
                    item.text = "本期";
                    item.value = "0";
                    cbeDate.Items.Add(item);

                    item = new comboboxitem();
                    item.text = "上年同期";
                    item.value = "1";
                    cbeDate.Items.Add(item);
                }

                // Selecting the first item keeps SelectedItem set. The double-click handler reads
                // that item for the period text and code.
                cbeDate.SelectedIndex = 0;
            }
            Binddata();
        }

        /// <summary>
        /// Builds the label and token for the double-clicked index, records the pair in dic, and
        /// inserts the label at the caret of txtFormula.
        /// </summary>
        private void lbcFactorList_DoubleClick(object sender, EventArgs e)
        {

            if (lbcFactorList.SelectedItem == null)
            {
                return;
            }
            SelecedIndex obj = (SelecedIndex)lbcFactorList.SelectedItem;
            if (obj == null)
            {
                return;
            }
            comboboxitem item = null;
            string value = "";
            string formulaname = "";
            // With the date selector shown, the label is the period text plus the name, and the
            // code carries the period. Example: period "本期" (value "0") and IndexCode "12" give
            // the label "本期" + name and the token "{12,0}".
            if (cbeDate.Visible)
            {
                item = cbeDate.SelectedItem as comboboxitem;

                formulaname += item.text;
                value = item.value;
            }
            formulaname += obj.Name;
            string scontent = formulaname;
            string fcontent = "{" + obj.IndexCode;
            if (value != "")
            {
                fcontent += "," + value;
            }
            fcontent += "}";
            if (!dic.ContainsKey(formulaname))
                dic.Add(scontent, fcontent);
            // Only the label goes into the box. The token is swapped in later by plain text
            // replacement when the formula is saved, so the label must stay unchanged in the box
            // to be converted.
            this.InsertFormulaText(formulaname);
        }

        /// <summary>
        /// Used by the operator buttons and the list double-click, which all leave the caret after
        /// the inserted text.
        /// </summary>
        private void InsertFormulaText(string content)
        {
            InsertFormulaText(content, -1);
        }

        /// <summary>
        /// indexSelect is the caret offset within the inserted text. A negative value puts the
        /// caret after it. Example: "abs( )" with 4 leaves the caret just after "abs(".
        /// </summary>
        private void InsertFormulaText(string content, int indexSelect)
        {
            string substr = txtFormula.Text;
            int index = txtFormula.SelectionStart;
            // Assigning Text resets the caret, so the position is read first and restored after
            // focusing.
            txtFormula.Text = substr.Insert(index, content);
            txtFormula.Focus();
            if (indexSelect < 0)
            {
                indexSelect = content.Length;
            }
            txtFormula.SelectionStart = index + indexSelect;
            txtFormula.SelectionLength = 0;
        }

        /// <summary>
        /// Same checks and conversion as btnOk_Click, but the dialog stays open. Flage true updates
        /// the factor named OldFormulaName. False adds a new factor after rejecting a duplicate
        /// name.
        /// </summary>
        private void AddCustomFactorToList(bool Flage)
        {
            // Emptiness is tested on the untrimmed text. A name made only of spaces therefore
            // passes this check, while the duplicate check below compares the trimmed name.
            if (string.IsNullOrEmpty(txtFactorName.Text))
            {
                MessageDialog.Show(this, "指标名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtFactorName.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtFormula.Text))
            {
                MessageDialog.Show(this, "公式能容不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtFormula.Focus();
                return;
            }
            if (!Flage)
            {
                if (ConditionSelecedManage.IsExistCustomFactorName(txtFactorName.Text.Trim()))
                {
                    MessageDialog.Show(this, "指标名已经存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtFactorName.Focus();
                    return;
                }
            }
            // The three copies of the text follow separate paths. The description is stored as
            // typed, formulatext becomes the coded formula, and replacestr is reduced to a plain
            // arithmetic expression used only for validation.
            string formuladescription = txtFormula.Text;
            string formulatext = txtFormula.Text;
            string replacestr = formulatext;
            // Labels must be replaced before the function names below. Otherwise letters in a
            // label that match a function name would be rewritten first, and the label would no
            // longer match its key.
            foreach (KeyValuePair<string, string> kv in dic)
            {
                formulatext = formulatext.Replace(kv.Key, kv.Value);
                // In the validation copy each label becomes "(1)", so only the shape of the
                // expression is checked.
                replacestr = replacestr.Replace(kv.Key, "(1)");
            }
            // Spaces are stripped from the validation copy only; the stored formula and the
            // description keep them.
            replacestr = replacestr.Replace(" ", "").Replace(" ", "");
            // Each function name becomes "1*", so "abs((1))" is checked as "1*((1))".
            replacestr = replacestr.Replace("abs", "1*");
            replacestr = replacestr.Replace("square", "1*");
            replacestr = replacestr.Replace("sqrt", "1*");
            replacestr = replacestr.Replace("round", "1*");
            // log10 must be replaced before log. Example: "log10((1))" turns into "1*((1))",
            // whereas replacing log first would leave "1*10((1))", which does not compile.
            replacestr = replacestr.Replace("log10", "1*");
            replacestr = replacestr.Replace("log", "1*");
            replacestr = replacestr.Replace("ln", "1*");
            replacestr = replacestr.Replace("exp", "1*");
            replacestr = replacestr.Replace("sin", "1*");
            replacestr = replacestr.Replace("cos", "1*");
            replacestr = replacestr.Replace("tan", "1*");
            replacestr = replacestr.Replace("cot", "1*");
            // The comma of two-argument calls becomes "+", so "round((1),2)" is checked as
            // "1*((1)+2)".
            replacestr = replacestr.Replace(",", "+");
            // Degree conversion runs only on a formula that passed the check. It touches only the
            // coded text, never FormulaDescription.
            if (this.Calculate(replacestr))
            {
                if (formulatext.Contains("sin"))
                {
                    OperationSymbolConvert(ref formulatext, "sin");
                }
                if (formulatext.Contains("cos"))
                {
                    OperationSymbolConvert(ref formulatext, "cos");
                }
                if (formulatext.Contains("tan"))
                {
                    OperationSymbolConvert(ref formulatext, "tan");
                }
                if (formulatext.Contains("cot"))
                {
                    OperationSymbolConvert(ref formulatext, "cot");
                }

                // A fresh object carries the values in both branches. In edit mode it is only a
                // holder: EditorCustomFactor copies its fields onto the existing entry, and the
                // object itself is never added to the list.
                CustomFactor cf = new CustomFactor();
                if (!Flage)
                {
                    cf.FactorName = txtFactorName.Text;
                    cf.Explanation = txtExplanation.Text;
                    cf.Formula = formulatext;
                    cf.FormulaDescription = formuladescription;
                    ConditionSelecedManage.CustomFactors.Add(cf);
                    MessageDialog.Show(this, "添加成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    cf.FactorName = txtFactorName.Text;
                    cf.Explanation = txtExplanation.Text;
                    cf.Formula = formulatext;
                    cf.FormulaDescription = formuladescription;
                    this.EditorCustomFactor(this.OldFormulaName, cf);
                    MessageDialog.Show(this, "修改成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageDialog.Show(this, "公式格式不正确！请检查！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
           
        }

        /// <summary>
        /// Changes, in place, the first factor whose name equals name, so other references to that
        /// object see the new values. If no name matches, the list is left unchanged.
        /// </summary>
        private void EditorCustomFactor(string name, CustomFactor cufactor)
        {
            // Only properties of the matched item change, not the list itself, so modifying it
            // inside the foreach is allowed. break stops after the first match.
            foreach (CustomFactor i in ConditionSelecedManage.CustomFactors)
            {
                if (i.FactorName == name)
                {
                    i.FactorName = cufactor.FactorName;
                    i.Explanation = cufactor.Explanation;
                    i.Formula = cufactor.Formula;
                    i.FormulaDescription = cufactor.FormulaDescription;
                    break;
                }
            }
        }

        /// <summary>
        /// Validates, converts and saves the formula, then closes with DialogResult.OK. On any
        /// failed check it shows a message and returns, leaving the dialog open with the user's
        /// text unchanged.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The checks run in order and only the first failure is reported: empty name, then
            // empty formula, then, in add mode, a name already taken.
            if (string.IsNullOrEmpty(txtFactorName.Text))
            {
                MessageDialog.Show(this, "指标名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtFactorName.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtFormula.Text))
            {
                MessageDialog.Show(this, "公式能容不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtFormula.Focus();
                return;
            }
            // IsEditorState is set only by the constructor given a non-null factor. The
            // duplicate-name check is skipped in edit mode so the factor can keep its own name.
            if (!IsEditorState)
            {
                if (ConditionSelecedManage.IsExistCustomFactorName(txtFactorName.Text.Trim()))
                {
                    MessageDialog.Show(this, "指标名已经存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtFactorName.Focus();
                    return;
                }
            }
            // From here the steps repeat AddCustomFactorToList. A change to label substitution,
            // function replacement or validation has to be made in both places for the two paths
            // to accept the same formulas.
            string formuladescription = txtFormula.Text;
            string formulatext = txtFormula.Text;
            string replacestr = formulatext;
            // Labels are replaced one after another in the dictionary's enumeration order. When
            // one label is contained in another, whichever is replaced first decides how the
            // overlapping text is coded.
            foreach (KeyValuePair<string, string> kv in dic)
            {
                formulatext = formulatext.Replace(kv.Key, kv.Value);
                replacestr = replacestr.Replace(kv.Key, "(1)");
            }
            replacestr = replacestr.Replace(" ", "").Replace(" ", "");
            replacestr = replacestr.Replace("abs", "1*");
            replacestr = replacestr.Replace("square", "1*");
            replacestr = replacestr.Replace("sqrt", "1*");
            replacestr = replacestr.Replace("round", "1*");
            replacestr = replacestr.Replace("log10", "1*");
            replacestr = replacestr.Replace("log", "1*");
            replacestr = replacestr.Replace("ln", "1*");
            replacestr = replacestr.Replace("exp", "1*");
            replacestr = replacestr.Replace("sin", "1*");
            replacestr = replacestr.Replace("cos", "1*");
            replacestr = replacestr.Replace("tan", "1*");
            replacestr = replacestr.Replace("cot", "1*");
            replacestr = replacestr.Replace(",", "+");
            // Only the reduced copy is compiled. formulatext, which still holds brace tokens, is
            // never passed to Calculate.
            if (this.Calculate(replacestr))
            {
                if (formulatext.Contains("sin"))
                {
                    OperationSymbolConvert(ref formulatext, "sin");
                }
                if (formulatext.Contains("cos"))
                {
                    OperationSymbolConvert(ref formulatext, "cos");
                }
                if (formulatext.Contains("tan"))
                {
                    OperationSymbolConvert(ref formulatext, "tan");
                }
                if (formulatext.Contains("cot"))
                {
                    OperationSymbolConvert(ref formulatext, "cot");
                }

                CustomFactor cf = new CustomFactor();
                if (!IsEditorState)
                {
                    cf.FactorName = txtFactorName.Text;
                    cf.Explanation = txtExplanation.Text;
                    cf.Formula = formulatext;
                    cf.FormulaDescription = formuladescription;
                    ConditionSelecedManage.CustomFactors.Add(cf);
                    MessageDialog.Show(this, "添加成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    cf.FactorName = txtFactorName.Text;
                    cf.Explanation = txtExplanation.Text;
                    cf.Formula = formulatext;
                    cf.FormulaDescription = formuladescription;
                    this.EditorCustomFactor(this.OldFormulaName, cf);
                    MessageDialog.Show(this, "修改成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // ShowDialog returns OK only on this path. btnCancel_Click closes without setting
                // a result, and a modal form closed that way yields Cancel.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageDialog.Show(this, "公式格式不正确！请检查！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Nothing is written to CustomFactors here. The typed text and the pairs collected in dic
        /// are dropped with the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Operators get two spaces on each side so the description is easier to read. The spaces
        /// are removed from the validation copy, so they do not affect the check.
        /// </summary>
        private void btnPlus_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("  +  ");
        }

        private void btnDecrease_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("  -  ");
        }

        private void btnMultiply_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("  *  ");
        }

        private void btndivide_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("  /  ");
        }

        /// <summary>
        /// Brackets are inserted without spaces, and the caret lands after them.
        /// </summary>
        private void btnLSBracket_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("(");
        }

        private void btnRSBracket_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText(")");
        }

        /// <summary>
        /// Offset 4 is the length of "abs(", so the caret sits on the space inside the brackets,
        /// ready for an argument.
        /// </summary>
        private void btnabs_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("abs( )", 4);
        }

        /// <summary>
        /// The button reads "sqr()" but inserts "square( )"; offset 7 is the length of "square(".
        /// </summary>
        private void btnsqr_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("square( )", 7);
        }

        private void btnsqrt_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("sqrt( )", 5);
        }

        private void btnround_Click(object sender, EventArgs e)
        {
            // The caret goes to the first argument slot after "round(". The comma between the two
            // arguments becomes "+" in the validation copy.
            this.InsertFormulaText("round( , )", 6);
        }

        private void btnlog_Click(object sender, EventArgs e)
        {
            // This button inserts "log10( )"; offset 6 is the length of "log10(".
            this.InsertFormulaText("log10( )", 6);
        }

        private void btnln_Click(object sender, EventArgs e)
        {
            // The "ln()" button inserts "log( )". Validation replaces both log and ln with "1*",
            // so either spelling passes the check.
            this.InsertFormulaText("log( )", 4);
        }

        private void btnexp_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("exp( )", 4);
        }

        /// <summary>
        /// The trig buttons insert three-letter names, which fits the fixed offset of 4 that
        /// OperationSymbolConvert uses after the name.
        /// </summary>
        private void btnsin_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("sin( )", 4);
        }

        private void btncos_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("cos( )", 4);
        }

        private void btntan_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("tan( )", 4);
        }

        private void btncot_Click(object sender, EventArgs e)
        {
            this.InsertFormulaText("cot( )", 4);
        }

        /// <summary>
        /// 验证函数公式是否正确
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>

        private bool Calculate(string expression)
        {
            // Checks a formula by compiling it as the body of a generated method and running it;
            // the computed value is discarded. Any failure while compiling, loading or invoking
            // lands in the catch and is reported as false.
            try
            {
                //要编译执行的代码
                string classname = "Calc";
                // CreateInstance and GetMethod below look the class and method up through these
                // same variables, so the generated source and the reflection calls always agree.
                string classrun = "Run";
                //只允许数字、运算符和括号
                foreach (char c in expression)
                {
                    // Only digits, whitespace, + - * / ( ) . and e/E pass. Any function name or
                    // label not replaced earlier makes the formula fail here, before compiling.
                    if (!char.IsDigit(c) && !char.IsWhiteSpace(c) && "+-*/().eE".IndexOf(c) < 0)
                    {
                        return false;
                    }
                }
                // Makes every division floating-point. A literal zero divisor then evaluates to
                // infinity instead of being rejected as a constant division by zero, and 1/2 is
                // not truncated to 0.
                expression = expression.Replace("/", "*1.0/");
                //创建编译器实例。
                Microsoft.CSharp.CSharpCodeProvider objCSharp = new Microsoft.CSharp.CSharpCodeProvider();

                //设置编译参数。
                System.CodeDom.Compiler.CompilerParameters objCompilerParameters = new System.CodeDom.Compiler.CompilerParameters();
                objCompilerParameters.GenerateExecutable = false;
                objCompilerParameters.GenerateInMemory = true;

                //动态生成代码
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The generated source is a single class with one parameterless method whose body
                // returns the expression.
                sb.Append("public   class   " + classname + "\n");
                sb.Append("{\n");
                sb.Append("         public   object   " + classrun + "()\n");
                sb.Append("         {\n");
                // The result is returned as object, so integer and floating-point expressions
                // compile alike. Example: "1*((1)+2)" becomes return 1*((1)+2);. The letters e and
                // E pass the character filter, which permits exponent literals such as 1e3.
                sb.Append("                 return   " + expression + ";\n");
                sb.Append("         }\n");
                sb.Append("}");

                //编译代码。
                System.CodeDom.Compiler.CompilerResults cr = objCSharp.CompileAssemblyFromSource(objCompilerParameters, new string[] { sb.ToString() });

                //获取已编译程序集。
                System.Reflection.Assembly objAssembly = cr.CompiledAssembly;

                //创建对象实例。
                object objHelloWorld = objAssembly.CreateInstance(classname);

                //获取方法信息。
                System.Reflection.MethodInfo objMI = objHelloWorld.GetType().GetMethod(classrun);

                //使用后期绑定执行方法本身。
                objMI.Invoke(objHelloWorld, null);
                // Reached only when compiling, creating the instance and invoking all succeed.
                // Compiler errors are not read from the results. A failed compile leaves no usable
                // assembly, so a later step throws and control ends in the catch.
                return true;
            }
            catch(Exception ex)
            {
                // The exception is discarded; callers only get false and show a general format
                // message.
                return false;
            }
        }

        /// <summary>
        /// Turns each "name(arg)" call into "name((arg) * (pi() / 180))" so the argument is read as
        /// degrees. Example: "sin(x)" becomes "sin((x) * (pi() / 180))".
        /// </summary>
        private void OperationSymbolConvert(ref string formulatext, string exp)
        {
            // With "(" appended, only a name immediately followed by a bracket is converted.
            exp += "(";

            int index = formulatext.IndexOf(exp);
            int rsbracket = 0;
            // Trace for "sin({12})": index is 0 and the first ")" is at 8. Inserting there gives
            // "sin({12}) * (pi() / 180))". Inserting "(" at 4 then gives "sin(({12}) * (pi() /
            // 180))". The next search, from 1, finds nothing.
            while (index >= 0)
            {
                // The argument is taken to end at the first ')' after the call. Without such a
                // bracket, only the "(" below is inserted.
                rsbracket = formulatext.IndexOf(")", index);
                if (rsbracket > 0)
                {
                    // The right-hand insert comes first because it lies after index, which leaves
                    // index valid for the "(" insert.
                    formulatext = formulatext.Insert(rsbracket, ") * (pi() / 180)");
                }
                // The offset 4 is the length of a three-letter name plus "(", so exp must be a
                // three-letter name.
                formulatext = formulatext.Insert(index + 4, "(");
                // Searching from index + 1 skips the call just converted, which still starts at
                // index.
                index = formulatext.IndexOf(exp, index + 1);
            }
        }

        /// <summary>
        /// Rebuilds label-to-code pairs from a stored formula. Each "{...}" token is replaced
        /// everywhere by its label, and scanning resumes after that label, so a repeated token is
        /// handled once.
        /// </summary>
        private void FormulaConvert(string formula, DataTable dtFactors, Dictionary<string, string> dic)
        {
            int start = 0;
            int end = 0;
            // A formula with no "{" has no tokens, so dic is left unchanged.
            start = formula.IndexOf("{", start);
            if (start < 0)
            {
                return;
            }
            end = formula.IndexOf("}", start);
            // Trace for "{12,0}+{7}", with row 12 named A and row 7 named B. The token "{12,0}"
            // becomes "本期A" and start moves to 3. The next "{" is at 4, and "{7}" becomes "B". The
            // formula is now "本期A+B" and start reaches 5, its length, which ends the loop. dic
            // then maps "本期A" to "{12,0}" and "B" to "{7}".
            while (end >= 0)
            {
                int count = end - start + 1;
                string keystr = formula.Substring(start, count);
                string newValue = ConvertFormulaValueToText(keystr, dtFactors);
                formula = formula.Replace(keystr, newValue);
                if (!dic.ContainsKey(newValue))
                    dic.Add(newValue, keystr);
                start = start + newValue.Length;
                if (start >= formula.Length)
                {
                    return;
                }
                start = formula.IndexOf("{", start);
                if (start >= formula.Length)
                {
                    break;
                }
                if (start < 0)
                {
                    return;
                }
                end = formula.IndexOf("}", start);
            }
        }

        /// <summary>
        /// Turns "{ID}" or "{ID,n}" into a label: the period text for n in 0..4, followed by the
        /// IdxName of the row with that ID. An unknown n adds no prefix and an unknown ID adds no
        /// name. Example: "{12,1}" gives "上年同期" plus the name of row 12.
        /// </summary>
        private string ConvertFormulaValueToText(string value, DataTable dtFactors)
        {
            value = value.Replace("{", "").Replace("}", "");
            string idxvalue = "";
            string idxVal = "";
            if (value.Contains(","))
            {
                // Only the first two parts are used: "12,1" gives ID "12" and period "1".
                string[] str = value.Split(new char[] { ',' });
                idxvalue = str[0];
                idxVal = str[1];
            }
            else
            {
                idxvalue = value;
            }
            string s = "";
            // A token without a comma has no period and yields the bare index name.
            if (idxVal != "")
            {
                // These texts must equal the date combo texts in cbeFactors_SelectedIndexChanged,
                // because the rebuilt labels are matched against description text built from those
                // items.
                switch (idxVal)
                {
                    case "0":
                        s += "本期"; ;
                        break;
                    case "1":
                        s += "上年同期";
                        break;
                    case "2":
                        s += "本交易日";
                        break;
                    case "3":
                        s += "上一交易日";
                        break;
                    case "4":
                        s += "最新";
                        break;
                }
            }
            DataRow[] idxrow = dtFactors.Select(string.Format("ID='{0}'", idxvalue.Replace("'", "''")));
            if (idxrow.Length > 0)
            {
                // When several rows share the ID, the first one names the label.
                s += idxrow[0]["IdxName"].ToString();
            }
            return s;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's components container. The controls themselves are disposed by
        /// base.Dispose through the form's Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout, and wires each button, the group combo and the
        /// list double-click to the handlers above. Both constructors call it first, before any
        /// control is filled.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtFactorName = new System.Windows.Forms.TextBox();
            this.lcFactors = new System.Windows.Forms.Label();
            this.cbeFactors = new System.Windows.Forms.ComboBox();
            this.lbcFactorList = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtExplanation = new System.Windows.Forms.TextBox();
            this.lcDate = new System.Windows.Forms.Label();
            this.cbeDate = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btncot = new System.Windows.Forms.Button();
            this.btntan = new System.Windows.Forms.Button();
            this.btnlog = new System.Windows.Forms.Button();
            this.btncos = new System.Windows.Forms.Button();
            this.btnround = new System.Windows.Forms.Button();
            this.btnsin = new System.Windows.Forms.Button();
            this.btnsqrt = new System.Windows.Forms.Button();
            this.btnexp = new System.Windows.Forms.Button();
            this.btnsqr = new System.Windows.Forms.Button();
            this.btnln = new System.Windows.Forms.Button();
            this.btnabs = new System.Windows.Forms.Button();
            this.btnRSBracket = new System.Windows.Forms.Button();
            this.btnLSBracket = new System.Windows.Forms.Button();
            this.btndivide = new System.Windows.Forms.Button();
            this.btnMultiply = new System.Windows.Forms.Button();
            this.btnDecrease = new System.Windows.Forms.Button();
            this.btnPlus = new System.Windows.Forms.Button();
            this.txtFormula = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "指标名称";
            // 
            // txtFactorName
            // 
            this.txtFactorName.Location = new System.Drawing.Point(73, 3);
            this.txtFactorName.Name = "txtFactorName";
            this.txtFactorName.Size = new System.Drawing.Size(132, 21);
            this.txtFactorName.TabIndex = 1;
            // 
            // lcFactors
            // 
            this.lcFactors.AutoSize = true;
            this.lcFactors.Location = new System.Drawing.Point(1, 30);
            this.lcFactors.Name = "lcFactors";
            this.lcFactors.Size = new System.Drawing.Size(65, 12);
            this.lcFactors.TabIndex = 2;
            this.lcFactors.Text = "选择指标组";
            // 
            // cbeFactors
            // 
            this.cbeFactors.FormattingEnabled = true;
            this.cbeFactors.Location = new System.Drawing.Point(72, 27);
            this.cbeFactors.Name = "cbeFactors";
            this.cbeFactors.Size = new System.Drawing.Size(131, 20);
            this.cbeFactors.TabIndex = 3;
            this.cbeFactors.SelectedIndexChanged += new System.EventHandler(this.cbeFactors_SelectedIndexChanged);
            // 
            // lbcFactorList
            // 
            this.lbcFactorList.FormattingEnabled = true;
            this.lbcFactorList.ItemHeight = 12;
            this.lbcFactorList.Location = new System.Drawing.Point(13, 48);
            this.lbcFactorList.Name = "lbcFactorList";
            this.lbcFactorList.Size = new System.Drawing.Size(191, 292);
            this.lbcFactorList.TabIndex = 4;
            this.lbcFactorList.DoubleClick += new System.EventHandler(this.lbcFactorList_DoubleClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(242, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "描述";
            // 
            // txtExplanation
            // 
            this.txtExplanation.Location = new System.Drawing.Point(277, 3);
            this.txtExplanation.Name = "txtExplanation";
            this.txtExplanation.Size = new System.Drawing.Size(258, 21);
            this.txtExplanation.TabIndex = 6;
            // 
            // lcDate
            // 
            this.lcDate.AutoSize = true;
            this.lcDate.Location = new System.Drawing.Point(218, 30);
            this.lcDate.Name = "lcDate";
            this.lcDate.Size = new System.Drawing.Size(53, 12);
            this.lcDate.TabIndex = 7;
            this.lcDate.Text = "相关日期";
            // 
            // cbeDate
            // 
            this.cbeDate.FormattingEnabled = true;
            this.cbeDate.Location = new System.Drawing.Point(277, 27);
            this.cbeDate.Name = "cbeDate";
            this.cbeDate.Size = new System.Drawing.Size(259, 20);
            this.cbeDate.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btncot);
            this.groupBox1.Controls.Add(this.btntan);
            this.groupBox1.Controls.Add(this.btnlog);
            this.groupBox1.Controls.Add(this.btncos);
            this.groupBox1.Controls.Add(this.btnround);
            this.groupBox1.Controls.Add(this.btnsin);
            this.groupBox1.Controls.Add(this.btnsqrt);
            this.groupBox1.Controls.Add(this.btnexp);
            this.groupBox1.Controls.Add(this.btnsqr);
            this.groupBox1.Controls.Add(this.btnln);
            this.groupBox1.Controls.Add(this.btnabs);
            this.groupBox1.Controls.Add(this.btnRSBracket);
            this.groupBox1.Controls.Add(this.btnLSBracket);
            this.groupBox1.Controls.Add(this.btndivide);
            this.groupBox1.Controls.Add(this.btnMultiply);
            this.groupBox1.Controls.Add(this.btnDecrease);
            this.groupBox1.Controls.Add(this.btnPlus);
            this.groupBox1.Controls.Add(this.txtFormula);
            this.groupBox1.Location = new System.Drawing.Point(219, 48);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(315, 292);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "公式";
            // 
            // btncot
            // 
            this.btncot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btncot.Location = new System.Drawing.Point(187, 66);
            this.btncot.Name = "btncot";
            this.btncot.Size = new System.Drawing.Size(45, 22);
            this.btncot.TabIndex = 2;
            this.btncot.Text = "cot()";
            this.btncot.UseVisualStyleBackColor = true;
            this.btncot.Click += new System.EventHandler(this.btncot_Click);
            // 
            // btntan
            // 
            this.btntan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btntan.Location = new System.Drawing.Point(142, 66);
            this.btntan.Name = "btntan";
            this.btntan.Size = new System.Drawing.Size(45, 22);
            this.btntan.TabIndex = 2;
            this.btntan.Text = "tan()";
            this.btntan.UseVisualStyleBackColor = true;
            this.btntan.Click += new System.EventHandler(this.btntan_Click);
            // 
            // btnlog
            // 
            this.btnlog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnlog.Location = new System.Drawing.Point(199, 44);
            this.btnlog.Name = "btnlog";
            this.btnlog.Size = new System.Drawing.Size(45, 22);
            this.btnlog.TabIndex = 2;
            this.btnlog.Text = "log()";
            this.btnlog.UseVisualStyleBackColor = true;
            this.btnlog.Click += new System.EventHandler(this.btnlog_Click);
            // 
            // btncos
            // 
            this.btncos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btncos.Location = new System.Drawing.Point(97, 66);
            this.btncos.Name = "btncos";
            this.btncos.Size = new System.Drawing.Size(45, 22);
            this.btncos.TabIndex = 2;
            this.btncos.Text = "cos()";
            this.btncos.UseVisualStyleBackColor = true;
            this.btncos.Click += new System.EventHandler(this.btncos_Click);
            // 
            // btnround
            // 
            this.btnround.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnround.Location = new System.Drawing.Point(142, 44);
            this.btnround.Name = "btnround";
            this.btnround.Size = new System.Drawing.Size(57, 22);
            this.btnround.TabIndex = 2;
            this.btnround.Text = "round()";
            this.btnround.UseVisualStyleBackColor = true;
            this.btnround.Click += new System.EventHandler(this.btnround_Click);
            // 
            // btnsin
            // 
            this.btnsin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsin.Location = new System.Drawing.Point(52, 66);
            this.btnsin.Name = "btnsin";
            this.btnsin.Size = new System.Drawing.Size(45, 22);
            this.btnsin.TabIndex = 2;
            this.btnsin.Text = "sin()";
            this.btnsin.UseVisualStyleBackColor = true;
            this.btnsin.Click += new System.EventHandler(this.btnsin_Click);
            // 
            // btnsqrt
            // 
            this.btnsqrt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsqrt.Location = new System.Drawing.Point(97, 44);
            this.btnsqrt.Name = "btnsqrt";
            this.btnsqrt.Size = new System.Drawing.Size(45, 22);
            this.btnsqrt.TabIndex = 2;
            this.btnsqrt.Text = "sqrt()";
            this.btnsqrt.UseVisualStyleBackColor = true;
            this.btnsqrt.Click += new System.EventHandler(this.btnsqrt_Click);
            // 
            // btnexp
            // 
            this.btnexp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnexp.Location = new System.Drawing.Point(7, 66);
            this.btnexp.Name = "btnexp";
            this.btnexp.Size = new System.Drawing.Size(45, 22);
            this.btnexp.TabIndex = 2;
            this.btnexp.Text = "exp()";
            this.btnexp.UseVisualStyleBackColor = true;
            this.btnexp.Click += new System.EventHandler(this.btnexp_Click);
            // 
            // btnsqr
            // 
            this.btnsqr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsqr.Location = new System.Drawing.Point(52, 44);
            this.btnsqr.Name = "btnsqr";
            this.btnsqr.Size = new System.Drawing.Size(45, 22);
            this.btnsqr.TabIndex = 2;
            this.btnsqr.Text = "sqr()";
            this.btnsqr.UseVisualStyleBackColor = true;
            this.btnsqr.Click += new System.EventHandler(this.btnsqr_Click);
            // 
            // btnln
            // 
            this.btnln.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnln.Location = new System.Drawing.Point(244, 44);
            this.btnln.Name = "btnln";
            this.btnln.Size = new System.Drawing.Size(45, 22);
            this.btnln.TabIndex = 2;
            this.btnln.Text = "ln()";
            this.btnln.UseVisualStyleBackColor = true;
            this.btnln.Click += new System.EventHandler(this.btnln_Click);
            // 
            // btnabs
            // 
            this.btnabs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnabs.Location = new System.Drawing.Point(7, 44);
            this.btnabs.Name = "btnabs";
            this.btnabs.Size = new System.Drawing.Size(45, 22);
            this.btnabs.TabIndex = 2;
            this.btnabs.Text = "abs()";
            this.btnabs.UseVisualStyleBackColor = true;
            this.btnabs.Click += new System.EventHandler(this.btnabs_Click);
            // 
            // btnRSBracket
            // 
            this.btnRSBracket.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRSBracket.Location = new System.Drawing.Point(152, 21);
            this.btnRSBracket.Name = "btnRSBracket";
            this.btnRSBracket.Size = new System.Drawing.Size(29, 23);
            this.btnRSBracket.TabIndex = 1;
            this.btnRSBracket.Text = ")";
            this.btnRSBracket.UseVisualStyleBackColor = true;
            this.btnRSBracket.Click += new System.EventHandler(this.btnRSBracket_Click);
            // 
            // btnLSBracket
            // 
            this.btnLSBracket.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLSBracket.Location = new System.Drawing.Point(123, 21);
            this.btnLSBracket.Name = "btnLSBracket";
            this.btnLSBracket.Size = new System.Drawing.Size(29, 23);
            this.btnLSBracket.TabIndex = 1;
            this.btnLSBracket.Text = "(";
            this.btnLSBracket.UseVisualStyleBackColor = true;
            this.btnLSBracket.Click += new System.EventHandler(this.btnLSBracket_Click);
            // 
            // btndivide
            // 
            this.btndivide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndivide.Location = new System.Drawing.Point(94, 21);
            this.btndivide.Name = "btndivide";
            this.btndivide.Size = new System.Drawing.Size(29, 23);
            this.btndivide.TabIndex = 1;
            this.btndivide.Text = "/";
            this.btndivide.UseVisualStyleBackColor = true;
            this.btndivide.Click += new System.EventHandler(this.btndivide_Click);
            // 
            // btnMultiply
            // 
            this.btnMultiply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMultiply.Location = new System.Drawing.Point(65, 21);
            this.btnMultiply.Name = "btnMultiply";
            this.btnMultiply.Size = new System.Drawing.Size(29, 23);
            this.btnMultiply.TabIndex = 1;
            this.btnMultiply.Text = "*";
            this.btnMultiply.UseVisualStyleBackColor = true;
            this.btnMultiply.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnDecrease
            // 
            this.btnDecrease.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDecrease.Location = new System.Drawing.Point(36, 21);
            this.btnDecrease.Name = "btnDecrease";
            this.btnDecrease.Size = new System.Drawing.Size(29, 23);
            this.btnDecrease.TabIndex = 1;
            this.btnDecrease.Text = "-";
            this.btnDecrease.UseVisualStyleBackColor = true;
            this.btnDecrease.Click += new System.EventHandler(this.btnDecrease_Click);
            // 
            // btnPlus
            // 
            this.btnPlus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlus.Location = new System.Drawing.Point(7, 21);
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.Size = new System.Drawing.Size(29, 23);
            this.btnPlus.TabIndex = 1;
            this.btnPlus.Text = "+";
            this.btnPlus.UseVisualStyleBackColor = true;
            this.btnPlus.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // txtFormula
            // 
            this.txtFormula.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtFormula.Location = new System.Drawing.Point(3, 94);
            this.txtFormula.Multiline = true;
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.Size = new System.Drawing.Size(309, 195);
            this.txtFormula.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(331, 346);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(433, 346);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CustomFactorEditorFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 377);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbeDate);
            this.Controls.Add(this.lcDate);
            this.Controls.Add(this.txtExplanation);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbcFactorList);
            this.Controls.Add(this.cbeFactors);
            this.Controls.Add(this.lcFactors);
            this.Controls.Add(this.txtFactorName);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomFactorEditorFrom";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自定义指标编辑";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFactorName;
        private System.Windows.Forms.Label lcFactors;
        /// <summary>
        /// Each item's ToString is the group name used to filter FactorsIndex; the items come from
        /// ConditionSelecedManage.AddFactors.
        /// </summary>
        private System.Windows.Forms.ComboBox cbeFactors;
        /// <summary>
        /// Bound to gvDatasoure by Binddata and shows each item's Name.
        /// </summary>
        private System.Windows.Forms.ListBox lbcFactorList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtExplanation;
        private System.Windows.Forms.Label lcDate;
        /// <summary>
        /// Holds comboboxitem objects whose text prefixes a label and whose value is the period
        /// part of a token. Its Tag is set for each group, but this class reads only its visibility
        /// and selected item.
        /// </summary>
        private System.Windows.Forms.ComboBox cbeDate;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Holds the formula as labels and typed operators; its text is stored unchanged as
        /// FormulaDescription.
        /// </summary>
        private System.Windows.Forms.TextBox txtFormula;
        private System.Windows.Forms.Button btnPlus;
        private System.Windows.Forms.Button btnabs;
        private System.Windows.Forms.Button btnRSBracket;
        private System.Windows.Forms.Button btnLSBracket;
        private System.Windows.Forms.Button btndivide;
        private System.Windows.Forms.Button btnMultiply;
        private System.Windows.Forms.Button btnDecrease;
        private System.Windows.Forms.Button btntan;
        private System.Windows.Forms.Button btnlog;
        private System.Windows.Forms.Button btncos;
        private System.Windows.Forms.Button btnround;
        private System.Windows.Forms.Button btnsin;
        private System.Windows.Forms.Button btnsqrt;
        private System.Windows.Forms.Button btnexp;
        private System.Windows.Forms.Button btnsqr;
        private System.Windows.Forms.Button btnln;
        private System.Windows.Forms.Button btncot;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
