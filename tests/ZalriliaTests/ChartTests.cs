using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FINANCEPRICELib;
using Xunit;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace ZalriliaTests
{
    public class ChartTests
    {
        /// <summary>History in the reply layout: a 10-byte header, then 36-byte records of time, OHLC, volume and amount.</summary>
        private static byte[] History(string code, DateTime first, int count, Func<int, double> close, TimeSpan step)
        {
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            // The header is 10 bytes: these two, the 7-byte code field and one trailing byte.
            w.Write((byte)'i'); w.Write((byte)91);
            var name = new byte[7];
            // Copies the code into the zeroed 7-byte field, so "600000" is followed by one zero; a
            // code longer than 7 characters throws ArgumentException.
            Encoding.ASCII.GetBytes(code, 0, code.Length, name, 0);
            w.Write(name); w.Write((byte)2);
            for (int i = 0; i < count; i++)
            {
                double c = close(i);
                // Seconds since BasicDateTime for bar i, truncated to int: first plus i steps.
                w.Write((int)(first + TimeSpan.FromTicks(step.Ticks * i) - ApplicationParamater.BasicDateTime).TotalSeconds);
                // Prices are scaled by 100 and rounded; for c = 10.0 the record holds 995, 1010,
                // 990, 1000 as open, high, low and close. With the two doubles of volume and
                // amount, each record is 5 × 4 + 2 × 8 = 36 bytes.
                w.Write((int)Math.Round((c - 0.05) * 100)); w.Write((int)Math.Round((c + 0.1) * 100)); w.Write((int)Math.Round((c - 0.1) * 100)); w.Write((int)Math.Round(c * 100));
                w.Write(1000.0 * (i + 1)); w.Write(10000.0);
            }
            return stream.ToArray();
        }

        [Fact]
        public void ChartAsksForHistoryDrawsItFollowsTicksAndChangesCycle()
        {
            var requests = new List<ReqViewHisArgs>();
            EventHandler<ReqViewHisArgs> onRequest = (s, e) => requests.Add(e);
            QuoteChartManager.ReqViewHistory += onRequest;
            var form = new Form { Size = new Size(600, 400) };
            try
            {
                QuoteChartManager.Init(TestPaths.NewTempDir(), Path.Combine(TestPaths.NewTempDir(), "smart.xml"));
                // IsType also returns the renderer typed as PriceChartStandIn for the reads below.
                var renderer = Assert.IsType<PriceChartStandIn>(QuoteChartManager.Renderer);
                var goods = new QuoteGoods("91", "600000", QuoteCategory.Stock) { Name = "浦发银行", DecimalPlaces = 2 };
                var chart = new QuoteChart { Dock = DockStyle.Fill, IsDefaultCycle = false };
                form.Controls.Add(chart);
                // CycleType is set before Goods, and the single request asserted below is a day
                // request.
                chart.CycleType = CycleType.Day;
                chart.Goods = goods;
                form.Show();
                Application.DoEvents();

                ReqViewHisArgs request = Assert.Single(requests);
                Assert.Equal("91", request.ExchangeCode);
                Assert.Equal("600000", request.WareCode);
                Assert.Equal(((char)QuoteHistoryRequestType.日线).ToString(), request.ReqType);
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd") + " 23:59:59", request.EndTime);
                // Start and end are compared as ordinal text, which orders them by time only while
                // both use the same date layout.
                Assert.True(string.CompareOrdinal(request.StartTime, request.EndTime) < 0);

                // Five day bars, from four days ago to today, with closes 10.0, 10.1, … 10.4.
                QuoteChartManager.ResponseHistoryData(History("600000", DateTime.Today.AddDays(-4), 5, i => 10 + i * 0.1, TimeSpan.FromDays(1)));
                IList<PriceChartStandIn.Bar> bars = renderer.GetViewPrices(chart.ViewHanlde);
                Assert.Equal(5, bars.Count);
                Assert.Equal(10.0, bars[0].Close, 6);
                Assert.Equal(10.4, bars[4].Close, 6);

                goods.Open = 10.3m; goods.High = 10.7m; goods.Low = 10.2m; goods.Preclose = 10.3m; goods.Last = 10.55m; goods.Volume = 5000;
                goods.Turnover = 52750m; goods.TotalVolume = 880000; goods.TotalTurnover = 9250000m;
                // A tick at 14:00 today falls inside the last day bar, so no bar is added; that
                // bar takes Last 10.55 and High 10.7.
                QuoteChartManager.UpdateTick(new UpdateTikQuoteEventArgs(goods, new TikQuote { Goods = goods, Time = DateTime.Today.AddHours(14) }, null));
                bars = renderer.GetViewPrices(chart.ViewHanlde);
                Assert.Equal(5, bars.Count);
                Assert.Equal(10.55, bars[4].Close, 6);
                Assert.Equal(10.7, bars[4].High, 6);
                // The day bar holds the day's volume and amount, not the last trade's.
                Assert.Equal(880000.0, bars[4].Volume, 6);
                Assert.Equal(9250000.0, bars[4].Cash, 6);

                // 复权 and the drawing tool's line reach the renderer, which shows them.
                chart.CurrRehanotation = Rehanotation.ReBefore;
                chart.LineType = 1;
                chart.DrawState = true;
                chart.UpdateDrawState();
                Assert.Equal("浦发银行  日线  向前复权  黄金分割线", renderer.GetViewCaption(chart.ViewHanlde));

                chart.ChangeChartAnalyseCycle(CycleType.Min5);
                Assert.Equal(2, requests.Count);
                Assert.Equal(((char)QuoteHistoryRequestType.时间戳).ToString(), requests[1].ReqType);
                // Thirty 1-minute bars from 9:30 to 9:59 give 6 five-minute bars (9:30, 9:35 …
                // 9:55).
                QuoteChartManager.ResponseHistoryData(History("600000", DateTime.Today.AddHours(9.5), 30, i => 10 + i * 0.01, TimeSpan.FromMinutes(1)));
                Assert.Equal(6, renderer.GetViewPrices(chart.ViewHanlde).Count);

                // Back to a cycle already loaded: nothing is asked again.
                chart.ChangeChartAnalyseCycle(CycleType.Day);
                Assert.Equal(2, requests.Count);
                chart.ChartDispose();
            }
            finally
            {
                form.Close();
                // Unsubscribes before disposing so that later tests do not add to this test's
                // request list through the static event.
                QuoteChartManager.ReqViewHistory -= onRequest;
                QuoteChartManager.Dispose();
            }
        }
    }
}
