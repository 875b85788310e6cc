/*
 * Drives the data-extraction form. The rows of dtTable are the stocks, and each selected factor is
 * three things: a row of dtSelectedFactors keyed by its PID, a dtTable column of the same name,
 * and a grid band whose Name is that PID. Extraction sends the factors and stocks, shows a
 * progress panel and starts a timeout timer; FillDataToSource then writes the reply into the
 * factor columns. Only one sheet is shown at a time; the others wait in hSources as SourceContent,
 * and SaveSheet and LoadSheet swap them. The row filter, the row count and the statistics table
 * are refreshed from dtTable's DefaultView after each change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.BandedGrid;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Users;

namespace Zalrilia.Apis.QuoteDataOperate
{
    // The designer's handlers, the sheets (one SourceContent per sheet label), the extraction request and reply,
    // the statistics rows and the templates.
    public partial class QuoteDataDistillFrom : Form
    {
        #region 数据提取
        private void btnDistillData_Click(object sender, EventArgs e)
        {
            // Extraction needs at least one stock and one factor.
            if (dtTable == null || dtTable.Rows.Count == 0)
            {
                MessageDialog.Show(this, "请先选择范围或输入股票代码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (dtSelectedFactors == null || dtSelectedFactors.Rows.Count == 0)
            {
                MessageDialog.Show(this, "请双击选择要提取的指标！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Goods go as "exchange code", comma-separated; every selected factor is asked again.
            List<string> goods = new List<string>();
            // Each stock is sent as its exchange, a space and its code. For example, rows (E1,
            // 100) and (E2, 200) give "E1 100,E2 200".
            foreach (DataRow row in dtTable.Rows)
                goods.Add(row["Exchange"] + " " + row["Code"]);
            // The manager may have been unsubscribed by the condition form closing; this subscribes it again.
            ConditionSelecedManage.InitDetaDistill();
            UnRegisterEvent();
            RegisterEvent();
            // The timeout tick checks bDataReturned, and FillDataToSource sets it when the reply
            // arrives.
            bDataReturned = false;
            // The button stays disabled until EndProcess, so a second request cannot start while
            // one is pending.
            btnDistillData.Enabled = false;
            progressBar1.Value = 0;
            panelProcess.Visible = true;
            panelProcess.BringToFront();
            timerProcess.Start();
            timerTimeOut.Start();
            ConditionSelecedManage.RequestDistllContent(dtSelectedFactors.Select(), string.Join(",", goods.ToArray()));
        }

        /// <summary>
        /// Puts the reply (StockCode, StockName and a column per catalogue FieldName) into the stock rows, by code,
        /// into each factor's column.
        /// </summary>
        private void FillDataToSource()
        {
            // The progress panel is closed before any check, so even an unusable reply ends the
            // wait.
            EndProcess();
            bDataReturned = true;
            DataTable data = ReponseData;
            // A reply without StockCode, or with no sheet or factors to fill, leaves the grid
            // unchanged.
            if (data == null || dtTable == null || dtSelectedFactors == null || !data.Columns.Contains("StockCode"))
                return;
            // The grid is detached and the row filter cleared while cells are written; both are
            // set again at the end.
            gridControl1.DataSource = null;
            dtTable.DefaultView.RowFilter = "";
            foreach (DataRow res in data.Rows)
            {
                // Stock rows are matched on Code alone. Doubling single quotes keeps the Select
                // expression valid whatever the code text.
                foreach (DataRow row in dtTable.Select("Code='" + res["StockCode"].ToString().Replace("'", "''") + "'"))
                {
                    foreach (DataRow factor in dtSelectedFactors.Rows)
                    {
                        // FactorName holds the catalogue FieldName, which names the reply column;
                        // PID names the sheet column.
                        string field = factor["FactorName"].ToString(), pid = factor["PID"].ToString();
                        if (!data.Columns.Contains(field) || !dtTable.Columns.Contains(pid))
                            continue;
                        string text = res[field].ToString();
                        decimal value;
                        // Decimal columns take the number parsed with the invariant culture. Text
                        // that does not parse, such as "N/A", becomes DBNull and leaves the cell
                        // empty.
                        if (dtTable.Columns[pid].DataType == typeof(decimal))
                            row[pid] = decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? (object)value : DBNull.Value;
                        else
                            row[pid] = text;
                    }
                }
            }
            // IsFilled is set to "1" for each factor whose column came back in the reply.
            foreach (DataRow factor in dtSelectedFactors.Rows)
            {
                if (data.Columns.Contains(factor["FactorName"].ToString()))
                    factor["IsFilled"] = "1";
            }
            gridControl1.DataSource = dtTable.DefaultView;
            // Reapplies the current display choice, which also updates the row count and the
            // statistics.
            FirterSource(rabDisplayAll.Checked);
        }

        private void EndProcess()
        {
            // Stops both timers, hides the progress panel and re-enables extraction. It runs on
            // reply, cancel and timeout.
            timerProcess.Stop();
            timerTimeOut.Stop();
            panelProcess.Visible = false;
            btnDistillData.Enabled = true;
        }

        private void btnProcessCancel_Click(object sender, EventArgs e)
        {
            // A reply after the cancel is not heard.
            UnRegisterEvent();
            EndProcess();
        }

        private void timerProcess_Tick(object sender, EventArgs e)
        {
            // Steps the bar by 10 and wraps to 0 past Maximum. With Maximum 100, the values run
            // 90, 100, 0, 10.
            progressBar1.Value = progressBar1.Value + 10 > progressBar1.Maximum ? 0 : progressBar1.Value + 10;
        }

        private void timerTimeOut_Tick(object sender, EventArgs e)
        {
            // Stopped first, so the timeout fires once per request.
            timerTimeOut.Stop();
            // A reply that arrived before the tick leaves the form as it is.
            if (bDataReturned)
                return;
            UnRegisterEvent();
            EndProcess();
            MessageDialog.Show(this, "数据提取超时，请稍后再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// The date field of a catalogue row, read off its DateParameter ("field" or "field1,field2"): model 5 keeps
        /// its publication date second, the other models first.
        /// </summary>
        private string GetZxTimeField(string dateParameter, string modelCode)
        {
            // For example, "EndDate,PubDate" gives PubDate for model "5" and EndDate for the other
            // models; a single field is returned for every model.
            string[] fields = dateParameter.Split(',');
            return (modelCode == "5" && fields.Length > 1 ? fields[1] : fields[0]).Trim();
        }
        #endregion

        #region 显示
        private void UpdateDisplayRowsNum()
        {
            // Counts DefaultView rows, so the total reflects the current row filter.
            lblToTalNum.Text = "总数：" + (dtTable == null ? 0 : dtTable.DefaultView.Count);
        }

        /// <summary>All rows when bAll, else only the rows with a value in at least one factor column.</summary>
        private void FirterSource(bool bAll)
        {
            if (dtTable == null)
                return;
            string filter = "";
            if (!bAll && dtSelectedFactors != null)
            {
                foreach (DataRow factor in dtSelectedFactors.Rows)
                {
                    // PIDs contain commas, so the column name is bracketed, with backslash and ']'
                    // escaped for the filter syntax.
                    string column = "[" + factor["PID"].ToString().Replace("\\", "\\\\").Replace("]", "\\]") + "]";
                    // Each factor adds one test, joined by Or. A cell counts as empty when it is
                    // null, '' or N/A after conversion to text, so a row shows if any factor
                    // column holds anything else. An empty filter, when bAll is set or there are
                    // no factors, shows every row.
                    filter += (filter.Length > 0 ? " Or " : "") + "Not (IsNull(Convert(" + column + ", 'System.String'), '') In ('', 'N/A'))";
                }
            }
            dtTable.DefaultView.RowFilter = filter;
            UpdateDisplayRowsNum();
            RefreshStat();
        }

        private void btnHitParameter_Click(object sender, EventArgs e)
        {
            // A band's Tag keeps its full caption with arguments; the shown caption switches
            // between that and GetPrexCaption of it.
            bDisplayParmer = !bDisplayParmer;
            foreach (GridBand band in advBandedGridView1.Bands)
            {
                if (band.Tag != null)
                    band.Caption = bDisplayParmer ? band.Tag.ToString() : GetPrexCaption(band.Tag.ToString());
            }
            btnHitParameter.Text = bDisplayParmer ? "隐藏参数" : "显示参数";
            // AddItemsToJQYZ runs again while the statistics panel shows, because the band
            // captions have changed.
            if (panelStat.Visible) AddItemsToJQYZ();
        }

        private void btnRemoveRow_Click(object sender, EventArgs e)
        {
            DataRowView view = advBandedGridView1.GetRow(advBandedGridView1.FocusedRowHandle) as DataRowView;
            if (view == null)
                return;
            // AcceptChanges right after Delete removes the row from the table instead of leaving
            // it marked as deleted.
            view.Row.Delete();
            dtTable.AcceptChanges();
            UpdateDisplayRowsNum();
            RefreshStat();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            LoadSheet(null);
        }
        #endregion

        #region 指标
        /// <summary>The factor (its PID) whose column has the focus, or null.</summary>
        private DataRow FocusedFactor()
        {
            if (dtSelectedFactors == null || advBandedGridView1.FocusedColumn == null)
                return null;
            // Factor columns use the PID as their FieldName, so the PID key finds the factor; a
            // stock code or name column finds nothing.
            return dtSelectedFactors.Rows.Find(advBandedGridView1.FocusedColumn.FieldName);
        }

        private void btnRemoveIndex_Click(object sender, EventArgs e)
        {
            DataRow factor = FocusedFactor();
            if (factor == null)
            {
                MessageDialog.Show(this, "请先选中要删除的指标列！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string pid = factor["PID"].ToString();
            // The grid is detached and the filter cleared before the band and column go, because
            // the filter names the factor columns by PID.
            gridControl1.DataSource = null;
            dtTable.DefaultView.RowFilter = "";
            // The PID must leave the band, dtTable, dtSelectedFactors and the statistics table
            // together, because each of them is looked up by it.
            RemoveFactorBand(pid);
            dtTable.Columns.Remove(pid);
            factor.Delete();
            // AcceptChanges makes the deleted row leave the table, so Rows.Find no longer sees it.
            dtSelectedFactors.AcceptChanges();
            if (dtStatTable != null && dtStatTable.Columns.Contains(pid))
                dtStatTable.Columns.Remove(pid);
            gridControl1.DataSource = dtTable.DefaultView;
            if (panelStat.Visible) AddItemsToJQYZ();
            FirterSource(rabDisplayAll.Checked);
            SetHScollBar();
        }

        private void btnModifParameter_Click(object sender, EventArgs e)
        {
            ChangeFactorArgs(true);
        }

        private void btnDefultParam_Click(object sender, EventArgs e)
        {
            ChangeFactorArgs(false);
        }

        /// <summary>
        /// Asks FactorModelManage for the focused factor's arguments (its dialog, or the defaults) and, when they
        /// change, renames the factor in place: new PID, caption, an emptied column to extract again.
        /// </summary>
        private void ChangeFactorArgs(bool showDialog)
        {
            DataRow factor = FocusedFactor();
            if (factor == null)
            {
                MessageDialog.Show(this, "请先选中要修改参数的指标列！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string id = factor["ID"].ToString(), oldPid = factor["PID"].ToString();
            string f1 = factor["Factor1"].ToString(), f2 = factor["Factor2"].ToString(), unit = factor["Unit"].ToString(), text = "";
            // f1, f2, unit and text come back through ref; text feeds the new caption.
            FactorModelManage.GetFactorArgs(id, ref f1, ref f2, ref unit, showDialog, ref text);
            DataRow catalog = ConditionSelecedManage.DistillDataCatalog.Rows.Find(Convert.ToInt32(id));
            // For example, ID 12 with arguments A and empty is "12,A,"; changed to B, it becomes
            // "12,B,". Unchanged arguments give the old PID, and nothing is done.
            string pid = id + "," + f1 + "," + f2;
            if (catalog == null || pid == oldPid)
                return;
            // Two factors may not share a PID, because it is both the key of dtSelectedFactors and
            // the column name.
            if (dtSelectedFactors.Rows.Find(pid) != null)
            {
                MessageDialog.Show(this, "该指标已经存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            gridControl1.DataSource = null;
            dtTable.DefaultView.RowFilter = "";
            // IsFilled goes back to "0" because the column no longer holds values for these
            // arguments.
            factor["Factor1"] = f1; factor["Factor2"] = f2; factor["Unit"] = unit; factor["PID"] = pid; factor["IsFilled"] = "0";
            dtTable.Columns[oldPid].ColumnName = pid;
            // The old values belong to the old arguments, so every cell is emptied until the next
            // extraction.
            foreach (DataRow row in dtTable.Rows) row[pid] = DBNull.Value;
            if (dtStatTable != null && dtStatTable.Columns.Contains(oldPid))
                dtStatTable.Columns[oldPid].ColumnName = pid;
            foreach (GridBand band in advBandedGridView1.Bands)
            {
                // Only the band named after the old PID is renamed, together with its single
                // column's FieldName and Name, so FocusedFactor still finds it.
                if (band.Name != oldPid) continue;
                string caption = FactorCaption(catalog, text, unit);
                band.Name = pid;
                band.Tag = caption;
                band.Caption = bDisplayParmer ? caption : GetPrexCaption(caption);
                band.Columns[0].FieldName = pid;
                band.Columns[0].Name = pid;
            }
            gridControl1.DataSource = dtTable.DefaultView;
            if (panelStat.Visible) AddItemsToJQYZ();
            FirterSource(rabDisplayAll.Checked);
        }

        /// <summary>The band caption: the field's name, its arguments by DateName and the unit (as tvFactors_MouseDoubleClick).</summary>
        private string FactorCaption(DataRow catalog, string strFactors, string strUnit)
        {
            // For example, strFactors ",A,B" with DateName "P1,P2" and ChinField "Name" gives
            // "Name [P1]A [P2]B". Empty arguments are skipped.
            if (strFactors.StartsWith(",")) strFactors = strFactors.Remove(0, 1);
            string caption = catalog["ChinField"].ToString();
            string[] unitName = strFactors.Split(',');
            if (!string.IsNullOrEmpty(strFactors))
            {
                string[] aDate = catalog["DateName"].ToString().Split(',');
                for (int i = 0; i < aDate.Length; i++)
                    if (unitName.Length > i && !string.IsNullOrEmpty(unitName[i])) caption += " [" + aDate[i] + "]" + unitName[i];
            }
            // When FieldUnit contains 元 and a unit was chosen, the argument pieces holding 元 are
            // appended after " [单位]". Otherwise FieldUnit itself is appended, e.g. "Name [单位]元".
            string unitValue = catalog["FieldUnit"].ToString();
            if (!string.IsNullOrEmpty(unitValue))
            {
                caption += " [单位]";
                if (!string.IsNullOrEmpty(strUnit) && unitValue.Contains("元"))
                {
                    foreach (string s in unitName) if (s.Contains("元")) caption += s;
                }
                else caption += unitValue;
            }
            return caption;
        }

        /// <summary>Adds a factor (catalogue row and arguments) with its data column and band, unless present.</summary>
        private void AddFactor(DataRow catalog, string f1, string f2, string unit, string caption, int width, int rowCount)
        {
            // The PID is the catalogue ID and both arguments joined by commas, so the same factor
            // with other arguments is a separate column.
            string pid = catalog["ID"] + "," + f1 + "," + f2;
            if (dtSelectedFactors == null)
            {
                // Created on first use, with text columns and PID as the key.
                dtSelectedFactors = new DataTable();
                foreach (string c in new[] { "ID", "Factor1", "Factor2", "Unit", "FactorName", "TableName", "CodeName", "PID", "IsFilled", "TimeName" })
                    dtSelectedFactors.Columns.Add(c);
                dtSelectedFactors.PrimaryKey = new DataColumn[] { dtSelectedFactors.Columns["PID"] };
            }
            // A factor that is already present keeps its column, and nothing is added.
            if (dtSelectedFactors.Rows.Find(pid) != null)
                return;
            dtSelectedFactors.Rows.Add(catalog["ID"].ToString(), f1, f2, unit, catalog["FieldName"].ToString(), catalog["TableName"].ToString(),
                catalog["CodeName"].ToString(), pid, "", GetZxTimeField(catalog["DateParameter"].ToString(), catalog["ModelCode"].ToString()));
            string type = catalog["FieldType"].ToString().ToLower();
            // numeric and int fields, in any letter case, get a decimal column; every other field
            // type gets a text column.
            dtTable.Columns.Add(pid, type == "numeric" || type == "int" ? typeof(decimal) : typeof(string));
            AddFactorBand(pid, caption, width, rowCount);
        }

        private void AddFactorBand(string pid, string caption, int width, int rowCount)
        {
            BandedGridColumn column = new BandedGridColumn();
            column.Caption = "";
            column.FieldName = pid;
            column.Name = pid;
            column.Visible = true;
            advBandedGridView1.Columns.Add(column);
            GridBand band = new GridBand();
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
            band.Caption = bDisplayParmer ? caption : GetPrexCaption(caption);
            band.Tag = caption;
            // Without a stored row count, the header gets one row per six characters of the shown
            // caption, at most 5. For example, 20 characters give 4 rows and 40 give 5.
            band.RowCount = rowCount > 0 ? rowCount : Math.Min(5, band.Caption.Length / 6 + 1);
            band.Columns.Add(column);
            band.Name = pid;
            advBandedGridView1.Bands.Add(band);
            // A width of 0 or less keeps the band's default width.
            if (width > 0) band.Width = width;
        }

        private void RemoveFactorBand(string pid)
        {
            // The loop runs backward because bands are removed by index.
            for (int i = advBandedGridView1.Bands.Count - 1; i >= 0; i--)
            {
                GridBand band = advBandedGridView1.Bands[i];
                // The stock code and name bands always stay. A null pid removes every other band;
                // a pid removes only the band of that name.
                if (band == bandStockCode || band == bandStockName || (pid != null && band.Name != pid))
                    continue;
                // The band's columns leave the view too, so no column stays bound to a removed
                // field.
                while (band.Columns.Count > 0)
                {
                    BandedGridColumn column = band.Columns[0];
                    band.Columns.Remove(column);
                    advBandedGridView1.Columns.Remove(column);
                }
                advBandedGridView1.Bands.RemoveAt(i);
            }
        }
        #endregion

        #region 统计
        private void btnStatData_Click(object sender, EventArgs e)
        {
            if (panelStat.Visible)
                return;
            // The result makes room before the panel shows: under Mono the scrolling panelLeft would otherwise grow
            // by the panel's height and put it below the visible area. The panel is as tall as its tallest box (72 px
            // in the designer), as the form has scaled it.
            int height = groupBox2.Bottom + 1;
            panelResult.Height -= height;
            panelStat.Height = height;
            panelStat.Visible = true;
            gridControl2.Visible = true;
            BuildStatTable();
            AddItemsToJQYZ();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The panel's height goes back to panelResult, returning the result area to its size.
            int height = panelStat.Height;
            panelStat.Visible = false;
            panelStat.Height = 0;
            panelResult.Height += height;
            // Hidden, not shrunk: the docked table got its height back with figures RefreshStat no longer updates.
            gridControl2.Visible = false;
        }

        /// <summary>The statistics table: StatName and one column per factor band.</summary>
        private void BuildStatTable()
        {
            dtStatTable = new DataTable();
            dtStatTable.Columns.Add("StatName", typeof(string));
            foreach (GridBand band in advBandedGridView1.Bands)
                if (band.Tag != null) dtStatTable.Columns.Add(band.Name, typeof(string));
            RefreshStat();
        }

        /// <summary>One row per ticked statistic over the shown rows, recomputed from the stock table.</summary>
        private void RefreshStat()
        {
            // Nothing is computed while the panel is hidden; btnStatData_Click builds the table
            // when the panel is shown.
            if (dtStatTable == null || !panelStat.Visible || dtTable == null)
                return;
            // Box i is computed as CountType i, so this order must follow the order of CountType's
            // values.
            CheckBox[] boxes = { cbToTal, cbTakeCountOf, cbArithmeticAvage, cbCenterNumber, cbAddRight, cbMax, cbMin, cbStanderDif, cbTotalStandDif, cbSquareDiff, cbToTalDif };
            gridControl2.DataSource = null;
            dtStatTable.Rows.Clear();
            for (int i = 0; i < boxes.Length; i++)
            {
                if (!boxes[i].Checked) continue;
                DataRow row = dtStatTable.NewRow();
                // The row's name is the box text before any '('.
                row["StatName"] = boxes[i].Text.Split('(')[0];
                foreach (DataColumn column in dtStatTable.Columns)
                    if (column.ColumnName != "StatName" && dtTable.Columns.Contains(column.ColumnName)) row[column] = Stat((CountType)i, column.ColumnName);
                dtStatTable.Rows.Add(row);
            }
            gridView1.Columns.Clear();
            gridControl2.DataSource = dtStatTable.DefaultView;
            ReSetStatViewColumns();
            // Fits the grid to its rows. For example, 3 ticked statistics at a row height of 20
            // give 3 × 20 + 2 = 62 px; none gives 0.
            gridControl2.Height = dtStatTable.Rows.Count * gridView1.RowHeight + (dtStatTable.Rows.Count > 0 ? 2 : 0);
        }

        private static double? Number(object value)
        {
            double d;
            if (value == null || value == DBNull.Value) return null;
            // Decimal cells convert directly and other values are parsed with the invariant
            // culture; DBNull, null and unparsable text give null.
            if (value is decimal) return (double)(decimal)value;
            return double.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : (double?)null;
        }

        /// <summary>One statistic of a column over the shown rows; rbnStatAll counts empty cells as 0.</summary>
        private string Stat(CountType type, string field)
        {
            comboboxitem weightItem = cmbAddRightGene.SelectedItem as comboboxitem;
            // The weight column is named by the value of the weight combo's selected item. With no
            // item, or a name not in the sheet, every row weighs 0.
            string weightField = weightItem == null ? null : weightItem.value;
            List<double> values = new List<double>(), weights = new List<double>();
            // Only rows that pass the row filter are counted.
            foreach (DataRowView view in dtTable.DefaultView)
            {
                double? v = Number(view[field]);
                // Empty cells are skipped unless rbnStatAll is checked, in which case they count
                // as 0. Values and weights stay index-aligned.
                if (v == null && !rbnStatAll.Checked) continue;
                values.Add(v ?? 0);
                double? w = weightField != null && dtTable.Columns.Contains(weightField) ? Number(view[weightField]) : null;
                weights.Add(w ?? 0);
            }
            int n = values.Count;
            // The JS case returns the count before the empty check, so an empty column gives "0"
            // there and "" for every other statistic.
            if (type == CountType.JS) return n.ToString();
            if (n == 0) return "";
            double sum = 0, squares = 0, wsum = 0, wv = 0;
            for (int i = 0; i < n; i++) { sum += values[i]; wsum += weights[i]; wv += weights[i] * values[i]; }
            double mean = sum / n;
            foreach (double v in values) squares += (v - mean) * (v - mean);
            // Sorted after the sums, for the median and the extremes; the sum and the squares do
            // not depend on order.
            values.Sort();
            double result;
            switch (type)
            {
                case CountType.ZH: result = sum; break;
                case CountType.SSPJ: result = mean; break;
                // Median example: 1, 2, 3, 4 gives (2 + 3) / 2 = 2.50, and 1, 2, 3 gives 2.00.
                case CountType.ZWS: result = n % 2 == 1 ? values[n / 2] : (values[n / 2 - 1] + values[n / 2]) / 2; break;
                // Weighted mean is Σw·v / Σw; when all weights are 0, the cell is empty.
                case CountType.JQPJ: if (wsum == 0) return ""; result = wv / wsum; break;
                case CountType.ZD: result = values[n - 1]; break;
                case CountType.ZX: result = values[0]; break;
                // For 1, 2, 3, 4, the mean is 2.5 and the squares sum to 5. Dividing by n − 1
                // gives 1.67 with root 1.29; dividing by n gives 1.25 with root 1.12. The n − 1
                // cases need at least two values.
                case CountType.BZC: if (n < 2) return ""; result = Math.Sqrt(squares / (n - 1)); break;
                case CountType.ZTBZC: result = Math.Sqrt(squares / n); break;
                case CountType.FC: if (n < 2) return ""; result = squares / (n - 1); break;
                default: result = squares / n; break;
            }
            // Every figure is shown with two decimals.
            return result.ToString("0.00");
        }

        private void cbToTal_CheckedChanged(object sender, EventArgs e) { RefreshStat(); }
        private void cbTakeCountOf_CheckedChanged(object sender, EventArgs e) { RefreshStat(); }
        private void cbArithmeticAvage_CheckedChanged(object sender, EventArgs e) { RefreshStat(); }
        private void cbCenterNumber_CheckedChanged(object sender, EventArgs e) { RefreshStat(); }
        private void cbAddRight_CheckedChanged(object sender, EventArgs e) { RefreshStat(); }
        private void cbMax_CheckedChanged(object sender, EventArgs e) { RefreshStat(); }
        private void cbMin_CheckedChanged(object sender, EventArgs e) { RefreshStat(); }
        private void cbStanderDif_CheckedChanged(object sender, EventArgs e) { RefreshStat(); }
        private void cbTotalStandDif_CheckedChanged(object sender, EventArgs e) { RefreshStat(); }
        private void cbSquareDiff_CheckedChanged(object sender, EventArgs e) { RefreshStat(); }
        private void cbToTalDif_CheckedChanged(object sender, EventArgs e) { RefreshStat(); }

        private void cmbAddRightGene_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The weight only affects the weighted statistic, so the table is recomputed only when
            // that box is ticked.
            if (cbAddRight.Checked) RefreshStat();
        }
        #endregion

        #region 工作表
        /// <summary>
        /// Makes lbl the shown sheet: the shown one is kept in hSources, lbl's is loaded (an empty sheet when new).
        /// With no sheet shown (InitData), the extra sheets are dropped and Sheet1 starts empty.
        /// </summary>
        private void ActiveSheet(Label lbl)
        {
            // lastSelectedIndex is the index in lstLabel of the shown sheet, or -1 when none is
            // shown; choosing the shown sheet does nothing.
            int index = lstLabel.IndexOf(lbl);
            if (index < 0 || index == lastSelectedIndex)
                return;
            if (lastSelectedIndex < 0)
            {
                // The controls are copied first, because removing them while enumerating
                // panel3.Controls would break the loop.
                foreach (Control c in new List<Control>(ControlsOf(panel3)))
                    if (c is Label && c != labelSheet1 && c != lblNewItem) { panel3.Controls.Remove(c); c.Dispose(); }
                // labelSheet1 is never disposed here; it is put back if it was removed.
                if (!panel3.Controls.Contains(labelSheet1)) panel3.Controls.Add(labelSheet1);
                labelSheet1.Text = "Sheet1";
                hSources.Clear();
                LayoutSheets();
            }
            else
            {
                // The shown sheet's tables go into hSources under its label before another sheet
                // is loaded.
                hSources[lstLabel[lastSelectedIndex]] = SaveSheet();
            }
            // A label with nothing in hSources gives null, which LoadSheet turns into an empty
            // sheet. The loaded entry is then removed, so hSources holds only the sheets not
            // shown.
            LoadSheet(hSources[lbl] as SourceContent);
            hSources.Remove(lbl);
            foreach (Label l in lstLabel)
                l.BackColor = l == lbl ? Color.White : SystemColors.Control;
            lastSelectedIndex = index;
        }

        private static IEnumerable<Control> ControlsOf(Control parent)
        {
            foreach (Control c in parent.Controls) yield return c;
        }

        private SourceContent SaveSheet()
        {
            // Rebuilds lstSchema from the bands that carry a Tag, keeping each band's full
            // caption, PID, row count and width.
            lstSchema = new List<ViewSchema>();
            foreach (GridBand band in advBandedGridView1.Bands)
            {
                if (band.Tag == null) continue;
                ViewSchema schema = new ViewSchema();
                schema.caption = band.Tag.ToString();
                schema.fieldName = band.Name;
                schema.Name = band.Name;
                schema.rowCount = band.RowCount;
                schema.width = band.Width;
                lstSchema.Add(schema);
            }
            SourceContent content = new SourceContent();
            // The sheet keeps the same table objects, not copies, and LoadSheet later puts those
            // objects back.
            content.dtSourceTable = dtTable;
            content.dtStatTable = dtStatTable;
            content.dtSelectedFactors = dtSelectedFactors;
            content.lstSchema = lstSchema;
            content.lstSheetValues = lstSheetValues;
            return content;
        }

        /// <summary>Shows a sheet's stocks, factors and range; null gives an empty sheet.</summary>
        private void LoadSheet(SourceContent content)
        {
            // The grid is detached and every factor band removed before the fields are reset.
            gridControl1.DataSource = null;
            RemoveFactorBand(null);
            dtTable = null;
            dtSelectedFactors = null;
            lstSheetValues = new List<string>();
            lstSchema = null;
            if (content != null)
            {
                dtTable = content.dtSourceTable;
                dtSelectedFactors = content.dtSelectedFactors;
                lstSheetValues = content.lstSheetValues;
                lstSchema = content.lstSchema;
                // Bands are rebuilt from the saved schema in its order, with the saved widths and
                // row counts.
                foreach (ViewSchema schema in lstSchema)
                    AddFactorBand(schema.fieldName, schema.caption, schema.width, schema.rowCount);
                gridControl1.DataSource = dtTable.DefaultView;
            }
            else
            {
                // An empty sheet gets its table from SetDataSourceToView.
                SetDataSourceToView();
            }
            // The range tree is ticked again from the loaded sheet's range tags.
            CheckRangeNodes(tvRange.Nodes, false);
            if (panelStat.Visible)
            {
                // The statistics table is rebuilt for the loaded bands rather than taken from the
                // sheet.
                BuildStatTable();
                AddItemsToJQYZ();
            }
            FirterSource(rabDisplayAll.Checked);
            SetHScollBar();
        }

        /// <summary>Ticks the range nodes the sheet's range holds (a ticked node ticks its children).</summary>
        private void CheckRangeNodes(TreeNodeCollection nodes, bool parentChecked)
        {
            foreach (TreeNode node in nodes)
            {
                // A node is ticked when its parent is, or when its Tag is one of lstSheetValues;
                // untagged nodes follow their parent.
                node.Checked = parentChecked || (node.Tag != null && lstSheetValues.Contains(node.Tag.ToString()));
                CheckRangeNodes(node.Nodes, node.Checked);
            }
        }

        private void LayoutSheets()
        {
            int x = 8;
            // Each tab overlaps the previous one by 3 px. For example, 60-px labels start at 8, 65
            // and 122, and the new-sheet label follows the last.
            foreach (Label l in lstLabel) { l.Left = x; x = l.Right - 3; }
            lblNewItem.Left = x;
        }

        private void lblNewItem_MouseClick(object sender, MouseEventArgs e)
        {
            Label lbl = new Label();
            lbl.BorderStyle = BorderStyle.FixedSingle;
            lbl.FlatStyle = FlatStyle.Flat;
            lbl.Size = labelSheet1.Size;
            lbl.Top = labelSheet1.Top;
            // sheetIndex only grows, so a new sheet's name is not reused after a delete.
            lbl.Text = "Sheet" + sheetIndex++;
            lbl.MouseClick += new MouseEventHandler(lbl_MouseClick);
            lbl.DoubleClick += new EventHandler(lblSheet1_DoubleClick);
            panel3.Controls.Add(lbl);
            lstLabel.Add(lbl);
            LayoutSheets();
            // The new sheet becomes the shown one, after the current sheet is saved.
            ActiveSheet(lbl);
        }

        private void lblNewItem_MouseEnter(object sender, EventArgs e)
        {
            lblNewItem.BackColor = SystemColors.ControlLightLight;
            lblNewItem.Cursor = Cursors.Hand;
        }

        private void lblNewItem_MouseLeave(object sender, EventArgs e)
        {
            lblNewItem.BackColor = SystemColors.Control;
        }

        private void lbl_MouseClick(object sender, MouseEventArgs e)
        {
            Label lbl = sender as Label;
            if (lbl == null) return;
            if (e.Button == MouseButtons.Right)
            {
                // The menu's Tag records which sheet was right-clicked, for delete and rename.
                contextMenuStrip1.Tag = lbl;
                contextMenuStrip1.Show(lbl, e.Location);
                return;
            }
            ActiveSheet(lbl);
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Label lbl = contextMenuStrip1.Tag as Label;
            if (e.ClickedItem != menuItemDelete || lbl == null || !lstLabel.Contains(lbl))
                return;
            // The last sheet cannot be deleted.
            if (lstLabel.Count < 2)
            {
                MessageDialog.Show(this, "至少要保留一个工作表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int index = lstLabel.IndexOf(lbl);
            if (index == lastSelectedIndex)
                ActiveSheet(lstLabel[index == 0 ? 1 : index - 1]);
            // The shown label is kept because removing an earlier label shifts indices. For
            // example, with S3 shown at index 2, deleting S1 leaves S3 at index 1.
            Label active = lstLabel[lastSelectedIndex];
            lstLabel.Remove(lbl);
            hSources.Remove(lbl);
            panel3.Controls.Remove(lbl);
            // labelSheet1 is only removed from the panel, because ActiveSheet puts it back when
            // the sheets are reset.
            if (lbl != labelSheet1) lbl.Dispose();
            lastSelectedIndex = lstLabel.IndexOf(active);
            LayoutSheets();
        }

        private void tsModifiName_Click(object sender, EventArgs e)
        {
            StartRename(contextMenuStrip1.Tag as Label);
        }

        private void lblSheet1_DoubleClick(object sender, EventArgs e)
        {
            StartRename(sender as Label);
        }

        private void StartRename(Label lbl)
        {
            if (lbl == null) return;
            textBox1.Tag = lbl;
            // The edit box covers the tab and is at least 80 px wide.
            textBox1.Bounds = new Rectangle(lbl.Left, lbl.Top, Math.Max(lbl.Width, 80), textBox1.Height);
            textBox1.Text = lbl.Text;
            textBox1.Visible = true;
            textBox1.BringToFront();
            textBox1.Focus();
            textBox1.SelectAll();
        }

        private void EndRename(bool commit)
        {
            Label lbl = textBox1.Tag as Label;
            // The Tag is cleared before the box is hidden. If hiding raises Leave, the nested
            // EndRename finds no label and changes nothing, so an Escape cancel stays cancelled.
            textBox1.Tag = null;
            textBox1.Visible = false;
            // A blank name keeps the old one.
            if (commit && lbl != null && textBox1.Text.Trim() != "")
                lbl.Text = textBox1.Text.Trim();
        }

        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits and Escape cancels; Handled keeps the key from reaching the box.
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
                EndRename(e.KeyChar == (char)Keys.Enter);
            }
        }

        private void textBox2_Leave(object sender, EventArgs e)
        {
            // Leaving the box, for example by clicking elsewhere, commits the name.
            EndRename(true);
        }
        #endregion

        #region 模板与导出
        private void btnSavePlate_Click(object sender, EventArgs e)
        {
            if (dtSelectedFactors == null || dtSelectedFactors.Rows.Count == 0)
            {
                MessageDialog.Show(this, "请先选择要保存的指标！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DataDistillPlateType plate = new DataDistillPlateType();
            // The template is named after the shown sheet's tab.
            plate.Tablename = lastSelectedIndex >= 0 ? lstLabel[lastSelectedIndex].Text : "";
            // The distill type is stored as integer text; btnDoPlata_Click asks for templates of
            // the same type.
            plate.DistllType = ((int)DistillType).ToString();
            foreach (DataRow factor in dtSelectedFactors.Rows)
            {
                DstillTableType column = new DstillTableType();
                column.ID = factor["ID"].ToString();
                // FactorId holds the PID, which btnDoPlata_Click matches against the saved view
                // schemas.
                column.FactorId = factor["PID"].ToString();
                column.Factor1 = factor["Factor1"].ToString();
                column.Factor2 = factor["Factor2"].ToString();
                column.Unit = factor["Unit"].ToString();
                column.Factorname = factor["FactorName"].ToString();
                column.TbName = factor["TableName"].ToString();
                column.CodeName = factor["CodeName"].ToString();
                column.Time = factor["TimeName"].ToString();
                plate.Columnlist.Add(column);
            }
            // SaveSheet is called here for its band schemas; it also rebuilds lstSchema.
            foreach (ViewSchema schema in SaveSheet().lstSchema)
                plate.View.Add(schema);
            // The range is the sheet's range node tags, '|'-separated (a tag holds ';' and ',').
            UserManager.ShowSaveDistllForm(this, plate, string.Join("|", lstSheetValues.ToArray()));
        }

        private void btnDoPlata_Click(object sender, EventArgs e)
        {
            DataDistillPlateType plate = UserManager.ShowDistllForm(this, (int)DistillType);
            if (plate == null)
                return;
            // The template replaces the current sheet, which is emptied first.
            LoadSheet(null);
            gridControl1.DataSource = null;
            // Each saved range tag is restored and its stocks added; empty pieces between '|' are
            // skipped.
            foreach (string tag in (plate.StrRange ?? "").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                lstSheetValues.Add(tag);
                StockSimpleInfo[] stocks = GetCheckedNodeWares(tag);
                if (stocks == null) continue;
                foreach (StockSimpleInfo s in stocks)
                    if (s != null && dtTable.Rows.Find(new object[] { s.Exchange, s.StockCode }) == null)
                        dtTable.Rows.Add(new object[] { s.Exchange, s.StockCode, s.StockName });
            }
            foreach (DstillTableType column in plate.Columnlist)
            {
                int id;
                // Factors whose ID is not a number, or is not in the catalogue, are dropped.
                DataRow catalog = int.TryParse(column.ID, out id) ? ConditionSelecedManage.DistillDataCatalog.Rows.Find(id) : null;
                if (catalog == null) continue;
                ViewSchema view = null;
                foreach (ViewSchema v in plate.View)
                    if (v.Name == column.FactorId) view = v;
                AddFactor(catalog, column.Factor1 ?? "", column.Factor2 ?? "", column.Unit ?? "",
                    view != null ? view.caption : catalog["ChinField"].ToString(), view != null ? view.width : 0, view != null ? view.rowCount : 0);
            }
            gridControl1.DataSource = dtTable.DefaultView;
            CheckRangeNodes(tvRange.Nodes, false);
            if (panelStat.Visible) BuildStatTable();
            FirterSource(rabDisplayAll.Checked);
            SetHScollBar();
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            if (advBandedGridView1.RowCount == 0)
            {
                MessageDialog.Show(this, "没有数据可以导出！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The shown sheet's tab name is used for both the default file name and the Excel
            // sheet name.
            string sheet = lastSelectedIndex >= 0 ? lstLabel[lastSelectedIndex].Text : "Sheet1";
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel(*.xls)|*.xls";
                dialog.FileName = sheet + ".xls";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                DevExpress.XtraPrinting.XlsExportOptions options = new DevExpress.XtraPrinting.XlsExportOptions();
                options.SheetName = sheet;
                options.ShowGridLines = true;
                // Exports what the banded grid shows, so the row filter and the current captions
                // apply.
                advBandedGridView1.ExportToXls(dialog.FileName, options);
            }
            MessageDialog.Show(this, "导出完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
    }
}
