/*
 * Tests LinkerManager's requests against a TestServer with a logged-on session. LinkerEvents
 * subscribes to LinkerManager's static events and collects responses, network-state events and
 * ticks in lists under locks, because they arrive from other threads. Each test sends a request,
 * takes the response with Wait by function code, and decodes its binary layout against the CSV
 * files in the server's data folder. LoggedOnServer logs on once for the whole class. The drop
 * test builds its own server because it stops that server partway through.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using Zalrilia.Apis.Cache;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;

namespace ZalriliaTests
{
    /// <summary>Collects what LinkerManager raises while a test runs.</summary>
    internal sealed class LinkerEvents : IDisposable
    {
        /// <summary>
        /// Holds both Response and HisResponse arguments; Wait removes what it returns, so each
        /// response is taken only once.
        /// </summary>
        private readonly List<ResponseEventArgs> responses = new List<ResponseEventArgs>();
        public readonly List<ClientNetEventArgs> Net = new List<ClientNetEventArgs>();
        public readonly List<TikQuote> Ticks = new List<TikQuote>();

        public LinkerEvents()
        {
            LinkerManager.Response += OnResponse;
            LinkerManager.HisResponse += OnResponse;
            LinkerManager.NetEvents += OnNet;
            LinkerManager.TikQuote += OnTick;
        }

        private void OnResponse(object sender, ResponseEventArgs e) { lock (responses) responses.Add(e); }
        private void OnNet(object sender, ClientNetEventArgs e) { lock (Net) Net.Add(e); }
        private void OnTick(object sender, ResponseTikQuoteEventArgs e) { lock (Ticks) Ticks.Add(e.TikQuote); }

        /// <summary>
        /// Polls every 20 ms until the deadline and returns null on timeout, so a caller that reads
        /// Data from the result fails there. A second Wait for the same code needs a second
        /// response.
        /// </summary>
        public ResponseEventArgs Wait(int funCode, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                lock (responses)
                {
                    ResponseEventArgs found = responses.FirstOrDefault(r => r.FunCode == funCode);
                    if (found != null) { responses.Remove(found); return found; }
                }
                Thread.Sleep(20);
            }
            return null;
        }

        /// <summary>
        /// Counts responses not yet taken by Wait; the no-response checks compare it before and
        /// after a request.
        /// </summary>
        public int Count { get { lock (responses) return responses.Count; } }

        /// <summary>
        /// The events are static, so without unsubscribing a finished collector would keep growing
        /// across later tests.
        /// </summary>
        public void Dispose()
        {
            LinkerManager.Response -= OnResponse;
            LinkerManager.HisResponse -= OnResponse;
            LinkerManager.NetEvents -= OnNet;
            LinkerManager.TikQuote -= OnTick;
        }
    }

    public sealed class LoggedOnServer : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the server is up and the events
        /// are subscribed before LogOn.
        /// </summary>
        internal readonly TestServer Server = new TestServer();
        internal readonly LinkerEvents Events = new LinkerEvents();

        public LoggedOnServer()
        {
            LogOnResponseData reply = LinkerManager.LogOn("demo", "demo");
            Assert.Equal(LogOnState.Succeed, reply.State);
        }

        public void Dispose()
        {
            // Stops collecting first, then closes the links, then stops the server.
            Events.Dispose();
            LinkerManager.CloseAllLinker();
            Server.Dispose();
        }
    }

    public class LinkerManagerTests : IClassFixture<LoggedOnServer>
    {
        private readonly LoggedOnServer fixture;
        private static readonly QuoteGoods Hk = Goods("81", "00001", GoodsType.HKMainBoard);

        public LinkerManagerTests(LoggedOnServer fixture)
        {
            this.fixture = fixture;
        }

        private LinkerEvents Events { get { return fixture.Events; } }

        private static QuoteGoods Goods(string exchange, string code, GoodsType sort)
        {
            return new QuoteGoods(exchange, code, QuoteCategory.Stock) { Sort = sort };
        }

        /// <summary>
        /// The first line of the CSV is a header and is skipped; fields are split on plain commas
        /// with no quoting.
        /// </summary>
        private string[][] Csv(string folder, string id)
        {
            return File.ReadAllLines(Path.Combine(fixture.Server.DataDir, folder, id + ".csv")).Skip(1).Select(l => l.Split(',')).ToArray();
        }

        /// <summary>
        /// Times in the replies are 32-bit second counts from ApplicationParamater.BasicDateTime.
        /// </summary>
        private static DateTime Seconds(byte[] data, int offset)
        {
            return ApplicationParamater.BasicDateTime.AddSeconds(BitConverter.ToInt32(data, offset));
        }

        [Fact]
        public void LogOnFillsThePermissionsAndAWrongPasswordIsRefused()
        {
            Assert.Contains("81_10_", PremissionHelper.QuotePremission);
            Assert.Equal("100", PremissionHelper.UserGroupCode);
            // The right password is tried last, so the class's shared session ends logged on.
            Assert.Equal(LogOnState.Refused, LinkerManager.LogOn("demo", "wrong").State);
            Assert.Equal(LogOnState.Succeed, LinkerManager.LogOn("demo", "demo").State);
        }

        [Fact]
        public void CacheTableHoldsTheRowsChangedSinceTheDate()
        {
            // The last argument pairs the date with exchange_sort filters; every row returned must
            // have Sort 10 or 1. Rows changed since the date include one marked invalid, and
            // 00001's row is not among them.
            LinkerManager.RequestCache((int)CacheType.GoodsBaseInfo, "2026-12-03 00:00:00.000", "2026-12-03 00:00:00.000;81_10,17_1", null);
            ResponseEventArgs reply = Events.Wait((int)CacheType.GoodsBaseInfo);
            var data = (CacheResponseData)reply.Data;
            Assert.Equal(ServerType.MASTER, reply.ServerType);
            Assert.NotEmpty(data.DataCollection);
            Assert.All(data.DataCollection, row => Assert.Contains(row["Sort"], new[] { "10", "1" }));
            Assert.Contains(data.DataCollection, row => row["IsValid"] == "0");
            Assert.DoesNotContain(data.DataCollection, row => row["SecCode"] == "00001");
        }

        [Fact]
        public void SnapshotQuotesCarryTheLastTickOfTheDay()
        {
            LinkerManager.RequestTikQuote(new Collection<QuoteGoods> { Hk, Goods("91", "AU2606", GoodsType.Future) }, QuoteHistoryRequestType.ShareHistoryCombinationQuery);
            byte[] data = (byte[])Events.Wait((int)QuoteHistoryRequestType.ShareHistoryCombinationQuery).Data;
            // One 181-byte record per goods: the code as ASCII at offset 2 (7 bytes, NUL-padded),
            // the time at 33 and the price as a float at 37.
            Assert.Equal(2 * 181, data.Length);
            Assert.Equal("00001", System.Text.Encoding.ASCII.GetString(data, 2, 7).TrimEnd('\0'));
            string[] lastTick = Csv("ticks", "81_00001").Last();
            Assert.Equal(decimal.Parse(lastTick[1], CultureInfo.InvariantCulture), (decimal)BitConverter.ToSingle(data, 37));
            Assert.Equal(DateTime.Parse(lastTick[0], CultureInfo.InvariantCulture), Seconds(data, 33));
        }

        [Fact]
        public void HistoryBarsCoverTheAskedRange()
        {
            LinkerManager.RequestHisQuoteChart(new ReqViewHisArgs { ExchangeCode = "81", WareSort = "10", WareCode = "00001", ReqType = ((char)QuoteHistoryRequestType.DayLine_Kalman).ToString(), StartTime = "2026-11-01 00:00:00", EndTime = "2026-11-30 23:59:59" });
            byte[] data = (byte[])Events.Wait((int)QuoteHistoryRequestType.DayLine_Kalman).Data;
            string[][] november = Csv("bars", "81_00001").Where(r => r[0].StartsWith("2026-11")).ToArray();
            // A 10-byte header, then one 36-byte bar per November day. Byte 9 is a power of ten
            // for prices: with data[9]=3, a close stored as 12340 at bar offset 16 reads 12.34.
            Assert.Equal(0, (data.Length - 10) % 36);
            Assert.Equal(november.Length, (data.Length - 10) / 36);
            Assert.Equal(DateTime.Parse(november[0][0], CultureInfo.InvariantCulture), Seconds(data, 10).Date);
            decimal scale = (decimal)Math.Pow(10, data[9]);
            Assert.Equal(decimal.Parse(november.Last()[4], CultureInfo.InvariantCulture), BitConverter.ToInt32(data, data.Length - 36 + 16) / scale);
        }

        [Fact]
        public void TickDetailAndPriceVolumeComeInTheirRecordLayouts()
        {
            LinkerManager.RequestGoodsChange(Hk, 30);
            byte[] trades = (byte[])Events.Wait((int)QuoteHistoryRequestType.GoodsChangeDetail).Data;
            // A 10-byte header, then 30 trades of 14 bytes each.
            Assert.Equal(10 + 30 * 14, trades.Length);

            LinkerManager.RequestPriceVolume(Hk, 0);
            byte[] levels = (byte[])Events.Wait((int)QuoteHistoryRequestType.价量统计历史分笔).Data;
            // 8-byte price levels, each with its volume at +4; their sum must equal the volume
            // column summed over the day's ticks.
            Assert.Equal(0, (levels.Length - 10) % 8);
            long volume = 0;
            for (int i = 10; i < levels.Length; i += 8) volume += BitConverter.ToInt32(levels, i + 4);
            Assert.Equal(Csv("ticks", "81_00001").Sum(t => long.Parse(t[2])), volume);
        }

        [Fact]
        public void NewsAndNoticesArriveForTheGoodsAndTheGroup()
        {
            LinkerManager.RequestGoodsNews(Hk, 2, NewsKind.Normal);
            ResponseEventArgs reply = Events.Wait((int)AppFunction.GetLatestNews);
            var news = (QuoteNews)reply.Data;
            Assert.Equal(2, news.List.Count);
            Assert.True(news.Goods.Equals(Hk));
            // News comes newest first.
            Assert.True(news.List[0].Time >= news.List[1].Time);

            LinkerManager.RequestNotice("100", DateTime.MinValue);
            var notices = (List<Notice>)Events.Wait((int)AppFunction.GetNoticeByGroupCode).Data;
            // Titles are sorted ordinally, so arrival order does not matter.
            Assert.Equal(new[] { "新增期货行情", "系统维护通知" }, notices.Select(n => n.Title).OrderBy(t => t, StringComparer.Ordinal).ToArray());
        }

        [Fact]
        public void SortOrdersTheGoodsByTheAskedField()
        {
            int replies = LinkerManager.RequestQuoteSort(new List<GoodsSortInfo> { new GoodsSortInfo { ExchangeCode = "81", GoodsSort = "10", FieldName = "10", NeedDataColumn = "11,18", SortType = '7' } });
            Assert.Equal(1, replies);
            byte[] data = (byte[])Events.Wait((int)QuoteHistoryRequestType.SortContrast).Data;
            var rates = new List<double>();
            // After one leading byte come 21-byte records, each with the last price at +13 and the
            // previous close at +17. Example: last 11 and close 10 give a rate of 0.1, and the
            // rates must run from highest to lowest.
            for (int i = 1; i + 21 <= data.Length; i += 21)
            {
                float last = BitConverter.ToSingle(data, i + 13), preclose = BitConverter.ToSingle(data, i + 17);
                rates.Add((last - preclose) / preclose);
            }
            Assert.True(rates.Count >= 2);
            Assert.Equal(rates.OrderByDescending(r => r), rates);
        }

        [Fact]
        public void TheDataExtractionCatalogueComesFromTheQuoteServer()
        {
            LinkerManager.RequestDataDistillCatalog("");
            ResponseEventArgs reply = Events.Wait((int)AppFunction.QuoteServerGetExtractionCatalog);
            Assert.Equal(ServerType.Public_QuoteServer, reply.ServerType);
            // The catalogue size is the count of "<Row " in catalog.xml: the pieces after
            // splitting on it, minus one.
            Assert.Equal(File.ReadAllText(Path.Combine(fixture.Server.DataDir, "catalog.xml")).Split(new[] { "<Row " }, StringSplitOptions.None).Length - 1,
                ((CacheResponseData)reply.Data).DataCollection.Count);
        }

        [Fact]
        public void AnUnknownGoodsGetsNoResponse()
        {
            int before = Events.Count;
            LinkerManager.RequestHisQuoteChart(new ReqViewHisArgs { ExchangeCode = "81", WareSort = "10", WareCode = "99999", ReqType = "k", StartTime = "2026-11-01", EndTime = "2026-11-30" });
            LinkerManager.RequestGoodsNews(Goods("81", "99999", GoodsType.HKMainBoard), 5, NewsKind.Normal);
            // No response may arrive within 1.5 s for either request about the unknown code.
            Thread.Sleep(1500);
            Assert.Equal(before, Events.Count);
        }
    }

    /// <summary>
    /// A class without the shared fixture, because this test stops its own server.
    /// </summary>
    public class LinkerManagerDropTests
    {
        [Fact]
        public void ADroppedLinkIsReportedAndRaisesNoResponse()
        {
            var server = new TestServer();
            using (var events = new LinkerEvents())
            {
                try
                {
                    Assert.Equal(LogOnState.Succeed, LinkerManager.LogOn("demo", "demo").State);
                    Assert.Contains(events.Net, n => n.ClientNetState == ClientNetState.已连接);
                    // Stopping the server mid-session must raise a disconnect event for the Quote
                    // link and list the link as timed out.
                    server.Dispose();
                    Thread.Sleep(1500);
                    Assert.Contains(events.Net, n => n.ClientNetState == ClientNetState.已断开 && n.ServerInfo.ServerType == ServerType.Quote);
                    Assert.NotEmpty(LinkerManager.OutTimeQuoteLinker);

                    int before = events.Count;
                    // A request sent after the drop raises no response.
                    LinkerManager.RequestTikQuote(new Collection<QuoteGoods> { new QuoteGoods("81", "00001", QuoteCategory.Stock) { Sort = GoodsType.HKMainBoard } }, QuoteHistoryRequestType.ShareHistoryCombinationQuery);
                    Thread.Sleep(1000);
                    Assert.Equal(before, events.Count);
                }
                finally
                {
                    LinkerManager.CloseAllLinker();
                    // Disposed again here, so the server is also stopped when a check fails before
                    // the drop.
                    server.Dispose();
                }
            }
        }
    }
}
