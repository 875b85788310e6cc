// Stand-in for the quote server: snapshot quotes, pushed ticks, history bars, tick detail, price/volume,
// the HK broker queue and sort order, each computed from MarketData.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Zalrilia.Apis.Data;
using Zalrilia.Communication;
using Zalrilia.Messages;

namespace Zalrilia.Stubs.QuoteServer
{
    /// <summary>
    /// Requests come as Tag HisQuote, Tag2 = QuoteHistoryRequestType, with rows of ExchangeId, GoodsCode (codes
    /// comma-separated for snapshots), Type, and for history DataLen (0 = all), StartTime, EndTime; a subscription
    /// comes as Tag QuoteMessage. Replies are binary with the request's tags; an unknown or forbidden goods gets the
    /// XML table "Error" under Tag Login.
    /// </summary>
    static class QuoteHandlers
    {
        public static void Register(QuoteServer server)
        {
            foreach (QuoteHistoryRequestType t in Enum.GetValues(typeof(QuoteHistoryRequestType)))
                server.On(PrimaryFunction.HisQuote, (int)t, History);
            server.On(PrimaryFunction.HisQuote, (int)QuoteHistoryRequestType.ShareHistoryCombinationQuery, Snapshots);
            server.On(PrimaryFunction.HisQuote, (int)QuoteHistoryRequestType.SortContrast, Sort);
            server.On(PrimaryFunction.QuoteMessage, QuoteServer.AnyCode, Notify);
        }

        static MarketData Market(Session s) { return s.Server.Market; }

        /// <summary>Goods the logged-on user may see ("{Exchange}_{Sort}_" in QuotePremission), or null after an Error reply.</summary>
        internal static GoodsData Allowed(Session s, Datagram request, string exchange, string code)
        {
            GoodsData g = Market(s).Find(exchange, code);
            string why = s.UserId == null ? "UserNotLogOn" : g == null ? "UnknownGoods " + exchange + " " + code
                : !("," + s.Server.Users.Premission(s.UserId, "QuotePremission")).Contains("," + g.Exchange + "_" + g.Sort + "_") ? "NoPremission " + g.Key : null;
            if (why == null) return g;
            Error(s, request, why);
            return null;
        }

        internal static void Error(Session s, Datagram request, string why)
        {
            QuoteServer.Log(s, "request " + request.Tag + "/" + request.Tag2 + " refused: " + why);
            XmlDataRow row = new XmlDataRow();
            row.Add(new XmlFieldValue("Message", FieldValueType.String, why));
            XmlDataSet ds = new XmlDataSet();
            XmlDataTable t = new XmlDataTable("Error");
            t.Add(row);
            ds.Add(t);
            s.Send(MessageDataResolver.ToDatagram(MessageDataResolver.FromXmlDataSet(ds),
                new Datagram { Tag = (byte)PrimaryFunction.Login, Tag2 = request.Tag2, SessionId = request.SessionId }));
        }

        static void SendBytes(Session s, Datagram request, Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            write(new BinaryWriter(ms));
            Datagram d = new Datagram { Tag = request.Tag, Tag2 = request.Tag2, SessionId = request.SessionId };
            d.SetData(ms.ToArray());
            s.Send(d);
        }

        static IEnumerable<GoodsData> Named(Session s, Datagram request)
        {
            List<GoodsData> list = new List<GoodsData>();
            foreach (XmlDataTable t in MessageDataResolver.ToXmlDataSet(request))
                foreach (XmlDataRow r in t)
                    foreach (string code in (r["GoodsCode"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        GoodsData g = Allowed(s, request, r["ExchangeId"], code);
                        if (g != null) list.Add(g);
                    }
            return list;
        }

        /// <summary>181-byte records of the named goods at the end of their tick day.</summary>
        static void Snapshots(Session s, Datagram request)
        {
            List<GoodsData> goods = Named(s, request).ToList();
            if (goods.Count > 0)
                SendBytes(s, request, w => goods.ForEach(g => Market(s).Snapshot(w, g, g.Ticks.Count)));
        }

        /// <summary>
        /// Subscribes the named goods: a goods' latest tick goes out at once as a push, unless this link was sent it
        /// already; then the renewed subscription gets the current quote as a snapshot reply, since the program counts
        /// every pushed tick of a goods without volume as a new trade.
        /// </summary>
        static void Notify(Session s, Datagram request)
        {
            List<GoodsData> goods = Named(s, request).ToList();
            List<GoodsData> renewed = goods.Where(g => s.Pushed.ContainsKey(g.Key) && s.Pushed[g.Key] == g.Ticks.Count).ToList();
            goods = goods.Except(renewed).ToList();
            goods.ForEach(g => s.Pushed[g.Key] = g.Ticks.Count);
            if (goods.Count > 0)
                SendBytes(s, new Datagram { Tag = (byte)PrimaryFunction.QuoteMessage, SessionId = request.SessionId },
                    w => goods.ForEach(g => Market(s).Snapshot(w, g, g.Ticks.Count)));
            if (renewed.Count > 0)
                SendBytes(s, new Datagram { Tag = (byte)PrimaryFunction.HisQuote, Tag2 = (ushort)QuoteHistoryRequestType.ShareHistoryCombinationQuery, SessionId = request.SessionId },
                    w => renewed.ForEach(g => Market(s).Snapshot(w, g, g.Ticks.Count)));
        }

        static DateTime? Time(string s)
        {
            DateTime t;
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out t) ? t : (DateTime?)null;
        }

        static List<T> Last<T>(List<T> list, int n)
        {
            return n > 0 && list.Count > n ? list.GetRange(list.Count - n, n) : list;
        }

        /// <summary>Bars and tick detail of one goods for the asked range (the tick day when none), per Type.</summary>
        static void History(Session s, Datagram request)
        {
            XmlDataRow r = MessageDataResolver.ToXmlDataSet(request).FirstRow ?? new XmlDataRow();
            GoodsData g = Allowed(s, request, r["ExchangeId"], r["GoodsCode"]);
            if (g == null) return;
            MarketData m = Market(s);
            QuoteHistoryRequestType type = (QuoteHistoryRequestType)request.Tag2;
            int len;
            int.TryParse(r["DataLen"], out len);
            DateTime start = Time(r["StartTime"]) ?? g.TradeDate, end = Time(r["EndTime"]) ?? g.TradeDate.AddDays(1).AddTicks(-1);
            if (end.TimeOfDay == TimeSpan.Zero && r["EndTime"] != null && r["EndTime"].Length <= 10) end = end.AddDays(1).AddTicks(-1);
            QuoteServer.Log(s, "history " + type + " of " + g.Key + " from " + start.ToString("yyyy-MM-dd HH:mm:ss") + " to " + end.ToString("yyyy-MM-dd HH:mm:ss")
                + (len > 0 ? ", last " + len : ", all"));
            List<Tick> ticks = g.Ticks.Where(t => t.Time >= start && t.Time <= end).ToList();
            switch (type)
            {
                case QuoteHistoryRequestType.MinLine:
                case QuoteHistoryRequestType.OneMinute_Kalman:
                case QuoteHistoryRequestType.时间戳:
                    Bars(s, request, g, 't', Last(MarketData.Aggregate(ticks, 1), len));
                    break;
                case QuoteHistoryRequestType.DayLine:
                    Bars(s, request, g, 'i', Last(MarketData.Aggregate(ticks, 30), len));
                    break;
                case QuoteHistoryRequestType.月线:
                    Bars(s, request, g, 'i', Last(MarketData.Monthly(g.Days.Where(d => d.Time >= start.Date && d.Time <= end)), len));
                    break;
                case QuoteHistoryRequestType.GoodsChangeDetail:
                case QuoteHistoryRequestType.TickExchangeChange_IndexChange:
                    SendBytes(s, request, w =>
                    {
                        MarketData.Header(w, (char)type, g);
                        foreach (Tick t in Last(ticks, len))
                        {
                            w.Write(MarketData.Seconds(t.Time)); w.Write(m.Scaled(g, t.Price)); w.Write(t.Volume);
                            w.Write((byte)t.Dir); w.Write((byte)(t.Dir == 'B' ? 'A' : 'B'));
                        }
                    });
                    break;
                case QuoteHistoryRequestType.时序成交:
                case QuoteHistoryRequestType.SingleWareHousSpreadChange:
                    SendBytes(s, request, w =>
                    {
                        MarketData.Header(w, (char)type, g);
                        long oi = 0;
                        foreach (Tick t in Last(ticks, len))
                        {
                            // Futures change their open interest by the part of the trade that opens positions.
                            int diff = g.IsFuture ? (t.Dir == 'B' ? t.Volume / 2 : -t.Volume / 3) : 0;
                            oi += diff;
                            w.Write(MarketData.Seconds(t.Time)); w.Write(m.Scaled(g, t.Price)); w.Write(t.Volume);
                            w.Write(oi); w.Write(diff); w.Write((byte)t.Dir); w.Write((byte)(t.Dir == 'B' ? 'A' : 'B'));
                        }
                    });
                    break;
                case QuoteHistoryRequestType.价量统计历史分笔:
                    SendBytes(s, request, w =>
                    {
                        MarketData.Header(w, (char)type, g);
                        foreach (var p in Last(ticks, len).GroupBy(t => m.Scaled(g, t.Price)).OrderBy(p => p.Key))
                        {
                            w.Write(p.Key); w.Write(p.Sum(t => t.Volume));
                        }
                    });
                    break;
                case QuoteHistoryRequestType.RealHK3SeqListCheck:
                    BrokerQueue(s, request, g);
                    break;
                case QuoteHistoryRequestType.ShareHistoryQuery:
                case QuoteHistoryRequestType.FiveHistoryQueueData:
                case QuoteHistoryRequestType.HoldFreezeInfo:
                case QuoteHistoryRequestType.NoQuoteHistory:
                    Error(s, request, "NotServed " + type);
                    break;
                default: // daily kinds
                    Bars(s, request, g, 'i', Last(g.Days.Where(d => d.Time >= start.Date && d.Time <= end).ToList(), len));
                    break;
            }
        }

        static void Bars(Session s, Datagram request, GoodsData g, char kind, List<Bar> bars)
        {
            SendBytes(s, request, w =>
            {
                MarketData.Header(w, kind, g);
                foreach (Bar b in bars) s.Server.Market.BarRecord(w, g, b);
            });
        }

        /// <summary>
        /// The HK broker queue: header with the code from byte 3, then "bid queue\x01ask queue\x01" five bid and five
        /// ask order counts, ending with a zero byte. A queue is "0,level,level,S,level,broker,B,..." over the first
        /// brokers of the BrokerCode table, chosen by the day's trades.
        /// </summary>
        static void BrokerQueue(Session s, Datagram request, GoodsData g)
        {
            List<string> brokers = s.Server.Market.Table("BrokerCode").Elements("Row").Select(b => (string)b.Attribute("BrokerCode")).ToList();
            Func<char, string> queue = dir =>
            {
                StringBuilder sb = new StringBuilder("0");
                List<Tick> side = g.Ticks.Where(t => t.Dir == dir).ToList();
                for (int level = 1; level <= 2; level++)
                {
                    sb.Append("," + level + "," + level + ",S");
                    foreach (Tick t in side.Skip(level * 3).Take(3))
                        sb.Append("," + level + "," + brokers[t.Volume % Math.Max(1, brokers.Count)] + ",B");
                }
                return sb.ToString();
            };
            List<string> parts = new List<string> { queue('B'), queue('S') };
            for (int k = 0; k < 10; k++)
                parts.Add((1 + g.Ticks.Skip(k * 7).Take(7).Count(t => t.Dir == (k < 5 ? 'B' : 'S'))).ToString());
            SendBytes(s, request, w =>
            {
                w.Write((byte)'h'); w.Write(byte.Parse(g.Exchange)); w.Write((byte)' ');
                w.Write(MarketData.Code7(g.Code)); // bytes 3..9
                w.Write(Encoding.ASCII.GetBytes(string.Join("\x01", parts)));
                w.Write((byte)0);
            });
        }

        /// <summary>
        /// Sort of a goods group (ExchangeId, GoodsGroupId = sort) by Column1; the reply is byte 0 = 'o', then per goods
        /// (best first) 13 bytes - the 3 column codes, rank (ushort), exchange, 7-byte code - and the values of
        /// Column2.. (float; double for PositionQty, int for BidQty/OfferQty).
        /// </summary>
        static void Sort(Session s, Datagram request)
        {
            XmlDataRow r = MessageDataResolver.ToXmlDataSet(request).FirstRow ?? new XmlDataRow();
            if (s.UserId == null) { Error(s, request, "UserNotLogOn"); return; }
            string ex = r["ExchangeId"], sort = r["GoodsGroupId"];
            int field;
            int.TryParse(r["Column1"], out field);
            List<int> cols = new List<int>();
            for (int i = 2; i <= 10; i++)
            {
                int c;
                if (int.TryParse(r["Column" + i], out c)) cols.Add(c);
            }
            MarketData m = Market(s);
            List<GoodsData> goods = m.Goods.Values.Where(g => g.Exchange == ex && g.Sort.ToString() == sort).ToList();
            if (goods.Count == 0) { Error(s, request, "UnknownGroup " + ex + "_" + sort); return; }
            goods = goods.OrderByDescending(g => Value(g, field)).ToList();
            SendBytes(s, request, w =>
            {
                w.Write((byte)'o');
                for (int i = 0; i < goods.Count; i++)
                {
                    GoodsData g = goods[i];
                    for (int k = 0; k < 3; k++) w.Write((byte)(k < cols.Count ? cols[k] : 0));
                    w.Write((ushort)(i + 1));
                    w.Write(byte.Parse(g.Exchange));
                    w.Write(MarketData.Code7(g.Code));
                    foreach (int c in cols)
                    {
                        if (c == 33) w.Write(Value(g, c));
                        else if (c == 31 || c == 32) w.Write((int)Value(g, c));
                        else w.Write((float)Value(g, c));
                    }
                }
            });
        }

        /// <summary>
        /// A quote field by QuoteSortColumn code, from the goods' tick day: 10 change rate, 11 last, 12 change,
        /// 14 total volume, 15 last volume, 16/34 volume ratio, 17 open, 18 preclose, 19 high, 20 low, 22 amplitude, 29/30 bid/ask,
        /// 31/32 bid/ask quantity, 33 open interest, else turnover.
        /// </summary>
        static double Value(GoodsData g, int column)
        {
            Tick last = g.Ticks.LastOrDefault();
            double px = last != null ? last.Price : g.PreClose, pre = g.PreClose;
            double total = g.Ticks.Sum(t => (double)t.Volume);
            switch (column)
            {
                case 10: return pre > 0 ? (px - pre) / pre : 0;
                case 11: return px;
                case 12: return px - pre;
                case 14: return total;
                case 15: return last != null ? last.Volume : 0;
                case 16:
                case 34:
                    {
                        List<Bar> five = g.Days.Where(d => d.Time < g.TradeDate).Reverse().Take(5).ToList();
                        return five.Count > 0 && five.Average(d => d.Volume) > 0 ? total / five.Average(d => d.Volume) : 0;
                    }
                case 17: return g.Ticks.Count > 0 ? g.Ticks[0].Price : 0;
                case 18: return pre;
                case 19: return g.Ticks.Count > 0 ? g.Ticks.Max(t => t.Price) : 0;
                case 20: return g.Ticks.Count > 0 ? g.Ticks.Min(t => t.Price) : 0;
                case 22: return pre > 0 && g.Ticks.Count > 0 ? (g.Ticks.Max(t => t.Price) - g.Ticks.Min(t => t.Price)) / pre : 0;
                case 29: return px - g.PriceStep;
                case 30: return px + g.PriceStep;
                case 31: return g.BoardLot * (1 + g.Ticks.Count % 9);
                case 32: return g.BoardLot * (1 + g.Ticks.Count % 11);
                case 33: return g.IsFuture ? 20000 + g.Ticks.Sum(t => t.Dir == 'B' ? t.Volume / 2 : -t.Volume / 3) : 0;
                default: return g.Ticks.Sum(t => t.Price * t.Volume);
            }
        }
    }
}
