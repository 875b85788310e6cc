/*
 * Exercises the quote managers against the quote server stub that the CachedServer fixture shares
 * with every test of the class. The tests subscribe goods through QuoteGoodsManager.AddGoods and
 * wait for snapshots and pushed ticks, check which related goods are requested, and request news,
 * notices and a server-side sort. Tests that register goods or handlers do so under a key object,
 * usually the test instance, and undo it in a finally block, because the managers and their events
 * are static and outlive each test. Private handlers, fields and methods are reached by reflection
 * where the public path would make the result depend on timing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using Xunit;
using Zalrilia.Apis.Cache;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Stubs.QuoteServer;
using static ZalriliaTests.Ui;

namespace ZalriliaTests
{
    /// <summary>
    /// IClassFixture hands every test here the same CachedServer, so changes made to its market
    /// data, such as ticks appended to a goods, persist into later tests.
    /// </summary>
    public class ManagementTests : IClassFixture<CachedServer>
    {
        private readonly CachedServer fixture;

        public ManagementTests(CachedServer fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void VisibleGoodsGetTheirSnapshotAndPushedTicksRaiseTikQuoteUpdate()
        {
            // Pushed ticks stay with the goods for the run, so each test that pushes one uses a goods of its own.
            QuoteGoods goods = QuoteCategoryManager.FindGoods("91", "AU2606");
            // The server's own record of the goods, keyed by exchange and code joined with a
            // space; expected prices are read from it and the new tick is appended to it.
            GoodsData data = fixture.Server.Server.Market.Goods["91 AU2606"];
            var visible = new GoodsKeyedCollection(QuoteCategory.Stock);
            visible.Add(goods);
            // Registering the collection under this test instance makes the goods visible;
            // Remove(this) in the finally drops that registration again.
            QuoteGoodsManager.AddGoods(this, visible);
            try
            {
                // The snapshot is expected to carry the server's latest tick of the day, converted
                // from its double price to decimal.
                decimal dayLast = (decimal)data.Ticks.Last().Price;
                WaitFor(() => goods.Last == dayLast, "the snapshot did not arrive");
                Assert.Equal((decimal)data.PreClose, goods.Preclose);

                var updates = new List<UpdateTikQuoteEventArgs>();
                // Both this handler and the check passed to WaitFor lock the list, so an add and a
                // read never overlap.
                EventHandler<UpdateTikQuoteEventArgs> onUpdate = (s, e) => { lock (updates) updates.Add(e); };
                QuoteGoodsManager.TikQuoteUpdate += onUpdate;
                try
                {
                    Tick last = data.Ticks.Last();
                    // The new tick comes five seconds after the last one and is 0.5 higher; for
                    // example, a day last of 100 makes the pushed price 100.5, which the wait
                    // below looks for.
                    data.Ticks.Add(new Tick { Time = last.Time.AddSeconds(5), Price = last.Price + 0.5, Volume = 1000, Dir = 'B' });
                    LinkerManager.RequestNotifyQuote(new Collection<QuoteGoods> { goods });
                    // The subscription of AddGoods pushes the day's last tick, which may come only now (the goods kept its
                    // last price from an earlier class, so the wait above did not wait for it): wait for the pushed tick.
                    WaitFor(() => { lock (updates) return updates.Any(u => u.Goods.Equals(goods) && (decimal)u.TikQuote.TikValue[QuoteTikPart.Last] == dayLast + 0.5m); }, "no TikQuoteUpdate of the pushed tick");
                    Assert.Equal(dayLast + 0.5m, goods.Last);
                }
                finally
                {
                    // Unhooked before Remove, so the static event no longer holds the lambda and
                    // its list once the test ends.
                    QuoteGoodsManager.TikQuoteUpdate -= onUpdate;
                }
            }
            finally
            {
                QuoteGoodsManager.Remove(this);
            }
        }

        [Fact]
        public void APushedTickOfExchange81ThatCarriesATradingDirectionUpdatesTheGoods()
        {
            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "04201");
            var visible = new GoodsKeyedCollection(QuoteCategory.Stock);
            visible.Add(goods);
            QuoteGoodsManager.AddGoods(this, visible);
            try
            {
                // A snapshot sets the price whatever its time. The link answers in turn, so once a later request
                // is answered, the answers to AddGoods's requests are in, and the pushed tick below is the last word.
                QuoteGoods other = QuoteCategoryManager.FindGoods("81", "02801");
                // Set by the handler once any LastTikUpdate answer includes the other goods.
                bool answered = false;
                EventHandler<UpdateLastTikEventArgs> onAnswer = (s, e) => { if (e.QuoteTiks.Any(t => t.Goods.Equals(other))) answered = true; };
                QuoteGoodsManager.LastTikUpdate += onAnswer;
                LinkerManager.RequestTikQuote(new Collection<QuoteGoods> { other }, QuoteHistoryRequestType.ShareHistoryCombinationQuery);
                WaitFor(() => answered, "the later request was not answered");
                // Unhooked right after the wait, since only this one answer is needed.
                QuoteGoodsManager.LastTikUpdate -= onAnswer;
                // Set 0.5 above whatever the snapshot left, so the assertion passes only if the
                // pushed tick was applied.
                decimal pushed = goods.Last + 0.5m;
                // The tick carries a new QuoteGoods with the same exchange and code rather than
                // the cached instance, and a time one minute after the goods' current time, so it
                // is the newer quote.
                var tik = new TikQuote { Goods = new QuoteGoods("81", "04201", QuoteCategory.香港股票), Time = goods.Time.AddMinutes(1) };
                tik.TikValue[QuoteTikPart.Last] = pushed;
                tik.TikValue[QuoteTikPart.TradingDirection] = "B";
                // Calls the private static handler directly with a null sender, so the tick is
                // applied at once and the assertion needs no wait.
                typeof(QuoteGoodsManager).GetMethod("LinkerManager_TikQuote", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { null, new ResponseTikQuoteEventArgs(tik) });
                Assert.Equal(pushed, goods.Last);
            }
            finally
            {
                QuoteGoodsManager.Remove(this);
            }
        }

        [Fact]
        public void TheUnderlyingOfAVisibleWarrantStaysRequestedWhenTheVisibleGoodsChangeAgain()
        {
            // The manager's private static list of related goods, read so the test can see what is
            // requested besides the visible goods.
            var related = (Collection<QuoteGoods>)typeof(QuoteGoodsManager).GetField("m_RalateGoods", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var warrant = new GoodsKeyedCollection(QuoteCategory.Stock);
            warrant.Add(QuoteCategoryManager.FindGoods("81", "12345"));
            var other = new GoodsKeyedCollection(QuoteCategory.Stock);
            other.Add(QuoteCategoryManager.FindGoods("81", "00939"));
            object otherKey = new object();
            QuoteGoodsManager.AddGoods(this, warrant);
            try
            {
                // After 81 12345 is made visible, 81 00001 must be in the related list, both
                // before and after a second key registers a different set.
                Assert.Contains(QuoteCategoryManager.FindGoods("81", "00001"), related);
                // A second key adds a different visible set; the first key still shows the
                // warrant, so its related goods must stay.
                QuoteGoodsManager.AddGoods(otherKey, other);
                Assert.Contains(QuoteCategoryManager.FindGoods("81", "00001"), related);
            }
            finally
            {
                // Both keys are removed so the shared manager holds nothing from this test
                // afterwards.
                QuoteGoodsManager.Remove(otherKey);
                QuoteGoodsManager.Remove(this);
            }
        }

        [Fact]
        public void VolumeRatioInTheBreakCountsTheWholeFirstSession()
        {
            // The clear time, then 09:30-12:00 and 13:00-16:00, as CacheManager lists an exchange's times.
            var config = new GoodsGroupConfig("81", GoodsType.HKMainBoard);
            DateTime day = DateTime.Today;
            config.Time.Add(new TradeTime(day.AddHours(9), TradeTimeType.Open));
            config.Time.Add(new TradeTime(day.AddHours(9.5), TradeTimeType.Start));
            config.Time.Add(new TradeTime(day.AddHours(12), TradeTimeType.Stop));
            config.Time.Add(new TradeTime(day.AddHours(13), TradeTimeType.Start));
            config.Time.Add(new TradeTime(day.AddHours(16), TradeTimeType.Stop));
            var goods = new QuoteGoods("81", "00001", QuoteCategory.香港股票);
            goods.SetGoodsGroupInfo(config, true);
            // 12:30 lies in the lunch break, after the whole morning session and before the
            // afternoon one.
            var tik = new TikQuote { Goods = goods, Time = day.AddHours(12.5) };
            tik.TikValue[QuoteTikPart.TotalVolume] = 6000L;
            goods.UpdateTikQuote(tik);
            goods.AvpmFor5Day = 4m;
            // Called by reflection because it is private; in the break, the minutes to count must
            // be the full morning, not the time up to 12:30.
            typeof(QuoteGoodsManager).GetMethod("CalcVolumeRatio", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { goods });
            // 6000 / (4 a minute x the morning's 150 minutes) = 10.
            Assert.Equal(10m, goods.VolumeRatio);
        }

        [Fact]
        public void GoodsNewsArriveForTheGoods()
        {
            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "00001");
            QuoteNews received = null;
            // Keeps the latest response; the handler does not filter by goods, so the assertion
            // below checks which goods it is for.
            EventHandler<QuoteNewsEventArgs> onNews = (s, e) => received = e.News;
            NewsManager.NewsResponse += onNews;
            try
            {
                // Registers for news of this goods under this test instance; the list that arrives
                // must have one or two entries, in line with the 2 passed here.
                NewsManager.Add(this, goods, 2);
                WaitFor(() => received != null, "no news");
                Assert.True(received.Goods.Equals(goods));
                Assert.InRange(received.List.Count, 1, 2);
            }
            finally
            {
                NewsManager.NewsResponse -= onNews;
                NewsManager.Remove(this);
            }
        }

        [Fact]
        public void NoticesOfTheGroupAreShownInTheNoticeForm()
        {
            // Resets the modify time to its minimum and points the notice file into a new temp
            // directory, so what NoticeManager holds does not come from earlier state.
            NoticeManager.NewModifyTime = DateTime.MinValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            NoticeManager.NoticePath = System.IO.Path.Combine(TestPaths.NewTempDir(), "NoticeInfo.dat");
            // ShowNoticeForm asks again and builds the form at once, which takes the notices NoticeManager holds; a reply
            // that comes while the form is being built (before its window exists) does not reach it. So the notices are
            // waited for first, as they have come from the start's request when a user opens 系统公告.
            LinkerManager.RequestNotice(PremissionHelper.UserGroupCode, DateTime.MinValue);
            WaitFor(() => NoticeManager.Notices.Count == 2, "the notices did not come");
            var owner = new Form { ShowInTaskbar = false };
            owner.Show();
            string[] shown = null;
            // ShowNoticeForm does not return while the form is open, so this timer ticks in that
            // form's message loop on the test thread, reads its rows and closes it.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            // After twenty seconds, the timer takes whatever rows are shown, so a missing notice
            // fails the assertion instead of keeping the form open.
            DateTime deadline = DateTime.Now.AddSeconds(20);
            timer.Tick += (s, e) =>
            {
                NoticeForm form = NoticeManager.NoticeForm;
                if (form == null) return;
                // lvNotices is private, so it is read by reflection.
                ListView list = (ListView)typeof(NoticeForm).GetField("lvNotices", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                if (list.Items.Count < 2 && DateTime.Now < deadline) return;
                shown = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                timer.Stop();
                form.Close();
            };
            timer.Start();
            try
            {
                NoticeManager.ShowNoticeForm(owner);
            }
            finally
            {
                timer.Stop();
                owner.Close();
            }
            // The two notices in the form's order; the count check shows that opening the form
            // neither dropped nor duplicated the held notices.
            Assert.Equal(new[] { "新增期货行情", "系统维护通知" }, shown);
            Assert.Equal(2, NoticeManager.Notices.Count);
        }

        [Fact]
        public void SortRequestOrdersTheGoodsByTheField()
        {
            // Cached rows of exchange 81 with sort 10; at least two are needed to see an order.
            DataRow[] rows = QuoteCategoryManager.SelectGoodsRow("Exchange='81' And Sort='10'", true);
            Assert.True(rows.Length >= 2);
            var grid = new QuoteGrid();
            // Sorting starts as true and is cleared once the sort reply has been applied, which is
            // what the wait below watches.
            var info = new QuoteSortInfo(grid)
            {
                Rows = rows,
                BaseRows = rows,
                Column = new GridColumn { FieldName = "Last" },
                Filter = "Exchange='81' And Sort='10'",
                Order = DevExpress.Data.ColumnSortOrder.Descending,
                Sorting = true
            };
            SortManager.Manage(info);
            WaitFor(() => !info.Sorting, "the sort reply did not arrive");
            // Goods that the server no longer quotes have no value and go last.
            var market = fixture.Server.Server.Market.Goods;
            Assert.Equal(rows.Length, info.Rows.Length);
            // Takes the leading rows while the server still quotes their goods, reading each one's
            // latest tick price; in descending order by Last these must never rise.
            decimal[] lasts = info.Rows.TakeWhile(r => market.ContainsKey("81 " + r["SecCode"])).Select(r => (decimal)market["81 " + r["SecCode"]].Ticks.Last().Price).ToArray();
            Assert.True(lasts.Length >= 2);
            Assert.Equal(lasts.OrderByDescending(l => l), lasts);
        }
    }
}
