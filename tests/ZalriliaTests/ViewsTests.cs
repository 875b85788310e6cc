/*
 * Tests the chart windows: the multi-cycle view, the multi-stock view and the single-goods
 * QuoteViewForm. Each test opens a form in the fixture's MDI host and listens to
 * QuoteChartManager.ReqViewHistory to record which history requests the charts make. It then waits
 * until the renderer holds price bars for every chart's view handle. Init in the constructor and
 * Dispose undo each other around every test, because xUnit builds a new instance of this class per
 * test method.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FINANCEPRICELib;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.MultinomialCycView;
using Zalrilia.Apis.QuoteView;

namespace ZalriliaTests
{
    /// <summary>The chart views: 多周期图 and 多股同列 and the goods' chart view, with history from the server.</summary>
    public class ViewsTests : IClassFixture<CachedServer>, IDisposable
    {
        /// <summary>
        /// History requests seen during this test. Every access is made under a lock on the list.
        /// </summary>
        private readonly List<ReqViewHisArgs> requests = new List<ReqViewHisArgs>();
        private readonly PriceChartStandIn renderer;
        private readonly CachedServer fixture;

        public ViewsTests(CachedServer fixture)
        {
            this.fixture = fixture;
            // As MainForm: the renderer gets the user's folder (its investment log is drawn on the charts).
            QuoteChartManager.Init(Zalrilia.Apis.Users.UserManager.UserConfigDirectory, Path.Combine(TestPaths.NewTempDir(), "smart.xml"));
            // The tests read prices, marks and captions back through this renderer type, so
            // anything else fails here.
            renderer = Assert.IsType<PriceChartStandIn>(QuoteChartManager.Renderer);
            QuoteChartManager.ReqViewHistory += OnRequest;
        }

        public void Dispose()
        {
            QuoteChartManager.ReqViewHistory -= OnRequest;
            // Disposes the manager that Init set up in the constructor, so each test starts with a
            // fresh one.
            QuoteChartManager.Dispose();
        }

        private void OnRequest(object sender, ReqViewHisArgs e)
        {
            lock (requests) requests.Add(e);
        }

        /// <summary>
        /// Collects charts depth-first, but does not search inside a control that already matches
        /// T.
        /// </summary>
        private static List<T> Charts<T>(Control parent) where T : QuoteChart
        {
            var list = new List<T>();
            foreach (Control c in parent.Controls)
            {
                if (c is T) list.Add((T)c);
                else list.AddRange(Charts<T>(c));
            }
            return list;
        }

        private void WaitForHistory(IEnumerable<QuoteChart> charts)
        {
            // A chart counts as loaded once the renderer holds at least one price bar for its view
            // handle.
            Ui.WaitFor(() => charts.All(c => renderer.GetViewPrices(c.ViewHanlde).Count > 0), "a chart got no history from the server");
        }

        private static DataRow[] QuotedGoods()
        {
            // Goods of exchanges 81 and 17, without code 00777. The paging tests rely on this
            // list's order.
            return QuoteCategoryManager.SelectGoodsRow("( Exchange='81' Or Exchange='17' ) And SecCode<>'00777'", true);
        }

        [Fact]
        public void MultiCycleViewAsksTheHistoryOfEachCycleAndBrowsesAnInvestLogEntryClickedOnItsChart()
        {
            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "00001");
            // The goods' exchange rows, and the goods' position in them, are passed along with the
            // goods to open the form.
            DataRow[] rows = QuoteCategoryManager.SelectGoodsExchangeRow(goods);
            int index = Array.FindIndex(rows, r => (string)r["SecCode"] == "00001");
            MultinoCycViewForm form = CycViewManager.OpenMultionCycView(new QuoteGoodsEventArgs(goods, rows, index));
            Form host = CachedServer.ShowMdi(form);
            try
            {
                Assert.Equal("多周期图[港岛实业]", form.Text);
                List<QuoteChart> charts = Charts<QuoteChart>(form);
                Assert.Equal(4, charts.Count);
                Assert.All(charts, c => Assert.Same(goods, c.Goods));
                // The four charts run in this order, from 5 minutes to 5 days.
                Assert.Equal(new[] { CycleType.FiveMinute, CycleType.HalfHour, CycleType.OneHour, CycleType.FiveDay }, charts.Select(c => c.CycleType).ToArray());
                WaitForHistory(charts);
                // The user's investment-log entry (written now, so on the last bar) is drawn as a mark on the 5-day chart;
                // a click on it opens the entry in BrowseInvestLog.
                var entry = new InvestLogs("L1", "00001", "港岛实业", "81", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "买入计划", "逢低买入", TextAlign.Left);
                Zalrilia.Apis.Users.UserManager.SaveInserstLogs(new System.Collections.ObjectModel.Collection<InvestLogs> { entry });
                QuoteChart days = charts[3];
                // Redraws the chart so the saved entry is picked up as a mark.
                days.ChartRefresh();
                // Marks map a rectangle to texts, where index 1 holds the entry's id "L1".
                Ui.WaitFor(() => renderer.GetViewMarks(days.ViewHanlde).Any(m => m.Value[1] == "L1"), "the investment-log mark was not drawn");
                Rectangle mark = renderer.GetViewMarks(days.ViewHanlde).First(m => m.Value[1] == "L1").Key;
                Control window = Control.FromHandle(new IntPtr(days.ViewHanlde));
                // A left click 3 pixels inside the mark's top-left corner.
                var click = new MouseEventArgs(MouseButtons.Left, 1, mark.X + 3, mark.Y + 3, 0);
                string shown = null;
                // OnMouseClick is protected, so it is invoked by reflection on the chart's window.
                // The second delegate looks for the opened BrowseInvestLog, reads its only TextBox
                // and queues its close.
                UsersTests.Drive(() => typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(window, new object[] { click }),
                    () =>
                    {
                        Form browse = UsersTests.Top<Zalrilia.Apis.InvestLog.BrowseInvestLog>();
                        if (browse == null) return false;
                        shown = browse.Controls.OfType<TextBox>().Single().Text;
                        browse.BeginInvoke(new Action(browse.Close));
                        return true;
                    });
                Assert.Equal("逢低买入", shown);
                lock (requests)
                {
                    // Every request made by the four charts is for the one goods shown.
                    Assert.All(requests, r => Assert.Equal("00001", r.WareCode));
                    // Minute cycles come from time-stamped bars, 5-day from day bars.
                    Assert.Contains(requests, r => r.ReqType == ((char)QuoteHistoryRequestType.时间戳).ToString());
                    Assert.Contains(requests, r => r.ReqType == ((char)QuoteHistoryRequestType.日线).ToString());
                }
                // Opening the same goods again gives back the open form.
                Assert.Same(form, CycViewManager.OpenMultionCycView(new QuoteGoodsEventArgs(goods, rows, index)));

                // Activated twice within 500 ms: the first activation's timer stops too once it has ticked.
                Ui.Call(form, "MultinoCycViewForm_Activated", form, EventArgs.Empty);
                // Keeps the timer started by the first activation, so its state can be checked
                // after the second activation.
                Timer first = Ui.Field<Timer>(form, "tmr");
                Ui.Call(form, "MultinoCycViewForm_Activated", form, EventArgs.Empty);
                Ui.WaitFor(() => !first.Enabled, "the first activation's timer kept running");
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void MultiStockViewLaysOutTheGoodsAndPagesThroughThem()
        {
            DataRow[] rows = QuotedGoods();
            // More than four rows are needed for a second page of four cells.
            Assert.True(rows.Length > 4);
            Func<int, QuoteGoods> goodsAt = i => QuoteCategoryManager.FindGoods((string)rows[i]["Exchange"], (string)rows[i]["SecCode"]);
            MultinoStockViewForm form = CycViewManager.OpenMultionStockView(new QuoteGoodsEventArgs(goodsAt(0), rows, 0), CycleType.Day);
            Form host = CachedServer.ShowMdi(form);
            try
            {
                IMulitViewOperate operate = form;
                // The four-cell layout comes from this option, and the paging steps below rely on
                // it.
                Assert.Equal(ViewCount.Four, ApplicationOptions.Default.QuoteView.ViewCount);
                List<MultionStockChartView> cells = Charts<MultionStockChartView>(form);
                Assert.Equal(Enumerable.Range(0, 4).Select(goodsAt).ToArray(), cells.Select(c => c.Goods).ToArray());
                Assert.All(cells, c => Assert.Equal(CycleType.Day, c.CycleType));
                Assert.Same(goodsAt(0), operate.MainGoods);
                Assert.Equal("多股同列[" + goodsAt(0).Name + "]", form.Text);
                WaitForHistory(cells);

                operate.MoveNextPage();
                // Cells without a goods are left out, since the last page can be short.
                cells = Charts<MultionStockChartView>(form).Where(c => c.Goods != null).ToList();
                // Math.Min allows for fewer than eight rows, so the second page holds only what is
                // left.
                Assert.Equal(Enumerable.Range(4, Math.Min(4, rows.Length - 4)).Select(goodsAt).ToArray(), cells.Select(c => c.Goods).ToArray());
                Assert.Same(goodsAt(4), operate.MainGoods);
                Assert.Equal("多股同列[" + goodsAt(4).Name + "]", form.Text);
                WaitForHistory(cells);

                operate.ChangeCyc(CycleType.Week);
                Assert.All(cells, c => Assert.Equal(CycleType.Week, c.CycleType));
                // From the second page, going back brings row 0 to the main goods.
                operate.MovePrevPage();
                Assert.Same(goodsAt(0), operate.MainGoods);

                // Back from the third page (rows 8 to 11) comes the second, rows 4 to 7.
                Assert.True(rows.Length >= 12);
                // From the first page, two steps forward reach the third page, which starts at row
                // 8.
                operate.MoveNextPage();
                operate.MoveNextPage();
                Assert.Same(goodsAt(8), operate.MainGoods);
                operate.MovePrevPage();
                cells = Charts<MultionStockChartView>(form).Where(c => c.Goods != null).ToList();
                Assert.Equal(Enumerable.Range(4, 4).Select(goodsAt).ToArray(), cells.Select(c => c.Goods).ToArray());
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void QuoteViewShowsTheGoodsChartAndSwitchesCycle()
        {
            DataRow[] rows = QuotedGoods();
            QuoteGoods goods = QuoteCategoryManager.FindGoods((string)rows[0]["Exchange"], (string)rows[0]["SecCode"]);
            var form = (QuoteViewForm)QuoteViewManager.Open(goods, CycleType.Day, rows, 0);
            Form host = CachedServer.ShowMdi(form);
            try
            {
                IQuoteViewOperate operate = form;
                Assert.Same(goods, operate.MainGoods);
                // The title is the name with the code in brackets.
                Assert.Equal(goods.Name + "(" + goods.GoodsCode + ")", form.Text);
                Assert.Equal(CycleType.Day, operate.CurrCycleType);
                WaitForHistory(new[] { form.Chart });

                int cycleChanges = 0;
                form.CycChange += (s, e) => cycleChanges++;
                // Cleared so that only the requests made for the 5-minute cycle are checked.
                lock (requests) requests.Clear();
                operate.ChangeCyc(CycleType.Min5);
                Assert.Equal(CycleType.Min5, operate.CurrCycleType);
                Assert.Equal(1, cycleChanges);
                WaitForHistory(new[] { form.Chart });
                // The 5-minute cycle asks for time-stamped bars.
                lock (requests) Assert.Contains(requests, r => r.WareCode == goods.GoodsCode && r.ReqType == ((char)QuoteHistoryRequestType.时间戳).ToString());

                // PageDown shows the next goods of the list it was opened with.
                operate.OpenNextGoods();
                // The next goods is row 1 of the list the form was opened with.
                QuoteGoods next = QuoteCategoryManager.FindGoods((string)rows[1]["Exchange"], (string)rows[1]["SecCode"]);
                Assert.Same(next, operate.MainGoods);
                Assert.Same(next, form.Chart.Goods);
                WaitForHistory(new[] { form.Chart });
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void MinuteChartAsksForMinuteBarsAndShowsThem()
        {
            // As 行情 → 打开分钟 opens it.
            QuoteGoods goods = QuoteCategoryManager.FindGoods("17", "600602");
            // Opened with no goods list and position -1, as for a single goods.
            var form = (QuoteViewForm)QuoteViewManager.Open(goods, CycleType.Minute, null, -1);
            Form host = CachedServer.ShowMdi(form);
            try
            {
                WaitForHistory(new[] { form.Chart });
                ReqViewHisArgs request;
                // A new test instance starts with an empty list, so exactly one request for this
                // code is expected.
                lock (requests) request = Assert.Single(requests, r => r.WareCode == goods.GoodsCode);
                Assert.Equal(((char)QuoteHistoryRequestType.时间戳).ToString(), request.ReqType);
                // Minute bars over days, where 分时 asks for its one day.
                Assert.True(DateTime.Parse(request.EndTime) - DateTime.Parse(request.StartTime) > TimeSpan.FromDays(1), request.StartTime);
                // Builds the server's one-minute bars from the same ticks, so the chart's bars can
                // be compared by minute and close.
                var minutes = Zalrilia.Stubs.QuoteServer.MarketData.Aggregate(fixture.Server.Server.Market.Goods[goods.Id].Ticks, 1);
                Assert.Equal(minutes.Select(b => b.Time.ToString("HH:mm") + " " + b.Close.ToString("0.00")),
                    renderer.GetViewPrices(form.Chart.ViewHanlde).Select(b => b.Time.ToString("HH:mm") + " " + b.Close.ToString("0.00")));
                // The caption begins with the name, two spaces and 1分.
                Assert.StartsWith(goods.Name + "  1分", renderer.GetViewCaption(form.Chart.ViewHanlde));
            }
            finally
            {
                host.Close();
            }
        }
    }
}
