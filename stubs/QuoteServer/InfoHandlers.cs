// Stand-in for the central and quote servers' XML functions: cache tables, exchange dates, a past day's trading
// times, goods value data, warrant data, news, notices, factors and the data-extraction catalogue, each computed
// from MarketData.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Zalrilia.Communication;
using Zalrilia.Messages;
using Fn = Zalrilia.Apis.CommBiz.AppFunction;

namespace Zalrilia.Stubs.QuoteServer
{
    /// <summary>
    /// Requests come as Tag Login, Tag2 = CacheType or CommBiz AppFunction code, with the row of the layout named at
    /// each handler; replies have the same tags and the tables "Head" (one row) and "Data" (or "News").
    /// </summary>
    static class InfoHandlers
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        const string TimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

        public static void Register(QuoteServer server)
        {
            foreach (int code in server.Market.Tables.Keys)
                server.On(PrimaryFunction.Login, code, Cache);
            server.On(PrimaryFunction.Login, (int)Fn.ExchangeDate, ExchangeDate);
            server.On(PrimaryFunction.Login, (int)Fn.HisOpenClose, HisOpenClose);
            server.On(PrimaryFunction.Login, (int)Fn.BoardExtendInfoReqResponse, ExtendInfo);
            server.On(PrimaryFunction.Login, (int)Fn.WarrantProductExtendRes, Warrant);
            foreach (Fn f in new[] { Fn.GetLatestNews, Fn.GetStoreLatestNews, Fn.GetPeriodicLatestNews, Fn.GetQuoteNewsBar })
                server.On(PrimaryFunction.Login, (int)f, News);
            server.On(PrimaryFunction.Login, (int)Fn.GetNoticeByGroupCode, Notices);
            server.On(PrimaryFunction.Login, (int)Fn.QuoteServerGetFactorsList, FactorList);
            server.On(PrimaryFunction.Login, (int)Fn.QuoteServerGetIndexConfig, IndexConfig);
            server.On(PrimaryFunction.Login, (int)Fn.QuoteServerLoadFactorValue, FactorValues);
            server.On(PrimaryFunction.Login, (int)Fn.QuoteServerGetExtractionCatalog, Catalog);
            server.On(PrimaryFunction.Login, (int)Fn.QuoteServerGetExtractionContent, Extraction);
        }

        #region helpers
        static XmlDataRow Request(Datagram d, string table = null)
        {
            XmlDataSet ds = MessageDataResolver.ToXmlDataSet(d);
            XmlDataTable t = table == null ? ds.FirstOrDefault() : ds.FirstOrDefault(x => x.Name == table);
            return t != null && t.Count > 0 ? t[0] : new XmlDataRow();
        }

        static XmlDataRow Row(params object[] nameValues)
        {
            XmlDataRow r = new XmlDataRow();
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                r.Add(new XmlFieldValue((string)nameValues[i], FieldValueType.String, Text(nameValues[i + 1])));
            return r;
        }

        static XmlDataRow Row(XElement e, params string[] skip)
        {
            XmlDataRow r = new XmlDataRow();
            foreach (XAttribute a in e.Attributes().Where(a => !skip.Contains(a.Name.LocalName)))
                r.Add(new XmlFieldValue(a.Name.LocalName, FieldValueType.String, a.Value));
            return r;
        }

        static string Text(object v)
        {
            if (v is DateTime) return ((DateTime)v).ToString(TimeFormat, Inv);
            if (v is double) return ((double)v).ToString("0.######", Inv);
            return Convert.ToString(v, Inv);
        }

        static void Reply(Session s, Datagram request, XmlDataRow head, string name, IEnumerable<XmlDataRow> rows)
        {
            XmlDataSet ds = new XmlDataSet();
            XmlDataTable h = new XmlDataTable("Head");
            if (head != null) h.Add(head);
            ds.Add(h);
            XmlDataTable t = new XmlDataTable(name);
            t.AddRange(rows);
            ds.Add(t);
            s.Reply(request, ds);
        }

        static DateTime Time(string s, DateTime def)
        {
            DateTime t;
            return DateTime.TryParse(s, Inv, DateTimeStyles.None, out t) ? t : def;
        }

        static DateTime MDate(XElement e)
        {
            return Time((string)e.Attribute("MDate"), DateTime.MinValue);
        }

        static bool LoggedOn(Session s, Datagram request)
        {
            if (s.UserId != null) return true;
            QuoteHandlers.Error(s, request, "UserNotLogOn");
            return false;
        }

        static HashSet<string> Names(string s, char after = ';')
        {
            if (s == null) return null;
            int i = s.IndexOf(after);
            return new HashSet<string>((i >= 0 ? s.Substring(i + 1) : s).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }
        #endregion

        /// <summary>
        /// FinanceData layout: MDATE = since, MDATE1 = "since;Exchange_Sort,.." (goods, financial and warrant tables), MDATE2 =
        /// ";Exchange_Sort,.." newly granted. Rows changed after MDATE (all rows of newly granted groups); CacheTime is
        /// the table's latest change.
        /// </summary>
        static void Cache(Session s, Datagram request)
        {
            if (!LoggedOn(s, request)) return;
            XmlDataRow r = Request(request);
            XElement table = s.Server.Market.Tables[request.Tag2];
            DateTime since = Time(r["MDATE"], DateTime.MinValue);
            HashSet<string> held = string.IsNullOrEmpty(r["MDATE1"]) ? null : Names(r["MDATE1"]), added = Names(r["MDATE2"]) ?? new HashSet<string>();
            List<XmlDataRow> rows = new List<XmlDataRow>();
            foreach (XElement e in table.Elements("Row"))
            {
                // The group is the row's Sort, else the Sort of its goods (financial data; warrants, whose WrtSort is their kind).
                GoodsData g = s.Server.Market.Find((string)e.Attribute("Exchange"), (string)e.Attribute("SecCode") ?? (string)e.Attribute("WrtCode"));
                string key = (string)e.Attribute("Exchange") + "_" + ((string)e.Attribute("Sort") ?? (g == null ? "" : g.Sort.ToString()));
                bool fresh = MDate(e) > since;
                if (held != null && !(fresh && held.Contains(key)) && !added.Contains(key)) continue;
                if (held == null && !fresh) continue;
                rows.Add(Row(e, "MDate"));
            }
            DateTime cacheTime = table.Elements("Row").Select(MDate).DefaultIfEmpty(since).Max();
            QuoteServer.Log(s, "cache " + table.Attribute("Name").Value + " since " + r["MDATE"] + ": " + rows.Count + " rows");
            Reply(s, request, Row("CacheTime", cacheTime), "Data", rows);
        }

        /// <summary>Each exchange's trade date: the day of its goods' latest ticks; IsValid 0 marks a removed exchange.</summary>
        static void ExchangeDate(Session s, Datagram request)
        {
            if (!LoggedOn(s, request)) return;
            MarketData m = s.Server.Market;
            Reply(s, request, null, "Data", m.Table("Exchange").Elements("Row").Select(e =>
            {
                string code = (string)e.Attribute("Code");
                DateTime date = m.Goods.Values.Where(g => g.Exchange == code).Select(g => g.TradeDate).DefaultIfEmpty(DateTime.Today).Max();
                return Row("Exchange", code, "TradeDate", date.ToString("yyyy-MM-dd"), "IsValid", (string)e.Attribute("IsValid") ?? "1");
            }));
        }

        /// <summary>
        /// Xxdl layout (Exchange, SecCode, Start = day, End = sort): the group's trading times that day as HistoryMark
        /// "clear,open1,close1,open2,close2" (HHmm), from the Exchange table; an error when the goods did not trade.
        /// </summary>
        static void HisOpenClose(Session s, Datagram request)
        {
            XmlDataRow r = Request(request);
            GoodsData g = QuoteHandlers.Allowed(s, request, r["Exchange"], r["SecCode"]);
            if (g == null) return;
            DateTime day = Time(r["Start"], DateTime.MinValue).Date;
            if (!g.Days.Any(d => d.Time == day)) { QuoteHandlers.Error(s, request, "NoTradeDay " + r["Start"]); return; }
            XElement ex = s.Server.Market.Table("Exchange").Elements("Row").First(e => (string)e.Attribute("Code") == g.Exchange);
            string mark = string.Join(",", new[] { "Cleartime", "OpenTime1", "CloseTime1", "OpenTime2", "CloseTime2" }
                .Select(a => ((string)ex.Attribute(a) ?? "").Replace(":", "")));
            Reply(s, request, null, "Data", new[] { Row("Exchange", g.Exchange, "Sort", g.Sort, "HistoryMark", mark) });
        }

        static IEnumerable<GoodsData> Codes(Session s, Datagram request, XmlDataRow r)
        {
            // The program may quote each code ('12345','67890').
            foreach (string code in (r["WrtCodes"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                GoodsData g = QuoteHandlers.Allowed(s, request, r["Exchange"], code.Trim().Trim('\''));
                if (g != null) yield return g;
            }
        }

        static double TotalVolume(GoodsData g) { return g.Ticks.Sum(t => (double)t.Volume); }
        static double Last(GoodsData g) { return g.Ticks.Count > 0 ? g.Ticks.Last().Price : g.PreClose; }

        /// <summary>
        /// ByExchangeWrtCodes layout: a year's high/low of the daily bars, the average volume per trading minute of the
        /// five days before, market value (last x total shares of the financial tables) and volume ratio.
        /// </summary>
        static void ExtendInfo(Session s, Datagram request)
        {
            MarketData m = s.Server.Market;
            List<XmlDataRow> rows = new List<XmlDataRow>();
            foreach (GoodsData g in Codes(s, request, Request(request)))
            {
                List<Bar> year = g.Days.Where(d => d.Time > g.TradeDate.AddYears(-1)).ToList();
                List<Bar> five = g.Days.Where(d => d.Time < g.TradeDate).Reverse().Take(5).ToList();
                double minutes = Math.Max(1, g.Ticks.Select(t => new DateTime(t.Time.Year, t.Time.Month, t.Time.Day, t.Time.Hour, t.Time.Minute, 0)).Distinct().Count());
                double avgMinute = five.Count > 0 ? five.Average(d => d.Volume) / minutes : 0;
                double shares = m.Tables.Values.Where(t => ((string)t.Attribute("Name")).EndsWith("FinancialData")).SelectMany(t => t.Elements("Row"))
                    .Where(e => (string)e.Attribute("Exchange") == g.Exchange && (string)e.Attribute("SecCode") == g.Code)
                    .Select(e => (double?)e.Attribute("TShares") ?? 0).FirstOrDefault();
                rows.Add(Row("Exchange", g.Exchange, "SecCode", g.Code, "YearHigh", year.Select(d => d.High).DefaultIfEmpty(0).Max(),
                    "YearLow", year.Select(d => d.Low).DefaultIfEmpty(0).Min(), "AvpmPer5Day", Math.Round(avgMinute, 2),
                    "MarketValue", Math.Round(Last(g) * shares, 2), "VolumeRatio", avgMinute > 0 ? Math.Round(TotalVolume(g) / minutes / avgMinute, 2) : 0));
            }
            if (rows.Count > 0) Reply(s, request, null, "Data", rows);
        }

        /// <summary>
        /// Warrant figures from the HKWarrant row (Underlying, Strike, Ratio, CallPrice, Issued, expirydate): the
        /// underlying's 20-day historical volatility stands for the implied one; the outstanding quantity is the issue
        /// less what the issuer still holds after the day's trades (buys at the ask reduce it).
        /// </summary>
        static void Warrant(Session s, Datagram request)
        {
            MarketData m = s.Server.Market;
            List<XmlDataRow> rows = new List<XmlDataRow>();
            foreach (GoodsData g in Codes(s, request, Request(request)))
            {
                XElement w = m.Table("HKWarrant").Elements("Row").FirstOrDefault(e => (string)e.Attribute("WrtCode") == g.Code);
                if (w == null) { QuoteHandlers.Error(s, request, "NotWarrant " + g.Key); continue; }
                GoodsData under = m.Find(g.Exchange, (string)w.Attribute("Underlying"));
                List<double> closes = under == null ? new List<double>() : under.Days.Select(d => d.Close).Reverse().Take(21).Reverse().ToList();
                List<double> ret = closes.Skip(1).Select((c, i) => Math.Log(c / closes[i])).ToList();
                double vol = ret.Count > 1 ? Math.Sqrt(ret.Select(x => x * x).Average() - Math.Pow(ret.Average(), 2)) * Math.Sqrt(250) : 0;
                long issued = (long)w.Attribute("Issued");
                long bought = g.Ticks.Where(t => t.Dir == 'B').Sum(t => (long)t.Volume), sold = g.Ticks.Where(t => t.Dir == 'S').Sum(t => (long)t.Volume);
                long outstanding = Math.Min(issued, issued / 10 + bought - sold);
                List<Tick> bids = g.Ticks.Where(t => t.Dir == 'S').ToList(), asks = g.Ticks.Where(t => t.Dir == 'B').ToList();
                DateTime expiry = Time((string)w.Attribute("expirydate"), g.TradeDate);
                rows.Add(Row("Exchange", g.Exchange, "SecCode", g.Code, "ImpliedVolatility", Math.Round(vol * 100, 2), "EntitlementRatio", (string)w.Attribute("Ratio"),
                    "ExercisePrice", (string)w.Attribute("Strike"), "OutRate", Math.Round(100.0 * outstanding / issued, 2), "TotalQuantity", issued,
                    "CallPrice", (string)w.Attribute("CallPrice") ?? "0", "OutstandingQuantity", outstanding,
                    "OutBidVolume", bids.Sum(t => t.Volume), "OutBidAverage", bids.Count > 0 ? Math.Round(bids.Average(t => t.Price), 3) : 0,
                    "OutAskVolume", asks.Sum(t => t.Volume), "OutAskAverage", asks.Count > 0 ? Math.Round(asks.Average(t => t.Price), 3) : 0,
                    "LastTradeDate", expiry.AddDays(-4).ToString("yyyy-MM-dd"), "MaturityDays", (int)(expiry - g.TradeDate).TotalDays));
            }
            if (rows.Count > 0) Reply(s, request, null, "Data", rows);
        }

        /// <summary>
        /// News layout (Exchange, SecCode, DataLen) or, for the chart's marks, Xxdl (Exchange, SecCode, Start, End):
        /// the goods' items of the kind the code names, newest first, of the categories in the user's NewsPremission.
        /// GetQuoteNewsBar without a goods is the rolling bar: "Rolling" items after LastTime.
        /// </summary>
        static void News(Session s, Datagram request)
        {
            if (!LoggedOn(s, request)) return;
            XmlDataRow r = Request(request);
            Fn code = (Fn)request.Tag2;
            string kind = code == Fn.GetStoreLatestNews ? "StoreNews" : code == Fn.GetPeriodicLatestNews ? "PeriodicNews" : code == Fn.GetLatestNews ? "Normal" : "Good";
            bool rolling = code == Fn.GetQuoteNewsBar && string.IsNullOrEmpty(r["SecCode"]);
            if (!rolling && QuoteHandlers.Allowed(s, request, r["Exchange"], r["SecCode"]) == null) return;
            HashSet<string> allowed = Names(s.Server.Users.Premission(s.UserId, "NewsPremission"), '\0');
            IEnumerable<XElement> items = s.Server.Market.News.Elements("Item").Where(e => allowed.Contains((string)e.Attribute("Category")));
            if (rolling)
                items = items.Where(e => (string)e.Attribute("Kind") == "Rolling" && MDate(e) > Time(r["LastTime"], DateTime.MinValue));
            else
                items = items.Where(e => (string)e.Attribute("Kind") == kind && (string)e.Attribute("Exchange") == r["Exchange"] && (string)e.Attribute("SecCode") == r["SecCode"]);
            if (r["Start"] != null)
                items = items.Where(e => MDate(e) >= Time(r["Start"], DateTime.MinValue) && MDate(e) <= Time(r["End"], DateTime.MaxValue));
            List<XElement> list = items.OrderByDescending(MDate).ToList();
            int len;
            if (int.TryParse(r["DataLen"], out len) && len > 0) list = list.Take(len).ToList();
            IEnumerable<XmlDataRow> rows = list.Select(e => Row("Id", (string)e.Attribute("Id"), "Kind", (string)e.Attribute("Category"), "Title", (string)e.Attribute("Title"), "Time", MDate(e)));
            XmlDataRow head = code == Fn.GetQuoteNewsBar
                ? Row("ModifyDate", list.Select(MDate).DefaultIfEmpty(Time(r["LastTime"], DateTime.MinValue)).Max(), "Mark", rolling ? "" : r["Exchange"] + " " + r["SecCode"])
                : Row("Exchange", r["Exchange"], "SecCode", r["SecCode"]);
            Reply(s, request, head, "News", rows);
        }

        /// <summary>FinanceData layout (MDATE = since, MDATE1 = user group): every notice of the group, whatever its time.</summary>
        static void Notices(Session s, Datagram request)
        {
            if (!LoggedOn(s, request)) return;
            string group = Request(request)["MDATE1"];
            Reply(s, request, null, "Data", s.Server.Market.Notices.Elements("Notice")
                .Where(e => (string)e.Attribute("Group") == "*" || (string)e.Attribute("Group") == group)
                .Select(e => Row("ID", (string)e.Attribute("ID"), "Title", (string)e.Attribute("Title"), "Content", e.Value.Trim(),
                    "PublisherDate", (string)e.Attribute("PublisherDate"), "MDate", (string)e.Attribute("MDate"))));
        }

        /// <summary>CacheData layout: factor rows changed after MDATE (all when empty).</summary>
        static void FactorList(Session s, Datagram request)
        {
            Changed(s, request, s.Server.Market.Factors.Elements("Factor"));
        }

        static void Catalog(Session s, Datagram request)
        {
            Changed(s, request, s.Server.Market.Catalog.Elements("Row"));
        }

        static void Changed(Session s, Datagram request, IEnumerable<XElement> all)
        {
            if (!LoggedOn(s, request)) return;
            DateTime since = Time(Request(request)["MDATE"], DateTime.MinValue);
            Reply(s, request, Row("CacheTime", all.Select(MDate).DefaultIfEmpty(since).Max()), "Data",
                all.Where(e => MDate(e) > since).Select(e => Row(e, "MDate", "Source", "Exchange")));
        }

        /// <summary>The factor unit configuration (the Config element of factors.xml) as one XML text.</summary>
        static void IndexConfig(Session s, Datagram request)
        {
            if (!LoggedOn(s, request)) return;
            XElement config = s.Server.Market.Factors.Element("Config");
            Reply(s, request, null, "Data", new[] { Row("Xml", config.Elements().First().ToString()) });
        }

        /// <summary>A factor's value for a goods, by the factor's Source.</summary>
        static double Factor(GoodsData g, string source)
        {
            double last = Last(g), pre = g.PreClose;
            switch (source)
            {
                case "Close": return last;
                case "Change": return Math.Round(last - pre, 4);
                case "ChangeRate": return pre > 0 ? Math.Round(100 * (last - pre) / pre, 2) : 0;
                case "Volume": return TotalVolume(g);
                case "Amount": return Math.Round(g.Ticks.Sum(t => t.Price * t.Volume), 2);
                case "High": return g.Ticks.Select(t => t.Price).DefaultIfEmpty(last).Max();
                case "Low": return g.Ticks.Select(t => t.Price).DefaultIfEmpty(last).Min();
                case "MA5": return Math.Round(g.Days.Reverse<Bar>().Take(5).Select(d => d.Close).DefaultIfEmpty(last).Average(), 4);
                default: return 0;
            }
        }

        /// <summary>A {ID} or {ID,period} of a 自定义指标 formula; the stand-in's factors have no periods.</summary>
        static readonly Regex FormulaFactor = new Regex(@"\{\s*(\w+)[^}]*\}");

        /// <summary>
        /// Rows (Type, ID = factor, Compare, Value, Date) after a head row (Type "", ID "0" with the quoted codes in
        /// Compare, or "1" with a fixed range's key, see InRange): the goods of the factors' exchange that meet every condition
        /// (Compare &gt;, &lt;, &gt;=, &lt;=, = against Value; none = all), answered as a head row with the exchange in
        /// StockCode and the range's size in ID, then StockCode, ID, Value, Date per goods and factor. A 自定义指标 row
        /// (Type "1") has its formula in ID; its value is the formula computed with each {ID} factor's value put in.
        /// </summary>
        static void FactorValues(Session s, Datagram request)
        {
            if (!LoggedOn(s, request)) return;
            MarketData m = s.Server.Market;
            XmlDataTable rowsIn = MessageDataResolver.ToXmlDataSet(request).FirstOrDefault(t => t.Name == "Rows") ?? new XmlDataTable("Rows");
            XmlDataRow range = rowsIn.FirstOrDefault(c => string.IsNullOrEmpty(c["Type"]));
            List<XmlDataRow> conds = rowsIn.Where(c => c != range).ToList();
            Func<string, XElement> factor = id => m.Factors.Elements("Factor").FirstOrDefault(f => (string)f.Attribute("ID") == id);
            List<XElement> factors = conds.SelectMany(c => c["Type"] == "1"
                ? FormulaFactor.Matches(c["ID"] ?? "").Cast<Match>().Select(x => factor(x.Groups[1].Value)).DefaultIfEmpty() : new[] { factor(c["ID"]) }).ToList();
            if (factors.Count == 0 || factors.Any(f => f == null)) { QuoteHandlers.Error(s, request, "UnknownFactor"); return; }
            string exchange = (string)factors[0].Attribute("Exchange");
            string premission = "," + s.Server.Users.Premission(s.UserId, "QuotePremission");
            string codes = range != null && range["ID"] == "0" ? range["Compare"] ?? "" : null;
            // The fixed ranges are the HK board's (ConditionSelecedStockFrom's list); other exchanges' goods are not narrowed.
            string fixedRange = range != null && range["ID"] == "1" ? range["Compare"] : null;
            List<GoodsData> goods = m.Goods.Values.Where(g => g.Exchange == exchange && premission.Contains("," + g.Exchange + "_" + g.Sort + "_")
                && (codes == null || codes.Contains("'" + g.Code + "'")) && (fixedRange == null || g.Exchange != "81" || InRange(m, g, fixedRange))).OrderBy(g => g.Code).ToList();
            List<XmlDataRow> rows = new List<XmlDataRow> { Row("StockCode", exchange, "ID", goods.Count, "Value", "", "Date", "") };
            Func<GoodsData, string, double> valueOf = (g, id) => Factor(g, (string)factor(id).Attribute("Source"));
            foreach (GoodsData g in goods)
            {
                List<double> values = conds.Select(c => c["Type"] == "1"
                    ? Formula.Evaluate(FormulaFactor.Replace(c["ID"], x => "(" + valueOf(g, x.Groups[1].Value).ToString("0.###############", Inv) + ")"))
                    : valueOf(g, c["ID"])).ToList();
                bool ok = true;
                for (int i = 0; i < conds.Count; i++)
                {
                    double limit;
                    if (!double.TryParse(conds[i]["Value"], NumberStyles.Any, Inv, out limit)) continue;
                    switch ((conds[i]["Compare"] ?? "").Trim())
                    {
                        // The program sends codes: 1 >, 2 >=, 3 <, 4 <=, 5 =, 6 <> (9 = only shown).
                        case "1": case ">": ok &= values[i] > limit; break;
                        case "3": case "<": ok &= values[i] < limit; break;
                        case "2": case ">=": ok &= values[i] >= limit; break;
                        case "4": case "<=": ok &= values[i] <= limit; break;
                        case "5": case "=": ok &= values[i] == limit; break;
                        case "6": ok &= values[i] != limit; break;
                    }
                }
                if (!ok) continue;
                for (int i = 0; i < conds.Count; i++)
                    rows.Add(Row("StockCode", g.Code, "ID", conds[i]["ID"], "Value", values[i], "Date", conds[i]["Date"]));
            }
            Reply(s, request, null, "Data", rows);
        }

        /// <summary>
        /// Whether a goods is in a fixed range of 条件选股 (the keys of ConditionSelecedStockFrom's list), chosen as the HK
        /// extraction ranges choose them: 1 港股 (main board and GEM), 2 A+H (the H side of an AH pair), 3 主板, 4 创业板,
        /// 5 国企股 (H shares, Sort2 1), 6 红筹股 (Sort2 2), 7 发行未上市 (ListStatus 3), 8 上市六个月 (listed in the 180 days
        /// before the trade date).
        /// </summary>
        static bool InRange(MarketData m, GoodsData g, string range)
        {
            bool stock = g.Sort == 10 || g.Sort == 11;
            switch (range.Trim())
            {
                case "1": return stock;
                case "2": return m.Table("AHGoods").Elements("Row").Any(r => (string)r.Attribute("HExchange") == g.Exchange && (string)r.Attribute("HCode") == g.Code);
                case "3": return g.Sort == 10;
                case "4": return g.Sort == 11;
                case "5": return stock && (string)g.Row.Attribute("Sort2") == "1";
                case "6": return stock && (string)g.Row.Attribute("Sort2") == "2";
                case "7": return (string)g.Row.Attribute("ListStatus") == "3";
                case "8": return Time((string)g.Row.Attribute("ListingDate"), DateTime.MinValue) >= g.TradeDate.AddDays(-180);
                default: return true;
            }
        }

        /// <summary>
        /// A 自定义指标 formula with its factors' values put in, computed: numbers, + - * /, brackets and the functions the
        /// form's formula editor offers (abs, square, sqrt, round(x, n), log10, log = ln, exp, sin, cos, tan, cot, pi()).
        /// </summary>
        sealed class Formula
        {
            readonly string text;
            int pos;

            Formula(string text) { this.text = text; }

            public static double Evaluate(string text)
            {
                Formula f = new Formula(text);
                double v = f.Sum();
                if (f.Peek() != '\0') throw new FormatException("unexpected '" + text.Substring(f.pos) + "' in " + text);
                return v;
            }

            char Peek()
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
                return pos < text.Length ? text[pos] : '\0';
            }

            bool Take(char c)
            {
                if (Peek() != c) return false;
                pos++;
                return true;
            }

            void Expect(char c)
            {
                if (!Take(c)) throw new FormatException("'" + c + "' expected at " + pos + " in " + text);
            }

            double Sum()
            {
                double v = Product();
                while (true)
                    if (Take('+')) v += Product();
                    else if (Take('-')) v -= Product();
                    else return v;
            }

            double Product()
            {
                double v = Operand();
                while (true)
                    if (Take('*')) v *= Operand();
                    else if (Take('/')) v /= Operand();
                    else return v;
            }

            double Operand()
            {
                if (Take('-')) return -Operand();
                if (Take('+')) return Operand();
                if (Take('('))
                {
                    double v = Sum();
                    Expect(')');
                    return v;
                }
                int start = pos;
                if (char.IsLetter(Peek()))
                {
                    while (pos < text.Length && char.IsLetterOrDigit(text[pos])) pos++;
                    string name = text.Substring(start, pos - start);
                    Expect('(');
                    List<double> a = new List<double>();
                    if (!Take(')'))
                    {
                        do a.Add(Sum()); while (Take(','));
                        Expect(')');
                    }
                    return Call(name.ToLowerInvariant(), a);
                }
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.' || char.ToLower(text[pos]) == 'e'
                    || (text[pos] == '-' || text[pos] == '+') && char.ToLower(text[pos - 1]) == 'e')) pos++;
                return double.Parse(text.Substring(start, pos - start), NumberStyles.Float, Inv);
            }

            static double Call(string name, List<double> a)
            {
                switch (name)
                {
                    case "pi": return Math.PI;
                    case "abs": return Math.Abs(a[0]);
                    case "square": return a[0] * a[0];
                    case "sqrt": return Math.Sqrt(a[0]);
                    case "round": return Math.Round(a[0], a.Count > 1 ? (int)a[1] : 0, MidpointRounding.AwayFromZero);
                    case "log10": return Math.Log10(a[0]);
                    case "log": return Math.Log(a[0]);
                    case "exp": return Math.Exp(a[0]);
                    case "sin": return Math.Sin(a[0]);
                    case "cos": return Math.Cos(a[0]);
                    case "tan": return Math.Tan(a[0]);
                    case "cot": return 1 / Math.Tan(a[0]);
                    default: throw new FormatException("unknown function " + name);
                }
            }
        }

        /// <summary>
        /// Head (WrtCodes = goods "exchange code" comma-separated) and the catalogue rows asked: one row per goods with
        /// StockCode, StockName and a column per asked FieldName, valued by the catalogue row's Source.
        /// </summary>
        static void Extraction(Session s, Datagram request)
        {
            if (!LoggedOn(s, request)) return;
            MarketData m = s.Server.Market;
            XmlDataSet ds = MessageDataResolver.ToXmlDataSet(request);
            XmlDataTable asked = ds.FirstOrDefault(t => t.Name == "Rows") ?? new XmlDataTable("Rows");
            List<XElement> fields = asked.Select(a => m.Catalog.Elements("Row").FirstOrDefault(e => (string)e.Attribute("ID") == a["ID"])).Where(e => e != null).ToList();
            List<XmlDataRow> rows = new List<XmlDataRow>();
            foreach (string id in (Request(request, "Head")["WrtCodes"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = id.Trim().Split(' ');
                GoodsData g = p.Length == 2 ? QuoteHandlers.Allowed(s, request, p[0], p[1]) : null;
                if (g == null) continue;
                XmlDataRow row = Row("StockCode", g.Code, "StockName", g.Name);
                foreach (XElement f in fields)
                    row.Add(new XmlFieldValue((string)f.Attribute("FieldName"), FieldValueType.String, Text(Factor(g, (string)f.Attribute("Source")))));
                rows.Add(row);
            }
            Reply(s, request, null, "Data", rows);
        }
    }
}
