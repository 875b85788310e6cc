/*
 * Tests how a QuoteGoods takes in market data. A full snapshot is given first through
 * UpdateLastTik, and then one tick through UpdateTikQuote. The tests check the derived fields
 * (change, rate, volume, average), that a tick for another code is ignored, that an older snapshot
 * does not override newer values, and how YearLow reads once the day has a low.
 */
using System;
using Xunit;
using Zalrilia.Apis.Data;

namespace ZalriliaTests
{
    public class QuoteGoodsTests
    {
        private static QuoteGoods SnapshotGoods(DateTime time)
        {
            // DecimalPlaces 2 is what the first test expects to cut the tick's 61.234 down to
            // 61.23.
            var goods = new QuoteGoods("17", "00005", QuoteCategory.香港股票) { DecimalPlaces = 2 };
            goods.SetGoodsGroupInfo(new GoodsGroupConfig("17", GoodsType.HKMainBoard), true);
            // These numbers are the base for the tick test's expectations: Preclose 60 for Change
            // and ChangeRate, High 61 to be exceeded, and TotalVolume 10000 for the tick's Volume.
            var last = new LastTikQuote(goods) { Time = time, Preclose = 60m, Open = 60.5m, High = 61m, Low = 60m, Last = 60.8m, Volume = 400, TotalVolume = 10000, TotalTurnover = 605000m };
            last.AskList.Add(new CommissionedRank(60.85m, 800, 3));
            last.BidList.Add(new CommissionedRank(60.8m, 1200, 5));
            goods.UpdateLastTik(last);
            return goods;
        }

        [Fact]
        public void TickUpdatesPricesVolumesAndQueues()
        {
            var start = new DateTime(2026, 12, 11, 10, 0, 0);
            var goods = SnapshotGoods(start);
            Assert.Equal(60.8m, goods.Last);
            Assert.Equal(60m, goods.Preclose);
            Assert.Equal(60.85m, goods.AskList[0].Price);

            var tik = new TikQuote { Goods = new QuoteGoods("17", "00005", QuoteCategory.香港股票), Time = start.AddSeconds(3) };
            tik.TikValue[QuoteTikPart.Last] = 61.234m;
            tik.TikValue[QuoteTikPart.Bid] = 61.2m;
            tik.TikValue[QuoteTikPart.Ask] = 61.25m;
            tik.TikValue[QuoteTikPart.Ask1Volume] = 900;
            tik.TikValue[QuoteTikPart.Bid1Dsity] = 7;
            // The tick's Volume is expected to be this total minus the snapshot's total: 10500 -
            // 10000 = 500.
            tik.TikValue[QuoteTikPart.TotalVolume] = 10500L;
            // The average is expected to be turnover over total volume: 635610 / 10500 = 60.534…,
            // shown as 60.53.
            tik.TikValue[QuoteTikPart.TotalTurnover] = 635610m;
            // Only a non-null BidBroker is checked from this queue text, not its contents.
            tik.TikValue[QuoteTikPart.BidOrderQueue] = "0,1,0,S,2,1234,B";
            goods.UpdateTikQuote(tik);

            Assert.Equal(61.23m, goods.Last);
            // 61.23 is above the snapshot's high of 61, so the high follows the last price.
            Assert.Equal(61.23m, goods.High);
            Assert.Equal(1.23m, goods.Change);
            // The rate is Change over Preclose in percent: 1.23 / 60 × 100 = 2.05.
            Assert.Equal(2.05m, decimal.Round(goods.ChangeRate, 2));
            Assert.Equal(61.2m, goods.BidList[0].Price);
            Assert.Equal(7, goods.BidList[0].Order);
            Assert.Equal(900, goods.AskList[0].Volume);
            Assert.Equal(500, goods.Volume);
            Assert.Equal(60.53m, goods.Average);
            Assert.NotNull(goods.BidBroker);
            Assert.Same(goods, tik.Goods);
            Assert.Equal(start.AddSeconds(3), goods.Time);
        }

        [Fact]
        public void TickForAnotherGoodsIsIgnored()
        {
            var goods = SnapshotGoods(DateTime.Today);
            // Same exchange and another code, so the goods must keep its snapshot price.
            var tik = new TikQuote { Goods = new QuoteGoods("17", "00700", QuoteCategory.香港股票) };
            tik.TikValue[QuoteTikPart.Last] = 99m;
            goods.UpdateTikQuote(tik);
            Assert.Equal(60.8m, goods.Last);
        }

        [Fact]
        public void OlderSnapshotDoesNotRollBackLiveValues()
        {
            var now = new DateTime(2026, 12, 11, 10, 0, 0);
            var goods = SnapshotGoods(now);
            // Five minutes before the current snapshot. Last must stay 60.8, and TotalVolume must
            // stay 10000 even though this snapshot leaves it unset.
            var older = new LastTikQuote(goods) { Time = now.AddMinutes(-5), Preclose = 59m, Last = 50m, Open = 58m, High = 58m, Low = 50m };
            older.AskList.Add(new CommissionedRank(50m, 1));
            older.BidList.Add(new CommissionedRank(49m, 1));
            goods.UpdateLastTik(older);
            Assert.Equal(60.8m, goods.Last);
            Assert.Equal(10000, goods.TotalVolume);
        }

        [Fact]
        public void YearLowIsKeptUntilTheDayHasALow()
        {
            var goods = new QuoteGoods("17", "00006", QuoteCategory.香港股票);
            goods.YearLow = 50m;
            Assert.Equal(50m, goods.YearLow);
            // This snapshot sets the day's low to 60.
            goods = SnapshotGoods(DateTime.Today);
            goods.YearLow = 65m;
            // The set value 65 is above the day's low of 60, and the getter gives 60.
            Assert.Equal(60m, goods.YearLow);
        }
    }
}
