using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FINANCEPRICELib;
using Zalrilia.Apis.CommonControl.Quote.Chart;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// Holds the one chart renderer that every QuoteChart draws with, feeds it history and ticks,
    /// and turns its requests and menu messages into the events below.
    /// </summary>
    public static class QuoteChartManager
    {
        // OnMenuMessage types: open a day's intraday chart (param yyyyMMdd), a news mark (param id),
        // export the view's data, an investment-log mark (param id).
        const int MENU_HISTORY_MINUTE = 1, MENU_MINE = 2, MENU_EXPORT = 3, MENU_INVEST_LOG = 4;
        const int FUN_SHOW_FORMULA = 0x506;

        static PriceChart s_Renderer;
        static readonly List<QuoteChart> s_Charts = new List<QuoteChart>();
        static readonly Dictionary<string, QuoteGoods> s_Wares = new Dictionary<string, QuoteGoods>();

        public static event EventHandler<ReqViewHisArgs> ReqViewHistory;
        public static event EventHandler<ReqViewHisArgs> RequestMine;
        public static event EventHandler<WareInfoArgs> OpenHistoryMinuteTik;
        public static event EventHandler<MineEventArgsEx> MineClicked;
        public static event EventHandler<ExportDataArgs> OpenExportData;
        public static event EventHandler<InvestLogArgs> InvestLogClicked;

        public static bool IsInited { get; private set; }

        /// <summary>The open history-minute form, or null.</summary>
        public static HistoryMinuteTikForm HistoryMinuteTikForm { get; private set; }

        /// <summary>
        /// The renderer all views share: the COM chart where it can be created, otherwise (always
        /// under Mono) the stand-in. This is the one place that chooses.
        /// </summary>
        public static PriceChart Renderer
        {
            get
            {
                if (s_Renderer == null)
                {
                    try
                    {
                        s_Renderer = CreateComRenderer();
                    }
                    catch (Exception)
                    {
                        s_Renderer = new PriceChartStandIn();
                    }
                    s_Renderer.RequestHistoryPrice += Renderer_RequestHistoryPrice;
                    s_Renderer.OnMenuMessage += Renderer_OnMenuMessage;
                }
                return s_Renderer;
            }
        }

        // Kept apart so that a missing COM runtime fails inside the caller's try.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PriceChart CreateComRenderer() { return new PriceChartClass(); }

        /// <summary>Creates the renderer; the COM one gets the user folder and the view config file.</summary>
        public static void Init(string userDir, string smartViewConfigPath)
        {
            if (Marshal.IsComObject(Renderer))
            {
                IGlobalAttrib attrib = new GlobalAttribClass();
                attrib.SetUserFileName(userDir);
                attrib.SetSystemFileName(smartViewConfigPath);
            }
            else
                ((PriceChartStandIn)Renderer).UserFolder = userDir;
            IsInited = true;
        }

        internal static int ExchangeOf(GoodsBase goods)
        {
            int exchange;
            int.TryParse(goods.ExchangeCode, out exchange);
            return exchange;
        }

        static string Key(int exchange, string code) { return exchange + " " + code; }

        internal static WareAttribute NewWare(QuoteGoods goods)
        {
            return new Ware
            {
                ExchangeCode = ExchangeOf(goods),
                WareCode = goods.GoodsCode,
                WareName = goods.Name,
                DecimalPoint = goods.DecimalPlaces,
                TradeDate = goods.Config != null && goods.Config.TradeDate != DateTime.MinValue ? goods.Config.TradeDate.ToString("yyyyMMdd") : null
            };
        }

        // The first time a goods is charted the renderer gets the ware and the news marks are asked for.
        internal static void AddWare(QuoteGoods goods)
        {
            string key = Key(ExchangeOf(goods), goods.GoodsCode);
            if (s_Wares.ContainsKey(key)) return;
            s_Wares[key] = goods;
            Renderer.AddWare(NewWare(goods));
            if (RequestMine != null)
                RequestMine(null, new ReqViewHisArgs { ExchangeCode = goods.ExchangeCode, WareCode = goods.GoodsCode, WareSort = string.Empty + (int)goods.Sort });
        }

        internal static void AddChart(QuoteChart chart) { if (!s_Charts.Contains(chart)) s_Charts.Add(chart); }

        // After Dispose there is no renderer left to tell.
        internal static void RemoveChart(QuoteChart chart, int viewHandle)
        {
            s_Charts.Remove(chart);
            if (s_Renderer != null) s_Renderer.DelChartView(viewHandle);
        }

        // Runs on the UI thread of the charts (network replies arrive on other threads).
        static void Run(MethodInvoker action)
        {
            QuoteChart chart = s_Charts.Find(c => c.IsHandleCreated && !c.IsDisposed);
            if (chart != null && chart.InvokeRequired)
                chart.BeginInvoke(action);
            else
                action();
        }

        /// <summary>
        /// The renderer wants history: intraday and minute cycles come from time-stamped minute
        /// bars, day and week from day bars, longer cycles from month bars.
        /// </summary>
        static void Renderer_RequestHistoryPrice(int exchange, string ware, string start, string end, int priceNum, int cycle)
        {
            if (ReqViewHistory == null) return;
            QuoteGoods goods;
            s_Wares.TryGetValue(Key(exchange, ware), out goods);
            QuoteHistoryRequestType type = cycle < 1440 ? QuoteHistoryRequestType.时间戳 : cycle < 43200 ? QuoteHistoryRequestType.日线 : QuoteHistoryRequestType.月线;
            ReqViewHistory(null, new ReqViewHisArgs
            {
                ExchangeCode = goods != null ? goods.ExchangeCode : exchange.ToString(),
                WareCode = ware,
                WareSort = goods != null ? string.Empty + (int)goods.Sort : string.Empty,
                ReqType = ((char)type).ToString(),
                StartTime = start,
                EndTime = end,
                DataLen = priceNum
            });
        }

        static void Renderer_OnMenuMessage(int type, int subType, int exchange, string ware, string param)
        {
            QuoteGoods goods;
            s_Wares.TryGetValue(Key(exchange, ware), out goods);
            string exchangeCode = goods != null ? goods.ExchangeCode : exchange.ToString();
            QuoteChart chart = s_Charts.Find(c => c.Goods != null && c.Goods.Equals(goods) && c.ContainsFocus) ?? s_Charts.Find(c => c.Goods != null && c.Goods.Equals(goods));
            switch (type)
            {
                case MENU_HISTORY_MINUTE:
                    if (OpenHistoryMinuteTik != null) OpenHistoryMinuteTik(null, new WareInfoArgs(exchangeCode, ware, param));
                    break;
                case MENU_MINE:
                    if (MineClicked != null) MineClicked(null, new MineEventArgsEx(exchangeCode, ware, param));
                    break;
                case MENU_INVEST_LOG:
                    if (InvestLogClicked != null && chart != null) InvestLogClicked(null, new InvestLogArgs(chart.ViewHanlde, exchangeCode, ware, param));
                    break;
                case MENU_EXPORT:
                    if (OpenExportData != null && chart != null)
                    {
                        object data;
                        int length;
                        Renderer.ExportHistoryPrice(chart.ViewHanlde, exchange, ware, string.Empty, string.Empty, QuoteChart.CycleCode(chart.CycleType), out data, out length);
                        OpenExportData(null, new ExportDataArgs(chart.CycleType, ExportType.ChartData, goods, data as byte[], chart.FindForm()));
                    }
                    break;
            }
        }

        /// <summary>History in the record layout (10-byte header, 36-byte records) for the renderer.</summary>
        public static void ResponseHistoryData(byte[] data)
        {
            if (data == null || data.Length < 10) return;
            Run(delegate { Renderer.ResponseHistoryPrice(data, data.Length); });
        }

        /// <summary>A tick of a charted goods updates the renderer's last bar (with the day's volume and amount so far).</summary>
        public static void UpdateTick(UpdateTikQuoteEventArgs e)
        {
            QuoteGoods g = e.Goods;
            if (g == null || !s_Wares.ContainsKey(Key(ExchangeOf(g), g.GoodsCode))) return;
            DateTime time = e.TikQuote != null ? e.TikQuote.Time : g.Time;
            Run(delegate
            {
                Renderer.UpdateTickPrice3(g.GoodsCode, (double)g.Bid, (double)g.Ask, (double)g.High, (double)g.Low, (double)g.Last, (double)g.Preclose, (double)g.Open,
                    g.TotalVolume, g.OpenInterest, g.BidVolume, g.AskVolume, time.ToString("yyyy-MM-dd HH:mm:ss"), ExchangeOf(g), (double)g.TotalTurnover);
            });
        }

        public static void AddMineInfo(string exchangeCode, string goodsCode, string id, string title, int kind, string time)
        {
            int exchange;
            int.TryParse(exchangeCode, out exchange);
            Run(delegate { Renderer.AddMineInfo(id, kind, time, title, goodsCode, exchange); });
        }

        /// <summary>Opens (not shows) the intraday chart of one past day of a goods.</summary>
        public static HistoryMinuteTikForm Open(QuoteGoods goods, DateTime date)
        {
            HistoryMinuteTikForm form = new HistoryMinuteTikForm(goods, date);
            form.FormClosed += delegate { if (HistoryMinuteTikForm == form) HistoryMinuteTikForm = null; };
            form.Disposed += delegate { if (HistoryMinuteTikForm == form) HistoryMinuteTikForm = null; };
            HistoryMinuteTikForm = form;
            return form;
        }

        public static void SetGoodsChange(GoodsChangeDetailEventArgs e)
        {
            HistoryMinuteTikForm form = HistoryMinuteTikForm;
            if (form != null) form.SetGoodsChange(e);
        }

        public static void SetPriceVolume(PriceVolumeRateEventArgs e)
        {
            HistoryMinuteTikForm form = HistoryMinuteTikForm;
            if (form != null) form.SetPriceVolume(e);
        }

        /// <summary>The view asks for its history again (after the link came back).</summary>
        public static void Reconnect(int viewHandle)
        {
            QuoteChart chart = s_Charts.Find(c => c.ViewHanlde == viewHandle && viewHandle != 0);
            if (chart != null) Run(chart.Reload);
        }

        /// <summary>Asks the renderer for its formula window over the given window.</summary>
        public static void ShowFormula(int hwnd)
        {
            Renderer.PostFrameMessage(hwnd, FUN_SHOW_FORMULA, 0, 0);
        }

        public static void Dispose()
        {
            if (s_Renderer == null) return;
            s_Renderer.RequestHistoryPrice -= Renderer_RequestHistoryPrice;
            s_Renderer.OnMenuMessage -= Renderer_OnMenuMessage;
            s_Renderer.Quit();
            if (Marshal.IsComObject(s_Renderer)) Marshal.ReleaseComObject(s_Renderer);
            s_Renderer = null;
            s_Charts.Clear();
            s_Wares.Clear();
            IsInited = false;
        }

        // The ware handed to the renderer.
        [ComVisible(true)]
        [ClassInterface(ClassInterfaceType.None)]
        class Ware : WareAttribute
        {
            public int ExchangeCode { get; set; }
            public string WareCode { get; set; }
            public string WareName { get; set; }
            public int DecimalPoint { get; set; }
            public string TradeDate { get; set; }
        }
    }
}
