// Stand-in for the quote/central server: its market data, read from data/ (cache tables, daily bars, one day of
// ticks per goods, news, notices, factors and the extraction catalogue), and the binary record layouts the
// program's parsers read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Zalrilia.Stubs.QuoteServer
{
    public class Bar
    {
        public DateTime Time;
        public double Open, High, Low, Close, Volume, Amount;
    }

    public class Tick
    {
        public DateTime Time;
        public double Price;
        public int Volume;
        /// <summary>'B' at the ask (outside), 'S' at the bid (inside).</summary>
        public char Dir;
    }

    /// <summary>A goods of the GoodsBaseInfo table with its bars (oldest first) and the ticks of its last day.</summary>
    public class GoodsData
    {
        public string Exchange, Code, Name;
        public int Sort, Decimals, BoardLot;
        public double PriceStep;
        public XElement Row;
        public List<Bar> Days = new List<Bar>();
        public List<Tick> Ticks = new List<Tick>();
        public string Key { get { return Exchange + " " + Code; } }
        public DateTime TradeDate { get { return Ticks.Count > 0 ? Ticks[0].Time.Date : Days.Count > 0 ? Days.Last().Time : DateTime.MinValue; } }
        /// <summary>The close of the last day before the tick day.</summary>
        public double PreClose
        {
            get
            {
                Bar b = Days.LastOrDefault(d => d.Time < TradeDate);
                return b != null ? b.Close : Ticks.Count > 0 ? Ticks[0].Price : 0;
            }
        }
        public bool IsFuture { get { return Sort == 13 || Sort == 14; } }
    }

    public class MarketData
    {
        static readonly DateTime BaseTime = new DateTime(1970, 1, 1, 8, 0, 0);
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>Cache tables by function code (CacheType value), each a list of rows with an MDate attribute.</summary>
        public readonly Dictionary<int, XElement> Tables = new Dictionary<int, XElement>();
        public readonly Dictionary<string, GoodsData> Goods = new Dictionary<string, GoodsData>();
        public readonly XElement News, Notices, Factors, Catalog;

        public MarketData(string dir)
        {
            foreach (string f in Directory.GetFiles(Path.Combine(dir, "cache"), "*.xml"))
            {
                XElement t = XElement.Load(f);
                Tables[(int)t.Attribute("Code")] = t;
            }
            foreach (XElement r in Table("GoodsBaseInfo").Elements("Row").Where(r => (string)r.Attribute("IsValid") != "0"))
            {
                GoodsData g = new GoodsData
                {
                    Exchange = (string)r.Attribute("Exchange"), Code = (string)r.Attribute("SecCode"), Name = (string)r.Attribute("SName"),
                    Sort = (int)r.Attribute("Sort"), Decimals = (int)r.Attribute("DPlace"), BoardLot = (int?)r.Attribute("BoardLot") ?? 1,
                    PriceStep = (double?)r.Attribute("MinQPrice") ?? 0.01, Row = r
                };
                string name = g.Exchange + "_" + g.Code + ".csv";
                foreach (string[] p in Csv(Path.Combine(dir, "bars", name)))
                    g.Days.Add(new Bar { Time = DateTime.ParseExact(p[0], "yyyy-MM-dd", Inv), Open = D(p[1]), High = D(p[2]), Low = D(p[3]), Close = D(p[4]), Volume = D(p[5]), Amount = D(p[6]) });
                foreach (string[] p in Csv(Path.Combine(dir, "ticks", name)))
                    g.Ticks.Add(new Tick { Time = DateTime.ParseExact(p[0], "yyyy-MM-dd HH:mm:ss", Inv), Price = D(p[1]), Volume = int.Parse(p[2]), Dir = p[3][0] });
                Goods[g.Key] = g;
            }
            News = XElement.Load(Path.Combine(dir, "news.xml"));
            Notices = XElement.Load(Path.Combine(dir, "notices.xml"));
            Factors = XElement.Load(Path.Combine(dir, "factors.xml"));
            Catalog = XElement.Load(Path.Combine(dir, "catalog.xml"));
        }

        public XElement Table(string name)
        {
            return Tables.Values.First(t => (string)t.Attribute("Name") == name);
        }

        public GoodsData Find(string exchange, string code)
        {
            GoodsData g;
            return Goods.TryGetValue(exchange + " " + code, out g) ? g : null;
        }

        static IEnumerable<string[]> Csv(string path)
        {
            if (!File.Exists(path)) yield break;
            foreach (string line in File.ReadLines(path).Skip(1))
                if (line.Trim().Length > 0) yield return line.Split(',');
        }

        public static double D(string s)
        {
            return double.Parse(s, Inv);
        }

        public static int Seconds(DateTime t)
        {
            return (int)(t - BaseTime).TotalSeconds;
        }

        #region binary layouts
        /// <summary>The 10-byte header: type, exchange, 7-byte code, decimals.</summary>
        public static void Header(BinaryWriter w, char type, GoodsData g)
        {
            w.Write((byte)type);
            w.Write(byte.Parse(g.Exchange));
            w.Write(Code7(g.Code));
            w.Write((byte)g.Decimals);
        }

        public static byte[] Code7(string code)
        {
            byte[] b = new byte[7];
            Encoding.ASCII.GetBytes(code, 0, Math.Min(code.Length, 7), b, 0);
            return b;
        }

        public int Scaled(GoodsData g, double price)
        {
            return (int)Math.Round(price * Math.Pow(10, g.Decimals));
        }

        /// <summary>The 181-byte snapshot of a goods after the ticks up to <paramref name="upTo"/> (all when null).</summary>
        public void Snapshot(BinaryWriter w, GoodsData g, int upTo)
        {
            List<Tick> ticks = g.Ticks.Take(upTo).ToList();
            Tick last = ticks.LastOrDefault();
            double pre = g.PreClose;
            long inside = ticks.Where(t => t.Dir == 'S').Sum(t => (long)t.Volume), outside = ticks.Where(t => t.Dir == 'B').Sum(t => (long)t.Volume);
            w.Write((byte)'c');
            w.Write(byte.Parse(g.Exchange));
            w.Write(Code7(g.Code));
            w.Write(g.Decimals);                                                   // @9
            w.Write((float)pre);                                                   // @13
            w.Write(ticks.Count > 0 ? Seconds(ticks[0].Time) : 0);                 // @17 open time
            w.Write((float)(ticks.Count > 0 ? ticks[0].Price : 0));                // @21 open
            w.Write((float)(ticks.Count > 0 ? ticks.Max(t => t.Price) : 0));       // @25 high
            w.Write((float)(ticks.Count > 0 ? ticks.Min(t => t.Price) : 0));       // @29 low
            w.Write(last != null ? Seconds(last.Time) : 0);                        // @33 time
            w.Write((float)(last != null ? last.Price : pre));                     // @37 last
            w.Write(last != null ? last.Volume : 0);                               // @41 volume
            w.Write(inside); w.Write(outside); w.Write(inside + outside);          // @45 @53 @61
            w.Write(ticks.Sum(t => t.Price * t.Volume));                           // @69 turnover
            double px = last != null ? last.Price : pre;
            int lot = Math.Max(1, g.BoardLot);
            // The last trade's side is at its price (the best bid for a tick marked S, the best ask for B), so the program
            // derives the trade's direction from the quote.
            double bid = last != null && last.Dir == 'S' ? px : px - g.PriceStep, ask = last != null && last.Dir == 'B' ? px : px + g.PriceStep;
            for (int k = 0; k < 5; k++) w.Write((float)Math.Round(bid - g.PriceStep * k, g.Decimals));        // @77 bids
            for (int k = 0; k < 5; k++) w.Write(lot * (1 + (ticks.Count + k * 7) % 9));                     // @97
            for (int k = 0; k < 5; k++) w.Write((float)Math.Round(ask + g.PriceStep * k, g.Decimals));        // @117 asks
            for (int k = 0; k < 5; k++) w.Write(lot * (1 + (ticks.Count + k * 5) % 11));                    // @137
            w.Write((float)(g.IsFuture ? pre : 0));                                // @157 presettle
            w.Write((float)(g.IsFuture && last != null ? last.Price : 0));         // @161 settle
            long oi = g.IsFuture ? 20000 + inside - outside / 2 : 0;
            w.Write(oi); w.Write(g.IsFuture ? 20000L : 0L);                        // @165 @173
        }

        /// <summary>36-byte bar record: time, O/H/L/C scaled, volume, cash.</summary>
        public void BarRecord(BinaryWriter w, GoodsData g, Bar b)
        {
            w.Write(Seconds(b.Time));
            w.Write(Scaled(g, b.Open)); w.Write(Scaled(g, b.High)); w.Write(Scaled(g, b.Low)); w.Write(Scaled(g, b.Close));
            w.Write(b.Volume); w.Write(b.Amount);
        }

        /// <summary>Bars of the ticks grouped into <paramref name="minutes"/>-minute periods, stamped with the period's end.</summary>
        public static List<Bar> Aggregate(IEnumerable<Tick> ticks, int minutes)
        {
            return ticks.GroupBy(t => t.Time.Date.AddMinutes(Math.Ceiling((t.Time - t.Time.Date).TotalMinutes / minutes) * minutes))
                .Select(p => new Bar
                {
                    Time = p.Key, Open = p.First().Price, High = p.Max(t => t.Price), Low = p.Min(t => t.Price), Close = p.Last().Price,
                    Volume = p.Sum(t => (double)t.Volume), Amount = p.Sum(t => t.Price * t.Volume)
                }).ToList();
        }

        /// <summary>Daily bars merged by calendar month, stamped with the month's last trading day.</summary>
        public static List<Bar> Monthly(IEnumerable<Bar> days)
        {
            return days.GroupBy(d => new DateTime(d.Time.Year, d.Time.Month, 1)).Select(p => new Bar
            {
                Time = p.Last().Time, Open = p.First().Open, High = p.Max(d => d.High), Low = p.Min(d => d.Low), Close = p.Last().Close,
                Volume = p.Sum(d => d.Volume), Amount = p.Sum(d => d.Amount)
            }).ToList();
        }
        #endregion
    }
}
