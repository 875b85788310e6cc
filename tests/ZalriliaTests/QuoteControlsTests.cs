/*
 * Drives the quote controls in a real WinForms form without the server. A table of 25 goods is put
 * into the goods cache, and each goods gets a last price from a tick made by hand. The tests then
 * check QuoteGrid paging, sorting on a header double-click and refresh on a tick, as well as the
 * values in the price views, the time order of their ticks and the relevance page. The grid's
 * ColumnSort handler stands in for the server and builds the sort order from each goods' Last.
 * Private members are reached by reflection or through the Ui helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using static ZalriliaTests.Ui;

namespace ZalriliaTests
{
    public class QuoteControlsTests
    {
        /// <summary>
        /// Applies a tick stamped now that sets both the previous close and the last price of the
        /// goods, as a quote from the link would.
        /// </summary>
        internal static void SetLast(QuoteGoods goods, decimal last, decimal preclose)
        {
            var tik = new TikQuote { Goods = goods, Time = DateTime.Now, LocalTime = DateTime.Now };
            tik.TikValue[QuoteTikPart.Preclose] = preclose;
            tik.TikValue[QuoteTikPart.Last] = last;
            goods.UpdateTikQuote(tik);
        }

        /// <summary>25 goods on exchange 1; goods i has the last price (i * 7 % 25) + 1.</summary>
        private static DataTable Goods()
        {
            var table = new DataTable("Goods");
            // The columns come from the cache's own goods layout; the first two, exchange and
            // code, form the key that FindGoods looks up.
            table.Columns.AddRange(Caches.InitGoodsColumn());
            table.PrimaryKey = new[] { table.Columns[0], table.Columns[1] };
            for (int i = 1; i <= 25; i++)
                table.Rows.Add("1", i.ToString("00000"), "", "Goods" + i, "1", "0", "", "", "3", "0.001", "100", "", "", "HKD", "", "", "", "");
            // Once the table is registered, FindGoods resolves these 25 goods.
            Caches.Add(MemoryCacheType.Goods, table);
            for (int i = 1; i <= 25; i++)
                SetLast(QuoteCategoryManager.FindGoods("1", i.ToString("00000")), (i * 7 % 25) + 1, 10);
            return table;
        }

        [Fact]
        public void QuoteGridShowsPagesSortsAndFollowsTicks()
        {
            DataTable table = Goods();
            var form = new Form { Size = new Size(600, 250) };
            var grid = new QuoteGrid { Dock = DockStyle.Fill };
            form.Controls.Add(grid);
            // Stands in for the server: builds a sequence with each row's Last as its basis, has
            // SortInfo.Sort reorder the rows against the table, then clears Sorting to mark the
            // sort done.
            grid.ColumnSort += (s, e) =>
            {
                var sequence = new List<QuoteSequence>();
                foreach (DataRow r in e.SortInfo.Rows)
                    sequence.Add(new QuoteSequence { ExchangeCode = "1", GoodsCode = (string)r["SecCode"], Basis = QuoteCategoryManager.FindGoods("1", (string)r["SecCode"]).Last });
                e.SortInfo.Sort(sequence, table);
                e.SortInfo.Sorting = false;
            };
            try
            {
                form.Show();
                Application.DoEvents();
                foreach (string field in new[] { "GoodsCode", "Name", "Last", "Change" })
                    grid.Columns.Add(new GridColumn { FieldName = field, Caption = field, Name = "col" + field, Visible = true, Width = 100 });
                var rows = new DataRow[table.Rows.Count];
                table.Rows.CopyTo(rows, 0);
                grid.GoodsRows = rows;
                Application.DoEvents();

                // The rows per page depend on the height of the 250-pixel form.
                int perPage = grid.VisibleRowCount;
                Assert.InRange(perPage, 1, 12);
                Assert.Equal(25, grid.RowCount);
                Assert.Equal(perPage, grid.VisibleGoods.Count);
                Assert.Equal("00001", ((QuoteGoods)grid.GetRow(0)).GoodsCode);
                grid.MoveNextPage();
                Assert.Equal(perPage, grid.TopRowIndex);
                Assert.Equal((perPage + 1).ToString("00000"), ((QuoteGoods)grid.GetRow(0)).GoodsCode);
                grid.MoveLast();
                // MoveLast puts the first row of the last page on top: with 7 rows a page that is
                // 21; with 5 a page, 25 divides evenly, and the top is 25 - 5 = 20.
                Assert.Equal(25 % perPage == 0 ? 25 - perPage : 25 / perPage * perPage, grid.TopRowIndex);
                grid.MoveFirst();
                Assert.Equal(0, grid.TopRowIndex);
                // With a whole number of pages, paging on from the last page wraps to the first.
                grid.GoodsRows = rows.Take(2 * perPage).ToArray();
                grid.MoveNextPage();
                grid.MoveNextPage();
                Assert.Equal(0, grid.TopRowIndex);
                grid.GoodsRows = rows;

                // A double-click on the Last header sorts every row by it, highest first.
                GridColumn last = grid.Columns["Last"];
                Point header = Point.Empty;
                // Scans the top 40 pixels for a point that the view reports as the header of the
                // Last column, so the double-click gets real coordinates.
                for (int y = 2; y < 40 && header.IsEmpty; y += 4)
                    for (int x = 0; x < grid.Width && header.IsEmpty; x += 5)
                    {
                        GridHitInfo hit = grid.gridView1.CalcHitInfo(new Point(x, y));
                        if (hit.Column == last && hit.HitTest == GridHitTest.Column) header = new Point(x, y);
                    }
                // Calls the private double-click handler directly, with the point found and a
                // click count of 2.
                typeof(QuoteGrid).GetMethod("gridControl1_MouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { null, new MouseEventArgs(MouseButtons.Left, 2, header.X, header.Y, 0) });
                Application.DoEvents();
                decimal previous = decimal.MaxValue;
                foreach (DataRow r in grid.GoodsRows)
                {
                    decimal value = QuoteCategoryManager.FindGoods("1", (string)r["SecCode"]).Last;
                    Assert.True(value <= previous);
                    previous = value;
                }
                // The top row must hold the highest last, 25, which belongs to goods 00007.
                Assert.Equal(25m, ((QuoteGoods)grid.GetRow(0)).Last);

                // A tick reaches the row of its goods.
                QuoteGoods second = (QuoteGoods)grid.GetRow(1);
                // Sets the second row's goods to 99.5; refreshing that row handle must make the
                // view read the new value.
                SetLast(second, 99.5m, 10);
                grid.RefreshRow(grid.GetRowHandle(1));
                Assert.Equal(99.5m, Convert.ToDecimal(grid.gridView1.GetRowCellValue(1, "Last")));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void PriceViewsShowTheGoodsValuesAndTicksInTimeOrder()
        {
            Goods();
            QuoteGoods goods = QuoteCategoryManager.FindGoods("1", "00003");
            goods.Eps = 1.25m;
            var values = new PriceGoodsValue { Goods = goods };
            TextTableView table = Field<TextTableView>(values, "textTableView1");
            // Row 10 of the values table is labelled 每股收益 and shows the Eps of 1.25 as 1.250.
            Assert.Equal("每股收益", table.Rows[10].Cells[0].Text);
            Assert.Equal("1.250", table.Rows[10].Cells[1].Text);

            var card = new PriceCard { Goods = goods };
            TextTableView cardTable = Field<TextTableView>(card, "m_Table");
            // Rows 1 and 2 of the card must show the last price and the change, formatted by
            // PriceSources for this goods.
            Assert.Equal(PriceSources.PriceFormat(goods.Last, goods), cardTable.Rows[1].Cells[1].Text);
            Assert.Equal(PriceSources.PriceFormat(goods.Change, goods), cardTable.Rows[2].Cells[1].Text);

            var tab = new PriceDetailTabControl { Goods = goods };
            PriceChangeView changes = Field<PriceChangeView>(tab, "priceChangeList1");
            Assert.Same(goods, changes.Goods);
            DateTime t0 = DateTime.Today.AddHours(10);
            // Three details are given out of time order: 10:00:30, 10:00:00 and 10:00:10.
            var list = new List<GoodsChangeDetail> { new GoodsChangeDetail(t0.AddSeconds(30), 22m, 300), new GoodsChangeDetail(t0, 21m, 100), new GoodsChangeDetail(t0.AddSeconds(10), 21.5m, 200) };
            tab.SetGoodsChange(new GoodsChangeDetailEventArgs(goods, list));
            // The rows run in time order; the list itself (it may be shared with other windows) is left as it is.
            Func<List<GoodsChangeDetail>> shown = () => (List<GoodsChangeDetail>)Ui.Call(changes, "Rows");
            Assert.Equal(new[] { t0, t0.AddSeconds(10), t0.AddSeconds(30) }, shown().ConvertAll(d => d.Time));
            Assert.Equal(new[] { t0.AddSeconds(30), t0, t0.AddSeconds(10) }, list.ConvertAll(d => d.Time));

            var detail = new GoodsChangeDetail(t0.AddSeconds(20), 21.8m, 50);
            var tik = new TikQuote { Goods = goods, Time = detail.Time };
            tab.UpdateTik(new UpdateTikQuoteEventArgs(goods, tik, detail));
            tab.UpdateTik(new UpdateTikQuoteEventArgs(goods, tik, detail));
            // Applying the same detail at 10:00:20 twice adds one row, making four, and it lands
            // at index 2, between 10:00:10 and 10:00:30.
            Assert.Equal(4, changes.DataSource.Count);
            Assert.Same(detail, shown()[2]);

            // With the relevance page in the price panel, a POption hides it; the next goods shows it again.
            RelevancePosition position = ApplicationOptions.Default.QuoteView.VisiblePosition;
            ApplicationOptions.Default.QuoteView.VisiblePosition = RelevancePosition.PricePanelRight;
            try
            {
                DevExpress.XtraTab.XtraTabPage relevance = Field<DevExpress.XtraTab.XtraTabPage>(tab, "PageRelevance");
                // A POption goods hides the relevance page while it sits in the price panel;
                // switching back to a plain goods must show it again.
                tab.Goods = new QuoteGoods("1", "90001", QuoteCategory.POption);
                Assert.False(relevance.PageVisible);
                tab.Goods = goods;
                Assert.True(relevance.PageVisible);
            }
            finally
            {
                ApplicationOptions.Default.QuoteView.VisiblePosition = position;
            }
        }
    }
}
