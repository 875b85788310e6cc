using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.QuoteDataOperate;
using static ZalriliaTests.Ui;

namespace ZalriliaTests
{
    /// <summary>Zalrilia.Apis.QuoteDataOperate: the windows MainForm opens through DataOperateManager, answered by the stand-in server.</summary>
    public class DataOperateTests : IClassFixture<CachedServer>
    {
        private readonly CachedServer fixture;

        public DataOperateTests(CachedServer fixture)
        {
            this.fixture = fixture;
            // The windows read the user's own files (custom factors, templates, plates).
            UsersTests.SelectDemo();
            Zalrilia.Apis.Users.UserManager.LoadUserConfig();
        }

        // A query waits for each goods' snapshot, which a goods updated within 30 s does not ask for.
        private static void LetBeStale(params string[] hkCodes)
        {
            foreach (string code in hkCodes) Zalrilia.Apis.CommonControl.QuoteCategoryManager.FindGoods("81", code).LocalTime = DateTime.MinValue;
        }

        private double Last(string exchange, string code)
        {
            return fixture.Server.Server.Market.Goods[exchange + " " + code].Ticks.Last().Price;
        }

        [Fact]
        public void ConditionSelectionListsTheGoodsThatMeetTheFactorCondition()
        {
            // The user's 自定义指标 涨跌 * 2 as the formula editor saves it ({2} is the HK market's 涨跌).
            Zalrilia.Apis.Users.UserManager.SaveCustomFactor(new Collection<Zalrilia.Apis.Data.CustomFactor> { new Zalrilia.Apis.Data.CustomFactor("zf2", "", "{2}  *  2", "涨跌  *  2") });
            ConditionSelecedStockFrom form = DataOperateManager.OpenConditSelecedStock();
            form.Show();
            try
            {
                ListBox factors = Field<ListBox>(form, "lbcFList");
                WaitFor(() => factors.Items.Count > 0, "the factor list did not arrive");
                // 现价 of the HK market (factor 1), 大于 the middle of two goods' prices.
                factors.SelectedIndex = factors.Items.Cast<comboboxitem>().ToList().FindIndex(i => i.value.StartsWith("1|"));
                Call(form, "AddFactor");
                // zf2 from the 自定义指标组, only shown.
                ComboBox groups = Field<ComboBox>(form, "cbeFactors");
                WaitFor(() => "havezdyzb".Equals(groups.Tag), "the custom factor group did not show");
                groups.SelectedIndex = groups.Items.Count - 1;
                factors.SelectedIndex = 0;
                Call(form, "AddFactor");
                double limit = (Last("81", "00001") + Last("81", "00939")) / 2;
                SelecedIndex condition = Field<Collection<SelecedIndex>>(form, "selecedIndexList")[0];
                condition.M_operator = "大于";
                condition.Value = limit.ToString(System.Globalization.CultureInfo.InvariantCulture);
                Field<Button>(form, "btnsbExecuteQuery").PerformClick();

                WaitFor(() => { DataTable t = Field<DataTable>(form, "dtViewSource"); return t != null && t.Rows.Count > 0; }, "the selection did not come back");
                DataTable shown = Field<DataTable>(form, "dtViewSource");
                Assert.Contains(shown.Rows.Cast<DataRow>(), r => (string)r["StockCode"] == "00001" && (string)r["StockName"] == "港岛实业");
                Assert.DoesNotContain(shown.Rows.Cast<DataRow>(), r => (string)r["StockCode"] == "00939");
                Assert.All(shown.Rows.Cast<DataRow>(), r => Assert.True(Convert.ToDouble(r["0tmp1"]) > limit));
                Zalrilia.Stubs.QuoteServer.GoodsData g = fixture.Server.Server.Market.Goods["81 00001"];
                Assert.Equal(2 * (Last("81", "00001") - g.PreClose), Convert.ToDouble(shown.Rows.Cast<DataRow>().First(r => (string)r["StockCode"] == "00001")["1tmp{2}  *  2"]), 3);
                // A report-period factor asked in February takes the last year's annual report.
                Assert.Equal("2025年报", ConditionSelecedManage.GetCurentReportText("2026-02-10"));
            }
            finally
            {
                form.Close();
                Zalrilia.Apis.Users.UserManager.SaveCustomFactor(new Collection<Zalrilia.Apis.Data.CustomFactor>());
            }
        }

        /// <summary>
        /// HK and domestic extraction (MainForm's two menu items): goods of the form's market are added by code, the
        /// factors double-clicked in the catalogue tree, the server's values land in each factor's column, and the
        /// statistics rows are computed over them.
        /// </summary>
        [Theory]
        [InlineData(true, "港股行情", "81", "00001", "00939", "17", "600602")]
        [InlineData(false, "沪深行情", "17", "601939", "600602", "81", "00001")]
        public void ExtractionFillsTheFactorColumnsOfTheChosenGoodsAndTheirStatistics(bool hk, string group, string exchange, string code1, string code2, string otherExchange, string otherCode)
        {
            // Opened for the first time: no catalogue kept from an earlier open, so the form asks the server for it.
            System.IO.File.Delete(System.IO.Path.Combine(Application.StartupPath, "Data", "DataDistllCateoy.dat"));
            QuoteDataDistillFrom form = hk ? DataOperateManager.OpenHKStockDataDistill() : DataOperateManager.OpenDomesticDataDistill();
            form.Show();
            try
            {
                TreeView tree = Field<TreeView>(form, "tvFactors");
                WaitFor(() => tree.Nodes.Cast<TreeNode>().Any(n => n.Text == group), "the extraction catalogue did not arrive");
                // Each range and catalogue node shows once, however the catalogue reply and the form's own filling meet.
                foreach (TreeView t in new[] { tree, Field<TreeView>(form, "tvRange") })
                    Assert.Equal(t.Nodes.Cast<TreeNode>().Select(n => n.Text).Distinct(), t.Nodes.Cast<TreeNode>().Select(n => n.Text));
                form.AppendWareCode(exchange, code1, "a");
                form.AppendWareCode(exchange, code2, "b");
                form.AppendWareCode(otherExchange, otherCode, "other market");
                TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => n.Text == group);
                node.Expand();
                TreeNode close = node.Nodes.Cast<TreeNode>().First(n => n.Text == "收盘价");
                tree.SelectedNode = close;
                Call(form, "tvFactors_MouseDoubleClick", tree, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                string pid = (string)Assert.Single(Field<DataTable>(form, "dtSelectedFactors").Rows.Cast<DataRow>())["PID"];

                Field<Button>(form, "btnDistillData").PerformClick();
                WaitFor(() => Field<bool>(form, "bDataReturned"), "the extraction did not come back");
                DataTable rows = Field<DataTable>(form, "dtTable");
                Assert.Equal(new[] { code1, code2 }, rows.Rows.Cast<DataRow>().Select(r => (string)r["Code"]).ToArray());
                decimal last1 = (decimal)Last(exchange, code1), last2 = (decimal)Last(exchange, code2);
                Assert.Equal(new[] { last1, last2 }, rows.Rows.Cast<DataRow>().Select(r => (decimal)r[pid]).ToArray());

                // The scroll bar hides as many bands as its value from the third on: one at 1, none back at 0.
                var bar = Field<DevExpress.XtraEditors.HScrollBar>(form, "hScrollBar1");
                var bands = Field<DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView>(form, "advBandedGridView1").Bands.Cast<DevExpress.XtraGrid.Views.BandedGrid.GridBand>().ToList();
                bar.Value = 1;
                Assert.Equal(new[] { 2 }, bands.Where(band => !band.Visible).Select(band => bands.IndexOf(band)));
                bar.Value = 0;
                Assert.All(bands, band => Assert.True(band.Visible));

                Field<Button>(form, "btnStatData").PerformClick();
                Field<CheckBox>(form, "cbToTal").Checked = true;
                Field<CheckBox>(form, "cbMax").Checked = true;
                DataTable stat = Field<DataTable>(form, "dtStatTable");
                string Text(decimal d) => ((double)d).ToString("0.00");
                Assert.Equal(new[] { Text(last1 + last2), Text(Math.Max(last1, last2)) }, stat.Rows.Cast<DataRow>().Select(r => (string)r[pid]).ToArray());

                // 新股 → 上市12个月 adds the market's goods listed in the last 12 months of 30 days (ListingDate is date text).
                TreeView range = Field<TreeView>(form, "tvRange");
                TreeNode months12 = range.Nodes.Cast<TreeNode>().First(n => n.Text == "新股").Nodes.Cast<TreeNode>().First(n => n.Text == "上市12个月");
                months12.Checked = true;
                Call(form, "tvRange_AfterCheck", range, new TreeViewEventArgs(months12, TreeViewAction.ByMouse));
                var listed = fixture.Server.Server.Market.Goods.Values.Where(g => g.Exchange == exchange && DateTime.Parse((string)g.Row.Attribute("ListingDate")) >= DateTime.Today.AddDays(-360));
                Assert.Equal(new[] { code1, code2 }.Concat(listed.Select(g => g.Code)).OrderBy(c => c), Field<DataTable>(form, "dtTable").Rows.Cast<DataRow>().Select(r => (string)r["Code"]).OrderBy(c => c));
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>分析 → 牛熊证查询: the derivatives query in its CBBC mode, on the underlyings of the server's CBBCs.</summary>
        [Fact]
        public void TheCbbcQueryChoosesTheCbbcsOfTheUnderlying()
        {
            QueryCBBCFrom form = DataOperateManager.OpenQueryCBBC();
            form.Show();
            try
            {
                Assert.Equal("牛熊证查询", form.Text);
                ComboBox stocks = Field<ComboBox>(form, "cboStocks");
                Assert.Equal(new[] { "81 00001", "81 HSI" }, stocks.Items.Cast<comboboxitem>().Select(i => i.value).ToArray());
                stocks.SelectedIndex = 1;
                Button query = Field<Button>(form, "btnQueryStock");
                // As in the derivatives query: CBBCs shown on an earlier class's link (多股同列's pages) are let be stale.
                LetBeStale("67890", "68001");
                query.PerformClick();
                Assert.Equal(new[] { "81 67890", "81 68001" }, Field<Collection<Zalrilia.Apis.Data.QuoteGoods>>(form, "reqQuotes").Select(g => g.Id).OrderBy(id => id).ToArray());
                // 认购 chooses the bull certificate, 认沽 the bear one.
                foreach (var pick in new[] { ("rbnGGGou", "81 67890"), ("rbnGGGu", "81 68001") })
                {
                    WaitFor(() => query.Enabled, "the query did not end");
                    Field<RadioButton>(form, pick.Item1).Checked = true;
                    query.PerformClick();
                    Assert.Equal(pick.Item2, Assert.Single(Field<Collection<Zalrilia.Apis.Data.QuoteGoods>>(form, "reqQuotes")).Id);
                }
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void DerivativesQueryFiltersTheWarrantsOfTheUnderlyingByTheirFigures()
        {
            QueryDerivativesStockFrom form = DataOperateManager.OpenQueryDerivativesStock();
            System.Xml.Linq.XAttribute strike = fixture.Server.Server.Market.Tables.Values.Single(t => (string)t.Attribute("Name") == "HKWarrant")
                .Elements("Row").Single(r => (string)r.Attribute("WrtCode") == "12345").Attribute("Strike");
            string servedStrike = strike.Value;
            form.Show();
            try
            {
                // The warrant 12345 names 00001; the bull certificate 67890 on HSI is not a warrant.
                ComboBox stocks = Field<ComboBox>(form, "cboStocks");
                comboboxitem only = Assert.Single(stocks.Items.Cast<comboboxitem>());
                Assert.Equal("81 00001", only.value);
                Assert.Equal("00001 港岛实业", only.text);
                Assert.Same(only, stocks.SelectedItem);

                // 执行选股 with one range box (or 价内/价外) filled: 12345's figures come from its data and its
                // underlying 00001 at 68.05 (strike 85, ratio 10, price 0.175).
                Button query = Field<Button>(form, "btnQueryStock");
                // The query waits for each goods' snapshot, which a goods updated within 30 s (on an earlier class's link)
                // does not ask for, and which this class's new link does not send on subscribing: let them be stale.
                LetBeStale("12345", "00001");
                Func<string, string, string, string, string[]> listed = (box, from, to, state) =>
                {
                    Field<TextBox>(form, box + "Start").Text = from;
                    Field<TextBox>(form, box + "End").Text = to;
                    Field<RadioButton>(form, state).Checked = true;
                    query.PerformClick();
                    WaitFor(() => query.Enabled, "the query did not end");
                    Field<TextBox>(form, box + "Start").Text = Field<TextBox>(form, box + "End").Text = "";
                    return ((List<Zalrilia.Apis.Data.QuoteGoods>)Field<DevExpress.XtraGrid.GridControl>(form, "gridControl1").DataSource).Select(g => g.Id).ToArray();
                };
                string[] none = new string[0], warrant = { "81 12345" };
                Assert.Equal(warrant, listed("txtVolume", "15000000", "16000000", "rbnValueStatusAll"));
                Assert.Equal(none, listed("txtVolume", "19000000", "20000000", "rbnValueStatusAll"));
                Assert.Equal(warrant, listed("txtYJL", "27", "28", "rbnValueStatusAll"));
                Assert.Equal(warrant, listed("txtGGBL", "38", "39", "rbnValueStatusAll"));
                Assert.Equal(warrant, listed("txtDJBL", "-25", "-24", "rbnValueStatusAll"));
                Assert.Equal(none, listed("txtDJBL", "", "", "rbnValueStatusIn"));
                Assert.Equal(warrant, listed("txtDJBL", "", "", "rbnValueStatusOut"));
                Assert.Equal(none, listed("txtSJGG", "100", "200", "rbnValueStatusAll"));
                Assert.Equal(warrant, listed("txtSJGG", "-1", "1", "rbnValueStatusAll"));
                // Struck at 60, below 00001's 68.05, the call is in the money.
                strike.Value = "60";
                Assert.Equal(warrant, listed("txtDJBL", "", "", "rbnValueStatusIn"));
            }
            finally
            {
                strike.Value = servedStrike;
                form.Close();
            }
        }
    }
}
