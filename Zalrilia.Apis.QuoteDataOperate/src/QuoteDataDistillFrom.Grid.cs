/*
 * Adds securities picked through a key-entry wizard to the table behind a banded grid. Each pick
 * is checked against the exchange codes allowed for the current DistillType, and a pick already in
 * the table is focused instead of added again. Band and column widths are copied onto gridView1
 * and drive a horizontal scroll bar that hides bands rather than scrolling pixels. Cell text is
 * rewritten from the selected-factor table and the distill data catalog, which scales numbers by a
 * unit code and turns coded values into labels. Clicks on a band header focus the band's first
 * column or toggle its sort.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.ViewInfo;
using System.Data.SqlClient;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.QuoteDataOperate
{
    public partial class QuoteDataDistillFrom : Form
    {
        /// <summary>
        /// Only an unhandled letter or digit opens the wizard. The filter limits goods to exchange
        /// 81 for HKStock, or to 17 or 18 for Domestic. For any other DistillType the result stays
        /// null and the method returns. A chosen goods entry is found by its two values and passed
        /// to AppendWareCode.
        /// </summary>
        private void txtInputCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.Handled) return;
            if (char.IsLetterOrDigit(e.KeyChar))
            {
                KeysWizardResult result = null;
                if (DistillType == DataDistillType.HKStock) result = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods, this.PointToScreen(txtInputCode.Location), KeysWizardInputBoxDockStyle.Undeifned, "Value=81");
                else if (DistillType == DataDistillType.Domestic) result = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods, this.PointToScreen(txtInputCode.Location), KeysWizardInputBoxDockStyle.Undeifned, "Value='17' Or Value='18'");

                if (result == null) return;
                if (result.HasResult && result.Type == KeysWizardFilters.Goods)
                {
                    QuoteGoods goodsObject = QuoteCategoryManager.FindGoods(result.Value, result.Value2);
                    if (goodsObject != null)
                        AppendWareCode(goodsObject.ExchangeCode, goodsObject.GoodsCode, goodsObject.Name);
                }
            }
        }

        /// <summary>
        /// With everything selected, the next typed character replaces the previous "(code)name"
        /// text.
        /// </summary>
        private void txtInputCode_Enter(object sender, EventArgs e)
        {
            txtInputCode.SelectAll();
        }

        /// <summary>
        /// Exchanges outside the set for the current DistillType are dropped before anything
        /// changes, and other DistillType values accept every exchange. The row count display is
        /// refreshed on every accepted call, even when dtTable is null.
        /// </summary>
        public void AppendWareCode(string exchange, string seccode, string sname)
        {
            if (DistillType == DataDistillType.HKStock)
            {
                if (exchange != "81")
                    return;
            }
            else if (DistillType == DataDistillType.Domestic)
            {
                if (exchange != "17" && exchange != "18")
                    return;
            }

            txtInputCode.Text = "(" + seccode + ")" + sname;
            txtInputCode.SelectAll();

            if (dtTable != null)
            {
                // Matching on both Exchange and Code decides between adding and focusing, so this
                // method never adds the same security twice.
                DataRow[] drs = dtTable.Select("Exchange='" + exchange + "' And Code='" + seccode + "'");
                if (drs.Length < 1)
                {
                    this.advBandedGridView1.BeginUpdate();

                    // The array is positional, so the table's first three columns must be
                    // exchange, code and name, in that order.
                    dtTable.Rows.Add(new object[] { exchange, seccode, sname });

                    this.advBandedGridView1.EndUpdate();

                    // The focused handle is the last position in the default view, where the new
                    // row is expected to appear.
                    advBandedGridView1.FocusedRowHandle = dtTable.DefaultView.Count - 1;

                }
                else
                {
                    // The default view is copied in view order, with sort and filter applied, and
                    // the matched row's index in that copy becomes the focused handle. For
                    // example, if the match is third in view order, handle 2 is focused.
                    DataTable _dtTable = dtTable.DefaultView.ToTable();
                    DataRow[] _drs = _dtTable.Select("Exchange='" + exchange + "' And Code='" + seccode + "'");
                    if (_drs.Length > 0)
                    {
                        int index = _dtTable.Rows.IndexOf(_drs[0]);
                        advBandedGridView1.FocusedRowHandle = index;
                    }
                }
            }

            UpdateDisplayRowsNum();
        }

        private void rabDisplayNotNull_Click(object sender, EventArgs e)
        {
            // Here FirterSource gets the negated checked state, while rabDisplayAll_Click passes
            // its own state unchanged.
            FirterSource(!rabDisplayNotNull.Checked);
        }

        private void rabDisplayAll_Click(object sender, EventArgs e)
        {
            FirterSource(rabDisplayAll.Checked);
        }

        private void advBandedGridView1_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            // Both sides are null-checked because focus can move from or to no column.
            if (e.FocusedColumn != null)
            {
                e.FocusedColumn.AppearanceCell.BackColor = SystemColors.Control;
            }

            if (e.PrevFocusedColumn != null)
            {
                e.PrevFocusedColumn.AppearanceCell.BackColor = Color.White;
            }
        }

        private void advBandedGridView1_BandWidthChanged(object sender, DevExpress.XtraGrid.Views.BandedGrid.BandEventArgs e)
        {
            // Only the band's first column counts. Code and SSSName both map to gridView1's
            // StatName column, and other fields match by the same field name. If nothing matches,
            // no width changes, but the scroll bar is still recalculated.
            String fieldName = e.Band.Columns[0].FieldName;
            if (fieldName == "Code" || fieldName == "SSSName")
            {
                fieldName = "StatName";
            }
            foreach (DevExpress.XtraGrid.Columns.GridColumn item in gridView1.Columns)
            {
                if (item.FieldName == fieldName)
                {
                    item.Width = e.Band.Columns[0].Width;
                }
            }

            SetHScollBar();
        }

        void SetHScollBar()
        {
            int ViewWdith = gridControl1.Width - this.advBandedGridView1.IndicatorWidth;
            bool flag = false;
            int ii = 0;
            int totalWidth = 0;
            // Band widths are summed in order until the total first exceeds the grid width less
            // the indicator, and ii then holds the overflowing band. For example, with 8 bands
            // overflowing at band 5, Maximum becomes 8 - 5 + 10 = 13. If nothing overflows, the
            // bar is hidden and given zero height.
            for (ii = 0; ii < this.advBandedGridView1.Bands.Count; ii++)
            {
                totalWidth += this.advBandedGridView1.Bands[ii].Width;
                if (totalWidth > ViewWdith)
                {
                    flag = true;
                    break;
                }
            }
            if (flag)
            {
                this.hScrollBar1.Visible = true;
                this.hScrollBar1.Maximum = this.advBandedGridView1.Bands.Count - ii + 10;
                this.hScrollBar1.Height = 15;
            }
            else
            {
                this.hScrollBar1.Visible = false;
                this.hScrollBar1.Height = 0;
            }

        }

        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            // All bands are shown first, so that a smaller Value brings back bands hidden by an
            // earlier, larger one.
            foreach (DevExpress.XtraGrid.Views.BandedGrid.GridBand item in this.advBandedGridView1.Bands)
            {
                item.Visible = true;
            }
            // Bands 0 and 1 are never hidden here. The hidden bands run from 2 through Value + 1,
            // and stop at the last band. For example, Value 3 hides bands 2 to 4, and Value 0 none.
            for (int ii = 2; ii < this.hScrollBar1.Value + 2 && ii < this.advBandedGridView1.Bands.Count; ii++)
            {
                this.advBandedGridView1.Bands[ii].Visible = false;
            }
            // With panelStat visible, bands 1 through Value are also hidden. So Value 3 hides
            // bands 1 to 4 in total.
            if (this.panelStat.Visible)
            {
                for (int jj = 1; jj < this.hScrollBar1.Value + 1; jj++)
                {
                    this.advBandedGridView1.Bands[jj].Visible = false;
                }
            }
        }

        private void advBandedGridView1_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            // Same copying as the band handler, but the width comes from the resized column
            // itself.
            String fieldName = e.Column.FieldName;
            if (fieldName == "Code" || fieldName == "SSSName")
            {
                fieldName = "StatName";
            }
            foreach (DevExpress.XtraGrid.Columns.GridColumn item in gridView1.Columns)
            {
                if (item.FieldName == fieldName)
                {
                    item.Width = e.Column.Width;
                }
            }
            SetHScollBar();
        }

        private void advBandedGridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // Text is rewritten only when factors are loaded, the column is visible and the value
            // is non-empty. Otherwise the grid's default text stays.
            if (dtSelectedFactors != null && e.Column.Visible && e.Value != null && e.Value != DBNull.Value && e.Value.ToString() != "")
            {
                if (e.Value.ToString() == "N/A")
                {
                    e.DisplayText = "";
                    return;
                }

                string unit = "";
                string fieldType = "";
                string id = e.Column.FieldName;

                // Rows.Find searches by primary key, so a grid column's field name must be a key
                // of dtSelectedFactors. A column with no factor row keeps its default text.
                DataRow dr = dtSelectedFactors.Rows.Find(id);

                if (dr != null)
                {
                    unit = dr["Unit"].ToString();

                    // The catalog row, found by the factor's ID, supplies FieldType and the
                    // FieldName checks below. If it is missing, FieldType stays empty and no
                    // numeric formatting happens.
                    DataRow _d = ConditionSelecedManage.DistillDataCatalog.Rows.Find(dr["ID"]);
                    if (_d != null)
                    {
                        fieldType = _d["FieldType"].ToString();
                    }

                    // Units 2 to 5 divide by 1000, 10000, 1000000 and 100000000, and any other
                    // unit leaves the value unscaled. For example, 12345678 with unit 3 becomes
                    // 1234.5678 and shows as "1234.57". An unparsable value becomes 0 and shows as
                    // "0.00".
                    if (fieldType.ToLower() == "numeric")
                    {
                        double val = 0.0;
                        double.TryParse(e.Value.ToString(), out val);
                        if (!string.IsNullOrEmpty(unit))
                        {
                            switch (unit)
                            {
                                case "2":
                                    val = val / 1000.0;
                                    break;
                                case "3":
                                    val = val / 10000.0;
                                    break;
                                case "4":
                                    val = val / 1000000.0;
                                    break;
                                case "5":
                                    val = val / 100000000.0;
                                    break;
                                default:
                                    break;
                            }
                        }
                        e.DisplayText = val.ToString("0.00");
                    }

                    #region 板块
                    // The code mappings below run after numeric formatting and overwrite its text
                    // when a code matches. An unmatched code keeps the text set so far. Domestic
                    // maps three board codes and other types map two, with code 2 getting a
                    // different label in each.
                    if (_d["FieldName"].ToString().ToLower() == "board")
                    {
                        if (DistillType == DataDistillType.Domestic)
                        {
                            if (e.Value.ToString() == "1")
                            {
                                e.DisplayText = "主板";
                            }
                            else if (e.Value.ToString() == "2")
                            {
                                e.DisplayText = "中小企业板";
                            }
                            else if (e.Value.ToString() == "3")
                            {
                                e.DisplayText = "创业板";
                            }
                        }
                        else
                        {
                            if (e.Value.ToString() == "1")
                            {
                                e.DisplayText = "主板";
                            }
                            else if (e.Value.ToString() == "2")
                            {
                                e.DisplayText = "创业板";
                            }
                        }
                    }
                    #endregion

                    #region 交易所
                    // These exchange labels apply whatever the DistillType.
                    if (_d["FieldName"].ToString().ToLower() == "exchange")
                    {
                        if (e.Value.ToString() == "SSE")
                        {
                            e.DisplayText = "上交所";
                        }
                        else if (e.Value.ToString() == "SZSE")
                        {
                            e.DisplayText = "深交所";
                        }
                        else if (e.Value.ToString() == "SEHK")
                        {
                            e.DisplayText = "港交所";
                        }
                    }
                    #endregion

                    // Sector codes are trimmed before lookup, and an empty name leaves the text
                    // unchanged.
                    if (_d["FieldName"].ToString().ToLower() == "sector2")
                    {
                        string Name = this.GetSectorNameByCode(e.Value.ToString().Trim());
                        if (Name != "")
                        {
                            e.DisplayText = Name;
                        }
                    }
                    if (_d["FieldName"].ToString().ToLower() == "sort")
                    {
                        if (e.Value.ToString() == "1")
                        {
                            e.DisplayText = "H股";
                        }
                        else if (e.Value.ToString() == "2")
                        {
                            e.DisplayText = "红筹股";
                        }
                        else if (e.Value.ToString() == "3")
                        {
                            e.DisplayText = "普通港股";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans SectorManager.Sectors in order and returns the first exact code match's name, or
        /// an empty string when no sector matches.
        /// </summary>
        private string GetSectorNameByCode(string Code)
        {
            string Name = "";
            foreach (Zalrilia.Apis.Data.Sector sector in SectorManager.Sectors)
            {
                if (sector.Code.Equals(Code))
                {
                    Name = sector.Name;
                    break;
                }
            }
            return Name;
        }

        private void advBandedGridView1_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // Handle 0 shows "1". ImageIndex -1 removes the indicator image, so only the number is
            // drawn.
            if (e.Info.IsRowIndicator)
            {
                e.Info.DisplayText = Convert.ToString(e.RowHandle + 1);
                e.Info.ImageIndex = -1;
            }
        }

        private void advBandedGridView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Focusing the band's first column here sets the state that gridControl1_MouseClick_1
            // compares to decide between toggling the sort and focusing.
            DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.BandedGridHitInfo hitInfo = advBandedGridView1.CalcHitInfo(e.Location);
            if (hitInfo.InBandPanel && hitInfo.Band != null && hitInfo.Band.Columns.Count > 0)
                advBandedGridView1.FocusedColumn = hitInfo.Band.Columns[0];
        }

        /// <summary>
        /// Nothing happens without a data source, outside the band panel, or on a band-panel spot
        /// with no band.
        /// </summary>
        private void gridControl1_MouseClick_1(object sender, MouseEventArgs e)
        {
            if (advBandedGridView1.DataSource == null)
                return;

            DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.BandedGridHitInfo hitInfo = advBandedGridView1.CalcHitInfo(e.Location);
            if (hitInfo != null && hitInfo.InBandPanel)
            {
                if (hitInfo.Band == null)
                    return;

                if (advBandedGridView1.FocusedColumn == hitInfo.Band.Columns[0])
                {
                    string fieldName = advBandedGridView1.FocusedColumn.FieldName;
                    if (fieldName.Equals("Exchange") || fieldName.Equals("Code"))
                    {
                        // The sort cycle: from None, all other sorting is cleared so only this
                        // column sorts. None and Descending go to Ascending with custom sort mode,
                        // and Ascending goes to Descending with value sort mode. Each toggle then
                        // scrolls to the first row.
                        if (hitInfo.Band.Columns[0].SortOrder == DevExpress.Data.ColumnSortOrder.None)
                        {
                            advBandedGridView1.SortInfo.ClearSorting();
                        }

                        if (hitInfo.Band.Columns[0].SortOrder == DevExpress.Data.ColumnSortOrder.Descending || hitInfo.Band.Columns[0].SortOrder == DevExpress.Data.ColumnSortOrder.None)
                        {
                            hitInfo.Band.Columns[0].SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
                            hitInfo.Band.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                        }
                        else
                        {
                            hitInfo.Band.Columns[0].SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
                            hitInfo.Band.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                        }
                        advBandedGridView1.MakeRowVisible(0, false);
                    }

                    // Other columns toggle only when their field name is a selected factor whose
                    // ID is in the distill data catalog, and the band and its first column are
                    // visible.
                    DataRow dr = dtSelectedFactors == null ? null : dtSelectedFactors.Rows.Find(fieldName);
                    if (dr == null)
                        return;
                    DataRow[] drs = ConditionSelecedManage.DistillDataCatalog.Select("ID='" + dr["ID"] + "'");

                    //判断是不是条件选股增加的字段。条件选股只能单栏排序。
                    if (drs.Length > 0 && hitInfo.Band.Visible && hitInfo.Band.Columns.Count != 0 && hitInfo.Band.Columns[0].Visible)
                    {
                        if (hitInfo.Band.Columns[0].SortOrder == DevExpress.Data.ColumnSortOrder.None)
                        {
                            advBandedGridView1.SortInfo.ClearSorting();
                        }

                        if (hitInfo.Band.Columns[0].SortOrder == DevExpress.Data.ColumnSortOrder.Descending || hitInfo.Band.Columns[0].SortOrder == DevExpress.Data.ColumnSortOrder.None)
                        {
                            hitInfo.Band.Columns[0].SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
                            hitInfo.Band.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                        }
                        else
                        {
                            hitInfo.Band.Columns[0].SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
                            hitInfo.Band.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                        }
                        advBandedGridView1.MakeRowVisible(0, false);
                    }
                }
                else
                {
                    advBandedGridView1.FocusedColumn = hitInfo.Band.Columns[0];
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when disposing is true, but UnRegisterEvent runs on
            // every call, before the base class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            UnRegisterEvent();
            base.Dispose(disposing);
        }
    }
}
