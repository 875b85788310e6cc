/*
 * Tests the trade-detail windows against the quote server held by the shared CachedServer fixture.
 * The server's GoodsData.Ticks list is the expected trade list. A test appends a Tick to it and
 * calls LinkerManager.RequestNotifyQuote so the server pushes it, then waits with Ui.WaitFor until
 * the form's DataSource holds the new count. The tests cover the trade list (即时成交), the trade list
 * shared between that window and the 一档行情 window, and the price-volume table (分价表).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.TradeDetail;
using Zalrilia.Stubs.QuoteServer;

namespace ZalriliaTests
{
    public class TradeDetailTests : IClassFixture<CachedServer>
    {
        private readonly CachedServer fixture;

        public TradeDetailTests(CachedServer fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Gets the server-side data for a goods by its Id, through the fixture's server market.
        /// </summary>
        private GoodsData Data(QuoteGoods goods)
        {
            return fixture.Server.Server.Market.Goods[goods.Id];
        }

        /// <summary>
        /// Brings a shown trade to one comparable text: time, price to three places, volume and
        /// direction tag.
        /// </summary>
        private static string Trade(GoodsChangeDetail d)
        {
            return d.Time.ToString("HH:mm:ss") + " " + d.Price.ToString("0.000") + " " + d.Volume + " " + d.DirectionTag;
        }

        private static string[] Trades(IEnumerable<GoodsChangeDetail> list)
        {
            // Sorts by time so the comparison does not depend on the order the form keeps.
            return list.OrderBy(d => d.Time).Select(Trade).ToArray();
        }

        private static string[] Trades(IEnumerable<Tick> ticks)
        {
            // Formats the server's ticks the same way as Trade, so the form's DirectionTag is
            // expected to print as the tick's Dir character.
            return ticks.Select(t => t.Time.ToString("HH:mm:ss") + " " + ((decimal)t.Price).ToString("0.000") + " " + t.Volume + " " + t.Dir).ToArray();
        }

        /// <summary>The trades the form lists once they are there, as shown (oldest first).</summary>
        internal static List<GoodsChangeDetail> WaitForTrades(Form form, int count)
        {
            IQuoteDetailOperate detail = (IQuoteDetailOperate)form;
            // Waits for both the list type and the exact count. An earlier, shorter list would
            // fail the count check and keep the loop pumping.
            Ui.WaitFor(() => detail.DataSource is List<GoodsChangeDetail> && ((List<GoodsChangeDetail>)detail.DataSource).Count == count, "the trades did not arrive");
            return (List<GoodsChangeDetail>)detail.DataSource;
        }

        [Fact]
        public void GoodsChangeListsTheServersTradesAndFollowsTicks()
        {
            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "00939");
            GoodsData data = Data(goods);
            Form form = TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.GoodsChange);
            Form host = CachedServer.ShowMdi(form);
            try
            {
                // The title is the goods name followed by " 即时成交".
                Assert.Equal("华建银行H 即时成交", form.Text);
                Assert.Same(goods, ((IQuoteDetailOperate)form).MainGoods);
                Assert.Equal(Trades(data.Ticks), Trades(WaitForTrades(form, data.Ticks.Count)));

                // A pushed trade is added to the list, with the direction its quote gives it (a sell at the best bid).
                Tick last = data.Ticks.Last();
                // Adds a trade 7 seconds after the last one and 0.05 higher, then asks the server
                // to push the goods' quote so the open form picks it up.
                data.Ticks.Add(new Tick { Time = last.Time.AddSeconds(7), Price = last.Price + 0.05, Volume = 3000, Dir = 'S' });
                LinkerManager.RequestNotifyQuote(new Collection<QuoteGoods> { goods });
                Assert.Equal(Trades(data.Ticks), Trades(WaitForTrades(form, data.Ticks.Count)));

                // The same kind of detail for another goods reuses the form.
                QuoteGoods other = QuoteCategoryManager.FindGoods("17", "600602");
                // Opening the same detail type for another goods returns the open form, retitled
                // and reloaded with that goods' trades.
                Assert.Same(form, TradeDetailManager.OpenTradeDetail(other, TradeDetailType.GoodsChange));
                Assert.Equal("云海电子 即时成交", form.Text);
                Assert.Equal(Trades(Data(other).Ticks), Trades(WaitForTrades(form, Data(other).Ticks.Count)));
                // The trade list of a goods no window follows is not there to remove.
                Assert.False(GoodsChangeManager.RemoveGoods(new QuoteGoods("81", "99999", QuoteCategory.香港股票)));
            }
            finally
            {
                // Closing the MDI host also takes down the detail form, so the next test starts
                // without it.
                host.Close();
            }
        }

        [Fact]
        public void TheTwoDetailViewsOfAGoodsKeepItsTradeListWhole()
        {
            QuoteGoods goods = QuoteCategoryManager.FindGoods("17", "601939");
            GoodsData data = Data(goods);
            // The list as it is kept: each trade once, newest first.
            Func<IEnumerable<GoodsChangeDetail>, string[]> asKept = list => list.Select(Trade).ToArray();
            Form trades = TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.GoodsChange);
            Form host = CachedServer.ShowMdi(trades);
            // Counts GoodsChangeResponse events for this goods only, so the test can tell when the
            // 一档行情 form's request has been answered.
            int replies = 0;
            EventHandler<GoodsChangeDetailEventArgs> counted = (s, e) => { if (e.Goods.Equals(goods)) replies++; };
            QuoteGoodsManager.GoodsChangeResponse += counted;
            try
            {
                WaitForTrades(trades, data.Ticks.Count);
                // Keeps the list instance, so the test can later check that both views use this
                // same object and that it is not replaced.
                List<GoodsChangeDetail> list = GoodsChangeManager.GetDetail(goods);
                Tick last = data.Ticks.Last();
                data.Ticks.Add(new Tick { Time = last.Time.AddSeconds(5), Price = last.Price, Volume = 2000, Dir = 'B' });
                LinkerManager.RequestNotifyQuote(new Collection<QuoteGoods> { goods });
                WaitForTrades(trades, data.Ticks.Count);

                // 一档行情 of the same goods asks for the latest trades, which merge into the same list.
                replies = 0;
                Form quote = TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.Quote);
                quote.MdiParent = host;
                quote.Show();
                // Reaches the quote form's private tab control and its trade view by field name.
                PriceChangeView tabTrades = Ui.Field<PriceChangeView>(Ui.Field<PriceDetailTabControl>(quote, "m_Tabs"), "priceChangeList1");
                // Waits for a reply and for the tab's view to bind the very same list the trade
                // form uses.
                Ui.WaitFor(() => replies > 0 && tabTrades.DataSource == list, "the latest trades did not arrive");
                Assert.Same(list, GoodsChangeManager.GetDetail(goods));
                // The merged list holds each server trade once, newest first, which is the server
                // order reversed.
                Assert.Equal(Enumerable.Reverse(Trades(data.Ticks)), asKept(list));

                // A trade pushed now is the last row shown of the long 分笔 list.
                data.Ticks.Add(new Tick { Time = last.Time.AddSeconds(9), Price = last.Price, Volume = 1000, Dir = 'S' });
                LinkerManager.RequestNotifyQuote(new Collection<QuoteGoods> { goods });
                Ui.WaitFor(() => list.Count == data.Ticks.Count, "the pushed trade did not arrive");
                // The view's PageSize is read through its property getter by reflection.
                int page = (int)Ui.Call(tabTrades, "get_PageSize");
                Assert.True(list.Count > page);
                // The view's top row must be Count - PageSize, which puts the new trade on the
                // last visible row. For example, with 30 trades and a page of 20, the top index is
                // 10.
                Ui.WaitFor(() => Ui.Field<int>(tabTrades, "m_TopIndex") == list.Count - page, "the pushed trade is not shown at the list's end");

                // 一档行情 switched to another goods lets go of the list without emptying it.
                Assert.Same(quote, TradeDetailManager.OpenTradeDetail(QuoteCategoryManager.FindGoods("17", "900901"), TradeDetailType.Quote));
                // After the switch, the list still holds all trades in the same order.
                Assert.Equal(Enumerable.Reverse(Trades(data.Ticks)), asKept(list));
            }
            finally
            {
                // The event is static, so the handler is removed here or it would keep counting in
                // later tests.
                QuoteGoodsManager.GoodsChangeResponse -= counted;
                host.Close();
            }
        }

        [Fact]
        public void PriceVolumeListsTheVolumeAtEachPrice()
        {
            QuoteGoods goods = QuoteCategoryManager.FindGoods("81", "00001");
            GoodsData data = Data(goods);
            Form form = TradeDetailManager.OpenTradeDetail(goods, TradeDetailType.GoodsPriceVolume);
            Form host = CachedServer.ShowMdi(form);
            try
            {
                Assert.Equal("港岛实业 分价表", form.Text);
                // Groups the server's ticks by price, sums each group's volume and sorts by price,
                // which gives the expected table.
                string[] expected = data.Ticks.GroupBy(t => (decimal)t.Price).OrderBy(p => p.Key).Select(p => p.Key.ToString("0.000") + " " + p.Sum(t => t.Volume)).ToArray();
                var detail = (IQuoteDetailOperate)form;
                // Waits until the form shows one row per distinct price.
                Ui.WaitFor(() => detail.DataSource is PriceVolumeRate && ((PriceVolumeRate)detail.DataSource).Count == expected.Length, "the price levels did not arrive");
                var rate = (PriceVolumeRate)detail.DataSource;
                Assert.Equal(expected, rate.OrderBy(d => d.Price).Select(d => d.Price.ToString("0.000") + " " + d.Volume).ToArray());
                // Each level's bar is its volume against the largest level's.
                Assert.Equal(100m, rate.Max(d => d.Percent));
                // Each level's share of total volume sums to 1. For example, levels of 300 and 100
                // give 0.75 and 0.25, with Percent values of 100 and 33.33.
                Assert.Equal(1m, Math.Round(rate.Sum(d => d.VolumePerTotal), 6));
            }
            finally
            {
                host.Close();
            }
        }
    }
}
