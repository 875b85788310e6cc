/*
 * Builds, restores and reads a modal parameter dialog for one factor, whose catalog row is found
 * by ID in ConditionSelecedManage.DistillDataCatalog: the row's ModelCode picks the controls, Sort
 * picks how report periods are encoded, and DateParameter gives the column names. GetFactorArgs
 * either shows the dialog or calls GetDefaultValues with no UI. In the dialog path,
 * AddControlsToDialog creates the controls, SetSelectedValue decodes the caller's previous
 * conditions into them, and the OK handler calls GetSelectedValue. Both paths fill four static
 * strings (two condition strings, a display text and a unit code), which GetFactorArgs copies into
 * its ref arguments. GetFactorValueFromControl is the shared encoder: option tags append an
 * operator and a quoted date or code to the conditions, combos and pickers return their value, and
 * each appends display text. The {LAST} and {FIRSTDATE} markers and a fixed "start And end" layout
 * let SetSelectedValue map a saved condition back onto the controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;


namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// 因子模型管理器
    /// </summary>
    public class FactorModelManage
    {
        /// <summary>
        /// The ID of the factor whose dialog is open. It is stored statically so the OK-button
        /// handler, which only receives the form, can look up the same catalog row.
        /// </summary>
        private static string strTmpID;
        /// <summary>
        /// These result fields are shared by GetFactorArgs, the OK handler, GetSelectedValue and
        /// GetDefaultValues. Only one factor dialog can be handled at a time, because a second call
        /// overwrites them.
        /// </summary>
        private static string strFactor1Result = "";
        /// <summary>
        /// Holds the second condition column. Models 1, 3, 4 and 10 always assign it, though model
        /// 1 and model 3 may leave just the bare column name. Model 5 assigns it only when a
        /// publication-time option is checked. The single-column models never write it, so it stays
        /// as GetFactorArgs cleared it.
        /// </summary>
        private static string strFactor2Result = "";
        /// <summary>
        /// Display text for the chosen parameters, built from comma-prefixed pieces. For example, a
        /// fixed option plus a unit reads ",去年年报,千元". Models 1, 4, 5 and 10 strip the commas from
        /// their year and period text, and models 6 and 11 rebuild the text as "从…止…" for a custom
        /// range.
        /// </summary>
        private static string strFactorText = "";
        /// <summary>
        /// Unit code "1" to "5" taken from the HBDW combo. Only model 1 sets it, either from the
        /// combo in the dialog or as "1" in GetDefaultValues. For every other model it stays "",
        /// and GetFactorArgs copies out that empty value.
        /// </summary>
        private static string strUnit = "";
        /// <summary>
        /// 获取因子参数
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="factor1Args"></param>
        /// <param name="factor2Args"></param>
        /// <param name="unit"></param>
        /// <param name="bShowDialog"></param>
        public static void GetFactorArgs(string strID, ref string factor1Args, ref string factor2Args, ref string unit, bool bShowDialog, ref string factortext)
        {
            // The results are cleared before every call. GetSelectedValue and
            // GetFactorValueFromControl append to strFactorText, so without this the text would
            // keep values from the previous factor.
            strFactor1Result = "";
            strFactor2Result = "";
            strFactorText = "";
            strUnit = "";

            // With bShowDialog false, the incoming factor1Args, factor2Args and unit are never
            // read. They are overwritten with defaults that depend only on the catalog row and the
            // current date.
            if (bShowDialog)
            {
                // Each call builds a fresh dialog, so no controls or OK handler from an earlier
                // call carry over to this one.
                MofiFactorParameFrom frm = new MofiFactorParameFrom();
                // This must be set before ShowDialog, because the OK handler reads it while the
                // dialog is modal.
                strTmpID = strID;
                // Controls are built before SetSelectedValue, because restoring a selection
                // searches frm.Controls by Tag.
                AddControlsToDialog(strID, frm);
                // The bool result of SetSelectedValue is discarded. When the incoming conditions
                // cannot be decoded, it stops at the first exception, so the dialog opens with the
                // controls' built-in defaults plus whatever was set before the failure.
                SetSelectedValue(strID, frm, factor1Args, factor2Args, unit);

                // OK is routed through this handler so that GetSelectedValue can refuse an invalid
                // date range and keep the dialog open.
                frm.BtnOKClicked += new EventHandler(frmMF_BtnOKClicked); //传递确定按钮点击事件

                // strFactor1Result and the other results are filled inside the OK handler, before
                // ShowDialog returns.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Only a confirmed dialog writes the ref arguments. After Cancel or closing
                    // the window, all four keep the caller's values, even if a rejected OK attempt
                    // had already filled some static results.
                    factor1Args = strFactor1Result;
                    factor2Args = strFactor2Result;
                    factortext = strFactorText;
                    unit = strUnit;
                }

            }
            else
            {
                // GetDefaultValues writes the static results directly; they are then copied out
                // just as after a confirmed dialog.
                GetDefaultValues(strID);
                factor1Args = strFactor1Result;
                factor2Args = strFactor2Result;
                factortext = strFactorText;
                unit = strUnit;
            }

        }
        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void frmMF_BtnOKClicked(object sender, EventArgs e)
        {
            // The form passes itself as sender. That gives the handler both the controls to read
            // and the DialogResult to set.
            MofiFactorParameFrom frm = sender as MofiFactorParameFrom;
            // GetSelectedValue returns false when the catalog or the row is missing, or when a
            // from/to range is reversed; in each case the dialog stays open.
            if (GetSelectedValue(strTmpID, frm))
            {
                // Setting OK here makes ShowDialog in GetFactorArgs return OK, and only then are
                // the static results copied out.
                frm.DialogResult = DialogResult.OK;
                frm.Close();
            }
            else
            {
                // None keeps the modal loop running. The user can then change the range and press
                // OK again, which calls GetSelectedValue once more with the same strTmpID.
                frm.DialogResult = DialogResult.None;
            }
        }
        /// <summary>
        /// Layout spacing in pixels. nRowSpan separates the title from the first row, nHalfRowSpan
        /// separates option groups, and nRowMinSpan separates stacked options.
        /// </summary>
        private static int nRowSpan = 20;
        /// <summary>
        /// nHalfRowSpan replaces nRowMinSpan after the last control of a group. Examples are the
        /// gap between model 3's custom date row and its rank row, and the gap before model 1's
        /// unit row.
        /// </summary>
        private static int nHalfRowSpan = 10;
        /// <summary>
        /// With a 1-pixel gap, each stacked control starts at the previous y plus the previous
        /// control's height plus 1.
        /// </summary>
        private static int nRowMinSpan = 1;
        /// <summary>
        /// nColWidth is the x offset from the row label to its controls, and nColWidth1 is the
        /// offset to the second column of report-period options in model 1.
        /// </summary>
        private static int nColWidth = 60;
        /// <summary>
        /// Since x starts at 20, model 1's options begin at x + nColWidth = 80 and its second
        /// column at 80 + nColWidth1 = 160.
        /// </summary>
        private static int nColWidth1 = 80;
        /// <summary>
        /// Marker written into the condition for the "上市首日" option. SetSelectedValue recognises
        /// that option by finding this marker in the condition.
        /// </summary>
        private static string strFirstDate = "{FIRSTDATE}";
        /// <summary>
        /// Appended to "latest" style conditions. SetSelectedValue recognises those options by
        /// finding this marker in the condition.
        /// </summary>
        private static string strLastTag = "{LAST}";
        /// <summary>
        /// Builds the controls for the factor's ModelCode, stacking them downward from y. The final
        /// y places the OK and Cancel buttons and sets the form height. All controls are added
        /// straight to the form, so the RadioButtons share one group and at most one is checked at
        /// a time, except model 5's report-period option, which is kept out of that group.
        /// </summary>
        private static void AddControlsToDialog(string strID, MofiFactorParameFrom frm)
        {
            // When no catalog is loaded, nothing is added at all. The OK and Cancel buttons keep
            // their designer positions and the form keeps its designer height, because the button
            // placement sits inside this check.
            if (ConditionSelecedManage.DistillDataCatalog != null)
            {
                // y accumulates the height of each added row. Every case must leave y at the
                // bottom of its last control, because the button placement uses it.
                int x = 20, y = 20;

                // Rows.Find needs a primary key on DistillDataCatalog. strID is matched against
                // that key.
                DataRow drFind = ConditionSelecedManage.DistillDataCatalog.Rows.Find(strID);
                // If no row matches, no title or rows are added and only the button placement
                // runs. With y still 20, the buttons land at y + 20 = 40 and the form height
                // becomes 120.
                if (drFind != null)
                {
                    // The row's ChinField value becomes the bold title at (20, 20), above every
                    // parameter row.
                    frm.Controls.Add(GetFactorNameLabel(drFind["ChinField"].ToString(), new Point(x, y)));

                    // ModelCode is compared as text. A value such as "01" or " 1" matches no case,
                    // so the dialog shows only the title and the buttons.
                    string strModelCode = drFind["ModelCode"].ToString();
                    // Only model 1 reads FieldUnit, to choose between a fixed "单位：仙" label and the
                    // unit combo.
                    string strUnitFromField = drFind["FieldUnit"].ToString();

                    // The extra 10 pixels separate the bold factor name from the parameter rows.
                    y += nRowSpan + 10;
                    // Each case places its rows from (x, y) using local x1 and y1, then copies the
                    // final y1 back to y. After the title step, y is 20 + 20 + 10 = 50 when the
                    // first row is placed.
                    switch (strModelCode)
                    {
                        case "1":

                            {
                                // Model 1 shows report-period options in two columns of four, then
                                // a custom year-plus-period row, a "最新招股" option and a unit row.
                                int x1 = x, y1 = y;
                                // The row label sits at the left margin x, and the options begin
                                // nColWidth pixels to its right.
                                frm.Controls.Add(GetShowTextLabel("报告期", new Point(x1, y1)));

                                x1 = x + nColWidth;
                                y1 = y;
                                // The first column holds QNNB, JNZB, JNYJ and JNSJ from top to
                                // bottom. All option radio buttons are AutoSize, so each step down
                                // uses the height the control reports.
                                Control ctrl = GetBasicControl(FactorControls.QNNB);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                // Adding the control's height plus nRowMinSpan after every option
                                // keeps the four options in a tight column.
                                y1 += ctrl.Height + nRowMinSpan;

                                ctrl = GetBasicControl(FactorControls.JNZB);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                ctrl = GetBasicControl(FactorControls.JNYJ);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                ctrl = GetBasicControl(FactorControls.JNSJ);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                // The second column starts back at the top row y, nColWidth1
                                // pixels to the right.
                                x1 += nColWidth1;
                                y1 = y;
                                // The second column holds ZXNB, QNZB, QNYJ and QNSJ. It starts at
                                // the same y as the first column, so the two columns line up in
                                // pairs.
                                ctrl = GetBasicControl(FactorControls.ZXNB);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                ctrl = GetBasicControl(FactorControls.QNZB);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                ctrl = GetBasicControl(FactorControls.QNYJ);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                ctrl = GetBasicControl(FactorControls.QNSJ);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                // The custom option returns to the first column below the two
                                // stacked columns. y1 already holds the bottom of the second
                                // column, and both columns have four rows.
                                x1 = x + nColWidth;
                                // This untitled radio button selects the custom year and period
                                // combos beside it. Its string Tag "pre" is how GetSelectedValue
                                // and SetSelectedValue tell it apart from the enum-tagged options.
                                RadioButton rbTmp = new RadioButton();
                                rbTmp.Text = "";
                                rbTmp.Tag = "pre";
                                rbTmp.Size = new System.Drawing.Size(13, 15);
                                rbTmp.Location = new Point(x1, y1);
                                // Like the enum-tagged options, this button is added straight to
                                // the form. In model 1, checking it therefore clears whichever
                                // fixed option was checked.
                                frm.Controls.Add(rbTmp);

                                // 15 pixels is just past the 13-pixel radio button, so the combo
                                // sits beside it.
                                int x2 = x1 + 15;
                                ctrl = GetBasicControl(FactorControls.ZJ5N);
                                ctrl.Location = new Point(x2, y1);
                                frm.Controls.Add(ctrl);
                                // x2 advances by the year combo's width of 60. With x1 = 80, the
                                // year combo sits at 95 and the period combo at 155.
                                x2 += ctrl.Width;
                                ctrl = GetBasicControl(FactorControls.NZJDB);
                                ctrl.Location = new Point(x2, y1);
                                frm.Controls.Add(ctrl);
                                // Both combos share one row, so only the period combo's height
                                // moves y1 down.
                                y1 += ctrl.Height + nRowMinSpan;

                                // The ZXZG option sits alone at x1, on the row below the custom
                                // combos.
                                ctrl = GetBasicControl(FactorControls.ZXZG);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                // The larger nHalfRowSpan gap separates the report-period options
                                // from the unit row.
                                y1 += ctrl.Height + nHalfRowSpan;

                                // When the field unit is "仙" no unit combo is created, so
                                // GetSelectedValue never sets strUnit and it stays "".
                                if (strUnitFromField == "仙")
                                {
                                    x1 = x;
                                    // Only text is shown, so the dialog offers no unit choice for
                                    // this field.
                                    frm.Controls.Add(GetShowTextLabel("单位：仙", new Point(x1, y1)));
                                }
                                else
                                {
                                    x1 = x;
                                    frm.Controls.Add(GetShowTextLabel("单位：", new Point(x1, y1)));
                                    // The unit combo starts nColWidth pixels right of its label,
                                    // in line with the options above.
                                    x1 += nColWidth;
                                    // The HBDW combo values "1" to "5" become strUnit.
                                    // SetSelectedValue matches the incoming unit against these
                                    // values.
                                    ctrl = GetBasicControl(FactorControls.HBDW);
                                    ctrl.Location = new Point(x1, y1);
                                    frm.Controls.Add(ctrl);
                                    y1 += ctrl.Height + nRowMinSpan;
                                }
                                // In the "仙" branch, y1 is not advanced past the label. y is
                                // therefore the label's top, and the buttons are placed 20 pixels
                                // below that top.
                                y = y1;
                            }
                            break;
                        case "2":
                            {
                                // Model 2 is a cut-off date: either "最新" or a custom date from one
                                // picker.
                                int x1 = x, y1 = y;
                                // The label names the cut-off date row; the options start
                                // nColWidth pixels to its right.
                                frm.Controls.Add(GetShowTextLabel("截止日期", new Point(x1, y1)));

                                x1 = x + nColWidth;
                                y1 = y;
                                Control ctrl = GetBasicControl(FactorControls.ZX);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                // The custom row follows directly under 最新, starting at the same
                                // x.
                                y1 += ctrl.Height + nRowMinSpan;


                                RadioButton rbTmp = new RadioButton();
                                rbTmp.Text = "";
                                rbTmp.Tag = "pre";
                                rbTmp.Size = new System.Drawing.Size(13, 15);
                                rbTmp.Location = new Point(x1, y1);
                                frm.Controls.Add(rbTmp);
                                int x2 = x1 + 15;
                                // A single date picker sits beside the custom radio button.
                                // GetSelectedValue reads it only when the custom option is
                                // checked.
                                ctrl = GetBasicControl(FactorControls.XZRQ);
                                ctrl.Location = new Point(x2, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                // y ends under the date picker, which places the buttons below it.
                                y = y1;

                            }
                            break;
                        case "3"://十大股东
                            {
                                // Model 3 is a cut-off date plus a shareholder rank from 1 to 4.
                                int x1 = x, y1 = y;
                                // Model 3's date rows are laid out exactly as in model 2, with 最新
                                // above a custom date.
                                frm.Controls.Add(GetShowTextLabel("截止日期", new Point(x1, y1)));

                                x1 = x + nColWidth;
                                y1 = y;
                                Control ctrl = GetBasicControl(FactorControls.ZX);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;


                                RadioButton rbTmp = new RadioButton();
                                rbTmp.Text = "";
                                rbTmp.Tag = "pre";
                                rbTmp.Size = new System.Drawing.Size(13, 15);
                                rbTmp.Location = new Point(x1, y1);
                                frm.Controls.Add(rbTmp);
                                int x2 = x1 + 15;
                                ctrl = GetBasicControl(FactorControls.XZRQ);
                                ctrl.Location = new Point(x2, y1);
                                frm.Controls.Add(ctrl);
                                // nHalfRowSpan visually separates the date group from the rank
                                // row.
                                y1 += ctrl.Height + nHalfRowSpan;


                                x1 = x;
                                frm.Controls.Add(GetShowTextLabel("股东排名", new Point(x1, y1)));
                                x1 += nColWidth;
                                // The GDLX rank combo defaults to its first item, value "1".
                                // GetSelectedValue reads it whichever date option is checked and
                                // writes its value into the second column.
                                ctrl = GetBasicControl(FactorControls.GDLX);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;


                                // y ends under the rank combo.
                                y = y1;
                            }
                            break;
                        case "4"://基金
                            {
                                // Model 4 has no radio buttons. Its year and period combos are
                                // always used, together with an institution type.
                                int x1 = x, y1 = y;
                                frm.Controls.Add(GetShowTextLabel("报告期", new Point(x1, y1)));

                                x1 += nColWidth;
                                // Unlike models 1 and 5, the year combo starts right at x1 with no
                                // radio button in front, since model 4 offers no alternative
                                // options.
                                Control ctrl = GetBasicControl(FactorControls.ZJ5N);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                x1 += ctrl.Width;
                                ctrl = GetBasicControl(FactorControls.NZJDB);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                // nHalfRowSpan separates the period row from the type row.
                                y1 += ctrl.Height + nHalfRowSpan;


                                x1 = x;
                                frm.Controls.Add(GetShowTextLabel("类型", new Point(x1, y1)));
                                x1 += nColWidth;
                                // JJLX lists the institution types. Each item's value equals its
                                // text, and that text is written into the second column.
                                ctrl = GetBasicControl(FactorControls.JJLX);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                // y ends under the type combo.
                                y = y1;
                            }
                            break;
                        case "5":
                            {
                                // Model 5 combines a report period (custom year plus period only)
                                // with a publication time of 最新, the last month or the last three
                                // months.
                                int x1 = x, y1 = y;
                                // Both rows of model 5 put their labels at the left margin: 报告期
                                // here and 公布时间 below.
                                frm.Controls.Add(GetShowTextLabel("报告期", new Point(x1, y1)));

                                x1 = x + nColWidth;
                                RadioButton rbTmp = new RadioButton();
                                rbTmp.Text = "";
                                rbTmp.Tag = "pre";
                                rbTmp.Size = new System.Drawing.Size(13, 15);
                                rbTmp.Location = new Point(x1, y1);
                                frm.Controls.Add(rbTmp);
                                // The report-period option stays out of the publication-time
                                // group, so both conditions can be chosen together.
                                rbTmp.AutoCheck = false;
                                // With AutoCheck off, this handler toggles the check on each
                                // click. A second click therefore clears it, and GetSelectedValue
                                // then leaves strFactor1Result empty.
                                rbTmp.Click += delegate { rbTmp.Checked = !rbTmp.Checked; };
                                int x2 = x1 + 15;
                                // The year combo follows 15 pixels right of the 13-pixel radio
                                // button, as in model 1's custom row.
                                Control ctrl = GetBasicControl(FactorControls.ZJ5N);
                                ctrl.Location = new Point(x2, y1);
                                frm.Controls.Add(ctrl);
                                x2 += ctrl.Width;
                                ctrl = GetBasicControl(FactorControls.NZJDB);
                                ctrl.Location = new Point(x2, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                x1 = x;
                                frm.Controls.Add(GetShowTextLabel("公布时间", new Point(x1, y1)));
                                x1 += nColWidth;
                                // ZX, ZJYGY and ZJSGY are ordinary AutoCheck radio buttons, so
                                // checking one clears the other two in this column.
                                ctrl = GetBasicControl(FactorControls.ZX);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                ctrl = GetBasicControl(FactorControls.ZJYGY);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;


                                ctrl = GetBasicControl(FactorControls.ZJSGY);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                // y ends under ZJSGY.
                                y = y1;
                            }
                            break;

                        case "6":
                            {
                                // Model 6 has no row label. It offers past and future windows
                                // relative to today, plus a custom from/to range using two date
                                // pickers.
                                int x1 = x, y1 = y;


                                // With no row label, the options start at x + nColWidth and the
                                // left column stays empty. The column holds ZX, ZJYGY, ZJSGY,
                                // ZJYN, WLYGY, WLSGY and WLYN, in this order, followed by the
                                // custom row.
                                x1 += nColWidth;
                                Control ctrl = GetBasicControl(FactorControls.ZX);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;


                                ctrl = GetBasicControl(FactorControls.ZJYGY);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;


                                ctrl = GetBasicControl(FactorControls.ZJSGY);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;
                                ctrl = GetBasicControl(FactorControls.ZJYN);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                // The future windows start here, in the same column and radio
                                // group as the past windows above.
                                ctrl = GetBasicControl(FactorControls.WLYGY);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;


                                ctrl = GetBasicControl(FactorControls.WLSGY);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;
                                ctrl = GetBasicControl(FactorControls.WLYN);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                RadioButton rbTmp = new RadioButton();
                                rbTmp.Text = "";
                                rbTmp.Tag = "pre";
                                rbTmp.Size = new System.Drawing.Size(13, 15);
                                rbTmp.Location = new Point(x1, y1);
                                frm.Controls.Add(rbTmp);

                                // x1 advances past the radio button, so the "选择时间" label sits to
                                // its right.
                                x1 += rbTmp.Width;

                                // The 选择时间 label sits to the right of the custom radio button, on
                                // the same row.
                                Label lblTmp = GetShowTextLabel("选择时间", new Point(x1, y1));
                                frm.Controls.Add(lblTmp);

                                // Five extra pixels separate 选择时间 from the 从 label.
                                x1 += lblTmp.Width + 5;
                                lblTmp = GetShowTextLabel("从", new Point(x1, y1));
                                frm.Controls.Add(lblTmp);
                                // The "从" picker is added before the "止" picker. GetSelectedValue
                                // and SetSelectedValue treat the first XZRQ control in
                                // frm.Controls as the start and the second as the end, so this
                                // order must stay.
                                ctrl = GetBasicControl(FactorControls.XZRQ);
                                // The start picker begins right after the 从 label, offset by that
                                // label's Width.
                                ctrl.Location = new Point(x1 + lblTmp.Width, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                // The 止 label reuses x1, so it lines up under 从 on the next row.
                                // Its picker starts after the 止 label's own width.
                                lblTmp = GetShowTextLabel("止", new Point(x1, y1));
                                frm.Controls.Add(lblTmp);
                                ctrl = GetBasicControl(FactorControls.XZRQ);
                                ctrl.Location = new Point(x1 + lblTmp.Width, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                // y ends under the end picker.
                                y = y1;


                            }

                            break;

                        case "7":
                            {
                                // Model 7 is a trading date: latest, a fixed offset back from
                                // today, the listing day, or one custom date.
                                int x1 = x, y1 = y;
                                // The label names the trading-date row; the options start
                                // nColWidth pixels to its right.
                                frm.Controls.Add(GetShowTextLabel("交易日期", new Point(x1, y1)));

                                x1 += nColWidth;
                                Control ctrl = GetBasicControl(FactorControls.ZX);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;


                                // The fixed offsets follow 最新 in one column: SYJYR, YZQ, YYQ,
                                // SGYQ, LGYQ, YNQ and then SSSR.
                                ctrl = GetBasicControl(FactorControls.SYJYR);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;


                                ctrl = GetBasicControl(FactorControls.YZQ);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                ctrl = GetBasicControl(FactorControls.YYQ);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;
                                ctrl = GetBasicControl(FactorControls.SGYQ);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;
                                ctrl = GetBasicControl(FactorControls.LGYQ);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;
                                ctrl = GetBasicControl(FactorControls.YNQ);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;
                                // SSSR sits last among the fixed options. Its condition is the
                                // strFirstDate marker alone.
                                ctrl = GetBasicControl(FactorControls.SSSR);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                RadioButton rbTmp = new RadioButton();
                                rbTmp.Text = "";
                                rbTmp.Tag = "pre";
                                rbTmp.Size = new System.Drawing.Size(13, 15);
                                rbTmp.Location = new Point(x1, y1);
                                frm.Controls.Add(rbTmp);
                                x1 += rbTmp.Width;
                                Label lblTmp = GetShowTextLabel("选择时间", new Point(x1, y1));
                                frm.Controls.Add(lblTmp);
                                // Unlike models 6, 9 and 11, there is no 5-pixel gap and no 从
                                // label, and only one picker follows.
                                x1 += lblTmp.Width;
                                ctrl = GetBasicControl(FactorControls.XZRQ);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;


                                // y ends under the custom date row.
                                y = y1;
                            }

                            break;

                        case "8":
                            {
                                // Model 8 is a forecast year chosen from the YCND combo only.
                                int x1 = x, y1 = y;

                                // This label starts the single forecast-year row.
                                frm.Controls.Add(GetShowTextLabel("预测年度", new Point(x1, y1)));

                                x1 += nColWidth;
                                // YCND offers the current year and the next two, with the current
                                // year selected by default.
                                Control ctrl = GetBasicControl(FactorControls.YCND);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                y = y1;
                            }


                            break;

                        case "9":
                            {
                                // Model 9 is a publication date: latest, the last one, three or
                                // six months, the last year, or a custom from/to range.
                                int x1 = x, y1 = y;
                                // The label names the publication-date row; the options start
                                // nColWidth pixels to its right.
                                frm.Controls.Add(GetShowTextLabel("公布日期", new Point(x1, y1)));

                                x1 += nColWidth;
                                Control ctrl = GetBasicControl(FactorControls.ZX);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                ctrl = GetBasicControl(FactorControls.ZJYGY);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;


                                ctrl = GetBasicControl(FactorControls.ZJSGY);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                // ZJLGY is laid out in model 9 only. Apart from it, models 6 and 9
                                // share the same past windows.
                                ctrl = GetBasicControl(FactorControls.ZJLGY);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                ctrl = GetBasicControl(FactorControls.ZJYN);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                // The custom option follows the last window, with 选择时间, 从 and 止
                                // laid out as in model 6.
                                RadioButton rbTmp = new RadioButton();
                                rbTmp.Text = "";
                                rbTmp.Tag = "pre";
                                rbTmp.Size = new System.Drawing.Size(13, 15);
                                rbTmp.Location = new Point(x1, y1);
                                frm.Controls.Add(rbTmp);

                                x1 += rbTmp.Width;
                                Label lblTmp = GetShowTextLabel("选择时间", new Point(x1, y1));
                                frm.Controls.Add(lblTmp);
                                x1 += lblTmp.Width + 5;
                                lblTmp = GetShowTextLabel("从", new Point(x1, y1));
                                frm.Controls.Add(lblTmp);
                                ctrl = GetBasicControl(FactorControls.XZRQ);
                                ctrl.Location = new Point(x1 + lblTmp.Width, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                lblTmp = GetShowTextLabel("止", new Point(x1, y1));
                                frm.Controls.Add(lblTmp);
                                ctrl = GetBasicControl(FactorControls.XZRQ);
                                ctrl.Location = new Point(x1 + lblTmp.Width, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;




                                // y ends under the 止 picker.
                                y = y1;
                            }


                            break;

                        case "10":
                            {
                                // Model 10 is a report year and period plus a dividend category.
                                int x1 = x, y1 = y;
                                // Model 10 uses the same year-and-period row layout as model 4.
                                frm.Controls.Add(GetShowTextLabel("报告期", new Point(x1, y1)));

                                x1 += nColWidth;
                                Control ctrl = GetBasicControl(FactorControls.ZJ5N);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                x1 += ctrl.Width;
                                ctrl = GetBasicControl(FactorControls.NZJDB);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nHalfRowSpan;


                                x1 = x;
                                frm.Controls.Add(GetShowTextLabel("派息类别", new Point(x1, y1)));
                                x1 += nColWidth;
                                // PXLB lists six dividend categories with values "1" to "6", with
                                // the first selected by default.
                                ctrl = GetBasicControl(FactorControls.PXLB);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                y = y1;
                            }
                            break;

                        case "11":
                            {
                                // Model 11 is a publication date: latest or a custom from/to
                                // range.
                                int x1 = x, y1 = y;
                                frm.Controls.Add(GetShowTextLabel("公布日期", new Point(x1, y1)));

                                x1 += nColWidth;
                                // 最新 is the only fixed option in model 11.
                                Control ctrl = GetBasicControl(FactorControls.ZX);
                                ctrl.Location = new Point(x1, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;


                                // The custom radio button sits directly under 最新, with the same
                                // 选择时间, 从 and 止 layout as model 6.
                                RadioButton rbTmp = new RadioButton();
                                rbTmp.Text = "";
                                rbTmp.Tag = "pre";
                                rbTmp.Size = new System.Drawing.Size(13, 15);
                                rbTmp.Location = new Point(x1, y1);
                                frm.Controls.Add(rbTmp);

                                x1 += rbTmp.Width;
                                Label lblTmp = GetShowTextLabel("选择时间", new Point(x1, y1));
                                frm.Controls.Add(lblTmp);
                                x1 += lblTmp.Width + 5;
                                lblTmp = GetShowTextLabel("从", new Point(x1, y1));
                                frm.Controls.Add(lblTmp);
                                ctrl = GetBasicControl(FactorControls.XZRQ);
                                ctrl.Location = new Point(x1 + lblTmp.Width, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;

                                lblTmp = GetShowTextLabel("止", new Point(x1, y1));
                                frm.Controls.Add(lblTmp);
                                ctrl = GetBasicControl(FactorControls.XZRQ);
                                ctrl.Location = new Point(x1 + lblTmp.Width, y1);
                                frm.Controls.Add(ctrl);
                                y1 += ctrl.Height + nRowMinSpan;




                                // y ends under the second picker.
                                y = y1;
                            }
                            break;
                    }

                }
                // The buttons keep their designer X and move 20 pixels below the last row. An
                // unknown ModelCode or a missing row leaves y at the title position.
                frm.btnOK.Location = new Point(frm.btnOK.Location.X, y + 20);
                frm.btnCancel.Location = new Point(frm.btnCancel.Location.X, y + 20);

                // The extra 100 pixels leave room for the buttons and the window frame below the
                // content.
                frm.Height = y + 100;
            }
        }
        /// <summary>
        /// 获取名称文本
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        private static Label GetFactorNameLabel(string strText, Point pt)
        {
            // AutoSize is not set here, unlike in GetShowTextLabel, so the title keeps a Label's
            // default size.
            Label lbl = new Label();
            lbl.Text = strText;
            // A bold 9.75-point 宋体 font sets the title apart from the row labels, which set no
            // font of their own.
            lbl.Font = new Font("宋体", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 134);
            lbl.Location = pt;

            return lbl;
        }
        /// <summary>
        /// 获取text文本
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        private static Label GetShowTextLabel(string strText, Point pt)
        {
            // AutoSize lets Width follow the text. The layout code adds that Width to x1 to place
            // the control that comes after a label such as 选择时间 or 从.
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Text = strText;
            lbl.Location = pt;

            return lbl;
        }

        /// <summary>
        /// 获取基本控件
        /// </summary>
        /// <param name="ctrlType"></param>
        /// <returns></returns>
        private static Control GetBasicControl(FactorControls ctrlType)
        {
            // Every call returns a new control whose Tag is the requested enum value. That Tag is
            // how the other methods find the control in frm.Controls, and Location is left to the
            // caller.
            switch (ctrlType)
            {
                case FactorControls.QNNB:
                    // Option types are AutoSize radio buttons that carry only text and a Tag.
                    // GetFactorValueFromControl later turns the Tag into a condition.
                    RadioButton rbQNNB = new RadioButton();
                    rbQNNB.AutoSize = true;
                    rbQNNB.Text = "去年年报";
                    rbQNNB.Tag = FactorControls.QNNB;
                    return rbQNNB;
                case FactorControls.ZXNB:
                    RadioButton rbZXNB = new RadioButton();
                    rbZXNB.AutoSize = true;
                    rbZXNB.Text = "最新年报";
                    rbZXNB.Tag = FactorControls.ZXNB;
                    return rbZXNB;
                case FactorControls.JNZB:
                    RadioButton rbJNZB = new RadioButton();
                    rbJNZB.AutoSize = true;
                    rbJNZB.Text = "今年中报";
                    rbJNZB.Tag = FactorControls.JNZB;
                    return rbJNZB;
                case FactorControls.QNZB:
                    RadioButton rbQNZB = new RadioButton();
                    rbQNZB.AutoSize = true;
                    rbQNZB.Text = "去年中报";
                    rbQNZB.Tag = FactorControls.QNZB;
                    return rbQNZB;
                case FactorControls.JNYJ:
                    RadioButton rbJNYJ = new RadioButton();
                    rbJNYJ.AutoSize = true;
                    rbJNYJ.Text = "今年一季";
                    rbJNYJ.Tag = FactorControls.JNYJ;
                    return rbJNYJ;
                case FactorControls.QNYJ:
                    RadioButton rbQNYJ = new RadioButton();
                    rbQNYJ.AutoSize = true;
                    rbQNYJ.Text = "去年一季";
                    rbQNYJ.Tag = FactorControls.QNYJ;
                    return rbQNYJ;
                case FactorControls.JNSJ:
                    RadioButton rbJNSJ = new RadioButton();
                    rbJNSJ.AutoSize = true;
                    rbJNSJ.Text = "今年三季";
                    rbJNSJ.Tag = FactorControls.JNSJ;
                    return rbJNSJ;
                case FactorControls.QNSJ:
                    RadioButton rbQNSJ = new RadioButton();
                    rbQNSJ.AutoSize = true;
                    rbQNSJ.Text = "去年三季";
                    rbQNSJ.Tag = FactorControls.QNSJ;
                    return rbQNSJ;
                case FactorControls.ZXZG:
                    RadioButton rbZXZG = new RadioButton();
                    rbZXZG.AutoSize = true;
                    rbZXZG.Text = "最新招股";
                    rbZXZG.Tag = FactorControls.ZXZG;
                    return rbZXZG;
                case FactorControls.ZJ5N:
                    // DropDownList keeps each combo restricted to its items, so SelectedItem is
                    // always a comboboxitem, never free text.
                    ComboBox cbo5N = new ComboBox();
                    cbo5N.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Lists the five years before the current one, newest first. With the current
                    // year 2025 the items are 2024 down to 2020, and index 0 (last year) is the
                    // default.
                    for (int yy = System.DateTime.Now.Year - 1; yy > System.DateTime.Now.Year - 6; yy--)
                    {
                        // Each item's text and value are both the year, for example "2024".
                        comboboxitem cbi5N = new comboboxitem();
                        cbi5N.text = yy.ToString();
                        cbi5N.value = yy.ToString();
                        cbo5N.Items.Add(cbi5N);
                    }
                    cbo5N.Tag = FactorControls.ZJ5N;
                    // The layout code adds this width of 60 to x when it places the period combo
                    // after the year combo.
                    cbo5N.Width = 60;
                    // Index 0 is last year, which the custom option uses unless SetSelectedValue
                    // restores another year.
                    cbo5N.SelectedIndex = 0;
                    return cbo5N;

                case FactorControls.YCND:
                    ComboBox cboND = new ComboBox();
                    cboND.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Lists the current year and the next two. For 2025 the items are 2025, 2026
                    // and 2027. The no-dialog default in model 8 uses year + 1, which is the
                    // second item here.
                    for (int yy = System.DateTime.Now.Year; yy < System.DateTime.Now.Year + 3; yy++)
                    {
                        // As with ZJ5N, each item's text and value are both the year.
                        comboboxitem cbi = new comboboxitem();
                        cbi.text = yy.ToString();
                        cbi.value = yy.ToString();
                        cboND.Items.Add(cbi);
                    }
                    cboND.Tag = FactorControls.YCND;
                    cboND.Width = 60;
                    // The dialog default is the current year, at index 0.
                    cboND.SelectedIndex = 0;
                    return cboND;

                case FactorControls.NZJDB:
                    ComboBox cboNZjDb = new ComboBox();
                    cboNZjDb.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Each comboboxitem pairs a text with a value. The text goes into the display
                    // text, and the value is what GetFactorValueFromControl returns.
                    comboboxitem cbiNZjDb = new comboboxitem();
                    cbiNZjDb.text = "年报";
                    // Each period value is a month-day suffix appended to the chosen year, for
                    // example "2024" + "-12-31" gives "2024-12-31". For sort values other than
                    // "1", GetSelectedValue maps the suffix to a quarter number from 1 to 4.
                    cbiNZjDb.value = "-12-31";
                    cboNZjDb.Items.Add(cbiNZjDb);

                    cbiNZjDb = new comboboxitem();
                    // The item order 年报, 中报, 一季报, 三季 decides which index SetSelectedValue sets
                    // when it matches a suffix. For example, "-09-30" gives index 3.
                    cbiNZjDb.text = "中报";
                    cbiNZjDb.value = "-06-30";
                    cboNZjDb.Items.Add(cbiNZjDb);

                    cbiNZjDb = new comboboxitem();
                    cbiNZjDb.text = "一季报";
                    cbiNZjDb.value = "-03-31";
                    cboNZjDb.Items.Add(cbiNZjDb);

                    cbiNZjDb = new comboboxitem();
                    cbiNZjDb.text = "三季";
                    cbiNZjDb.value = "-09-30";
                    cboNZjDb.Items.Add(cbiNZjDb);

                    cboNZjDb.Tag = FactorControls.NZJDB;
                    cboNZjDb.Width = 80;
                    // The default is 年报, whose suffix is "-12-31".
                    cboNZjDb.SelectedIndex = 0;
                    return cboNZjDb;

                case FactorControls.HBDW:
                    ComboBox cboHBDW = new ComboBox();
                    cboHBDW.DropDownStyle = ComboBoxStyle.DropDownList;


                    // Unit values "1" to "5" follow item order from 元 to 亿元, so value "n" sits at
                    // index n - 1.
                    comboboxitem cbiDW = new comboboxitem();
                    cbiDW.text = "元";
                    cbiDW.value = "1";
                    cboHBDW.Items.Add(cbiDW);

                    cbiDW = new comboboxitem();
                    cbiDW.text = "千元";
                    cbiDW.value = "2";
                    cboHBDW.Items.Add(cbiDW);

                    cbiDW = new comboboxitem();
                    cbiDW.text = "万元";
                    cbiDW.value = "3";
                    cboHBDW.Items.Add(cbiDW);

                    cbiDW = new comboboxitem();
                    cbiDW.text = "百万元";
                    cbiDW.value = "4";
                    cboHBDW.Items.Add(cbiDW);

                    cbiDW = new comboboxitem();
                    cbiDW.text = "亿元";
                    cbiDW.value = "5";
                    cboHBDW.Items.Add(cbiDW);



                    cboHBDW.Tag = FactorControls.HBDW;
                    cboHBDW.Width = 70;
                    // The default unit is index 1, "千元". GetDefaultValues instead writes unit "1"
                    // (元) when no dialog is shown.
                    cboHBDW.SelectedIndex = 1;
                    return cboHBDW;
                case FactorControls.ZX:
                    // GetFactorValueFromControl turns 最新 into today's date followed by strLastTag.
                    RadioButton rbZX = new RadioButton();
                    rbZX.AutoSize = true;
                    rbZX.Text = "最新";
                    rbZX.Tag = FactorControls.ZX;
                    return rbZX;
                case FactorControls.XZRQ:
                    DateTimePicker dtpXZRQ = new DateTimePicker();
                    // The picker has no explicit format. GetFactorValueFromControl always reads
                    // its value as "yyyy-MM-dd".
                    dtpXZRQ.Size = new System.Drawing.Size(111, 21);
                    // Every date picker shares the XZRQ tag. Code that needs a start and an end
                    // picker tells them apart by their order in frm.Controls.
                    dtpXZRQ.Tag = FactorControls.XZRQ;

                    // A new DateTimePicker starts at the current date, so a custom date the user
                    // never touches is today.
                    return dtpXZRQ;
                case FactorControls.GDLX:
                    ComboBox cboLX = new ComboBox();
                    cboLX.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Rank values "1" to "4" follow item order.
                    comboboxitem cbi1 = new comboboxitem();
                    cbi1.text = "第一大股东";
                    cbi1.value = "1";
                    cboLX.Items.Add(cbi1);

                    cbi1 = new comboboxitem();
                    cbi1.text = "第二大股东";
                    cbi1.value = "2";
                    cboLX.Items.Add(cbi1);

                    cbi1 = new comboboxitem();
                    cbi1.text = "第三大股东";
                    cbi1.value = "3";
                    cboLX.Items.Add(cbi1);

                    cbi1 = new comboboxitem();
                    cbi1.text = "第四大股东";
                    cbi1.value = "4";
                    cboLX.Items.Add(cbi1);

                    cboLX.Tag = FactorControls.GDLX;
                    // Rank values "1" to "4" are written directly into the second condition as the
                    // shareholder rank.
                    cboLX.SelectedIndex = 0;
                    return cboLX;

                case FactorControls.JJLX:
                    ComboBox cboJJLX = new ComboBox();
                    cboJJLX.DropDownStyle = ComboBoxStyle.DropDownList;

                    comboboxitem cbiJJ = new comboboxitem();
                    cbiJJ.text = "基金";
                    // For fund types the value equals the display text, and that Chinese text goes
                    // into the condition.
                    cbiJJ.value = "基金";
                    cboJJLX.Items.Add(cbiJJ);

                    cbiJJ = new comboboxitem();
                    cbiJJ.text = "QFII";
                    cbiJJ.value = "QFII";
                    cboJJLX.Items.Add(cbiJJ);

                    cbiJJ = new comboboxitem();
                    cbiJJ.text = "社保基金";
                    cbiJJ.value = "社保基金";
                    cboJJLX.Items.Add(cbiJJ);

                    cbiJJ = new comboboxitem();
                    cbiJJ.text = "券商";
                    cbiJJ.value = "券商";
                    cboJJLX.Items.Add(cbiJJ);

                    cbiJJ = new comboboxitem();
                    cbiJJ.text = "保险";
                    cbiJJ.value = "保险";
                    cboJJLX.Items.Add(cbiJJ);


                    cboJJLX.Tag = FactorControls.JJLX;
                    // The default is 基金, at index 0.
                    cboJJLX.SelectedIndex = 0;
                    return cboJJLX;

                case FactorControls.ZJYGY:
                    // GetFactorValueFromControl turns the past windows ZJYGY, ZJSGY, ZJLGY and
                    // ZJYN into ">=" lower bounds computed from today.
                    RadioButton rbZJYGY = new RadioButton();
                    rbZJYGY.AutoSize = true;
                    rbZJYGY.Text = "最近一个月";
                    rbZJYGY.Tag = FactorControls.ZJYGY;
                    return rbZJYGY;
                case FactorControls.ZJSGY:
                    RadioButton rbZJSGY = new RadioButton();
                    rbZJSGY.AutoSize = true;
                    rbZJSGY.Text = "最近三个月";
                    rbZJSGY.Tag = FactorControls.ZJSGY;
                    return rbZJSGY;
                case FactorControls.ZJLGY:
                    RadioButton rbZJLGY = new RadioButton();
                    rbZJLGY.AutoSize = true;
                    rbZJLGY.Text = "最近六个月";
                    rbZJLGY.Tag = FactorControls.ZJLGY;
                    return rbZJLGY;
                case FactorControls.ZJYN:
                    RadioButton rbZJYN = new RadioButton();
                    rbZJYN.AutoSize = true;
                    rbZJYN.Text = "最近一年";
                    rbZJYN.Tag = FactorControls.ZJYN;
                    return rbZJYN;
                case FactorControls.WLYGY:
                    // The future windows WLYGY, WLSGY, WLLGY and WLYN become closed ranges from
                    // today to today plus the window.
                    RadioButton rbWLYGY = new RadioButton();
                    rbWLYGY.AutoSize = true;
                    rbWLYGY.Text = "未来一个月";
                    rbWLYGY.Tag = FactorControls.WLYGY;
                    return rbWLYGY;
                case FactorControls.WLSGY:
                    RadioButton rbWLSGY = new RadioButton();
                    rbWLSGY.AutoSize = true;
                    rbWLSGY.Text = "未来三个月";
                    rbWLSGY.Tag = FactorControls.WLSGY;
                    return rbWLSGY;
                case FactorControls.WLLGY:
                    RadioButton rbWLLGY = new RadioButton();
                    rbWLLGY.AutoSize = true;
                    rbWLLGY.Text = "未来六个月";
                    rbWLLGY.Tag = FactorControls.WLLGY;
                    return rbWLLGY;
                case FactorControls.WLYN:
                    RadioButton rbWLYN = new RadioButton();
                    rbWLYN.AutoSize = true;
                    rbWLYN.Text = "未来一年";
                    rbWLYN.Tag = FactorControls.WLYN;
                    return rbWLYN;
                case FactorControls.SYJYR:
                    // SYJYR, YZQ, YYQ, SGYQ, LGYQ and YNQ become "<=" upper bounds at a fixed
                    // offset before today, each followed by strLastTag.
                    RadioButton rbSYJYR = new RadioButton();
                    rbSYJYR.AutoSize = true;
                    rbSYJYR.Text = "上一交易日";
                    rbSYJYR.Tag = FactorControls.SYJYR;
                    return rbSYJYR;
                case FactorControls.YZQ:
                    RadioButton rbYZQ = new RadioButton();
                    rbYZQ.AutoSize = true;
                    rbYZQ.Text = "一周前";
                    rbYZQ.Tag = FactorControls.YZQ;
                    return rbYZQ;
                case FactorControls.YYQ:
                    RadioButton rbYYQ = new RadioButton();
                    rbYYQ.AutoSize = true;
                    rbYYQ.Text = "一月前";
                    rbYYQ.Tag = FactorControls.YYQ;
                    return rbYYQ;
                case FactorControls.SGYQ:
                    RadioButton rbSGYQ = new RadioButton();
                    rbSGYQ.AutoSize = true;
                    rbSGYQ.Text = "三个月前";
                    rbSGYQ.Tag = FactorControls.SGYQ;
                    return rbSGYQ;
                case FactorControls.LGYQ:
                    RadioButton rbLGYQ = new RadioButton();
                    rbLGYQ.AutoSize = true;
                    rbLGYQ.Text = "六个月前";
                    rbLGYQ.Tag = FactorControls.LGYQ;
                    return rbLGYQ;
                case FactorControls.YNQ:
                    RadioButton rbYNQ = new RadioButton();
                    rbYNQ.AutoSize = true;
                    rbYNQ.Text = "一年前";
                    rbYNQ.Tag = FactorControls.YNQ;
                    return rbYNQ;
                case FactorControls.SSSR:
                    // SSSR replaces the whole condition with strFirstDate instead of appending to
                    // the column name.
                    RadioButton rbSSSR = new RadioButton();
                    rbSSSR.AutoSize = true;
                    rbSSSR.Text = "上市首日";
                    rbSSSR.Tag = FactorControls.SSSR;
                    return rbSSSR;

                case FactorControls.PXLB:
                    ComboBox cboPXLB = new ComboBox();
                    cboPXLB.DropDownStyle = ComboBoxStyle.DropDownList;

                    comboboxitem cbiPXLB = new comboboxitem();
                    cbiPXLB.text = "中期股息";
                    // Dividend category values "1" to "6" follow item order. The no-dialog default
                    // for model 10 uses "1", which is 中期股息.
                    cbiPXLB.value = "1";
                    cboPXLB.Items.Add(cbiPXLB);

                    cbiPXLB = new comboboxitem();
                    cbiPXLB.text = "年度股息";
                    cbiPXLB.value = "2";
                    cboPXLB.Items.Add(cbiPXLB);

                    cbiPXLB = new comboboxitem();
                    cbiPXLB.text = "第1期中期股息";
                    cbiPXLB.value = "3";
                    cboPXLB.Items.Add(cbiPXLB);

                    cbiPXLB = new comboboxitem();
                    cbiPXLB.text = "第2期中期股息";
                    cbiPXLB.value = "4";
                    cboPXLB.Items.Add(cbiPXLB);

                    cbiPXLB = new comboboxitem();
                    cbiPXLB.text = "第3期中期股息";
                    cbiPXLB.value = "5";
                    cboPXLB.Items.Add(cbiPXLB);

                    cbiPXLB = new comboboxitem();
                    cbiPXLB.text = "第4期中期股息";
                    cbiPXLB.value = "6";
                    cboPXLB.Items.Add(cbiPXLB);

                    cboPXLB.Tag = FactorControls.PXLB;
                    cboPXLB.SelectedIndex = 0;
                    return cboPXLB;
            }



            // Enum values with no case, such as NULL, give null. Every call in AddControlsToDialog
            // passes a value handled above.
            return null;
        }
       /// <summary>
        /// 修改因子时，如果没有取得此数据集应设置默认的选中项
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="frm"></param>
        private static void SetDefaultValue(string strID, MofiFactorParameFrom frm)
        {
            try
            {
                // This method works only on controls that AddControlsToDialog has already added.
                // On an empty form the loops find nothing to check.
                if (ConditionSelecedManage.DistillDataCatalog != null)
                {
                    DataRow drFind = ConditionSelecedManage.DistillDataCatalog.Rows.Find(strID);
                    if (drFind != null)
                    {
                        // Models 4, 8 and 10 have no case here; their combos keep the defaults set
                        // in GetBasicControl.
                        string strModelCode = drFind["ModelCode"].ToString();

                        switch (strModelCode)
                        {
                            case "1":
                                // Model 1 defaults to QNNB.
                                foreach (Control ctrl in frm.Controls)
                                {
                                    // Only model 1 checks the Tag type before casting. The other
                                    // cases cast ctrl.Tag straight to FactorControls, and any
                                    // control tagged with the string "pre" throws an
                                    // InvalidCastException, which the catch below absorbs.
                                    if (ctrl.Tag != null && ctrl.GetType() == typeof(System.Windows.Forms.RadioButton) && ctrl.Tag.GetType() == typeof(FactorControls) && ((FactorControls)ctrl.Tag) == FactorControls.QNNB)
                                    {
                                        RadioButton rb = ctrl as RadioButton;
                                        rb.Checked = true;
                                    }
                                }
                                break;
                            case "2":
                                foreach (Control ctrl in frm.Controls)
                                {
                                    // In models 2, 3, 7 and 11, the ZX option is added before the
                                    // "pre" option. It is therefore checked before the cast on
                                    // "pre" throws.
                                    if (ctrl.Tag != null && ((FactorControls)ctrl.Tag) == FactorControls.ZX)
                                    {
                                        RadioButton rb = ctrl as RadioButton;
                                        rb.Checked = true;
                                    }
                                }
                                break;
                            case "3":
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null && ((FactorControls)ctrl.Tag) == FactorControls.ZX)
                                    {
                                        RadioButton rb = ctrl as RadioButton;
                                        rb.Checked = true;
                                    }
                                }
                                break;
                            case "5":
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null && ((FactorControls)ctrl.Tag) == FactorControls.ZX)
                                    {
                                        RadioButton rb = ctrl as RadioButton;
                                        rb.Checked = true;
                                    }
                                }
                                break;
                            case "6":
                                foreach (Control ctrl in frm.Controls)
                                {
                                    // Model 6 defaults to ZJSGY, the same option GetDefaultValues
                                    // uses when no dialog is shown. It is added before the "pre"
                                    // option.
                                    if (ctrl.Tag != null && ((FactorControls)ctrl.Tag) == FactorControls.ZJSGY)
                                    {
                                        RadioButton rb = ctrl as RadioButton;
                                        rb.Checked = true;
                                    }
                                }
                                break;
                            case "7":
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null && ((FactorControls)ctrl.Tag) == FactorControls.ZX)
                                    {
                                        RadioButton rb = ctrl as RadioButton;
                                        rb.Checked = true;
                                    }
                                }
                                break;
                            case "9":
                                foreach (Control ctrl in frm.Controls)
                                {
                                    // Model 9 defaults to ZJYGY, matching the no-dialog default in
                                    // GetDefaultValues.
                                    if (ctrl.Tag != null && ((FactorControls)ctrl.Tag) == FactorControls.ZJYGY)
                                    {
                                        RadioButton rb = ctrl as RadioButton;
                                        rb.Checked = true;
                                    }
                                }
                                break;
                            case "11":
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null && ((FactorControls)ctrl.Tag) == FactorControls.ZX)
                                    {
                                        RadioButton rb = ctrl as RadioButton;
                                        rb.Checked = true;
                                    }
                                }
                                break;
                        }
                    }

                }
            }
            catch (Exception ane)
            {
                // Failures are only written to the console; the dialog keeps whatever was checked
                // before.
                System.Console.WriteLine(" frmModifyFactor.cs SetDefaultValue " + ane.Message);
            }
        }
        /// <summary>
        /// 选择时，保存选择的因子参数数据
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="frm"></param>
        /// <returns></returns>
        private static bool GetSelectedValue(string strID, MofiFactorParameFrom frm)
        {
            // Returns false when the catalog is missing or the row is not found. Otherwise it
            // returns true, unless a custom range in model 6, 9 or 11 is reversed.
            if (ConditionSelecedManage.DistillDataCatalog != null)
            {
                DataRow drFind = ConditionSelecedManage.DistillDataCatalog.Rows.Find(strID);
                if (drFind != null)
                {
                    // The same catalog row drove AddControlsToDialog, so each case here reads
                    // exactly the controls that the matching layout case built.
                    string strModelCode = drFind["ModelCode"].ToString();
                    // Sort selects the condition encoding. With "1", the first column gets a full
                    // date such as '2024-06-30'. With any other value it gets the year '2024', and
                    // the second column gets a quarter number from 1 to 4.
                    string sort = drFind["Sort"].ToString();
                    // DateParameter holds the column names. Models 1, 3, 4, 5, 8 and 10 split it
                    // at commas; models 2, 6, 7, 9 and 11 use it whole as one column.
                    string dataParameter = drFind["DateParameter"].ToString();

                    switch (strModelCode)
                    {
                        case "1":
                            {
                                // Model 1 expects two column names. A DateParameter without a
                                // comma makes parameter[1] throw an IndexOutOfRangeException.
                                string[] parameter = dataParameter.Split(',');
                                // Controls are visited in the order they were added. In model 1
                                // every radio button, including "pre", is in one group, so at most
                                // one option branch runs.
                                foreach (Control ctrl in frm.Controls)
                                {
                                    // Untagged controls, such as labels, are skipped.
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.RadioButton))
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            // Only the checked radio button contributes; unchecked
                                            // options are passed over.
                                            if (rbCtrl.Checked)
                                            {
                                                if (ctrl.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    // Enum-tagged radio buttons append their own
                                                    // operator and value to both column names, for
                                                    // example "col='2024-12-31'" and "col2='1'".
                                                    GetFactorValueFromControl(sort, ref parameter[0], ref parameter[1], ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                                }
                                                else if (ctrl.Tag.ToString() == "pre")
                                                {
                                                    // strYear receives the year value, such as "2024",
                                                    // and strEndDate the period suffix, such as
                                                    // "-06-30".
                                                    string strYear = "";
                                                    string strEndDate = "";
                                                    // For the custom option both combos are read, in
                                                    // whatever order they sit in frm.Controls. The ref
                                                    // targets are the static results, which are
                                                    // overwritten at the end of this case anyway; only
                                                    // the returned values and the appended text are
                                                    // used.
                                                    foreach (Control ct in frm.Controls)
                                                    {
                                                        if (ct.Tag != null && ct.Tag.GetType() == typeof(FactorControls))
                                                        {
                                                            FactorControls fc = (FactorControls)ct.Tag;

                                                            if (fc == FactorControls.ZJ5N)
                                                                strYear = GetFactorValueFromControl(sort, ref strFactor1Result, ref strFactor2Result, ct, FactorControls.ZJ5N, ref strFactorText);
                                                            else if (fc == FactorControls.NZJDB)
                                                                strEndDate = GetFactorValueFromControl(sort, ref strFactor1Result, ref strFactor2Result, ct, FactorControls.NZJDB, ref strFactorText);
                                                        }
                                                    }
                                                    // The combo reads add ",2024,年报". Removing the
                                                    // commas gives "2024年报" for display.
                                                    strFactorText = strFactorText.Replace(",", "");

                                                    if (sort == "1")
                                                    {
                                                        // Example: year "2024" with suffix "-06-30" gives
                                                        // "col='2024-06-30'" and "col2='1'".
                                                        parameter[0] = parameter[0] + "='" + strYear + strEndDate + "'";
                                                        // Under sort "1", the second column is '1' for every
                                                        // report period, the same code the fixed period
                                                        // options write.
                                                        parameter[1] = parameter[1] + "='1'";
                                                    }
                                                    else
                                                    {
                                                        // Example: year "2024" with suffix "-09-30" gives
                                                        // "col='2024'" and "col2='3'". The mapping must stay
                                                        // in step with the reverse switch in
                                                        // SetSelectedValue.
                                                        parameter[0] = parameter[0] + "='" + strYear + "'";
                                                        if (strEndDate == "-03-31")
                                                            parameter[1] = parameter[1] + "='1'";
                                                        else if (strEndDate == "-06-30")
                                                            parameter[1] = parameter[1] + "='2'";
                                                        else if (strEndDate == "-09-30")
                                                            parameter[1] = parameter[1] + "='3'";
                                                        else if (strEndDate == "-12-31")
                                                            parameter[1] = parameter[1] + "='4'";
                                                    }

                                                }
                                            }

                                        }
                                        else if (type == typeof(System.Windows.Forms.ComboBox))
                                        {
                                            // The unit combo is read even though its condition
                                            // values are discarded. Only the returned unit value
                                            // and the appended text are kept.
                                            string strValue1 = "";
                                            string strValue2 = "";
                                            // Every combo in model 1 carries an enum Tag, so this
                                            // cast never meets the "pre" string.
                                            if ((FactorControls)ctrl.Tag == FactorControls.HBDW)
                                                strUnit = GetFactorValueFromControl(sort, ref strValue1, ref strValue2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                        }

                                    }
                                }
                                // If no option is checked, both results are the bare column names
                                // from DateParameter.
                                strFactor1Result = parameter[0];
                                strFactor2Result = parameter[1];
                            }

                            break;
                        case "2":
                            {
                                // Model 2 uses the whole DateParameter as a single column name,
                                // and only strFactor1Result is set.
                                string parameter = dataParameter;
                                // parameter2 is only a scratch target, since the ZX encoding
                                // writes the first column alone.
                                string parameter2 = "";
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.RadioButton))
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            if (rbCtrl.Checked)
                                            {
                                                if (ctrl.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    // For 最新, this appends a condition such as
                                                    // "<='2024-05-15{LAST}'" to the column name, using
                                                    // today's date.
                                                    GetFactorValueFromControl(sort, ref parameter, ref parameter2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                                }
                                                else if (ctrl.Tag.ToString() == "pre")
                                                {
                                                    string strYear = "";
                                                    foreach (Control ct in frm.Controls)
                                                    {
                                                        if (ct.Tag != null && ct.Tag.GetType() == typeof(FactorControls))
                                                        {
                                                            FactorControls fc = (FactorControls)ct.Tag;
                                                            // The only XZRQ picker in model 2 supplies the date.
                                                            if (fc == FactorControls.XZRQ)
                                                                strYear = GetFactorValueFromControl(sort, ref strFactor1Result, ref strFactor2Result, ct, FactorControls.XZRQ, ref strFactorText);
                                                        }
                                                    }
                                                    // Example: a picked date "2024-05-10" gives
                                                    // "col<='2024-05-10{LAST}'". SetSelectedValue later
                                                    // strips the marker to restore the picker.
                                                    parameter = parameter + "<='" + strYear + strLastTag + "'";
                                                }

                                            }

                                        }

                                    }
                                }
                                // If no option is checked, the result is just the column name.
                                strFactor1Result = parameter;
                            }
                            break;
                        case "3":
                            {
                                // The first column takes the date condition and the second the
                                // rank.
                                string[] parameter = dataParameter.Split(',');
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.RadioButton))
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            if (rbCtrl.Checked)
                                            {
                                                if (ctrl.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    // For 最新 only parameter[0] changes. ZX leaves the
                                                    // second column alone, and the rank combo fills it
                                                    // below.
                                                    GetFactorValueFromControl(sort, ref parameter[0], ref parameter[1], ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                                }
                                                else if (ctrl.Tag.ToString() == "pre")
                                                {
                                                    string strYear = "";
                                                    foreach (Control ct in frm.Controls)
                                                    {
                                                        if (ct.Tag != null && ct.Tag.GetType() == typeof(FactorControls))
                                                        {
                                                            FactorControls fc = (FactorControls)ct.Tag;
                                                            // As in model 2, the single picker supplies the
                                                            // date.
                                                            if (fc == FactorControls.XZRQ)
                                                                strYear = GetFactorValueFromControl(sort, ref strFactor1Result, ref strFactor2Result, ct, FactorControls.XZRQ, ref strFactorText);
                                                        }
                                                    }
                                                    // The custom date becomes an exact match,
                                                    // "col='2024-05-10'", with no marker.
                                                    // SetSelectedValue relies on the marker's absence to
                                                    // pick the custom option.
                                                    parameter[0] = parameter[0] + "='" + strYear + "'";
                                                }

                                            }

                                        }
                                        else if (type == typeof(System.Windows.Forms.ComboBox))
                                        {
                                            // The rank combo is read whichever date option is
                                            // checked.
                                            if ((FactorControls)ctrl.Tag == FactorControls.GDLX)
                                            {
                                                string strValue1 = "";
                                                string strValue2 = "";
                                                strValue1 = GetFactorValueFromControl(sort, ref strValue1, ref strValue2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                                // Example: the second-largest shareholder gives
                                                // "col2='2'".
                                                parameter[1] = parameter[1] + "='" + strValue1 + "'";
                                            }
                                        }

                                    }
                                }
                                strFactor1Result = parameter[0];
                                strFactor2Result = parameter[1];
                            }
                            break;
                        case "4":
                            {
                                // Model 4 reads only combos. Its conditions are always the year
                                // plus period, and the fund type.
                                string[] parameter = dataParameter.Split(',');
                                // strValue1 and strValue2 are both ref targets and results. Combo
                                // types never write their ref arguments, so only the returned
                                // values end up in them.
                                string strValue1 = "";
                                string strValue2 = "";
                                string strJjlx = "";
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.ComboBox))
                                        {
                                            // Returns the year, for example "2024", and appends
                                            // ",2024" to the text.
                                            if ((FactorControls)ctrl.Tag == FactorControls.ZJ5N)
                                            {
                                                strValue1 = GetFactorValueFromControl(sort, ref strValue1, ref strValue2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                            }
                                            else if ((FactorControls)ctrl.Tag == FactorControls.NZJDB)
                                            {
                                                strValue2 = GetFactorValueFromControl(sort, ref strValue1, ref strValue2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                                // The commas from the year and period text are
                                                // removed. The fund type read afterwards adds its
                                                // own leading comma back, giving for example
                                                // "2024年报,基金", provided the combos sit in
                                                // frm.Controls in the order they were added.
                                                strFactorText = strFactorText.Replace(",", "");
                                            }
                                            else if ((FactorControls)ctrl.Tag == FactorControls.JJLX)
                                            {
                                                // Returns the fund type, for example "基金", and
                                                // appends ",基金" to the text.
                                                strJjlx = GetFactorValueFromControl(sort, ref strValue1, ref strValue2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                            }
                                        }

                                    }
                                }
                                // Example: "col='2024-12-31'" and "col2='基金'". This always uses
                                // the full date, whatever the Sort value.
                                strFactor1Result = parameter[0] + "='" + strValue1 + strValue2 + "'";
                                strFactor2Result = parameter[1] + "='" + strJjlx + "'";
                            }



                            break;
                        case "5":
                            {
                                // In model 5 the radio options write the publication-date
                                // condition into the second column, and the custom period writes
                                // the report date into the first. That is why parameter[1] is
                                // passed as factor1 below.
                                string[] parameter = dataParameter.Split(',');
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.RadioButton))
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            if (rbCtrl.Checked)
                                            {
                                                if (ctrl.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    // For 最新, parameter[1] becomes a condition such as
                                                    // "col2<='2024-05-15{LAST}'". parameter[0] is passed
                                                    // but not written.
                                                    GetFactorValueFromControl(sort, ref parameter[1], ref parameter[0], ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                                    // The leading comma keeps the publication text
                                                    // separated when it follows the report-period text.
                                                    strFactorText = "," + strFactorText;
                                                    // Results are assigned inside the loop, because each
                                                    // of the two radio groups fills only its own result.
                                                    strFactor2Result = parameter[1];
                                                }
                                                else if (ctrl.Tag.ToString() == "pre")
                                                {
                                                    // strYear and strEndDate are read from the two
                                                    // combos, as in model 1.
                                                    string strYear = "";
                                                    string strEndDate = "";
                                                    foreach (Control ct in frm.Controls)
                                                    {
                                                        if (ct.Tag != null && ct.Tag.GetType() == typeof(FactorControls))
                                                        {
                                                            FactorControls fc = (FactorControls)ct.Tag;

                                                            if (fc == FactorControls.ZJ5N)
                                                                strYear = GetFactorValueFromControl(sort, ref strFactor1Result, ref strFactor2Result, ct, FactorControls.ZJ5N, ref strFactorText);
                                                            else if (fc == FactorControls.NZJDB)
                                                                strEndDate = GetFactorValueFromControl(sort, ref strFactor1Result, ref strFactor2Result, ct, FactorControls.NZJDB, ref strFactorText);
                                                        }
                                                    }
                                                    strFactorText = strFactorText.Replace(",", "");
                                                    // Model 5 always stores the full date, such as
                                                    // '2024-06-30', whatever Sort holds.
                                                    parameter[0] = parameter[0] + "='" + strYear + strEndDate + "'";
                                                    strFactor1Result = parameter[0];
                                                }
                                            }

                                        }

                                    }
                                }
                            }
                            // Nothing is assigned after the loop, so a group with nothing checked
                            // leaves its result empty.
                            break;
                        case "6":
                            {
                                // The whole DateParameter is the single column name.
                                string parameter = dataParameter;
                                string parameter2 = "";
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.RadioButton))
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            if (rbCtrl.Checked)
                                            {
                                                if (ctrl.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    // A fixed option writes the complete condition: a
                                                    // ">=" lower bound for a past window, a closed range
                                                    // for a future window, or "<='today{LAST}'" for 最新.
                                                    GetFactorValueFromControl(sort, ref parameter, ref parameter2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                                }
                                                else if (ctrl.Tag.ToString() == "pre")
                                                {
                                                    // Both XZRQ pickers are read in add order: the first
                                                    // is the start and the second the end.
                                                    string strBeginYear = "";
                                                    // strEndYear is filled by the second picker.
                                                    string strEndYear = "";
                                                    foreach (Control ct in frm.Controls)
                                                    {
                                                        if (ct.Tag != null && ct.Tag.GetType() == typeof(FactorControls))
                                                        {
                                                            FactorControls fc = (FactorControls)ct.Tag;
                                                            if (fc == FactorControls.XZRQ)
                                                            {
                                                                string tmpTime = GetFactorValueFromControl(sort, ref strFactor1Result, ref strFactor2Result, ct, FactorControls.XZRQ, ref strFactorText);
                                                                // A picker value is never empty. The first picker
                                                                // therefore fills strBeginYear and the second fills
                                                                // strEndYear.
                                                                if (string.IsNullOrEmpty(strBeginYear))
                                                                {
                                                                    strBeginYear = tmpTime;
                                                                }
                                                                else if (string.IsNullOrEmpty(strEndYear))
                                                                {
                                                                    strEndYear = tmpTime;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The display text is rebuilt rather than appended,
                                                    // so it reads "从2024-01-01止2024-03-31".
                                                    strFactorText = "从" + strBeginYear + "止" + strEndYear;

                                                    // Dates in "yyyy-MM-dd" compare correctly as
                                                    // strings. An equal start and end is accepted.
                                                    if (strBeginYear.CompareTo(strEndYear) > 0)
                                                    {
                                                        MessageBox.Show("选择的时间段不正确,请重新选择.", "提示");
                                                        // Returning false keeps the dialog open (see
                                                        // frmMF_BtnOKClicked); the results are left partly
                                                        // filled.
                                                        return false;
                                                    }
                                                    // Example: "col>='2024-01-01' And col <=
                                                    // '2024-03-31'". SetSelectedValue later extracts
                                                    // both dates at fixed offsets 0 and 15 of the quoted
                                                    // text.
                                                    parameter = parameter + ">='" + strBeginYear + "' And " + parameter + " <= '" + strEndYear + "'";

                                                }
                                            }
                                        }
                                    }
                                }
                                // If no option is checked, the result is the bare column name.
                                strFactor1Result = parameter;
                            }
                            break;
                        case "7":
                            {
                                // As in model 2, there is one column and a scratch second target.
                                string parameter = dataParameter;
                                string parameter2 = "";
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.RadioButton))
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            if (rbCtrl.Checked)
                                            {
                                                if (ctrl.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    // For example, YZQ writes "col<='<seven days
                                                    // ago>{LAST}'", while SSSR replaces the whole string
                                                    // with strFirstDate.
                                                    GetFactorValueFromControl(sort, ref parameter, ref parameter2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                                }
                                                else if (ctrl.Tag.ToString() == "pre")
                                                {
                                                    string tmpTime = "";
                                                    foreach (Control ct in frm.Controls)
                                                    {
                                                        if (ct.Tag != null && ct.Tag.GetType() == typeof(FactorControls))
                                                        {
                                                            FactorControls fc = (FactorControls)ct.Tag;
                                                            if (fc == FactorControls.XZRQ)
                                                            {
                                                                tmpTime = GetFactorValueFromControl(sort, ref strFactor1Result, ref strFactor2Result, ct, FactorControls.XZRQ, ref strFactorText);
                                                                // Model 7 has only one custom picker, so the scan
                                                                // stops at the first one.
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    // The custom date gets the same marker as the fixed
                                                    // offsets. SetSelectedValue tells them apart by
                                                    // comparing the date with today's offsets.
                                                    parameter = parameter + "<='" + tmpTime + strLastTag + "' ";
                                                }

                                            }

                                        }

                                    }
                                }
                                // A custom condition ends with a space after its closing quote.
                                strFactor1Result = parameter;
                            }
                            break;
                        case "8":
                            {
                                // Only the first column name is used.
                                string[] parameter = dataParameter.Split(',');
                                string strND = "";
                                string tmpStr = "";
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.ComboBox))
                                        {
                                            if ((FactorControls)ctrl.Tag == FactorControls.YCND)
                                            {
                                                // strND is both the ref target and the result. The
                                                // combo type leaves the ref untouched, so the
                                                // returned year is what stays.
                                                strND = GetFactorValueFromControl(sort, ref strND, ref tmpStr, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                            }

                                        }

                                    }
                                }
                                // Example: forecast year 2026 gives "col='2026'".
                                strFactor1Result = parameter[0] + "='" + strND + "'";
                            }
                            break;
                        case "9":
                            {
                                // There is one column, as in model 6.
                                string parameter = dataParameter;
                                string parameter2 = "";
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.RadioButton))
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            if (rbCtrl.Checked)
                                            {
                                                if (ctrl.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    // A fixed window writes a ">=" lower bound, and 最新
                                                    // writes "<='today{LAST}'".
                                                    GetFactorValueFromControl(sort, ref parameter, ref parameter2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                                }
                                                else if (ctrl.Tag.ToString() == "pre")
                                                {
                                                    string strBeginTime = "";
                                                    string strEndTime = "";
                                                    foreach (Control ct in frm.Controls)
                                                    {
                                                        if (ct.Tag != null && ct.Tag.GetType() == typeof(FactorControls))
                                                        {
                                                            FactorControls fc = (FactorControls)ct.Tag;
                                                            if (fc == FactorControls.XZRQ)
                                                            {
                                                                string tmpTime = GetFactorValueFromControl(sort, ref strFactor1Result, ref strFactor2Result, ct, FactorControls.XZRQ, ref strFactorText);
                                                                if (string.IsNullOrEmpty(strBeginTime))
                                                                {
                                                                    strBeginTime = tmpTime;
                                                                }
                                                                else if (string.IsNullOrEmpty(strEndTime))
                                                                {
                                                                    strEndTime = tmpTime;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The same string comparison of "yyyy-MM-dd" dates
                                                    // as in model 6. Model 9 keeps the appended picker
                                                    // text rather than rebuilding it as "从…止…".
                                                    if (strBeginTime.CompareTo(strEndTime) > 0)
                                                    {
                                                        MessageBox.Show("选择的时间段不正确,请重新选择.", "提示");
                                                        return false;
                                                    }
                                                    // Example: "col>='2024-01-01' And col <=
                                                    // '2024-03-31'". SetSelectedValue later cuts this
                                                    // layout at offsets 0 and 15.
                                                    parameter = parameter + ">='" + strBeginTime + "' And " + parameter + " <= '" + strEndTime + "'";

                                                }
                                            }
                                        }

                                    }
                                }
                                // If no option is checked, the result is the bare column name.
                                strFactor1Result = parameter;
                            }

                            break;
                        case "10":
                            {
                                // The column names are split as in model 4.
                                string[] parameter = dataParameter.Split(',');
                                string strValue1 = "";
                                string strValue2 = "";
                                string strPxlb = "";
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.ComboBox))
                                        {
                                            if ((FactorControls)ctrl.Tag == FactorControls.ZJ5N)
                                            {
                                                strValue1 = GetFactorValueFromControl(sort, ref strValue1, ref strValue2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                            }
                                            else if ((FactorControls)ctrl.Tag == FactorControls.NZJDB)
                                            {
                                                strValue2 = GetFactorValueFromControl(sort, ref strValue1, ref strValue2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                                // As in model 4, the year and period text become
                                                // "2024年报". The category read afterwards adds
                                                // ",中期股息", giving "2024年报,中期股息".
                                                strFactorText = strFactorText.Replace(",", "");
                                            }
                                            else if ((FactorControls)ctrl.Tag == FactorControls.PXLB)
                                            {
                                                strPxlb = GetFactorValueFromControl(sort, ref strValue1, ref strValue2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                            }
                                        }

                                    }
                                }
                                // Same form as model 4. The dividend category value goes into the
                                // second column.
                                strFactor1Result = parameter[0] + "='" + strValue1 + strValue2 + "'";
                                // Example: "col2='1'" for 中期股息.
                                strFactor2Result = parameter[1] + "='" + strPxlb + "'";
                            }


                            break;
                        case "11":
                            {
                                string parameter = dataParameter;
                                string parameter2 = "";
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.RadioButton))
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            if (rbCtrl.Checked)
                                            {
                                                if (ctrl.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    GetFactorValueFromControl(sort, ref parameter, ref parameter2, ctrl, (FactorControls)ctrl.Tag, ref strFactorText);
                                                }
                                                else if (ctrl.Tag.ToString() == "pre")
                                                {
                                                    string strBeginTime = "";
                                                    string strEndTime = "";
                                                    foreach (Control ct in frm.Controls)
                                                    {
                                                        if (ct.Tag != null && ct.Tag.GetType() == typeof(FactorControls))
                                                        {
                                                            FactorControls fc = (FactorControls)ct.Tag;
                                                            if (fc == FactorControls.XZRQ)
                                                            {
                                                                string tmpTime = GetFactorValueFromControl(sort, ref strFactor1Result, ref strFactor2Result, ct, FactorControls.XZRQ, ref strFactorText);
                                                                if (string.IsNullOrEmpty(strBeginTime))
                                                                {
                                                                    strBeginTime = tmpTime;
                                                                }
                                                                else if (string.IsNullOrEmpty(strEndTime))
                                                                {
                                                                    strEndTime = tmpTime;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The text is rebuilt as in model 6, for example
                                                    // "从2024-01-01止2024-03-31".
                                                    strFactorText = "从" + strBeginTime + "止" + strEndTime;

                                                    if (strBeginTime.CompareTo(strEndTime) > 0)
                                                    {
                                                        MessageBox.Show("选择的时间段不正确,请重新选择.", "提示");
                                                        return false;
                                                    }
                                                    // The range uses the same layout as models 6 and 9.
                                                    parameter = parameter + ">='" + strBeginTime + "' And " + parameter + " <= '" + strEndTime + "'";

                                                }
                                            }
                                        }
                                    }
                                }
                                // If no option is checked, the result is the bare column name.
                                strFactor1Result = parameter;
                            }

                            break;


                    }

                    // Reached for every found row, including a model code with no case. Such a
                    // code leaves the results as GetFactorArgs cleared them.
                    return true;
                }
            }

            // The OK handler treats false as a reason to keep the dialog open.
            return false;
        }
        /// <summary>
        /// 取出条件中引号内的值
        /// </summary>
        /// <param name="factor"></param>
        /// <returns></returns>
        private static string GetFactorValueFromFactor(string factor)
        {
            // i and j bound the first quoted value; k and l bound the second.
            int i = factor.IndexOf("'");
            int j = factor.IndexOf("'", i + 1);
            int k = factor.IndexOf("'", j + 1);
            // When no second pair exists, k is -1 and l searches from 0. The k > 0 test is what
            // rejects that case.
            int l = factor.IndexOf("'", k + 1);
            string strTmp = "";
            // The i > 0 test expects a column name before the first quote, as every condition
            // built with a column name has.
            if (i > 0 && j > i)
            {
                // Markers inside the quotes are kept. For example, "col<='2024-12-31 {LAST}'"
                // yields "2024-12-31 {LAST}", so the Contains tests in SetSelectedValue still find
                // the marker.
                strTmp = factor.Substring(i + 1, j - i - 1);
            }
            // The joined range always puts the end date at offset 15, because a 10-character date
            // plus " And " is 15 characters. The restore code relies on this with Substring(15,
            // 10).
            if (k > 0 && l > k)
            {
                strTmp = strTmp + " And " + factor.Substring(k + 1, l - k - 1);
            }
            // A condition without quotes, such as strFirstDate alone or an empty string, is
            // returned unchanged.
            if (i < 0) return factor;
            return strTmp;
        }
        /// <summary>
        /// 修改因子时，设置先前的选中项
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="frm"></param>
        /// <param name="factor1"></param>
        /// <param name="factor2"></param>
        private static bool SetSelectedValue(string strID, MofiFactorParameFrom frm, string factor1, string factor2, string unit)
        {
            // Any exception, such as Substring on a short string or a date that does not parse, is
            // swallowed and the method returns false. Controls set before the failure keep their
            // state.
            try
            {
                if (ConditionSelecedManage.DistillDataCatalog != null)
                {
                    DataRow drFind = ConditionSelecedManage.DistillDataCatalog.Rows.Find(strID);
                    if (drFind != null)
                    {
                        // Past this point factor1 and factor2 hold only the quoted values, not the
                        // column names or operators.
                        factor1 = GetFactorValueFromFactor(factor1);
                        factor2 = GetFactorValueFromFactor(factor2);

                        string strModelCode = drFind["ModelCode"].ToString();
                        // Sort decides which of the two report-period encodings model 1 decodes.
                        string sort = drFind["Sort"].ToString();
                        switch (strModelCode)
                        {
                            case "1":
                                // The sort "1" encoding: factor1 is a full date, and factor2 is
                                // "1" for report periods or "2" for 最新招股, as written by
                                // GetFactorValueFromControl.
                                if (sort == "1")
                                {
                                    // Fixed periods are recognised only relative to the current
                                    // year. A condition saved in an earlier year no longer matches
                                    // and falls to the custom option instead.
                                    int nYear = System.DateTime.Now.Year;
                                    int nLastYear = nYear - 1;
                                    FactorControls fc = FactorControls.NULL;
                                    // This test comes first because 最新招股 also carries strLastTag.
                                    // Without it, that option would be read as 最新年报.
                                    if (factor2 == "2")
                                    {
                                        fc = FactorControls.ZXZG;
                                    }
                                    else if (factor1.Contains(strLastTag))
                                    {
                                        // 最新年报 is the only other sort "1" encoding that carries
                                        // the marker.
                                        fc = FactorControls.ZXNB;
                                    }
                                    else if (factor1 == nLastYear + "-12-31")
                                    {
                                        // Example: in 2025, "2024-12-31" restores 去年年报.
                                        fc = FactorControls.QNNB;
                                    }
                                    else if (factor1 == nLastYear + "-09-30")
                                    {
                                        fc = FactorControls.QNSJ;
                                    }
                                    else if (factor1 == nLastYear + "-06-30")
                                    {
                                        fc = FactorControls.QNZB;
                                    }
                                    else if (factor1 == nLastYear + "-03-31")
                                    {
                                        fc = FactorControls.QNYJ;
                                    }
                                    else if (factor1 == nYear + "-09-30")
                                    {
                                        fc = FactorControls.JNSJ;
                                    }
                                    else if (factor1 == nYear + "-06-30")
                                    {
                                        fc = FactorControls.JNZB;
                                    }
                                    else if (factor1 == nYear + "-03-31")
                                    {
                                        fc = FactorControls.JNYJ;
                                    }

                                    // A fixed option checks only its own radio button; the custom
                                    // combos keep their defaults.
                                    if (fc != FactorControls.NULL)
                                    {
                                        foreach (Control ctrl in frm.Controls)
                                        {
                                            if (ctrl.Tag != null)
                                            {
                                                Type type = ctrl.GetType();
                                                // The Tag type is checked before the cast, so the
                                                // string-tagged "pre" option is passed over without
                                                // a cast.
                                                if (type == typeof(System.Windows.Forms.RadioButton) && ctrl.Tag.GetType() == typeof(FactorControls) && fc == (FactorControls)ctrl.Tag)
                                                {
                                                    RadioButton rbCtrl = ctrl as RadioButton;
                                                    rbCtrl.Checked = true;
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        foreach (Control ctrl in frm.Controls)
                                        {
                                            // The custom branch checks the "pre" option and then
                                            // restores both combos from the stored date.
                                            if (ctrl.Tag != null && ctrl.Tag.ToString() == "pre")
                                            {
                                                // The cast relies on "pre" tags being placed only on
                                                // radio buttons, which holds for every control
                                                // AddControlsToDialog builds.
                                                RadioButton rbCtrl = ctrl as RadioButton;
                                                rbCtrl.Checked = true;

                                                foreach (Control c in frm.Controls)
                                                {
                                                    if (c.Tag != null && c.Tag.GetType() == typeof(FactorControls))
                                                    {
                                                        FactorControls fct = (FactorControls)c.Tag;
                                                        if (fct == FactorControls.ZJ5N)
                                                        {
                                                            // This assumes factor1 starts with a four-digit
                                                            // year. A year that is not in the five-year list
                                                            // leaves i equal to Items.Count, and setting that
                                                            // index throws, ending the method through the catch.
                                                            string strTMP = factor1.Substring(0, 4);
                                                            ComboBox cbo = c as ComboBox;
                                                            int i = 0;
                                                            for (i = 0; i < cbo.Items.Count; i++)
                                                            {
                                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                                if (item.value == strTMP)
                                                                {
                                                                    break;
                                                                }
                                                            }

                                                            cbo.SelectedIndex = i;
                                                        }
                                                        else if (fct == FactorControls.NZJDB)
                                                        {
                                                            // Characters 4 to 9 of "2024-06-30" are "-06-30",
                                                            // which is the period combo value.
                                                            string strTMP = factor1.Substring(4, 6);
                                                            ComboBox cbo = c as ComboBox;
                                                            int i = 0;
                                                            for (i = 0; i < cbo.Items.Count; i++)
                                                            {
                                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                                if (item.value == strTMP)
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                            cbo.SelectedIndex = i;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (sort == "2")
                                {
                                    // Only sort "2" reaches this branch. For any other Sort, no
                                    // report-period option is restored and only the unit loop
                                    // below runs.
                                    int nYear = System.DateTime.Now.Year;
                                    string strJNYear = nYear.ToString();
                                    // strQNYear is last year as text, for example "2024" in 2025,
                                    // and is compared directly with factor1.
                                    string strQNYear = System.Convert.ToString(System.DateTime.Now.Year - 1);
                                    FactorControls fc = FactorControls.NULL;

                                    // The sort "2" encoding: factor1 is a year and factor2 is a
                                    // quarter from 1 to 4, or "5" for 最新招股.
                                    if (factor2 == "5")
                                    {
                                        // This test comes first because 最新招股 also carries
                                        // strLastTag, which would otherwise be read as 最新年报.
                                        fc = FactorControls.ZXZG;
                                    }
                                    else if (factor1.Contains(strLastTag))
                                    {
                                        fc = FactorControls.ZXNB;
                                    }
                                    else if (factor1 == strQNYear && factor2 == "4")
                                    {
                                        // Example: in 2025, factor1 "2024" with factor2 "4"
                                        // restores 去年年报.
                                        fc = FactorControls.QNNB;
                                    }
                                    else if (factor1 == strQNYear && factor2 == "3")
                                    {
                                        fc = FactorControls.QNSJ;
                                    }
                                    else if (factor1 == strQNYear && factor2 == "2")
                                    {
                                        fc = FactorControls.QNZB;
                                    }
                                    else if (factor1 == strQNYear && factor2 == "1")
                                    {
                                        fc = FactorControls.QNYJ;
                                    }
                                    else if (factor1 == strJNYear && factor2 == "3")
                                    {
                                        fc = FactorControls.JNSJ;
                                    }
                                    else if (factor1 == strJNYear && factor2 == "2")
                                    {
                                        fc = FactorControls.JNZB;
                                    }
                                    else if (factor1 == strJNYear && factor2 == "1")
                                    {
                                        fc = FactorControls.JNYJ;
                                    }

                                    if (fc != FactorControls.NULL)
                                    {
                                        foreach (Control ctrl in frm.Controls)
                                        {
                                            if (ctrl.Tag != null)
                                            {
                                                Type type = ctrl.GetType();
                                                if (type == typeof(System.Windows.Forms.RadioButton) && ctrl.Tag.GetType() == typeof(FactorControls) && fc == (FactorControls)ctrl.Tag)
                                                {
                                                    RadioButton rbCtrl = ctrl as RadioButton;
                                                    rbCtrl.Checked = true;
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        foreach (Control ctrl in frm.Controls)
                                        {
                                            if (ctrl.Tag != null && ctrl.Tag.ToString() == "pre")
                                            {
                                                RadioButton rbCtrl = ctrl as RadioButton;
                                                rbCtrl.Checked = true;

                                                foreach (Control c in frm.Controls)
                                                {
                                                    if (c.Tag != null && c.Tag.GetType() == typeof(FactorControls))
                                                    {
                                                        FactorControls fct = (FactorControls)c.Tag;
                                                        if (fct == FactorControls.ZJ5N)
                                                        {
                                                            // Under sort "2", factor1 is just the year, so
                                                            // Substring(0, 4) takes the whole value.
                                                            string strTMP = factor1.Substring(0, 4);
                                                            ComboBox cbo = c as ComboBox;
                                                            int i = 0;
                                                            for (i = 0; i < cbo.Items.Count; i++)
                                                            {
                                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                                if (item.value == strTMP)
                                                                {
                                                                    break;
                                                                }
                                                            }

                                                            cbo.SelectedIndex = i;
                                                        }
                                                        else if (fct == FactorControls.NZJDB)
                                                        {
                                                            // This converts the quarter number back to the
                                                            // month-day suffix used as the combo value. It must
                                                            // mirror the mapping in GetSelectedValue.
                                                            string strTMP = factor2;
                                                            switch (strTMP)
                                                            {
                                                                case "1":
                                                                    strTMP = "-03-31";
                                                                    break;
                                                                case "2":
                                                                    strTMP = "-06-30";
                                                                    break;
                                                                case "3":
                                                                    strTMP = "-09-30";
                                                                    break;
                                                                case "4":
                                                                    strTMP = "-12-31";
                                                                    break;

                                                            }
                                                            ComboBox cbo = c as ComboBox;
                                                            int i = 0;
                                                            for (i = 0; i < cbo.Items.Count; i++)
                                                            {
                                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                                if (item.value == strTMP)
                                                                {
                                                                    break;
                                                                }
                                                            }
                                                            // Example: quarter "3" becomes "-09-30", which
                                                            // selects index 3, 三季.
                                                            cbo.SelectedIndex = i;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }




                                // The unit combo is restored for both sorts. It is absent when the
                                // field unit is "仙", and the loop then finds nothing.
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(ComboBox) && ctrl.Tag.GetType() == typeof(FactorControls) && ((FactorControls)ctrl.Tag) == FactorControls.HBDW)
                                        {
                                            ComboBox cbo = (ComboBox)ctrl;

                                            int i = 0;
                                            for (i = 0; i < cbo.Items.Count; i++)
                                            {
                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                // unit is compared with the raw combo value "1" to
                                                // "5". A value outside that range leaves i equal to
                                                // Items.Count.
                                                if (item.value == unit)
                                                {
                                                    break;
                                                }
                                            }
                                            // Example: unit "5" stops the loop at index 4, 亿元.
                                            cbo.SelectedIndex = i;
                                        }
                                    }
                                }
                                break;
                            case "2":

                                // strMsg is today's date, in the format the ZX option writes.
                                string strMsg = System.DateTime.Now.ToString("yyyy-MM-dd");
                                // "最新" is recognised only when the stored date is today's date,
                                // because the ZX option writes today's date with the marker. On a
                                // later day the stored date restores into the custom picker
                                // instead.
                                if (factor1.Contains(strLastTag) && factor1.Contains(strMsg))
                                {
                                    // Example: a 最新 condition saved today reads "2024-05-15{LAST}"
                                    // after extraction, and this branch checks 最新.
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null)
                                        {
                                            Type type = ctrl.GetType();
                                            if (type == typeof(System.Windows.Forms.RadioButton) && ctrl.Tag.GetType() == typeof(FactorControls) && FactorControls.ZX == (FactorControls)ctrl.Tag)
                                            {
                                                RadioButton rbCtrl = ctrl as RadioButton;
                                                rbCtrl.Checked = true;
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null && ctrl.Tag.ToString() == "pre")
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            // The custom option is checked, and the picker below
                                            // receives the stored date.
                                            rbCtrl.Checked = true;

                                            foreach (Control c in frm.Controls)
                                            {
                                                if (c.Tag != null && c.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    FactorControls fct = (FactorControls)c.Tag;
                                                    if (fct == FactorControls.XZRQ)
                                                    {
                                                        DateTimePicker dtp = c as DateTimePicker;
                                                        // The marker is stripped so that the remaining
                                                        // "yyyy-MM-dd" date parses.
                                                        factor1 = factor1.Replace(strLastTag, "");
                                                        dtp.Value = System.DateTime.Parse(factor1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                break;

                            case "3":
                                // Any marker means 最新 here. Model 3's custom date has no marker,
                                // so factor1 is a plain date.
                                if (factor1.Contains(strLastTag))
                                {
                                    // Any marker checks 最新, whatever date it carries.
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null)
                                        {
                                            Type type = ctrl.GetType();
                                            if (type == typeof(System.Windows.Forms.RadioButton) && ctrl.Tag.GetType() == typeof(FactorControls) && FactorControls.ZX == (FactorControls)ctrl.Tag)
                                            {
                                                RadioButton rbCtrl = ctrl as RadioButton;
                                                rbCtrl.Checked = true;
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null && ctrl.Tag.ToString() == "pre")
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            rbCtrl.Checked = true;

                                            foreach (Control c in frm.Controls)
                                            {
                                                if (c.Tag != null && c.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    FactorControls fct = (FactorControls)c.Tag;
                                                    if (fct == FactorControls.XZRQ)
                                                    {
                                                        DateTimePicker dtp = c as DateTimePicker;

                                                        // A plain date such as "2024-05-10" parses directly.
                                                        dtp.Value = System.DateTime.Parse(factor1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // The rank combo is restored whichever date option was chosen.
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.ComboBox) && ctrl.Tag.GetType() == typeof(FactorControls) && ((FactorControls)ctrl.Tag) == FactorControls.GDLX)
                                        {
                                            ComboBox cbo = (ComboBox)ctrl;

                                            int i = 0;
                                            for (i = 0; i < cbo.Items.Count; i++)
                                            {
                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                if (item.value == factor2)
                                                {
                                                    break;
                                                }
                                            }
                                            // Example: factor2 "2" selects index 1, 第二大股东.
                                            cbo.SelectedIndex = i;
                                        }
                                    }
                                }

                                break;
                            case "4":
                                // Model 4 has no options, so only the two report combos and the
                                // type combo are restored.
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null && ctrl.Tag.GetType() == typeof(FactorControls))
                                    {
                                        FactorControls fc = (FactorControls)ctrl.Tag;
                                        if (fc == FactorControls.ZJ5N)
                                        {
                                            // Model 4 always stores a full date, so year and
                                            // suffix are cut at fixed positions, as in model 1
                                            // with sort "1".
                                            string strTMP = factor1.Substring(0, 4);
                                            ComboBox cbo = ctrl as ComboBox;
                                            int i = 0;
                                            for (i = 0; i < cbo.Items.Count; i++)
                                            {
                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                if (item.value == strTMP)
                                                {
                                                    break;
                                                }
                                            }

                                            cbo.SelectedIndex = i;
                                        }
                                        else if (fc == FactorControls.NZJDB)
                                        {
                                            string strTMP = factor1.Substring(4, 6);
                                            ComboBox cbo = ctrl as ComboBox;
                                            int i = 0;
                                            for (i = 0; i < cbo.Items.Count; i++)
                                            {
                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                if (item.value == strTMP)
                                                {
                                                    break;
                                                }
                                            }

                                            cbo.SelectedIndex = i;
                                        }
                                    }
                                }

                                // The type combo is matched on its value, which equals its text,
                                // for example "基金".
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.ComboBox) && ctrl.Tag.GetType() == typeof(FactorControls) && ((FactorControls)ctrl.Tag) == FactorControls.JJLX)
                                        {
                                            ComboBox cbo = (ComboBox)ctrl;

                                            int i = 0;
                                            for (i = 0; i < cbo.Items.Count; i++)
                                            {
                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                if (item.value == factor2)
                                                {
                                                    break;
                                                }
                                            }
                                            cbo.SelectedIndex = i;
                                        }
                                    }
                                }

                                break;
                            case "5":
                                // This single loop both checks the report-period option and
                                // restores the two report combos.
                                foreach (Control ctrl in frm.Controls)
                                {
                                    // A stored report period ticks the report-period option.
                                    if (ctrl.Tag != null && ctrl.Tag.ToString() == "pre" && !string.IsNullOrEmpty(factor1))
                                    {
                                        ((RadioButton)ctrl).Checked = true;
                                    }
                                    if (ctrl.Tag != null && ctrl.Tag.GetType() == typeof(FactorControls))
                                    {
                                        FactorControls fc = (FactorControls)ctrl.Tag;
                                        if (fc == FactorControls.ZJ5N)
                                        {

                                            ComboBox cbo = ctrl as ComboBox;
                                            int i = 0;
                                            // Unlike the other models, an empty factor1 is
                                            // tolerated here. i stays 0, so the first year and
                                            // period are selected.
                                            if (!string.IsNullOrEmpty(factor1))
                                            {
                                                string strTMP = factor1.Substring(0, 4);
                                                for (i = 0; i < cbo.Items.Count; i++)
                                                {
                                                    comboboxitem item = cbo.Items[i] as comboboxitem;
                                                    if (item.value == strTMP)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }

                                            cbo.SelectedIndex = i;
                                        }
                                        else if (fc == FactorControls.NZJDB)
                                        {

                                            ComboBox cbo = ctrl as ComboBox;
                                            int i = 0;
                                            if (!string.IsNullOrEmpty(factor1))
                                            {
                                                string strTMP = factor1.Substring(4, 6);
                                                for (i = 0; i < cbo.Items.Count; i++)
                                                {
                                                    comboboxitem item = cbo.Items[i] as comboboxitem;
                                                    if (item.value == strTMP)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }

                                            cbo.SelectedIndex = i;
                                        }
                                    }
                                }

                                // fc1 picks the publication-time option from factor2.
                                FactorControls fc1 = FactorControls.NULL;

                                // In model 5, factor2 holds the publication-date condition.
                                // Without the marker, a date equal to one month ago means 最近一个月;
                                // any other date falls back to 最近三个月.
                                if (factor2.Contains(strLastTag))
                                {
                                    fc1 = FactorControls.ZX;
                                }
                                else
                                {
                                    System.DateTime dtCompare = System.DateTime.Now;
                                    dtCompare = dtCompare.AddMonths(-1);
                                    string strCompareDate = dtCompare.ToString("yyyy-MM-dd");
                                    // The stored date is compared with the date one month before
                                    // today, which is the bound ZJYGY writes.
                                    if (factor2.Contains(strCompareDate))
                                    {
                                        fc1 = FactorControls.ZJYGY;
                                    }
                                    else
                                    {
                                        fc1 = FactorControls.ZJSGY;
                                    }
                                }
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.RadioButton) && ctrl.Tag.GetType() == typeof(FactorControls) && fc1 == (FactorControls)ctrl.Tag)
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            rbCtrl.Checked = true;
                                        }

                                    }
                                }


                                break;

                            case "6":
                                // Later matches override earlier ones, so the order of these
                                // checks matters. Future windows require today's date as well,
                                // because they store today as the range start.
                                FactorControls fc2 = FactorControls.NULL;

                                // Today's date is needed by the 最新 test and by every future-window
                                // test.
                                string strToday = System.DateTime.Now.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strLastTag) && factor1.Contains(strToday))
                                {
                                    fc2 = FactorControls.ZX;
                                }
                                // Each window is recognised by the bound it would write if saved
                                // today, for example today minus one month for ZJYGY.
                                System.DateTime dtMsg = System.DateTime.Now;
                                dtMsg = dtMsg.AddMonths(-1);
                                string strCompareDate1 = dtMsg.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate1))
                                {
                                    fc2 = FactorControls.ZJYGY;
                                }

                                dtMsg = System.DateTime.Now;
                                dtMsg = dtMsg.AddMonths(-3);
                                strCompareDate1 = dtMsg.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate1))
                                {
                                    fc2 = FactorControls.ZJSGY;
                                }

                                dtMsg = System.DateTime.Now;
                                dtMsg = dtMsg.AddMonths(-6);
                                strCompareDate1 = dtMsg.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate1))
                                {
                                    fc2 = FactorControls.ZJLGY;
                                }

                                dtMsg = System.DateTime.Now;
                                dtMsg = dtMsg.AddYears(-1);
                                strCompareDate1 = dtMsg.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate1))
                                {
                                    fc2 = FactorControls.ZJYN;
                                }

                                dtMsg = System.DateTime.Now;
                                dtMsg = dtMsg.AddMonths(1);
                                strCompareDate1 = dtMsg.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate1) && factor1.Contains(strToday))
                                {
                                    fc2 = FactorControls.WLYGY;
                                }

                                dtMsg = System.DateTime.Now;
                                dtMsg = dtMsg.AddMonths(3);
                                strCompareDate1 = dtMsg.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate1) && factor1.Contains(strToday))
                                {
                                    fc2 = FactorControls.WLSGY;
                                }
                                dtMsg = System.DateTime.Now;
                                dtMsg = dtMsg.AddMonths(6);
                                strCompareDate1 = dtMsg.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate1) && factor1.Contains(strToday))
                                {
                                    fc2 = FactorControls.WLLGY;
                                }

                                dtMsg = System.DateTime.Now;
                                dtMsg = dtMsg.AddYears(1);
                                strCompareDate1 = dtMsg.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate1) && factor1.Contains(strToday))
                                {
                                    fc2 = FactorControls.WLYN;
                                }

                                // On a match, only that radio button is checked. Otherwise the
                                // stored range goes into the two custom pickers.
                                if (fc2 != FactorControls.NULL)
                                {
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null)
                                        {
                                            Type type = ctrl.GetType();
                                            if (type == typeof(System.Windows.Forms.RadioButton) && ctrl.Tag.GetType() == typeof(FactorControls) && fc2 == (FactorControls)ctrl.Tag)
                                            {
                                                RadioButton rbCtrl = ctrl as RadioButton;
                                                rbCtrl.Checked = true;
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null && ctrl.Tag.ToString() == "pre")
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            rbCtrl.Checked = true;
                                            string strBeginTime = "";
                                            string strEndTime = "";
                                            // The custom range is read at fixed offsets of the
                                            // "start And end" text from GetFactorValueFromFactor:
                                            // 0–9 and 15–24.
                                            strBeginTime = factor1.Substring(0, 10);
                                            strEndTime = factor1.Substring(15, 10);
                                            DateTimePicker dtpBegin = null;
                                            DateTimePicker dtpEnd = null;
                                            foreach (Control c in frm.Controls)
                                            {
                                                if (c.Tag != null && c.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    FactorControls fct = (FactorControls)c.Tag;
                                                    if (fct == FactorControls.XZRQ)
                                                    {
                                                        // Pickers are assigned in add order, so the first
                                                        // XZRQ control gets the start date and the second
                                                        // the end date.
                                                        if (dtpBegin == null)
                                                        {
                                                            dtpBegin = c as DateTimePicker;
                                                            // Example: "2024-01-01 And 2024-03-31" gives the
                                                            // start picker 2024-01-01 and the end picker
                                                            // 2024-03-31.
                                                            dtpBegin.Value = System.DateTime.Parse(strBeginTime);

                                                        }
                                                        else if (dtpEnd == null)
                                                        {
                                                            dtpEnd = c as DateTimePicker;
                                                            dtpEnd.Value = System.DateTime.Parse(strEndTime);

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                break;
                            case "7":

                                FactorControls fc3 = FactorControls.NULL;

                                // Today's date is used by the 最新 test below.
                                string strToday1 = System.DateTime.Now.ToString("yyyy-MM-dd");
                                // As in model 2, 最新 matches only when the stored date is today.
                                // The checks below may override it, so their order matters.
                                if (factor1.Contains(strLastTag) && factor1.Contains(strToday1))
                                {
                                    fc3 = FactorControls.ZX;
                                }

                                // SSSR replaces the whole condition with strFirstDate, so
                                // GetFactorValueFromFactor returns it unchanged and Contains finds
                                // it.
                                if (factor1.Contains(strFirstDate))
                                {
                                    fc3 = FactorControls.SSSR;
                                }

                                System.DateTime dtMsg1 = System.DateTime.Now;
                                // This is a plain calendar offset. Because 上一交易日 is stored as
                                // today minus one day, this test matches it on any day.
                                dtMsg1 = dtMsg1.AddDays(-1);
                                string strCompareDate2 = dtMsg1.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate2))
                                {
                                    fc3 = FactorControls.SYJYR;
                                }

                                dtMsg1 = System.DateTime.Now;
                                dtMsg1 = dtMsg1.AddDays(-7);
                                strCompareDate2 = dtMsg1.ToString("yyyy-MM-dd");
                                // Seven calendar days back is the same offset YZQ writes.
                                if (factor1.Contains(strCompareDate2))
                                {
                                    fc3 = FactorControls.YZQ;
                                }
                                dtMsg1 = System.DateTime.Now;
                                dtMsg1 = dtMsg1.AddMonths(-1);
                                strCompareDate2 = dtMsg1.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate2))
                                {
                                    fc3 = FactorControls.YYQ;
                                }
                                dtMsg1 = System.DateTime.Now;
                                dtMsg1 = dtMsg1.AddMonths(-3);
                                strCompareDate2 = dtMsg1.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate2))
                                {
                                    fc3 = FactorControls.SGYQ;
                                }
                                dtMsg1 = System.DateTime.Now;
                                dtMsg1 = dtMsg1.AddMonths(-6);
                                strCompareDate2 = dtMsg1.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate2) && factor1.Contains(strToday1))
                                {
                                    fc3 = FactorControls.LGYQ;
                                }
                                dtMsg1 = System.DateTime.Now;
                                dtMsg1 = dtMsg1.AddYears(-1);
                                strCompareDate2 = dtMsg1.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate2) && factor1.Contains(strToday1))
                                {
                                    fc3 = FactorControls.YNQ;
                                }

                                if (fc3 != FactorControls.NULL)
                                {
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null)
                                        {
                                            Type type = ctrl.GetType();
                                            if (type == typeof(System.Windows.Forms.RadioButton) && ctrl.Tag.GetType() == typeof(FactorControls) && fc3 == (FactorControls)ctrl.Tag)
                                            {
                                                RadioButton rbCtrl = ctrl as RadioButton;
                                                rbCtrl.Checked = true;
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null && ctrl.Tag.ToString() == "pre")
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            rbCtrl.Checked = true;
                                            string strBeginTime = "";
                                            // The condition was already reduced to its quoted
                                            // value, so IndexOf returns -1 and the substring
                                            // starts at 0, taking the first 10 characters as the
                                            // date.
                                            int nIndex = factor1.IndexOf("'");
                                            strBeginTime = factor1.Substring(nIndex + 1, 10);
                                            foreach (Control c in frm.Controls)
                                            {
                                                if (c.Tag != null && c.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    FactorControls fct = (FactorControls)c.Tag;
                                                    if (fct == FactorControls.XZRQ)
                                                    {
                                                        DateTimePicker dtpBegin = c as DateTimePicker;
                                                        // The first XZRQ picker receives the date, and the
                                                        // loop stops there.
                                                        dtpBegin.Value = System.DateTime.Parse(strBeginTime);
                                                        break;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                break;
                            case "8":



                                // Model 8 restores only the forecast-year combo.
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.ComboBox) && ctrl.Tag.GetType() == typeof(FactorControls) && ((FactorControls)ctrl.Tag) == FactorControls.YCND)
                                        {
                                            ComboBox cbo = (ComboBox)ctrl;

                                            int i = 0;
                                            for (i = 0; i < cbo.Items.Count; i++)
                                            {
                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                // Model 8 stores only the year, so factor1 is
                                                // compared directly with the combo values.
                                                if (item.value == factor1)
                                                {
                                                    break;
                                                }
                                            }
                                            // Example: in 2025, factor1 "2026" selects index 1.
                                            cbo.SelectedIndex = i;
                                        }
                                    }
                                }
                                break;
                            case "9":
                                // fc4 collects the matching option; a later match overrides an
                                // earlier one.
                                FactorControls fc4 = FactorControls.NULL;
                                // Any marker means 最新. The window checks below can override it, so
                                // their order decides the result.
                                if (factor1.Contains(strLastTag))
                                {
                                    fc4 = FactorControls.ZX;
                                }
                                System.DateTime dtMsg2 = System.DateTime.Now;
                                dtMsg2 = dtMsg2.AddMonths(-1);
                                string strCompareDate3 = dtMsg2.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate3))
                                {
                                    fc4 = FactorControls.ZJYGY;
                                }
                                dtMsg2 = System.DateTime.Now;
                                dtMsg2 = dtMsg2.AddMonths(-3);
                                strCompareDate3 = dtMsg2.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate3))
                                {
                                    fc4 = FactorControls.ZJSGY;
                                }
                                dtMsg2 = System.DateTime.Now;
                                dtMsg2 = dtMsg2.AddMonths(-6);
                                strCompareDate3 = dtMsg2.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate3))
                                {
                                    fc4 = FactorControls.ZJLGY;
                                }
                                dtMsg2 = System.DateTime.Now;
                                dtMsg2 = dtMsg2.AddYears(-1);
                                strCompareDate3 = dtMsg2.ToString("yyyy-MM-dd");
                                if (factor1.Contains(strCompareDate3))
                                {
                                    fc4 = FactorControls.ZJYN;
                                }

                                if (fc4 != FactorControls.NULL)
                                {
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null)
                                        {
                                            Type type = ctrl.GetType();
                                            if (type == typeof(System.Windows.Forms.RadioButton) && ctrl.Tag.GetType() == typeof(FactorControls) && fc4 == (FactorControls)ctrl.Tag)
                                            {
                                                RadioButton rbCtrl = ctrl as RadioButton;
                                                rbCtrl.Checked = true;
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null && ctrl.Tag.ToString() == "pre")
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            rbCtrl.Checked = true;
                                            string strBeginTime = "";
                                            string strEndTime = "";
                                            // The stored range is read at offsets 0 and 15, as in
                                            // model 6.
                                            strBeginTime = factor1.Substring(0, 10);
                                            strEndTime = factor1.Substring(15, 10);
                                            DateTimePicker dtpBegin = null;
                                            DateTimePicker dtpEnd = null;
                                            foreach (Control c in frm.Controls)
                                            {
                                                if (c.Tag != null && c.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    FactorControls fct = (FactorControls)c.Tag;
                                                    if (fct == FactorControls.XZRQ)
                                                    {
                                                        if (dtpBegin == null)
                                                        {
                                                            dtpBegin = c as DateTimePicker;
                                                            dtpBegin.Value = System.DateTime.Parse(strBeginTime);

                                                        }
                                                        else if (dtpEnd == null)
                                                        {
                                                            dtpEnd = c as DateTimePicker;
                                                            dtpEnd.Value = System.DateTime.Parse(strEndTime);

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }


                                break;
                            case "10":

                                // Model 10 restores the year and period from factor1, and the
                                // category from factor2 in the loop below.
                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null && ctrl.Tag.GetType() == typeof(FactorControls))
                                    {
                                        FactorControls fc = (FactorControls)ctrl.Tag;
                                        if (fc == FactorControls.ZJ5N)
                                        {
                                            string strTMP = factor1.Substring(0, 4);
                                            ComboBox cbo = ctrl as ComboBox;
                                            int i = 0;
                                            for (i = 0; i < cbo.Items.Count; i++)
                                            {
                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                if (item.value == strTMP)
                                                {
                                                    break;
                                                }
                                            }

                                            cbo.SelectedIndex = i;
                                        }
                                        else if (fc == FactorControls.NZJDB)
                                        {
                                            // Model 10 stores the full date in factor1, so the
                                            // period suffix is cut from it, as in model 4.
                                            string strTMP = factor1.Substring(4, 6);
                                            ComboBox cbo = ctrl as ComboBox;
                                            int i = 0;
                                            for (i = 0; i < cbo.Items.Count; i++)
                                            {
                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                if (item.value == strTMP)
                                                {
                                                    break;
                                                }
                                            }

                                            cbo.SelectedIndex = i;
                                        }

                                    }
                                }

                                foreach (Control ctrl in frm.Controls)
                                {
                                    if (ctrl.Tag != null)
                                    {
                                        Type type = ctrl.GetType();
                                        if (type == typeof(System.Windows.Forms.ComboBox) && ctrl.Tag.GetType() == typeof(FactorControls) && ((FactorControls)ctrl.Tag) == FactorControls.PXLB)
                                        {
                                            ComboBox cbo = (ComboBox)ctrl;

                                            int i = 0;
                                            for (i = 0; i < cbo.Items.Count; i++)
                                            {
                                                comboboxitem item = cbo.Items[i] as comboboxitem;
                                                if (item.value == factor2)
                                                {
                                                    break;
                                                }
                                            }
                                            // Example: factor2 "2" selects index 1, 年度股息.
                                            cbo.SelectedIndex = i;
                                        }
                                    }
                                }

                                break;

                            case "11":

                                FactorControls fc5 = FactorControls.NULL;
                                // 最新 is the only fixed option in model 11, so anything without the
                                // marker is read as a custom range.
                                if (factor1.Contains(strLastTag))
                                {
                                    fc5 = FactorControls.ZX;
                                }

                                if (fc5 != FactorControls.NULL)
                                {
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null)
                                        {
                                            Type type = ctrl.GetType();
                                            if (type == typeof(System.Windows.Forms.RadioButton) && ctrl.Tag.GetType() == typeof(FactorControls) && fc5 == (FactorControls)ctrl.Tag)
                                            {
                                                RadioButton rbCtrl = ctrl as RadioButton;
                                                rbCtrl.Checked = true;
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    foreach (Control ctrl in frm.Controls)
                                    {
                                        if (ctrl.Tag != null && ctrl.Tag.ToString() == "pre")
                                        {
                                            RadioButton rbCtrl = ctrl as RadioButton;
                                            rbCtrl.Checked = true;
                                            string strBeginTime = "";
                                            string strEndTime = "";
                                            // The range is read at offsets 0 and 15, as in models
                                            // 6 and 9.
                                            strBeginTime = factor1.Substring(0, 10);
                                            strEndTime = factor1.Substring(15, 10);
                                            DateTimePicker dtpBegin = null;
                                            DateTimePicker dtpEnd = null;
                                            foreach (Control c in frm.Controls)
                                            {
                                                if (c.Tag != null && c.Tag.GetType() == typeof(FactorControls))
                                                {
                                                    FactorControls fct = (FactorControls)c.Tag;
                                                    if (fct == FactorControls.XZRQ)
                                                    {
                                                        if (dtpBegin == null)
                                                        {
                                                            dtpBegin = c as DateTimePicker;
                                                            dtpBegin.Value = System.DateTime.Parse(strBeginTime);

                                                        }
                                                        else if (dtpEnd == null)
                                                        {
                                                            dtpEnd = c as DateTimePicker;
                                                            dtpEnd.Value = System.DateTime.Parse(strEndTime);

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                break;
                        }



                        // Returns true once the row's case has run without an exception.
                        return true;
                    }
                }
            }
            catch { }

            // Returns false for a missing catalog or row, or after a caught exception.
            return false;
        }

        /// <summary>
        /// 从控件里获取值，并获取控件的提示文本
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string GetFactorValueFromControl(string sort, ref string factor1, ref string factor2, Control ctrl, FactorControls ctrlType, ref string text)
        {
            // Option types append an operator and a quoted value to factor1, and for report
            // periods also to factor2, then return null. Combo and picker types leave factor1 and
            // factor2 untouched and return their value. Every handled type appends display text.
            switch (ctrlType)
            {

                case FactorControls.QNNB:
                    // nYear is last year, for example 2024 in 2025.
                    int nYear = System.DateTime.Now.Year - 1;
                    if (sort == "1")
                    {
                        // Example: with the current year 2025 and sort "1" this gives
                        // "col='2024-12-31'" and "col2='1'". With another sort it gives
                        // "col='2024'" and "col2='4'".
                        factor1 = factor1 + "='" + nYear + "-12-31'";
                        factor2 = factor2 + "='1'";
                    }
                    else
                    {
                        // Under the year-plus-quarter encoding, the first column gets the year
                        // alone.
                        factor1 = factor1 + "='" + nYear.ToString() + "'";
                        // Quarter 4 marks the annual report.
                        factor2 = factor2 + "='4'";
                    }
                    text = text + ",去年年报";
                    break;
                case FactorControls.ZXNB:
                    // ZXNB uses the current year's year-end as its upper bound.
                    nYear = System.DateTime.Now.Year;
                    if (sort == "1")
                    {
                        // The space before the marker is part of the stored value.
                        // SetSelectedValue only checks that the marker is present.
                        factor1 = factor1 + "<='" + nYear + "-12-31 " + strLastTag + "'";
                        factor2 = factor2 + "='1'";
                    }
                    else
                    {
                        // Under the other sort, the marker follows the year directly, for example
                        // "2025{LAST}".
                        factor1 = factor1 + "<='" + nYear + strLastTag + "'";
                        factor2 = factor2 + "='4'";
                    }
                    text = text + ",最新年报";
                    break;
                case FactorControls.JNZB:
                    // JNZB uses the current year: "-06-30" under sort "1", quarter 2 otherwise.
                    nYear = System.DateTime.Now.Year;
                    if (sort == "1")
                    {
                        factor1 = factor1 + "='" + nYear + "-06-30'";
                        factor2 = factor2 + "='1'";
                    }
                    else
                    {
                        factor1 = factor1 + "='" + nYear.ToString() + "'";
                        factor2 = factor2 + "='2'";
                    }
                    text = text + ",今年中报";
                    break;
                case FactorControls.QNZB:
                    nYear = System.DateTime.Now.Year - 1;
                    if (sort == "1")
                    {
                        factor1 = factor1 + "='" + nYear + "-06-30'";
                        factor2 = factor2 + "='1'";
                    }
                    else
                    {
                        factor1 = factor1 + "='" + nYear.ToString() + "'";
                        factor2 = factor2 + "='2'";
                    }
                    text = text + ",去年中报";
                    break;
                case FactorControls.JNYJ:
                    // JNYJ uses the current year: "-03-31" under sort "1", quarter 1 otherwise.
                    nYear = System.DateTime.Now.Year;
                    if (sort == "1")
                    {
                        factor1 = factor1 + "='" + nYear + "-03-31'";
                        factor2 = factor2 + "='1'";
                    }
                    else
                    {
                        factor1 = factor1 + "='" + nYear.ToString() + "'";
                        factor2 = factor2 + "='1'";
                    }
                    text = text + ",今年一季";
                    break;
                case FactorControls.QNYJ:
                    nYear = System.DateTime.Now.Year - 1;
                    if (sort == "1")
                    {
                        factor1 = factor1 + "='" + nYear + "-03-31'";
                        factor2 = factor2 + "='1'";
                    }
                    else
                    {
                        factor1 = factor1 + "='" + nYear.ToString() + "'";
                        factor2 = factor2 + "='1'";
                    }
                    text = text + ",去年一季";
                    break;
                case FactorControls.JNSJ:
                    // JNSJ uses the current year: "-09-30" under sort "1", quarter 3 otherwise.
                    nYear = System.DateTime.Now.Year;
                    if (sort == "1")
                    {
                        factor1 = factor1 + "='" + nYear + "-09-30'";
                        factor2 = factor2 + "='1'";
                    }
                    else
                    {
                        factor1 = factor1 + "='" + nYear.ToString() + "'";
                        factor2 = factor2 + "='3'";
                    }
                    text = text + ",今年三季";
                    break;
                case FactorControls.QNSJ:
                    nYear = System.DateTime.Now.Year - 1;
                    if (sort == "1")
                    {
                        factor1 = factor1 + "='" + nYear + "-09-30'";
                        factor2 = factor2 + "='1'";
                    }
                    else
                    {
                        factor1 = factor1 + "='" + nYear.ToString() + "'";
                        factor2 = factor2 + "='3'";
                    }
                    text = text + ",去年三季";
                    break;
                case FactorControls.ZXZG:
                    System.DateTime dtMsg = System.DateTime.Now;
                    // 最新招股 uses yesterday's date with the marker. Its sort "1" and sort "2" codes,
                    // "2" and "5", are what SetSelectedValue uses to recognise it.
                    dtMsg = dtMsg.AddDays(-1);
                    string strCompare = dtMsg.ToString("yyyy-MM-dd");
                    factor1 = factor1 + "<='" + strCompare + strLastTag + "'";
                    if (sort == "1")
                    {
                        // Code "2" in the second column marks 最新招股 under sort "1".
                        factor2 = factor2 + "='2'";
                    }
                    else
                    {
                        // Code "5" marks 最新招股 under any other sort.
                        factor2 = factor2 + "='5'";
                    }
                    text = text + ",最新招股";
                    break;
                case FactorControls.ZJ5N:
                    ComboBox cbo5N = ctrl as ComboBox;
                    comboboxitem cbi5N = cbo5N.SelectedItem as comboboxitem;
                    // All combo types assume a selected item. Every combo built in GetBasicControl
                    // sets SelectedIndex, so SelectedItem is set as long as the combo stays
                    // unchanged.
                    text = text + "," + cbi5N.text;
                    // The returned year has no suffix, for example "2024".
                    return cbi5N.value.ToString();
                case FactorControls.YCND:
                    ComboBox cboND = ctrl as ComboBox;
                    comboboxitem cbiND = cboND.SelectedItem as comboboxitem;
                    text = text + "," + cbiND.text;
                    return cbiND.value.ToString();
                case FactorControls.NZJDB:
                    ComboBox cboZJDB = ctrl as ComboBox;
                    comboboxitem cbiZJDB = cboZJDB.SelectedItem as comboboxitem;
                    text = text + "," + cbiZJDB.text;
                    // Returns the month-day suffix, such as "-06-30", which callers append to the
                    // year.
                    return cbiZJDB.value.ToString();
                case FactorControls.HBDW:
                    ComboBox cboHBDW = ctrl as ComboBox;
                    comboboxitem cbiDW = cboHBDW.SelectedItem as comboboxitem;
                    text = text + "," + cbiDW.text;
                    // Returns the unit code "1" to "5".
                    return cbiDW.value.ToString();
                case FactorControls.ZX:
                    System.DateTime dtMsg3 = System.DateTime.Now;
                    string strCompare1 = dtMsg3.ToString("yyyy-MM-dd");
                    // 最新 is today's date with the marker. SetSelectedValue for models 2, 6 and 7
                    // compares this date with the current day.
                    factor1 = factor1 + "<='" + strCompare1 + strLastTag + "'";
                    text = text + ",最新";
                    break;
                case FactorControls.XZRQ:
                    DateTimePicker dtpXZRQ = ctrl as DateTimePicker;
                    // The display text and the returned value use the same "yyyy-MM-dd" form, so
                    // the from/to checks can compare them as strings.
                    text = text + "," + dtpXZRQ.Value.ToString("yyyy-MM-dd");
                    return dtpXZRQ.Value.ToString("yyyy-MM-dd");
                case FactorControls.GDLX:
                    ComboBox cboLX = ctrl as ComboBox;
                    comboboxitem cbiLX = cboLX.SelectedItem as comboboxitem;
                    text = text + "," + cbiLX.text;
                    // Returns the rank "1" to "4".
                    return cbiLX.value.ToString();
                case FactorControls.JJLX:
                    ComboBox cboJJLX = ctrl as ComboBox;
                    comboboxitem cbiJJLX = cboJJLX.SelectedItem as comboboxitem;
                    text = text + "," + cbiJJLX.text;
                    // Returns the type text, which is also the item's value.
                    return cbiJJLX.value.ToString();
                case FactorControls.ZJYGY:
                    DateTime dtZJYGY = System.DateTime.Now;
                    dtZJYGY = dtZJYGY.AddMonths(-1);
                    string strZJYGY = dtZJYGY.ToString("yyyy-MM-dd");
                    // Past windows become a lower bound, for example "col>='2024-04-15'" when
                    // today is 2024-05-15. AddMonths clamps the day, so from 2024-03-31 one month
                    // back is 2024-02-29.
                    factor1 = factor1 + ">='" + strZJYGY + "'";
                    text = text + ",最近一个月";
                    break;
                case FactorControls.ZJSGY:
                    DateTime dtZJSGY = System.DateTime.Now;
                    dtZJSGY = dtZJSGY.AddMonths(-3);
                    string strZJSGY = dtZJSGY.ToString("yyyy-MM-dd");
                    // Three months back, for example "col>='2024-02-15'" when today is 2024-05-15.
                    factor1 = factor1 + ">='" + strZJSGY + "'";
                    text = text + ",最近三个月";
                    break;
                case FactorControls.ZJLGY:
                    DateTime dtZJLGY = System.DateTime.Now;
                    dtZJLGY = dtZJLGY.AddMonths(-6);
                    string strZJLGY = dtZJLGY.ToString("yyyy-MM-dd");
                    // Six months back, with the same day clamping as AddMonths above.
                    factor1 = factor1 + ">='" + strZJLGY + "'";
                    text = text + ",最近六个月";
                    break;
                case FactorControls.ZJYN:
                    DateTime dtZJYN = System.DateTime.Now;
                    dtZJYN = dtZJYN.AddYears(-1);
                    string strZJYN = dtZJYN.ToString("yyyy-MM-dd");
                    // One year back. AddYears turns 29 February into 28 February.
                    factor1 = factor1 + ">='" + strZJYN + "'";
                    text = text + ",最近一年";
                    break;
                case FactorControls.WLYGY:
                    DateTime dtWLYGY = System.DateTime.Now;
                    // Today's date is the start of every future range.
                    string strnow = dtWLYGY.ToString("yyyy-MM-dd");
                    dtWLYGY = System.DateTime.Now;
                    dtWLYGY = dtWLYGY.AddMonths(1);
                    string strTmp = dtWLYGY.ToString("yyyy-MM-dd");
                    // Future windows repeat the column name to form a closed range, for example
                    // "col>='2024-05-15' And col<= '2024-06-15'". After extraction the end date
                    // sits at offset 15 again.
                    factor1 = factor1 + ">='" + strnow + "' And " + factor1 + "<= '" + strTmp + "'";
                    text = text + ",未来一个月";
                    break;
                case FactorControls.WLSGY:
                    DateTime dtWLSGY = System.DateTime.Now;
                    string strnow1 = dtWLSGY.ToString("yyyy-MM-dd");
                    dtWLSGY = System.DateTime.Now;
                    dtWLSGY = dtWLSGY.AddMonths(3);
                    string strTmp1 = dtWLSGY.ToString("yyyy-MM-dd");
                    // Same layout as the one-month range, but ending three months ahead.
                    factor1 = factor1 + ">='" + strnow1 + "' And " + factor1 + "<= '" + strTmp1 + "'";
                    text = text + ",未来三个月";
                    break;
                case FactorControls.WLLGY:
                    DateTime dtWLLGY = System.DateTime.Now;
                    string strnow2 = dtWLLGY.ToString("yyyy-MM-dd");
                    dtWLLGY = System.DateTime.Now;
                    dtWLLGY = dtWLLGY.AddMonths(6);
                    string strTmp2 = dtWLLGY.ToString("yyyy-MM-dd");
                    factor1 = factor1 + ">='" + strnow2 + "' And " + factor1 + "<= '" + strTmp2 + "'";
                    text = text + ",未来六个月";
                    break;
                case FactorControls.WLYN:
                    DateTime dtWLYN = System.DateTime.Now;
                    string strnow3 = dtWLYN.ToString("yyyy-MM-dd");
                    dtWLYN = System.DateTime.Now;
                    dtWLYN = dtWLYN.AddYears(1);
                    string strTmp3 = dtWLYN.ToString("yyyy-MM-dd");
                    factor1 = factor1 + ">='" + strnow3 + "' And " + factor1 + "<= '" + strTmp3 + "'";
                    text = text + ",未来一年";
                    break;
                case FactorControls.SYJYR:
                    DateTime dtSYJYR = System.DateTime.Now;
                    dtSYJYR = dtSYJYR.AddDays(-1);
                    string strSYJYR = dtSYJYR.ToString("yyyy-MM-dd");
                    // The trading-day offsets are upper bounds with the marker. The restore code
                    // finds them by their date string alone.
                    factor1 = factor1 + "<='" + strSYJYR + strLastTag + "'";
                    text = text + ",上一交易日";
                    break;
                case FactorControls.YZQ:
                    DateTime dtYZQ = System.DateTime.Now;
                    dtYZQ = dtYZQ.AddDays(-7);
                    string strYZQ = dtYZQ.ToString("yyyy-MM-dd");
                    // Seven calendar days back, with the marker.
                    factor1 = factor1 + "<='" + strYZQ + strLastTag + "'";
                    text = text + ",一周前";
                    break;
                case FactorControls.YYQ:
                    DateTime dtYYQ = System.DateTime.Now;
                    dtYYQ = dtYYQ.AddMonths(-1);
                    string strYYQ = dtYYQ.ToString("yyyy-MM-dd");
                    // One month back, with the marker.
                    factor1 = factor1 + "<='" + strYYQ + strLastTag + "'";
                    text = text + ",一月前";
                    break;
                case FactorControls.SGYQ:
                    DateTime dtSGYQ = System.DateTime.Now;
                    dtSGYQ = dtSGYQ.AddMonths(-3);
                    string strSGYQ = dtSGYQ.ToString("yyyy-MM-dd");
                    factor1 = factor1 + "<='" + strSGYQ + strLastTag + "'";
                    text = text + ",三个月前";
                    break;
                case FactorControls.LGYQ:
                    DateTime dtLGYQ = System.DateTime.Now;
                    dtLGYQ = dtLGYQ.AddMonths(-6);
                    string strLGYQ = dtLGYQ.ToString("yyyy-MM-dd");
                    factor1 = factor1 + "<='" + strLGYQ + strLastTag + "'";
                    text = text + ",六个月前";
                    break;
                case FactorControls.YNQ:
                    DateTime dtYNQ = System.DateTime.Now;
                    dtYNQ = dtYNQ.AddYears(-1);
                    string strYNQ = dtYNQ.ToString("yyyy-MM-dd");
                    // One year back, with the marker.
                    factor1 = factor1 + "<='" + strYNQ + strLastTag + "'";
                    text = text + ",一年前";
                    break;
                case FactorControls.SSSR:
                    // This replaces the whole condition, dropping the column name. Only the marker
                    // remains.
                    factor1 = strFirstDate;
                    text = text + ",上市首日";
                    break;

                case FactorControls.PXLB:
                    ComboBox cboPXLB = ctrl as ComboBox;
                    comboboxitem cbiPXLB = cboPXLB.SelectedItem as comboboxitem;
                    text = text + "," + cbiPXLB.text;
                    // Returns the category code "1" to "6".
                    return cbiPXLB.value.ToString();




            }
            // Option types break out of the switch and return null. Callers of those types must
            // ignore the return value.
            return null;
        }


        /// <summary>
        /// 修改因子时，如果没有取得此数据集应设置默认值
        /// </summary>
        /// <param name="strID"></param>
        private static void GetDefaultValues(string strID)
        {
            // Fills the same static results as a confirmed dialog, using only the catalog row and
            // the current date and no controls.
            if (ConditionSelecedManage.DistillDataCatalog != null)
            {
                DataRow drFind = ConditionSelecedManage.DistillDataCatalog.Rows.Find(strID);
                if (drFind != null)
                {
                    string strModelCode = drFind["ModelCode"].ToString();
                    string sort = drFind["Sort"].ToString();
                    string dataParameter = drFind["DateParameter"].ToString();
                    switch (strModelCode)
                    {
                        case "1":
                            // A DateParameter without a comma makes parameter[1] throw here, and
                            // this method has no catch.
                            string[] parameter = dataParameter.Split(',');

                            // QNNB does not read ctrl, so passing null is allowed here. The same
                            // holds for ZX, ZJSGY and ZJYGY below.
                            GetFactorValueFromControl(sort, ref parameter[0], ref parameter[1], null, FactorControls.QNNB, ref strFactorText);
                            // The unit defaults to "1" (元) with matching text, not to the dialog's
                            // default of 千元.
                            strUnit = "1";
                            strFactorText += ",元";
                            // Example: in 2025 with sort "1", this gives "col='2024-12-31'",
                            // "col2='1'" and the text ",去年年报,元".
                            strFactor1Result = parameter[0];
                            strFactor2Result = parameter[1];
                            break;
                        case "2":
                            string parameter1 = dataParameter;
                            string parameter2 = "";
                            // Model 2 defaults to 最新, giving "col<='<today>{LAST}'".
                            GetFactorValueFromControl(sort, ref parameter1, ref parameter2, null, FactorControls.ZX, ref strFactorText);
                            strFactor1Result = parameter1;
                            break;
                        case "3":
                            parameter = dataParameter.Split(',');
                            GetFactorValueFromControl(sort, ref parameter[0], ref parameter[1], null, FactorControls.ZX, ref strFactorText);
                            // The default rank is the largest shareholder, value "1", which is the
                            // GDLX combo's first item.
                            parameter[1] = parameter[1] + "='1'";
                            strFactorText += ",第一大股东";
                            strFactor1Result = parameter[0];
                            strFactor2Result = parameter[1];
                            break;
                        case "4":
                            parameter = dataParameter.Split(',');
                            // Models 4 and 10 default to last year's annual report. The date is
                            // written directly because no combo exists. Example: in 2025 this
                            // gives "col='2024-12-31'".
                            strFactor1Result = parameter[0] + "='" + (System.DateTime.Now.Year - 1) + "-12-31'";
                            strFactor2Result = parameter[1] + "='基金'";
                            // The fund-type default text has no leading comma, unlike texts built
                            // through GetFactorValueFromControl.
                            strFactorText += (System.DateTime.Now.Year - 1) + "年报,基金";
                            break;
                        case "5":
                            parameter = dataParameter.Split(',');
                            // As in the dialog, model 5's publication condition goes into the
                            // second column, and the first column stays empty.
                            GetFactorValueFromControl(sort, ref parameter[1], ref parameter[0], null, FactorControls.ZX, ref strFactorText);
                            strFactorText = "," + strFactorText;
                            // strFactor1Result stays empty, as it does when the report-period
                            // option is unchecked in the dialog.
                            strFactor2Result = parameter[1];
                            break;
                        case "6":
                            parameter1 = dataParameter;
                            parameter2 = "";
                            // Model 6 defaults to 最近三个月, the same option SetDefaultValue checks.
                            GetFactorValueFromControl(sort, ref parameter1, ref parameter2, null, FactorControls.ZJSGY, ref strFactorText);
                            strFactor1Result = parameter1;
                            break;
                        case "7":
                            parameter1 = dataParameter;
                            parameter2 = "";
                            // Model 7 defaults to 最新.
                            GetFactorValueFromControl(sort, ref parameter1, ref parameter2, null, FactorControls.ZX, ref strFactorText);
                            strFactor1Result = parameter1;
                            break;
                        case "8":
                            parameter = dataParameter.Split(',');
                            string strValue1 = parameter[0];
                            // The default forecast year is next year, for example "col='2026'" in
                            // 2025.
                            strFactor1Result = strValue1 + "='" + (System.DateTime.Now.Year + 1) + "'";
                            // The text is the bare year, with no leading comma.
                            strFactorText = System.Convert.ToString(System.DateTime.Now.Year + 1);
                            break;
                        case "9":
                            parameter1 = dataParameter;
                            parameter2 = "";
                            // Model 9 defaults to 最近一个月.
                            GetFactorValueFromControl(sort, ref parameter1, ref parameter2, null, FactorControls.ZJYGY, ref strFactorText);
                            strFactor1Result = parameter1;
                            break;
                        case "10":
                            parameter = dataParameter.Split(',');
                            strFactor1Result = parameter[0] + "='" + (System.DateTime.Now.Year - 1) + "-12-31'";
                            strFactor2Result = parameter[1] + "='1'";
                            // The text matches what the dialog builds for the same choice, for
                            // example "2024年报,中期股息".
                            strFactorText = System.Convert.ToString(System.DateTime.Now.Year - 1) + "年报,中期股息";
                            break;
                        case "11":
                            parameter1 = dataParameter;
                            parameter2 = "";
                            // Model 11 defaults to 最新.
                            GetFactorValueFromControl(sort, ref parameter1, ref parameter2, null, FactorControls.ZX, ref strFactorText);
                            strFactor1Result = parameter1;
                            break;
                    }
                }
            }

        }



    }
}
