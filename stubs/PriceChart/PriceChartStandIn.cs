// Stand-in for the COM chart renderer (FINANCEPRICELib.PriceChartClass, an outside program that
// cannot run here). It implements the interop's PriceChart: it keeps the wares, views and price
// data it is given, draws a plain price line (bars for K-line cycles) under a caption with the ware's name,
// cycle, 复权 mode and drawing line into each view window, and raises RequestHistoryPrice when a shown view
// has no data. It draws the news marks it is given and the investment-log entries of the user folder at
// their bars, and a click on one raises its menu message.
// QuoteChartManager uses it where creating the COM class fails (always under Mono).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace FINANCEPRICELib
{
    /// <summary>
    /// Keeps views keyed by window handle and price series keyed by exchange, ware and cycle, plus
    /// the day for intraday cycles, and these keys tie the calls together. Creating or showing a
    /// view, changing its ware or date, or starting a new trade day calls EnsureData, which puts
    /// the series key in the pending list and raises RequestHistoryPrice once. ResponseHistoryPrice
    /// fills the oldest pending key of that ware, merging records that fall in one period into one
    /// bar. Ticks then update or extend the last bar of every loaded series of the ware, and each
    /// change repaints the views showing it.
    /// </summary>
    public class PriceChartStandIn : PriceChart
    {
        // Frame messages that the program's QuoteChart posts (its FUN_* codes) and WM_SHOWWINDOW.
        public const int FunAddIndex = 0x501, FunRemoveIndex = 0x502, FunAreaVisible = 0x503, FunDrawState = 0x504, FunSetDate = 0x505,
            FunRehabilitation = 0x507, FunLineType = 0x508;
        // The names of the 复权 modes (in the program's Rehanotation order) and of the drawing lines.
        static readonly string[] RehabilitationNames = { "不复权", "向前复权", "向后复权", "动态复权", "双复权" };
        static readonly string[] LineNames = { "直线", "黄金分割线", "百分比线", "直角线" };
        // OnMenuMessage type raised on a double click on a bar: open that day's intraday chart (param yyyyMMdd).
        public const int MenuHistoryMinute = 1;
        // OnMenuMessage types raised by a click on a mark (param: the news or log id).
        public const int MenuMine = 2, MenuInvestLog = 4;
        const int WM_SHOWWINDOW = 0x18;
        static readonly DateTime Base1970 = new DateTime(1970, 1, 1, 8, 0, 0);

        /// <summary>One bar: prices as numbers, volume and cash as sent.</summary>
        public class Bar
        {
            public DateTime Time;
            public double Open, High, Low, Close, Volume, Cash;
        }

        class View
        {
            public int HWnd, Exchange, Cycle, Rehabilitation, LineType;
            public string Ware;
            public bool Shown, DrawState;
            public DateTime? Date;
            public Control Window;
            public readonly List<string> Indices = new List<string>();
            public readonly Dictionary<int, bool> Areas = new Dictionary<int, bool>();
            // The marks drawn last: their place, and menu type, id and time.
            public readonly List<KeyValuePair<Rectangle, string[]>> Marks = new List<KeyValuePair<Rectangle, string[]>>();
        }

        readonly Dictionary<string, WareAttribute> m_Wares = new Dictionary<string, WareAttribute>();
        readonly Dictionary<string, List<Bar>> m_Prices = new Dictionary<string, List<Bar>>();
        readonly Dictionary<string, double> m_DayVolume = new Dictionary<string, double>();
        readonly List<string> m_Pending = new List<string>();
        readonly Dictionary<int, View> m_Views = new Dictionary<int, View>();
        readonly List<string[]> m_Mines = new List<string[]>();

        public event _IPriceChartEvents_RequestHistoryPriceEventHandler RequestHistoryPrice;
        public event _IPriceChartEvents_OnMenuMessageEventHandler OnMenuMessage;

        /// <summary>The user folder (as the COM renderer's SetUserFileName): its InvestLogData\InvestLog.xml is drawn.</summary>
        public string UserFolder { get; set; }

        /// <summary>The marks a view drew last: place, then menu type, id and time.</summary>
        public IList<KeyValuePair<Rectangle, string[]>> GetViewMarks(int hWnd)
        {
            View v;
            return m_Views.TryGetValue(hWnd, out v) ? v.Marks.AsReadOnly() : new List<KeyValuePair<Rectangle, string[]>>().AsReadOnly();
        }

        /// <summary>The bars a view shows (empty until its history arrives).</summary>
        public IList<Bar> GetViewPrices(int hWnd)
        {
            View v;
            List<Bar> bars;
            if (m_Views.TryGetValue(hWnd, out v) && m_Prices.TryGetValue(SeriesKey(v), out bars))
                return bars.AsReadOnly();
            return new List<Bar>().AsReadOnly();
        }

        /// <summary>The sub-indices (VOL, MACD...) a view shows.</summary>
        public IList<string> GetViewIndices(int hWnd)
        {
            View v;
            return m_Views.TryGetValue(hWnd, out v) ? v.Indices.AsReadOnly() : new List<string>().AsReadOnly();
        }

        /// <summary>The caption line a view shows: the ware's name, the cycle, the 复权 mode and, while drawing, the line.</summary>
        public string GetViewCaption(int hWnd)
        {
            View v;
            return m_Views.TryGetValue(hWnd, out v) ? Caption(v) : string.Empty;
        }

        string Caption(View v)
        {
            WareAttribute w;
            string name = m_Wares.TryGetValue(WareKey(v.Exchange, v.Ware), out w) && !string.IsNullOrEmpty(w.WareName) ? w.WareName : v.Ware;
            string cycle = v.Cycle <= 0 ? "分时" : v.Cycle < 1440 ? v.Cycle + "分" : v.Cycle < 10080 ? "日线" : v.Cycle < 43200 ? "周线" : v.Cycle < 3 * 43200 ? "月线" : v.Cycle < 6 * 43200 ? "季线" : v.Cycle < 12 * 43200 ? "半年线" : "年线";
            string text = name + "  " + cycle + "  " + NameOf(RehabilitationNames, v.Rehabilitation);
            return v.DrawState ? text + "  " + NameOf(LineNames, v.LineType) : text;
        }

        static string NameOf(string[] names, int i) { return i >= 0 && i < names.Length ? names[i] : i.ToString(); }

        static string WareKey(int exchange, string ware) { return exchange + ":" + ware; }

        // Intraday series (cycle <= 0) are kept per day: the view's day, else the ware's trade day.
        string SeriesKey(View v)
        {
            string key = WareKey(v.Exchange, v.Ware) + ":" + v.Cycle;
            return v.Cycle <= 0 ? key + ":" + Day(v).ToString("yyyyMMdd") : key;
        }

        DateTime Day(View v) { return v.Date ?? TradeDate(v) ?? DateTime.Today; }

        #region views
        public void CreateChartView(int hWnd, string bstrWare, int lCycle) { CreateChartView3(hWnd, bstrWare, lCycle, 0, 1); }
        public void CreateChartView2(int hWnd, string bstrWare, int lCycle, int lExchangeCode) { CreateChartView3(hWnd, bstrWare, lCycle, lExchangeCode, 1); }

        public void CreateChartView3(int hWnd, string bstrWare, int lCycle, int lExchangeCode, int bShow)
        {
            View v;
            if (!m_Views.TryGetValue(hWnd, out v))
            {
                v = new View { HWnd = hWnd, Window = Control.FromHandle(new IntPtr(hWnd)) };
                if (v.Window != null)
                {
                    v.Window.Paint += (s, e) => Draw(v, e.Graphics);
                    v.Window.Resize += (s, e) => v.Window.Invalidate();
                    v.Window.MouseDoubleClick += (s, e) => DoubleClick(v, e.X);
                    v.Window.MouseClick += (s, e) => ClickMark(v, e.Location);
                }
                m_Views[hWnd] = v;
            }
            v.Ware = bstrWare;
            v.Exchange = lExchangeCode;
            v.Cycle = lCycle;
            v.Shown = bShow != 0;
            EnsureData(v);
        }

        public void AddChartView(int hWnd, string strViewID) { }
        public void DelChartView(int hWnd) { m_Views.Remove(hWnd); }
        public void UpdateWareOfView(int hWnd, string bstrNewWare) { UpdateWareOfView2(hWnd, bstrNewWare, 0); }

        public void UpdateWareOfView2(int hWnd, string bstrNewWare, int lExchangeCode)
        {
            View v;
            if (m_Views.TryGetValue(hWnd, out v)) UpdateWareOfView3(hWnd, bstrNewWare, lExchangeCode, v.Cycle);
        }

        public void UpdateWareOfView3(int hWnd, string bstrNewWare, int lExchangeCode, int lCycle)
        {
            View v;
            if (!m_Views.TryGetValue(hWnd, out v)) return;
            v.Ware = bstrNewWare;
            v.Exchange = lExchangeCode;
            v.Cycle = lCycle;
            EnsureData(v);
            Invalidate(v);
        }

        public void GetChartViewConfig(out int lViewCount, out string strViewQueue)
        {
            lViewCount = m_Views.Count;
            strViewQueue = string.Join(",", new List<int>(m_Views.Keys).ConvertAll(h => h.ToString()).ToArray());
        }

        public void GetCurViewWareName(string bstrViewID, out string bstrWareName)
        {
            int exchange;
            GetCurViewWareName2(bstrViewID, out bstrWareName, out exchange);
        }

        public void GetCurViewWareName2(string bstrViewID, out string bstrWareName, out int plExchangeCode)
        {
            View v = null;
            int h;
            if (int.TryParse(bstrViewID, out h)) m_Views.TryGetValue(h, out v);
            bstrWareName = v != null ? v.Ware : string.Empty;
            plExchangeCode = v != null ? v.Exchange : 0;
        }

        public void GetAppendWareOfView(int hWnd, out string pstrWare) { pstrWare = string.Empty; }
        public void Refresh() { foreach (View v in m_Views.Values) Invalidate(v); }
        public void HideTip() { }
        public void IsShowCrossLine(int lWnd, out int pbShow) { pbShow = 0; }
        public void Quit() { m_Views.Clear(); }
        public void Destory() { m_Views.Clear(); m_Prices.Clear(); m_Pending.Clear(); }
        public void GetVersion(out int lMain, out int lSub, out int lLeast) { lMain = 0; lSub = 0; lLeast = 0; }
        #endregion

        #region frame messages
        public void ProcessFrameMessage(int hWnd, int dwMessage, int wParam, int lParam) { PostFrameMessage(hWnd, dwMessage, wParam, lParam); }

        public void PostFrameMessage(int hWnd, int dwMessage, int wParam, int lParam)
        {
            View v;
            if (!m_Views.TryGetValue(hWnd, out v)) return;
            if (dwMessage == WM_SHOWWINDOW)
            {
                v.Shown = wParam != 0;
                EnsureData(v);
            }
            else if (dwMessage == FunAreaVisible) v.Areas[wParam] = lParam != 0;
            else if (dwMessage == FunDrawState) v.DrawState = wParam != 0;
            else if (dwMessage == FunRehabilitation) v.Rehabilitation = wParam;
            else if (dwMessage == FunLineType) v.LineType = wParam;
            Invalidate(v);
        }

        public void PostFrameMessage2(int hWnd, int dwMessage, string bstrwParam, string bstrlParam)
        {
            View v;
            if (!m_Views.TryGetValue(hWnd, out v)) return;
            if (dwMessage == FunAddIndex && !v.Indices.Contains(bstrwParam)) v.Indices.Add(bstrwParam);
            else if (dwMessage == FunRemoveIndex) v.Indices.Remove(bstrwParam);
            else if (dwMessage == FunSetDate)
            {
                DateTime d;
                v.Date = DateTime.TryParseExact(bstrwParam, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
                EnsureData(v);
            }
            Invalidate(v);
        }

        public void GetFrameMessage(int hWnd, int dwMessage, out int wParam, out int lParam) { wParam = 0; lParam = 0; }
        public void GetFrameMessage2(int hWnd, int dwMessage, ref string bstrwParam, ref string bstrlParam) { }
        #endregion

        #region wares
        public void AddWare(WareAttribute interWare) { m_Wares[WareKey(interWare.ExchangeCode, interWare.WareCode)] = interWare; }

        public void UpdateWare(WareAttribute interWare)
        {
            string key = WareKey(interWare.ExchangeCode, interWare.WareCode);
            WareAttribute old;
            bool newDay = m_Wares.TryGetValue(key, out old) && old.TradeDate != interWare.TradeDate;
            m_Wares[key] = interWare;
            if (!newDay) return;
            // A new trade day: today's intraday series starts again from the server.
            foreach (string k in new List<string>(m_Prices.Keys))
                if (k.StartsWith(key + ":") && k.Split(':')[2].StartsWith("-")) m_Prices.Remove(k);
            foreach (View v in m_Views.Values)
                if (WareKey(v.Exchange, v.Ware) == key) { EnsureData(v); Invalidate(v); }
        }

        public void DeleteWare(string strWare) { DeleteWare2(strWare, 0); }

        // Drops the ware's data too; views showing it ask for their history again.
        public void DeleteWare2(string strWare, int lExchangeCode)
        {
            string key = WareKey(lExchangeCode, strWare);
            m_Wares.Remove(key);
            foreach (string k in new List<string>(m_Prices.Keys))
                if (k.StartsWith(key + ":")) m_Prices.Remove(k);
            m_Pending.RemoveAll(k => k.StartsWith(key + ":"));
        }

        public void GetWare(string strWare, out WareAttribute interWare) { GetWare2(strWare, out interWare, 0); }
        public void GetWare2(string strWare, out WareAttribute interWare, int lExchangeCode) { m_Wares.TryGetValue(WareKey(lExchangeCode, strWare), out interWare); }
        public void UpdateWareAttribute(int lAttribute, string strWare, object varValue) { }
        public void UpdateWareAttribute2(int lAttribute, string strWare, object varValue, int lExchangeCode) { }
        public void SetWareName(string bstrWareCode, string bstrWareName) { SetWareName2(bstrWareCode, bstrWareName, 0); }

        public void SetWareName2(string bstrWareCode, string bstrWareName, int lExchangeCode)
        {
            WareAttribute w;
            if (m_Wares.TryGetValue(WareKey(lExchangeCode, bstrWareCode), out w)) w.WareName = bstrWareName;
        }
        #endregion

        #region prices
        // Asks once for the history of a shown view that has none.
        void EnsureData(View v)
        {
            if (!v.Shown || string.IsNullOrEmpty(v.Ware)) return;
            string key = SeriesKey(v);
            if (m_Prices.ContainsKey(key) || m_Pending.Contains(key)) return;
            m_Pending.Add(key);
            const int priceNum = 300;
            DateTime day = Day(v);
            DateTime end = day.Date.AddDays(1).AddSeconds(-1);
            // Intraday: the day itself (-1) or enough calendar days for several trading days.
            DateTime start = v.Cycle <= 0 ? day.Date.AddDays(v.Cycle == -1 ? 0 : 2 * v.Cycle)
                : v.Cycle < 1440 ? day.Date.AddDays(-Math.Min(60, v.Cycle * priceNum / 240 + 1))
                : end.AddMinutes(-(double)v.Cycle * priceNum).Date;
            if (RequestHistoryPrice != null)
                RequestHistoryPrice(v.Exchange, v.Ware, start.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"), priceNum, v.Cycle);
        }

        DateTime? TradeDate(View v)
        {
            WareAttribute w;
            DateTime d;
            if (m_Wares.TryGetValue(WareKey(v.Exchange, v.Ware), out w) && DateTime.TryParseExact(w.TradeDate ?? "", "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d;
            return null;
        }

        /// <summary>
        /// History in the record layout: 10-byte header (type, exchange, 7-byte code, decimals),
        /// then 36-byte records (int time, int O/H/L/C scaled by 10^decimals, double volume, double
        /// cash). The bars go to the oldest pending request of that ware.
        /// </summary>
        public void ResponseHistoryPrice(object vData, int lLength)
        {
            byte[] data = vData as byte[];
            if (data == null || lLength < 10 || data.Length < lLength) return;
            int exchange = data[1];
            string ware = Encoding.ASCII.GetString(data, 2, 7).TrimEnd('\0', ' ');
            double scale = Math.Pow(10, (sbyte)data[9]);
            string prefix = WareKey(exchange, ware) + ":";
            string key = m_Pending.Find(k => k.StartsWith(prefix));
            if (key == null) return;
            m_Pending.Remove(key);
            int cycle = int.Parse(key.Split(':')[2]);
            List<Bar> bars = new List<Bar>();
            for (int i = 10; i + 36 <= lLength; i += 36)
            {
                Bar b = new Bar
                {
                    Time = Base1970.AddSeconds(BitConverter.ToInt32(data, i)),
                    Open = BitConverter.ToInt32(data, i + 4) / scale,
                    High = BitConverter.ToInt32(data, i + 8) / scale,
                    Low = BitConverter.ToInt32(data, i + 12) / scale,
                    Close = BitConverter.ToInt32(data, i + 16) / scale,
                    Volume = BitConverter.ToDouble(data, i + 20),
                    Cash = BitConverter.ToDouble(data, i + 28)
                };
                Bar last = bars.Count > 0 ? bars[bars.Count - 1] : null;
                if (last != null && Period(last.Time, cycle) == Period(b.Time, cycle))
                {
                    last.High = Math.Max(last.High, b.High);
                    last.Low = Math.Min(last.Low, b.Low);
                    last.Close = b.Close;
                    last.Volume += b.Volume;
                    last.Cash += b.Cash;
                }
                else bars.Add(b);
            }
            m_Prices[key] = bars;
            foreach (View v in m_Views.Values)
                if (SeriesKey(v) == key) Invalidate(v);
        }

        // The period a time falls in for a cycle given in minutes (intraday and 1 minute: the minute).
        static long Period(DateTime t, int cycle)
        {
            if (cycle <= 1) return t.Ticks / TimeSpan.TicksPerMinute;
            if (cycle < 1440) return t.Date.Ticks / TimeSpan.TicksPerDay * 10000 + (int)t.TimeOfDay.TotalMinutes / cycle;
            if (cycle < 10080) return t.Date.Ticks / TimeSpan.TicksPerDay;
            if (cycle < 43200) return t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7)).Ticks / TimeSpan.TicksPerDay;
            int months = cycle / 43200;
            return t.Year * 100 + (t.Month - 1) / months;
        }

        public void UpdateTickPrice(string strWare, double dbBid, double dbAsk, double dbHigh, double dbLow, double dbNew, double dbPreClose, double dbOpen, double dbVolume, double dbHoldVol, double dbBidVol, double dbAskVol, string bstrTime)
        {
            UpdateTickPrice3(strWare, dbBid, dbAsk, dbHigh, dbLow, dbNew, dbPreClose, dbOpen, dbVolume, dbHoldVol, dbBidVol, dbAskVol, bstrTime, 0, 0);
        }

        public void UpdateTickPrice2(string strWare, double dbBid, double dbAsk, double dbHigh, double dbLow, double dbNew, double dbPreClose, double dbOpen, double dbVolume, double dbHoldVol, double dbBidVol, double dbAskVol, string bstrTime, int lExchangeCode)
        {
            UpdateTickPrice3(strWare, dbBid, dbAsk, dbHigh, dbLow, dbNew, dbPreClose, dbOpen, dbVolume, dbHoldVol, dbBidVol, dbAskVol, bstrTime, lExchangeCode, 0);
        }

        /// <summary>
        /// A tick (day volume so far) updates the last bar of each series of the ware, or opens a
        /// new bar when its time starts a new period.
        /// </summary>
        public void UpdateTickPrice3(string strWare, double dbBid, double dbAsk, double dbHigh, double dbLow, double dbNew, double dbPreClose, double dbOpen, double dbVolume, double dbHoldVol, double dbBidVol, double dbAskVol, string bstrTime, int lExchangeCode, double dbTurnover)
        {
            DateTime time;
            if (dbNew <= 0 || !DateTime.TryParse(bstrTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out time)) return;
            string prefix = WareKey(lExchangeCode, strWare) + ":";
            // The first tick of a ware only tells the day's volume so far (its trades are in the history).
            double prevVolume;
            double added = !m_DayVolume.TryGetValue(prefix, out prevVolume) ? 0 : dbVolume >= prevVolume ? dbVolume - prevVolume : dbVolume;
            m_DayVolume[prefix] = dbVolume;
            foreach (KeyValuePair<string, List<Bar>> s in m_Prices)
            {
                if (!s.Key.StartsWith(prefix)) continue;
                string[] parts = s.Key.Split(':');
                int cycle = int.Parse(parts[2]);
                if (cycle <= 0 && parts[3] != time.ToString("yyyyMMdd")) continue;
                List<Bar> bars = s.Value;
                Bar last = bars.Count > 0 ? bars[bars.Count - 1] : null;
                if (last == null || Period(time, cycle) > Period(last.Time, cycle))
                {
                    last = new Bar { Time = time, Open = cycle >= 1440 ? dbOpen : dbNew, High = dbNew, Low = dbNew };
                    bars.Add(last);
                }
                else if (Period(time, cycle) < Period(last.Time, cycle)) continue;
                if (cycle >= 1440 && cycle < 10080)
                {
                    last.High = dbHigh > 0 ? dbHigh : Math.Max(last.High, dbNew);
                    last.Low = dbLow > 0 ? dbLow : Math.Min(last.Low, dbNew);
                    last.Volume = dbVolume;
                    last.Cash = dbTurnover;
                }
                else
                {
                    last.High = Math.Max(last.High, dbNew);
                    last.Low = Math.Min(last.Low, dbNew);
                    last.Volume += added;
                }
                last.Close = dbNew;
            }
            foreach (View v in m_Views.Values)
                if (WareKey(v.Exchange, v.Ware) + ":" == prefix) Invalidate(v);
        }

        public void UpdateCustomIndexTick(string strIndexName, double dbData, string bstrTime) { }

        // Hands back a series in the same record layout it was received in, with the ware's decimals.
        public void ExportHistoryPrice(int hWnd, int lExchangeCode, string bstrWareCode, string bstrStart, string bstrEnd, int lCycle, out object pvarData, out int plLength)
        {
            WareAttribute ware;
            int decimals = m_Wares.TryGetValue(WareKey(lExchangeCode, bstrWareCode ?? ""), out ware) ? ware.DecimalPoint : 2;
            double scale = Math.Pow(10, decimals);
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            byte[] code = new byte[7];
            Encoding.ASCII.GetBytes(bstrWareCode ?? "", 0, Math.Min(6, (bstrWareCode ?? "").Length), code, 0);
            w.Write((byte)(lCycle <= 0 ? 't' : 'i'));
            w.Write((byte)lExchangeCode);
            w.Write(code);
            w.Write((byte)decimals);
            View v;
            List<Bar> bars;
            if (m_Views.TryGetValue(hWnd, out v) && m_Prices.TryGetValue(SeriesKey(v), out bars))
                foreach (Bar b in bars)
                {
                    w.Write((int)(b.Time - Base1970).TotalSeconds);
                    foreach (double p in new[] { b.Open, b.High, b.Low, b.Close }) w.Write((int)Math.Round(p * scale));
                    w.Write(b.Volume);
                    w.Write(b.Cash);
                }
            pvarData = ms.ToArray();
            plLength = (int)ms.Length;
        }

        public void DeleteBuffer(ref object pvarData) { pvarData = null; }
        #endregion

        #region marks and language (news marks are kept and drawn; the rest is ignored)
        public void AddMineInfo(string bstrID, int nType, string bstrTime, string bstrTitle, string bstrWareName, int lExchangeCode)
        {
            m_Mines.Add(new[] { bstrID, nType.ToString(), bstrTime, bstrTitle, bstrWareName, lExchangeCode.ToString() });
        }

        public void AddDataChangeDetailInfo(string bstrTime, double dbBonusPShare, double dbAllotPShare, double dbSubdiPShare, double dbConsoPShare, double dbCashPShare1, double dbScashPShare1, double dbAllotPrice, double dbTrunPShare, int lExchangeCode, string bstrWare) { }
        public void AddTradeOrderInfo(int lSequenceID, string bstrTime, int lType, int lOrderID, double dbLots, double dbPrice, double dbStopLoss, double dbTakeProfit, double dbBalance, int lExchangeCode, string bstrWareCode) { }
        public void AddTradeOrderInfo2(int lSequenceID, string bstrTime, int lType, int lOrderID, double dbLots, double dbPrice, double dbStopLoss, double dbTakeProfit, double dbBalance, int lExchangeCode, string bstrWareCode, string bstrSignalID, string bstrOpenID, string bstrCloseID) { }
        public void AddTradeOrderInfo3(int lSequenceID, string bstrTime, int lType, int lOrderID, double dbLots, double dbPrice, double dbStopLoss, double dbTakeProfit, double dbBalance, int lExchangeCode, string bstrWareCode, string bstrSignalID, string bstrOpenID, string bstrCloseID, string bstrStrategyID) { }
        public void SetLanguageFileName(string bstrFileName, string bstrSelLang) { }
        public void SetLanguageItem(int lID, string bstrValue) { }
        public void SetLanguageAllItem(ref Array psaLanguageArray) { }
        public void SelectLanguage(string bstrLanguageName) { }
        #endregion

        #region drawing
        void DoubleClick(View v, int x)
        {
            List<Bar> bars;
            if (v.Cycle < 1440 || OnMenuMessage == null || !m_Prices.TryGetValue(SeriesKey(v), out bars) || bars.Count == 0) return;
            int i = Math.Max(0, Math.Min(bars.Count - 1, (int)((long)x * bars.Count / Math.Max(1, v.Window.ClientSize.Width))));
            OnMenuMessage(MenuHistoryMinute, 0, v.Exchange, v.Ware, bars[i].Time.ToString("yyyyMMdd"));
        }

        // A mark sits on the last bar whose period it does not precede: news marks in a row at the top of the
        // price area, the user's investment-log entries in a row below them.
        void DrawMarks(View v, Graphics g, List<Bar> bars, Rectangle area)
        {
            List<string[]> marks = m_Mines.FindAll(m => m[4] == v.Ware && m[5] == v.Exchange.ToString()).ConvertAll(m => new[] { MenuMine.ToString(), m[0], m[2] });
            string file = UserFolder == null ? null : Path.Combine(Path.Combine(UserFolder, "InvestLogData"), "InvestLog.xml");
            if (file != null && File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("InvestLog"))
                    if (e.GetAttribute("GoodCode") == v.Ware && e.GetAttribute("ExchangeCode") == v.Exchange.ToString())
                        marks.Add(new[] { MenuInvestLog.ToString(), e.GetAttribute("ID"), e.GetAttribute("ModifyTime") });
            }
            v.Marks.Clear();
            foreach (string[] m in marks)
            {
                DateTime time;
                if (!DateTime.TryParseExact(m[2], new[] { "yyyyMMddHHmmss", "yyyy-MM-dd HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out time)) continue;
                int i = bars.FindLastIndex(b => Period(b.Time, v.Cycle) <= Period(time, v.Cycle));
                if (i < 0) continue;
                bool news = m[0] == MenuMine.ToString();
                Rectangle r = new Rectangle(area.Left + area.Width * i / Math.Max(1, bars.Count - 1) - 3, area.Top + (news ? 0 : 9), 7, 7);
                g.FillRectangle(news ? Brushes.Orange : Brushes.DeepSkyBlue, r);
                v.Marks.Add(new KeyValuePair<Rectangle, string[]>(r, m));
            }
        }

        void ClickMark(View v, Point p)
        {
            KeyValuePair<Rectangle, string[]> mark = v.Marks.Find(m => m.Key.Contains(p));
            if (mark.Value != null && OnMenuMessage != null)
                OnMenuMessage(int.Parse(mark.Value[0]), 0, v.Exchange, v.Ware, mark.Value[1]);
        }

        static void Invalidate(View v)
        {
            if (v.Window != null && !v.Window.IsDisposed) v.Window.Invalidate();
        }

        // Black background, the caption, a close-price line (intraday) or bars (K-line cycles) and, when the view has
        // sub-indices, a lower pane with volume bars (VOL) or the MACD difference line.
        void Draw(View v, Graphics g)
        {
            Rectangle r = v.Window.ClientRectangle;
            g.Clear(Color.Black);
            using (Font f = new Font(FontFamily.GenericSansSerif, 9f))
                g.DrawString(Caption(v), f, Brushes.WhiteSmoke, 2, 2);
            List<Bar> bars;
            if (!m_Prices.TryGetValue(SeriesKey(v), out bars) || bars.Count == 0 || r.Width < 10 || r.Height < 30) return;
            int subHeight = v.Indices.Count > 0 ? r.Height / 4 : 0;
            Rectangle main = new Rectangle(r.Left + 2, r.Top + 18, r.Width - 4, r.Height - 20 - subHeight);
            double[] closes = new List<Bar>(bars).ConvertAll(b => b.Close).ToArray();
            if (v.Cycle > 0) DrawBars(g, bars, main);
            else DrawLine(g, Pens.Yellow, closes, main);
            DrawMarks(v, g, bars, main);
            if (subHeight == 0) return;
            Rectangle sub = new Rectangle(main.Left, main.Bottom + 2, main.Width, subHeight - 2);
            g.DrawLine(Pens.DimGray, sub.Left, sub.Top, sub.Right, sub.Top);
            if (v.Indices[v.Indices.Count - 1] == "VOL")
            {
                double max = 1;
                foreach (Bar b in bars) max = Math.Max(max, b.Volume);
                float step = (float)sub.Width / bars.Count;
                for (int i = 0; i < bars.Count; i++)
                {
                    float h = (float)(bars[i].Volume / max * sub.Height);
                    g.FillRectangle(bars[i].Close >= bars[i].Open ? Brushes.Red : Brushes.Lime, sub.Left + i * step, sub.Bottom - h, Math.Max(1f, step - 1), h);
                }
            }
            else
            {
                double[] dif = new double[closes.Length];
                double e12 = closes[0], e26 = closes[0];
                for (int i = 0; i < closes.Length; i++)
                {
                    e12 += (closes[i] - e12) * 2 / 13;
                    e26 += (closes[i] - e26) * 2 / 27;
                    dif[i] = e12 - e26;
                }
                DrawLine(g, Pens.White, dif, sub);
            }
        }

        // A bar per period: its high-low line and its open-close body, red up and green down.
        static void DrawBars(Graphics g, List<Bar> bars, Rectangle area)
        {
            double min = double.MaxValue, max = double.MinValue;
            foreach (Bar b in bars) { min = Math.Min(min, b.Low); max = Math.Max(max, b.High); }
            if (max <= min) { max = min + 1; min -= 1; }
            Func<double, float> y = p => area.Bottom - (float)((p - min) / (max - min) * area.Height);
            float step = (float)area.Width / bars.Count;
            for (int i = 0; i < bars.Count; i++)
            {
                Bar b = bars[i];
                Brush brush = b.Close >= b.Open ? Brushes.Red : Brushes.Lime;
                float x = area.Left + i * step, top = y(Math.Max(b.Open, b.Close)), bottom = y(Math.Min(b.Open, b.Close));
                g.FillRectangle(brush, x + step / 2, y(b.High), 1f, Math.Max(1f, y(b.Low) - y(b.High)));
                g.FillRectangle(brush, x, top, Math.Max(1f, step - 1), Math.Max(1f, bottom - top));
            }
        }

        static void DrawLine(Graphics g, Pen pen, double[] values, Rectangle area)
        {
            double min = double.MaxValue, max = double.MinValue;
            foreach (double d in values) { min = Math.Min(min, d); max = Math.Max(max, d); }
            if (max <= min) { max = min + 1; min -= 1; }
            PointF[] pts = new PointF[Math.Max(2, values.Length)];
            for (int i = 0; i < pts.Length; i++)
            {
                double d = values[Math.Min(i, values.Length - 1)];
                pts[i] = new PointF(area.Left + (float)area.Width * i / Math.Max(1, pts.Length - 1), area.Bottom - (float)((d - min) / (max - min) * area.Height));
            }
            g.DrawLines(pen, pts);
        }
        #endregion
    }
}
