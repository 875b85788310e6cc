/*
 * Keeps a static registry of the goods shown on screen and routes market data for them between
 * LinkerManager and the chart and quote views. Callers register collections under their own keys
 * with AddGoods and drop them with Remove. Each change rebuilds one deduplicated read-only
 * snapshot, adds the linked underlying goods, renews snapshot requests and subscriptions, then
 * raises VisibleGoodsChanged. Once Init has hooked the network events and started two timers,
 * pushed ticks and replies are decoded, applied to the matching goods in that snapshot and
 * announced through this class's events. Extra per-goods data is cached in one DataTable keyed by
 * exchange and code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Apis.CommBiz;
using System.Text;
using System.Data;
using Zalrilia.Diagnostics;
using System.Threading;
using System.Collections.ObjectModel;
using Zalrilia.Apis.ExportQuote;

namespace Zalrilia.Apis.Management
{
    /// <summary>
    /// All state is static and shared process-wide. The only locks are syncBuildVisible, taken
    /// around the snapshot rebuild, and dtExtendInfo, taken around the extend-info cache.
    /// </summary>
    public static class QuoteGoodsManager
    {
        /// <summary>
        /// Logging goes to AddinConsole's FileLog, which is read on every use rather than cached
        /// here.
        /// </summary>
        private static FileLog FileLog { get { return AddinConsole.FileLog; } }
        #region 事件定义

        /// <summary>
        /// Raised by the minute timer when a visible goods reaches its close time, compared by hour
        /// and minute.
        /// </summary>
        public static event EventHandler<QuoteGoodsEventArgs> QuoteGoodsClose;
        public static event EventHandler<QuoteGoodsEventArgs> QuoteGoodsOpen;
        /// <summary>
        /// Forwards LinkerManager.QuoteControl messages. The minute timer also raises it itself,
        /// with Clear and Open messages at a goods' clear and open times.
        /// </summary>
        public static event EventHandler <CommonControl.Quote.QuoteControlMessageEventArgs >QuoteControl;
        /// <summary>
        /// Forwards LinkerManager.QuoteControl2 messages unchanged, with a null sender.
        /// </summary>
        public static event EventHandler <CommonControl.Quote.QuoteControlMessageEventArgs >QuoteControl2;
        /// <summary>
        /// Raised after a snapshot reply has been decoded and applied. It carries every decoded
        /// tick, including ticks whose goods is not visible.
        /// </summary>
        public static event EventHandler<UpdateLastTikEventArgs> LastTikUpdate;
        /// <summary>
        /// Raised once for each pushed tick that matched a visible goods and was not older than
        /// that goods' time. The detail in the args is null when the tick brought no new trade.
        /// </summary>
        public static event EventHandler<UpdateTikQuoteEventArgs> TikQuoteUpdate;
        /// <summary>
        /// Raised with a null sender, and only when MainGoods is set to a different value.
        /// </summary>
        public static event EventHandler MainGoodsChanged;
        /// <summary>
        /// Asks views to redraw one goods after extend, broker-queue or warrant data has been
        /// applied to it, whether from a reply or from the cache.
        /// </summary>
        public static event EventHandler<QuoteGoodsEventArgs> NeedRefreshQuote;
        /// <summary>
        /// Raised when a non-broker connection reaches the connected state, after snapshots and
        /// subscriptions have been renewed.
        /// </summary>
        public static event EventHandler NeedRequestHistory;
        /// <summary>
        /// Raised last in every visible-set rebuild, after the snapshot and the data requests are
        /// done.
        /// </summary>
        public static event EventHandler VisibleGoodsChanged;
        /// <summary>
        /// Raised by the Open overloads. With no subscriber, those calls do nothing beyond their
        /// null check.
        /// </summary>
        public static event EventHandler<QuoteGoodsEventArgs> GoodsOpen;
        /// <summary>
        /// Raised only by AHOpen, for AH pairs.
        /// </summary>
        public static event EventHandler<AHQuoteGoodsEventArgs> AHGoodsOpen;

        #endregion
        /// <summary>
        /// Serialises BuildVisibleGoodsRead so two rebuilds cannot interleave. The map
        /// m_VisibleGoods itself is read and written outside this lock.
        /// </summary>
        static object syncBuildVisible = new object();

        /// <summary>
        /// Runs before the class is first used. The history-config handler and the main-goods
        /// callback are therefore in place even if Init is never called.
        /// </summary>
        static QuoteGoodsManager()
        {
            LinkerManager.GoodsGroupHistoryConfigAccept += new EventHandler<GoodsGroupConfigEventArgs>(LinkerManager_GoodsGroupHistoryConfigAccept);
            // LinkerManager pulls the main goods through this delegate on each call, so it sees
            // the current MainGoods rather than a value captured here.
            LinkerManager.GetMainGoodsHandle += new LinkerManager.MainGoodsHandleDelegate(() => MainGoods);
        }

        private static QuoteGoods m_MainGoods;
        public static QuoteGoods MainGoods
        {
            get
            { return m_MainGoods; }
            // Assigning the current value is a no-op. Only a change fires MainGoodsChanged, and it
            // is raised synchronously on the caller's thread.
            set
            {
                if (m_MainGoods != value)
                {
                    m_MainGoods = value;
                    if (MainGoodsChanged != null)
                    {
                        MainGoodsChanged(null, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Private sentinel key under which the linked goods are stored in m_VisibleGoods. Because
        /// it is a fresh private object, no caller key can collide with it or remove it.
        /// </summary>
        private static readonly object RalateGoodsKey = new object();
        /// <summary>
        /// A single collection instance reused across rebuilds. BuildRalateGoods clears and refills
        /// it rather than allocating a new one.
        /// </summary>
        private static readonly Collection<QuoteGoods> m_RalateGoods = new Collection<QuoteGoods>();

        /// <summary>
        /// Maps each caller's key to the goods it shows. A goods may appear under several keys;
        /// duplicates are removed only when the snapshot is built.
        /// </summary>
        private static Dictionary<object, Collection<QuoteGoods>> m_VisibleGoods = new Dictionary<object, Collection<QuoteGoods>>();
        /// <summary>
        /// Strict variant: a null or empty argument throws. Otherwise the goods are registered and
        /// MainGoods is set.
        /// </summary>
        public static void AddGoods(object key, GoodsKeyedCollection goodsIn, QuoteGoods mainGoods)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            if (goodsIn == null)
            {
                throw new ArgumentNullException("goodsIn");
            }
            if(goodsIn.Count==0)
            {
                throw new ArgumentException("不能添加一个空的商品集合,这将产生一个无意义的操作", "goodsIn");
            }
            // If the same collection is already registered under this key, the call below returns
            // early, but MainGoods is still assigned afterwards.
            AddGoods(key, goodsIn);
            MainGoods = mainGoods;
        }
        /// <summary>
        /// Lenient variant: a null key and a null or empty collection are ignored silently instead
        /// of throwing.
        /// </summary>
        public static void AddGoods(object key, GoodsKeyedCollection goodsIn)
        {
            if (key == null)
            {
                return;
            }
            if (goodsIn == null)
            {
                return;
            }
            if (goodsIn.Count == 0)
            {
                return;
            }
            // A replacement counts only when it is a different collection instance. Goods added to
            // or removed from an already registered instance are not picked up by calling again
            // with that instance.
            if (m_VisibleGoods.ContainsKey(key))
            {
                if (m_VisibleGoods[key] == goodsIn)
                {
                    return;
                }
                m_VisibleGoods[key] = goodsIn;
            }
            else
            {
                m_VisibleGoods.Add(key, goodsIn);
                // Only the first registration of a key is written to the console; replacements are
                // not.
                Console.WriteLine("商品增加了" + key.GetHashCode() + ":" + goodsIn.Count);
            }

            // Every accepted add or replace runs the full rebuild with onlyRemove false, so
            // snapshots may be requested.
            OnVisibleGoodsChanged();
        }
        /// <summary>
        /// The order matters. Linked goods must be in the map before the snapshot is flattened, and
        /// the data requests read the new snapshot through VisibleGoods.
        /// </summary>
        static void OnVisibleGoodsChanged(bool onlyRemove)
        {
            BuildRalateGoods();
            BuildVisibleGoodsRead();
            // onlyRemove is true only when called from Remove. Snapshot requests are then skipped
            // and only the subscription list is resent.
            RequestHistoryLastTik(onlyRemove);
            if (VisibleGoodsChanged != null)
            {
                VisibleGoodsChanged(null, EventArgs.Empty);
            }
        }

        static void OnVisibleGoodsChanged()
        {
            OnVisibleGoodsChanged(false);
        }

        /// <summary>
        /// Fills m_RalateGoods with the goods linked through Tar. This covers stock options, HK
        /// warrants, HK bull/bear certificates, HK index futures and FX futures. A goods whose Tar
        /// is already set is not looked up again; its Tar is added as it stands.
        /// </summary>
        static void BuildRalateGoods()
        {
            // Cleared first because the same instance is still registered under RalateGoodsKey
            // from the last rebuild. Without this, its old goods would carry over.
            m_RalateGoods.Clear();
            foreach (KeyValuePair<object, Collection<QuoteGoods>> kv in m_VisibleGoods)
            {
                foreach (QuoteGoods goods in kv.Value)
                {
                    if (goods.Tar == null)
                    {
                        switch (goods.Category)
                        {
                            case QuoteCategory.股票期权:
                            case QuoteCategory.香港窝轮:
                            case QuoteCategory.香港牛熊证:
                            case QuoteCategory.香港指数期货:
                            case QuoteCategory.外汇期货:
                                // The underlying is looked up in the goods memory cache by
                                // ExchangeCode and RelevanceCode. The cached row's Exchange and
                                // seccode columns then select the live goods through
                                // QuoteCategoryManager.
                                DataRow row = Caches.Find(MemoryCacheType.Goods, new object[] { goods.ExchangeCode, goods.RelevanceCode });
                                if (row != null)
                                {
                                    string ex = row["Exchange"].ToString();
                                    // Trim strips padding from the cached code before the lookup.
                                    string gc = row["seccode"].ToString().Trim();
                                    var tar = QuoteCategoryManager.FindGoods(ex, gc);
                                    if (tar != null)
                                    {
                                        goods.Tar = tar;
                                        m_RalateGoods.Add(tar);
                                    }
                                }
                                break;
                        }
                    }
                    else
                    {
                        m_RalateGoods.Add(goods.Tar);
                    }
                }
            }
            // Remove then Add re-registers the reused collection under the sentinel key; Add alone
            // would throw on an existing key. This puts the linked goods into the flattening done
            // by BuildVisibleGoodsRead, so they are also requested and subscribed.
            if (m_VisibleGoods.ContainsKey(RalateGoodsKey))
            {
                m_VisibleGoods.Remove(RalateGoodsKey);
            }
            m_VisibleGoods.Add(RalateGoodsKey, m_RalateGoods);
        }
        /// <summary>
        /// Works on the freshly built snapshot. VisibleGoods is null before the first rebuild, and
        /// then nothing is requested.
        /// </summary>
        static void RequestHistoryLastTik(bool onlyRemove)
        {
            ICollection<QuoteGoods> collection = VisibleGoods;
            if (collection == null || collection.Count == 0)
            {
                return;
            }
            Collection<QuoteGoods> ayNew = new Collection<QuoteGoods>();
            foreach (QuoteGoods goods in collection)
            {
                // A goods counts as stale when its last local update is more than 30 seconds
                // behind server time. A LocalTime far in the past, such as DateTime.MinValue,
                // always counts as stale.
                if ((ApplicationParamater.ServerTimeNow - goods.LocalTime).TotalSeconds > 30)
                {
                    ayNew.Add(goods);
                }
            }
            // Stale goods only decide whether to ask. The request then covers the whole
            // collection: one stale goods out of 20 sends all 20.
            if (ayNew.Count > 0 && !onlyRemove)
            {
                LinkerManager.RequestTikQuote(collection, QuoteHistoryRequestType.ShareHistoryCombinationQuery);
            }
            // The subscription for pushed quotes is resent for every visible goods on each change,
            // removals included.
            if (collection.Count > 0)
            {
                FileLog.Write("请求商品实时行情，商品个数:" + collection.Count);
                LinkerManager.RequestNotifyQuote(collection);
            }
        }
        static void RequestHistoryLastTik()
        {
            RequestHistoryLastTik(false);
        }
        #region 辅助方法

        /// <summary>
        /// Snapshot read by all the handlers. It is replaced, never changed in place, so a reader
        /// holding an old instance iterates a stable list.
        /// </summary>
        private static ReadOnlyCollection<QuoteGoods> m_VisibleReadOnly;

        /// <summary>
        /// Flattens all registered collections, the sentinel entry included, into one list without
        /// duplicates, in first-seen order.
        /// </summary>
        private static void BuildVisibleGoodsRead()
        {
            lock (syncBuildVisible)
            {
                Collection<QuoteGoods> ayNew = new Collection<QuoteGoods>();
                foreach (KeyValuePair<object, Collection<QuoteGoods>> kv in m_VisibleGoods)
                {
                    foreach (QuoteGoods goods in kv.Value)
                    {
                        // Contains uses QuoteGoods equality, so a goods registered under two keys,
                        // or also listed as a Tar, appears once. The check is linear, so the cost
                        // grows with the square of the goods count.
                        if (!ayNew.Contains(goods))
                        {
                            ayNew.Add(goods);
                        }
                    }
                }
                m_VisibleReadOnly = new ReadOnlyCollection<QuoteGoods>(ayNew);
                // The same snapshot is handed to QuoteCategoryManager, so both classes see one
                // visible set.
                QuoteCategoryManager.VisibleGoods = m_VisibleReadOnly;
            }
        }

        #endregion

        /// <summary>
        /// 当前显示的行情集合
        /// </summary>
        public static ReadOnlyCollection<QuoteGoods> VisibleGoods
        {
            // Null until the first rebuild, so callers must check it before iterating.
            get
            { return m_VisibleReadOnly; }
        }

        /// <summary>
        /// Unknown keys are ignored. A null key makes ContainsKey throw; that exception, like any
        /// exception from the rebuild or its listeners, is caught and only logged.
        /// </summary>
        public static void Remove(object key)
        {
            try
            {
                if (m_VisibleGoods.ContainsKey(key))
                {
                    Console.WriteLine("商品移除了" + key.GetHashCode() + ":" + m_VisibleGoods[key].Count);
                    m_VisibleGoods.Remove(key);
                    // Passes onlyRemove so that a removal never triggers a snapshot request, only
                    // a resubscription.
                    OnVisibleGoodsChanged(true);
                }
            }
            catch (Exception ex)
            {
                FileLog.Write(ex.Message);
            }
        }
        /// <summary>
        /// 打开指定商品的显示窗口
        /// </summary>
        /// <param name="goods"></param>
        public static void Open(QuoteGoods goods)
        {
            // The only effect is raising GoodsOpen with the goods; what opens is up to its
            // subscribers.
            if (goods == null)
            {
                throw new ArgumentNullException("goods");
            }
            if (GoodsOpen != null)
            {
                GoodsOpen(null, new QuoteGoodsEventArgs(goods));
            }

        }

        /// <summary>
        /// Overload that also carries the chart cycle, a list of goods rows and the position in
        /// that list, passed through unchanged in the event args.
        /// </summary>
        public static void Open(QuoteGoods goods, CycleType cyc, DataRow[] goodsList, int index)
        {
            if (goods == null)
            {
                throw new ArgumentNullException("goods");
            }
            if (GoodsOpen != null)
            {
                GoodsOpen(null, new QuoteGoodsEventArgs(goods, cyc, goodsList, index));
            }
        }

        /// <summary>
        /// The same pattern for AH pairs, raising AHGoodsOpen with the pair list and the position
        /// in it.
        /// </summary>
        public static void AHOpen(AHGoods goods, Collection<AHGoods> goodslist, int index) 
        {
            if (goods == null)
            {
                throw new ArgumentNullException("goods");
            }
            if (AHGoodsOpen != null)
            {
                AHGoodsOpen(null, new AHQuoteGoodsEventArgs(goods, goodslist, index));
            }
        }

        /// <summary>
        /// Overload with a goods list and position but no cycle.
        /// </summary>
        public static void Open(QuoteGoods goods, DataRow[] goodsList, int index)
        {
            if (goods == null)
            {
                throw new ArgumentNullException("goods");
            }
            if (GoodsOpen != null)
            {
                GoodsOpen(null, new QuoteGoodsEventArgs(goods, goodsList, index));
            }
        }



        /// <summary>
        /// 处理历史对商品的行情响应
        /// </summary>
        /// <param name="quoteTiks"></param>
        private static void ResponseHisQuote(Collection<LastTikQuote> quoteTiks)
        {
            // For each decoded tick, the snapshot is scanned linearly for an equal goods. Only the
            // first match is updated, and ticks with no visible goods are dropped here. Callers
            // check m_VisibleReadOnly for null first.
            foreach (LastTikQuote tmpTik in quoteTiks)
            {
                for (int i = 0; i < m_VisibleReadOnly.Count; i++)
                {
                    QuoteGoods goods = m_VisibleReadOnly[i];
                    if (goods.Equals(tmpTik.Goods))
                    {
                        // The tick's own goods was built from exchange and code only;
                        // UpdateLastTik applies the tick to the live visible goods.
                        goods.UpdateLastTik(tmpTik);
                        break;
                    }
                }
            }
        }


        #region 行情 TIK和历史请求及相应
        static bool m_Inited = false;
        /// <summary>
        /// 是否被初始化
        /// </summary>
        public static bool Inited
        {

            // Reading Inited runs Init on first access, so it is a lazy initialiser rather than a
            // plain flag.
            get
            {
                if (m_Inited == false)
                {
                    Init();
                }
                return m_Inited;
            }

        }
        /// <summary>
        /// Hooks every LinkerManager and QuoteChartManager event this class reacts to and starts
        /// the minute and eight-minute timers. Until this runs, pushed data and replies are not
        /// handled here.
        /// </summary>
        public static void Init()
        {
            LinkerManager.NetEvents += new EventHandler<ClientNetEventArgs>(LinkerManager_NetEvents);
            LinkerManager.QuoteControl += new EventHandler<CommonControl.Quote.QuoteControlMessageEventArgs>(LinkerManager_QuoteControl);
            LinkerManager.QuoteControl2 += new EventHandler<CommonControl.Quote.QuoteControlMessageEventArgs>(LinkerManager_QuoteControl2);
            // History replies and live replies share one handler, which switches on server type
            // and FunCode.
            LinkerManager.HisResponse += new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            LinkerManager.Response += new EventHandler<ResponseEventArgs>(LinkerManager_Response);
            LinkerManager.TikQuote += new EventHandler<ResponseTikQuoteEventArgs>(LinkerManager_TikQuote);

            QuoteChartManager.ReqViewHistory += new EventHandler<ReqViewHisArgs>(QuoteChartManager_ReqViewHistory);
            QuoteChartManager.OpenHistoryMinuteTik += new EventHandler<WareInfoArgs>(QuoteChartManager_OpenHisTimeSharingDraw);
            // Application exit sets applicationExit, so the tick and response handlers stop
            // touching goods during shutdown.
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            timerExchange = new System.Timers.Timer();
            // 60000 ms. The clear, open and close checks compare hour and minute, so they need one
            // tick per minute.
            timerExchange.Interval = 60000;
            timerExchange.Elapsed += new System.Timers.ElapsedEventHandler(timerExchange_Elapsed);
            timerExchange.Start();
            // Starting the throttle at the current time means the first stale-goods request from
            // the timer waits at least five minutes.
            requestVisibleGoodsHistory = ApplicationParamater.ServerTimeNow;
            m_Inited = true;

            timerLastTik=new System.Timers.Timer ();
            // 8 × 60000 ms, which is eight minutes between forced snapshot requests for the main
            // goods.
            timerLastTik.Interval =8*60000;
            timerLastTik.Elapsed += new System.Timers.ElapsedEventHandler(timerLastTik_Elapsed);
            timerLastTik.Start();

            // Creates dtExtendInfo, which RequestGoodsExtendInfo and the extend-info reply
            // branches depend on.
            InitExtendInfo();
        }

        /// <summary>
        /// Refreshes the main goods' snapshot every eight minutes, whether or not it is stale. With
        /// no main goods, nothing is requested.
        /// </summary>
        static void timerLastTik_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            QuoteGoods mg = MainGoods;
            if (mg == null)
            {
                return;
            }
            LinkerManager.RequestTikQuote(new Collection<QuoteGoods>(){mg}, QuoteHistoryRequestType.ShareHistoryCombinationQuery);
        }
        /// <summary>
        /// Cache of data that arrives separately from ticks, with one row per exchange and goods
        /// code.
        /// </summary>
        static DataTable dtExtendInfo;
        static void InitExtendInfo()
        {
            // Built only once; later calls leave the existing table and its rows in place.
            if (dtExtendInfo == null)
            {
                dtExtendInfo = new DataTable();
                DataColumn dcExg = dtExtendInfo.Columns.Add("Exchange");
                DataColumn dcGoodsCode = dtExtendInfo.Columns.Add("GoodsCode");

                // Extend-info block, stamped by LocalTime and treated as stale after five minutes.
                dtExtendInfo.Columns.Add("YearHigh", typeof(decimal));
                dtExtendInfo.Columns.Add("YearLow", typeof(decimal));
                dtExtendInfo.Columns.Add("AvpmPer5Day", typeof(decimal));
                dtExtendInfo.Columns.Add("MarketValue", typeof(decimal));
                dtExtendInfo.Columns.Add("VolumeRatio", typeof(decimal));
                dtExtendInfo.Columns.Add("LocalTime", typeof(DateTime));

                // Broker-queue block, stamped by LocalTime2 and treated as stale after one minute.
                // Order counts default to 0, so a row created by another reply still reads as
                // zeros.
                dtExtendInfo.Columns.Add("BidBroker", typeof(string));
                dtExtendInfo.Columns.Add("AskBroker", typeof(string));
                dtExtendInfo.Columns.Add("BidOrder", typeof(long)).DefaultValue = 0L;
                dtExtendInfo.Columns.Add("BidOrder2", typeof(long)).DefaultValue = 0L;
                dtExtendInfo.Columns.Add("BidOrder3", typeof(long)).DefaultValue = 0L;
                dtExtendInfo.Columns.Add("BidOrder4", typeof(long)).DefaultValue = 0L;
                dtExtendInfo.Columns.Add("BidOrder5", typeof(long)).DefaultValue = 0L;
                dtExtendInfo.Columns.Add("AskOrder", typeof(long)).DefaultValue = 0L;
                dtExtendInfo.Columns.Add("AskOrder2", typeof(long)).DefaultValue = 0L;
                dtExtendInfo.Columns.Add("AskOrder3", typeof(long)).DefaultValue = 0L;
                dtExtendInfo.Columns.Add("AskOrder4", typeof(long)).DefaultValue = 0L;
                dtExtendInfo.Columns.Add("AskOrder5", typeof(long)).DefaultValue = 0L;
                dtExtendInfo.Columns.Add("LocalTime2", typeof(DateTime));

                // Warrant block, stamped by LocalTime3 and treated as stale after ten minutes.
                dtExtendInfo.Columns.Add("ImpliedVolatility", typeof(decimal));
                dtExtendInfo.Columns.Add("EntitlementRatio", typeof(decimal));
                dtExtendInfo.Columns.Add("ExercisePrice", typeof(decimal));
                dtExtendInfo.Columns.Add("OutRate", typeof(decimal));
                dtExtendInfo.Columns.Add("TotalQuantity", typeof(long));
                dtExtendInfo.Columns.Add("CallPrice", typeof(decimal));

                dtExtendInfo.Columns.Add("OutstandingQuantity", typeof(int));
                dtExtendInfo.Columns.Add("OutBidVolume", typeof(int));
                dtExtendInfo.Columns.Add("OutBidAverage", typeof(decimal));
                dtExtendInfo.Columns.Add("OutAskVolume", typeof(int));
                dtExtendInfo.Columns.Add("OutAskAverage", typeof(decimal));
                dtExtendInfo.Columns.Add("LastTradeDate", typeof(DateTime));
                dtExtendInfo.Columns.Add("MaturityDays", typeof(int));
                dtExtendInfo.Columns.Add("LocalTime3", typeof(DateTime));
                // The composite key of Exchange and GoodsCode lets Rows.Find look up a goods and
                // prevents two rows for one goods.
                dtExtendInfo.PrimaryKey = new DataColumn[] { dcExg, dcGoodsCode };
            }
        }

        static void LinkerManager_NetEvents(object sender, ClientNetEventArgs e)
        {
            // Only events from non-broker servers, or events with no server info, count here;
            // broker connections are ignored.
            if ((e.ServerInfo == null) ||
                (e.ServerInfo.ServerType!= ServerType.经纪服务器))
            {
                if (e.ClientNetState == ClientNetState.已连接)
                {
                    // Snapshots and subscriptions are renewed first, then listeners are told to
                    // re-fetch their own history.
                    RequestHistoryLastTik();

                    if (NeedRequestHistory != null)
                    {
                        NeedRequestHistory(null, EventArgs.Empty);
                    }
                }
            }
        }

        static void LinkerManager_QuoteControl(object sender, CommonControl.Quote.QuoteControlMessageEventArgs e)
        {
            // Relayed with a null sender, so subscribers never see LinkerManager as the source.
            if (QuoteControl != null)
            {
                QuoteControl(null, e);
            }
        }
        static void LinkerManager_QuoteControl2(object sender, CommonControl.Quote.QuoteControlMessageEventArgs e)
        {
            if (QuoteControl2 != null)
            {
                QuoteControl2(null, e);
            }
        }

        static System.Timers.Timer timerExchange;
        static System.Timers.Timer timerLastTik;
        /// <summary>
        /// Server time of the last stale-goods request made by the minute timer. It allows at most
        /// one such request per five minutes.
        /// </summary>
        static DateTime requestVisibleGoodsHistory;
        /// <summary>
        /// Runs on a timer thread once a minute. Each visible goods is checked for stale data and
        /// for its clear, open and close times, and all goods needing fresh data go out in one
        /// request at the end.
        /// </summary>
        static void timerExchange_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            DateTime dt = ApplicationParamater.ServerTimeNow;
            // MinValue means server time is not known yet, so no check is made on this tick.
            if (dt == DateTime.MinValue)
            {
                return;
            }
            if (m_VisibleReadOnly == null || m_VisibleReadOnly.Count == 0)
            {
                return;
            }
            Collection<QuoteGoods> ayReqLastTik = new Collection<QuoteGoods>();
            bool flag = false;
            bool reqLastTik = false;
            for (int i = 0; i < m_VisibleReadOnly.Count; i++)
            {
                QuoteGoods goods = m_VisibleReadOnly[i];
                // A goods without a group config is logged and still processed.
                if (goods.Config == null)
                {
                    FileLog.Write(EntryType.ERROR, "商品组配置为空:" + goods.Id + " " + goods.Name);
                }
                //检查当前的行情超时没
                if (goods.LocalTime != DateTime.MinValue)
                {
                    // Stale means no update for over five minutes, and such a goods is queued only
                    // if the last timer request was more than five minutes ago. Example: a goods
                    // last updated 6 minutes ago, with the last request 7 minutes ago, is queued
                    // and the throttle restarts; another stale goods found 2 minutes later waits.
                    if ((dt - goods.LocalTime).TotalMinutes > 5)
                    {
                        if ((dt - requestVisibleGoodsHistory).TotalMinutes > 5)
                        {
                            reqLastTik = true;
                            ayReqLastTik.Add(goods);
                        }
                    }
                }
                DateTime clearTime = GroupConfigManager.GetClearTime(goods);
                // Matches when the tick falls in the same hour and minute as the clear time;
                // MinValue means there is no clear time. The goods' quote is cleared, it leaves
                // GoodsChangeManager, and a Clear message is sent.
                if (clearTime != DateTime.MinValue && dt.Hour == clearTime.Hour && dt.Minute == clearTime.Minute)
                {
                    // flag makes the timer ask for the exchange date after the loop. Only clear
                    // and open set it.
                    flag = true;
                    goods.QuoteClear();
                    // A goods can be queued several times in one tick (stale, clear, open and
                    // close); the list is not deduplicated.
                    ayReqLastTik.Add(goods);
                    //行情配置管理中,把当前行情对应的配置清空
                    if (GoodsChangeManager.ContainGoods(goods))
                    {
                        GoodsChangeManager.RemoveGoods(goods);
                    }
                    FileLog.Write(EntryType.ACTION, string.Empty + ApplicationParamater.ServerTimeNow + "自动计算处理清盘:"
                        + goods.Id + " " + goods.Name + " 交易日:" + goods.Config.TradeDate);
                    if (QuoteControl != null)
                    {
                        QuoteControl(null, new CommonControl.Quote.QuoteControlMessageEventArgs(goods, CommonControl.Quote.QuoteControlMessage.Clear));
                    }
                }
                DateTime openTime = GroupConfigManager.GetOpenTime(goods);
                if (openTime != DateTime.MinValue && dt.Hour == openTime.Hour && dt.Minute == openTime.Minute)
                {
                    flag = true;
                    ayReqLastTik.Add(goods);
                    FileLog.Write(EntryType.ACTION, string.Empty + ApplicationParamater.ServerTimeNow + "自动计算处理开盘:"
                        + goods.Id + " " + goods.Name + " 开盘时间:" + openTime);
                    if (QuoteControl != null)
                    {
                        QuoteControl(null, new CommonControl.Quote.QuoteControlMessageEventArgs(goods, CommonControl.Quote.QuoteControlMessage.Open));
                    }
                }
                DateTime closeTime = GroupConfigManager.GetCloseTime(goods);
                // Close time uses MaxValue as its "none" value, unlike clear and open. Close does
                // not set flag and raises QuoteGoodsClose instead of a QuoteControl message.
                if (closeTime != DateTime.MaxValue && dt.Hour == closeTime.Hour && dt.Minute == closeTime.Minute)
                {
                    ayReqLastTik.Add(goods);
                    FileLog.Write(EntryType.ACTION, string.Empty + ApplicationParamater.ServerTimeNow + "自动计算处理收盘:"
                        + goods.Id + " " + goods.Name + " 收盘时间:" + closeTime);
                    if (QuoteGoodsClose != null)
                    {
                        QuoteGoodsClose(null, new QuoteGoodsEventArgs(goods));
                    }
                }
            }
            // The throttle moves only when some stale goods was actually queued.
            if (reqLastTik)
            {
                requestVisibleGoodsHistory = dt;
            }
            if (ayReqLastTik.Count > 0)
            {
                LinkerManager.RequestTikQuote(ayReqLastTik, QuoteHistoryRequestType.ShareHistoryCombinationQuery);
            }
            if (flag)
            {
                LinkerManager.RequestExchangeDate();
            }
        }

        /// <summary>
        /// Set on application exit or by StopQuote, and never cleared here. Once it is true, ticks
        /// and replies are dropped.
        /// </summary>
        static bool applicationExit = false;
        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            applicationExit = true;
        }


        /// <summary>
        /// Opens the historic minute-tick window for a visible goods as a modal dialog, keeping the
        /// goods' config in history mode while the dialog is open.
        /// </summary>
        static void QuoteChartManager_OpenHisTimeSharingDraw(object sender, WareInfoArgs e)
        {


            // WareSort must begin with eight digits in year, month, day order. Inserting '-' at 4
            // and then at 7 turns YYYYMMDD into YYYY-MM-DD for DateTime.Parse; fewer than eight
            // characters make Substring throw.
            string tmpDateStr = e.WareSort.Substring(0, 8);
            tmpDateStr = tmpDateStr.Insert(4, "-").Insert(7, "-");
            DateTime cycleTime = DateTime.Parse(tmpDateStr);
            // Visible goods are matched by Id, which this code builds as exchange code, one space,
            // then goods code.
            string id = e.ExchangeCode + " " + e.WareCode;
            QuoteGoods goods = null;
            foreach (QuoteGoods g in m_VisibleReadOnly)
            {
                if (g.Id == id)
                {
                    goods = g;
                    break;
                }
            }
            if (goods == null)
            {
                return;
            }
            LinkerManager.RequestHisOpenClose(goods, cycleTime);
            if (goods.Config != null)
            {
                goods.Config.IsHistory = true;
            }
            // The form is kept in a static field so the config handler below can reach it while
            // the dialog is open.
            form = QuoteChartManager.Open(goods, cycleTime);

            // ShowDialog blocks until the window closes. IsHistory stays true throughout and is
            // reset only after Dispose.
            form.ShowDialog();
            form.Dispose();
            form = null;

            if (goods.Config != null)
            {
                goods.Config.IsHistory = false;
            }
        }
        static HistoryMinuteTikForm form;
        static void LinkerManager_GoodsGroupHistoryConfigAccept(object sender, GoodsGroupConfigEventArgs e)
        {
            // Applies a history config only to the goods of the open history form, matched by
            // exchange code and by Sort equal to the config's GoodsType.
            if (form != null && form.Goods.ExchangeCode.Equals(e.Config.ExchangeCode) && form.Goods.Sort.Equals(e.Config.GoodsType) && form.Goods.Config != null)
            {
                form.Goods.Config.HistoryMark = e.Config.HistoryMark;

                // OnGoodsChanged is marshalled to the form's UI thread with Invoke, which blocks
                // the caller until it has run.
                form.Invoke(new EventHandler(delegate
                {
                    form.OnGoodsChanged();
                }));
            }
        }


        /// <summary>
        /// Applies one pushed tick to the matching visible goods and derives inside and outside
        /// volume and a trade direction. It then records the trade detail and notifies the charts
        /// and listeners. Only the first matching goods is handled.
        /// </summary>
        static void LinkerManager_TikQuote(object sender, ResponseTikQuoteEventArgs e)
        {
            if (applicationExit)
            {
                return;
            }
            if (m_VisibleReadOnly == null)
            {
                return;
            }
            for (int i = 0; i < m_VisibleReadOnly.Count; i++)
            {
                QuoteGoods goods = m_VisibleReadOnly[i];
                // Matching uses the tick goods' Equals against each visible goods.
                if (!e.TikQuote.Goods.Equals(goods))
                {
                    continue;
                }
                // Ticks older than the goods' current time are skipped, so a late packet cannot
                // roll the quote back.
                if (e.TikQuote.Time < goods.Time)
                {
                    continue;
                }
                // The old total volume and time are kept before UpdateTikQuote so the change can
                // be measured afterwards.
                long oldTotalVol = 0;
                if (goods.HasVolume)
                {
                    oldTotalVol = goods.TotalVolume;
                }
                DateTime oldTimeVol = goods.Time;
                // Holds either the pushed direction text or, later, a single char code; its
                // ToString is compared with the empty string below.
                object formerTradeDir = string.Empty;

                // For exchange code 81, a trading direction that the push carries is taken into the
                // detail instead of the one worked out from the prices. Every goods is updated.
                if (goods.ExchangeCode == "81")//期权的买卖方向,先从实时行情推送的买卖方向取,如果没有在根据价格算买卖方向
                {
                    // When the push carries TradingDirection, its trimmed text is kept. A
                    // non-empty value stops the inside and outside volume update below for this
                    // exchange.
                    if (e.TikQuote.TikValue.ContainsKey(QuoteTikPart.TradingDirection))
                        formerTradeDir = e.TikQuote.TikValue[QuoteTikPart.TradingDirection].ToString().Trim();
                }
                goods.UpdateTikQuote(e.TikQuote);
                GoodsChangeDetail detail = null;
                bool is_TikDifferent = false;
                // With volume, a new trade means Volume is above zero and TotalVolume changed, for
                // example a total moving from 1200 to 1250 with Volume 50. An unchanged total
                // means a price-only update. Without volume, every tick counts.
                if (goods.HasVolume)
                {
                    if (goods.Volume > 0 && goods.TotalVolume != oldTotalVol)
                    {
                        is_TikDifferent = true;
                    }
                }
                else
                {
                    is_TikDifferent = true;
                }
                if (is_TikDifferent)
                {
                    int diffVol = 0;
                    string orderDir = string.Empty;
                    if (goods.HasVolume)
                    {
                        // A last price at or below a non-zero bid is classed as a sell ('S') and
                        // added to InsideVolume. A last price at or above a non-zero ask is
                        // classed as a buy ('B') and added to OutsideVolume.
                        if (goods.Last <= goods.Bid && goods.Bid != 0)
                        {
                            orderDir = "S";
                            if (goods.ExchangeCode != "81" || formerTradeDir.ToString() == string.Empty)//判断期权的交易类型
                            {
                                goods.InsideVolume += goods.Volume;
                            }
                        }
                        else if (goods.Last >= goods.Ask && goods.Ask != 0)
                        {
                            orderDir = "B";
                            if (goods.ExchangeCode != "81" || formerTradeDir.ToString() == string.Empty)
                            {
                                goods.OutsideVolume += goods.Volume;
                            }
                        }
                        else
                        {
                            // Between bid and ask the volume is split, with the odd unit going
                            // outside: Volume 7 gives 3 inside and 4 outside, and orderDir stays
                            // empty.
                            int vos = goods.Volume / 2;
                            if (goods.ExchangeCode != "81" || formerTradeDir.ToString() == string.Empty)
                            {
                                goods.InsideVolume += vos;
                                goods.OutsideVolume += goods.Volume - vos;
                            }
                        }
                        // Only these three categories derive a code from the open-interest change
                        // since the previous tick, and OpenInterestPrev is then advanced.
                        switch (goods.Category)
                        {
                            case QuoteCategory.国内期货:
                            case QuoteCategory.国际期货:
                            case QuoteCategory.国内期权:
                                // A non-positive previous value marks the first tick. It is seeded
                                // with the current value, so diffVol is 0.
                                if (goods.OpenInterestPrev <= 0)
                                {
                                    goods.OpenInterestPrev = goods.OpenInterest;
                                }
                                diffVol = (int)(goods.OpenInterest - goods.OpenInterestPrev);
                                goods.OpenInterestPrev = goods.OpenInterest;
                                // Mapping with Volume 10: diffVol 0 gives F for S or E for B; +10
                                // gives I; −10 gives J; +4 gives B for S or A for B; −4 gives G
                                // for S or H for B. When diffVol's size exceeds Volume, or
                                // orderDir is empty where it is needed, the previous value is
                                // kept.
                                if (diffVol == 0)
                                {
                                    if (orderDir == "S")
                                    {
                                        formerTradeDir = 'F';
                                    }
                                    if (orderDir == "B")
                                    {
                                        formerTradeDir = 'E';
                                    }
                                }
                                else if (diffVol > 0 && diffVol == goods.Volume)
                                {
                                    formerTradeDir = 'I';
                                }
                                else if (diffVol < 0 && diffVol == -goods.Volume)
                                {
                                    formerTradeDir = 'J';
                                }
                                else if (diffVol > 0 && diffVol < goods.Volume)
                                {
                                    if (orderDir == "S")
                                    {
                                        formerTradeDir = 'B';
                                    }
                                    if (orderDir == "B")
                                    {
                                        formerTradeDir = 'A';
                                    }
                                }
                                else if (diffVol < 0 && Math.Abs(diffVol) < goods.Volume)
                                {
                                    if (orderDir == "S")
                                    {
                                        formerTradeDir = 'G';
                                    }
                                    if (orderDir == "B")
                                    {
                                        formerTradeDir = 'H';
                                    }
                                }
                                break;
                        }
                    }
                    // diffVol stays 0 for other categories and when HasVolume is false.
                    int vol = goods.Volume;

                    detail = new GoodsChangeDetail(e.TikQuote.Time, goods.Last, vol, diffVol, orderDir, formerTradeDir);
                    if (GoodsChangeManager.HasManaged && GoodsChangeManager.ContainGoods(goods))
                    {
                        // A detail older than the goods' previous tick time is not stored, though
                        // it still goes out in the events below.
                        if (detail.Time >= oldTimeVol)//在上一次TIK时间的前面TIK时间不计算成交明细
                        {
                            GoodsChangeManager.AddDetail(goods, detail);
                        }
                    }
                }
                // Charts and TikQuoteUpdate are notified for every accepted tick, with a null
                // detail when no trade was detected.
                UpdateTikQuoteEventArgs ee = new UpdateTikQuoteEventArgs(goods, e.TikQuote, detail);
                QuoteChartManager.UpdateTick(ee);
                if (TikQuoteUpdate != null)
                {
                    TikQuoteUpdate(null, ee);
                }
                break;
            }
        }

        /// <summary>
        /// 处理接收到的请求
        /// </summary>
        static void LinkerManager_Response(object sender, ResponseEventArgs e)
        {
            if (applicationExit)
            {
                return;
            }
            if (e.ServerType != ServerType.经纪服务器)
            {
                // For non-broker servers Data is a byte array; the as-cast gives null for anything
                // else.
                byte[] data = e.Data as byte[];
                bool needReplace = false;
                // Replies from the combined quote server have their exchange replaced by
                // QuoteCategoryManager.NominalExchangeCode, unless that code is "250".
                if (e.ServerType == ServerType.联合行情 && QuoteCategoryManager.NominalExchangeCode != "250")//需要行情替换
                {
                    needReplace = true;
                }
                QuoteHistoryRequestType reqType = (QuoteHistoryRequestType)e.FunCode;
                switch (reqType)
                {
                    case QuoteHistoryRequestType.Plate:
                    case QuoteHistoryRequestType.SecondMarketBoard:
                    case QuoteHistoryRequestType.SWIndex:
                    case QuoteHistoryRequestType.Unknown:
                    case QuoteHistoryRequestType.日线:
                    case QuoteHistoryRequestType.时间戳:
                    case QuoteHistoryRequestType.月线:
                        // Chart data is forwarded only once QuoteChartManager is initialised;
                        // before that it is dropped.
                        if (QuoteChartManager.IsInited) //历史行情
                        {
                            if (needReplace)
                            {
                                // Overwrites the exchange byte in place. Convert.ToByte parses the
                                // nominal code string.
                                data[1] = Convert.ToByte(QuoteCategoryManager.NominalExchangeCode);
                            }
                            QuoteChartManager.ResponseHistoryData(data);
                        }
                        break;
                    case QuoteHistoryRequestType.ShareHistoryQuery:
                        {
                            // A reply of ten bytes or fewer carries no rows.
                            if (data.Length <= 10)
                            {
                                return;
                            }
                            if (m_VisibleReadOnly == null)
                            {
                                return;
                            }

                            // This query uses the older 154-byte row layout.
                            Collection<LastTikQuote> ayTiks = ComboTikObs(needReplace, data);
                            ResponseHisQuote(ayTiks);
                            if (LastTikUpdate != null)
                            {
                                // Listeners get every decoded tick, whether or not it matched a
                                // visible goods.
                                UpdateLastTikEventArgs llee = new UpdateLastTikEventArgs(ayTiks);
                                LastTikUpdate(null, llee);
                            }
                        }
                        break;
                    case QuoteHistoryRequestType.ShareHistoryCombinationQuery:
                        {
                            if (data.Length <= 10)
                            {
                                return;
                            }
                            if (m_VisibleReadOnly == null)
                            {
                                return;
                            }

                            // The combination query uses the 181-byte row layout.
                            Collection<LastTikQuote> ayTiks = ComboTik(needReplace, data);
                            ResponseHisQuote(ayTiks);
                            if (LastTikUpdate != null)
                            {
                                UpdateLastTikEventArgs llee = new UpdateLastTikEventArgs(ayTiks);
                                LastTikUpdate(null, llee);
                            }
                        }
                        break;
                    case QuoteHistoryRequestType.GoodsChangeDetail:
                        { 
                            // Detail replies are handled only when GoodsChangeManager is active
                            // and someone listens, and not while ExportQuoteFrom has a request
                            // out.
                            if (!GoodsChangeManager.HasManaged || GoodsChangeResponse == null)
                            {
                                return;
                            }
                            if (ExportQuoteFrom.IsHasSendRequest)//判断条件预警是否发送请求
                            {
                                return;
                            }
                            if (data.Length <= 10)
                            { return; }

                            string ex = string.Empty;
                            string gcd = string.Empty;
                            // The exchange is the decimal text of byte 1. The code is up to six
                            // ASCII bytes from offset 2, ending at the first zero byte.
                            ex = data[1].ToString();
                            int subLen = 6;
                            byte[] bytes = new byte[subLen];
                            int index = 0;
                            for (int i = 2; i < 8; i++)
                            {
                                if (Convert.ToInt32(data[i]) <= 0)
                                {
                                    break;
                                }
                                bytes[i - 2] = data[i];
                                index++;
                            }
                            int c = 0;
                            gcd = Encoding.ASCII.GetString(bytes, 0, index);
                            c = gcd.IndexOf('\0', 0);
                            if (c > 0)
                            {
                                gcd = gcd.Substring(0, c);
                            }
                            c = 0;

                            // The key has the Id form: exchange, space, code.
                            string k = ex + " " + gcd;
                            foreach (QuoteGoods g in m_VisibleReadOnly)
                            {
                                if (g.Id == k)
                                {
                                    // A visible goods not tracked by GoodsChangeManager ends
                                    // processing of the whole reply.
                                    if (!GoodsChangeManager.ContainGoods(g))
                                    {
                                        return;
                                    }
                                    // Byte 9 gives the number of decimal places in the price: with
                                    // 2, a raw 12345 becomes 123.45.
                                    int priceLength = data[9];
                                    int multipleNum = (int)Math.Pow(10, priceLength);
                                    List<GoodsChangeDetail> moreDetail = new List<GoodsChangeDetail>();
                                    DateTime dtCloseTime = GroupConfigManager.GetCloseTime(g);

                                    // Reads 14-byte records from the end back to offset 10. Each
                                    // holds the time in seconds after BasicDateTime, the scaled
                                    // price, the volume, then one byte each for direction and net
                                    // direction. A length of 52 reads offsets 38, 24 and 10, and
                                    // bytes left over at the front are skipped. moreDetail[0] is
                                    // the last record in the buffer.
                                    for (int i = data.Length - 14; i >= 10; i -= 14)
                                    {
                                        DateTime time = ApplicationParamater.BasicDateTime.AddSeconds(BitConverter.ToInt32(data, i));
                                        decimal price = (decimal)BitConverter.ToInt32(data, i + 4) / multipleNum;
                                        if (price <= 0)
                                        {
                                            continue;
                                        }
                                        int vol = BitConverter.ToInt32(data, i + 8);
                                        // Zero-volume records before the close time are dropped
                                        // for goods with volume; at or after the close they are
                                        // kept.
                                        if (vol == 0 && g.HasVolume && time < dtCloseTime)
                                        {
                                            continue;
                                        }
                                        char dir = (char)data[i + 12];
                                        char nettradedir = (char)data[i + 13];
                                        GoodsChangeDetail detail = new GoodsChangeDetail(time, price, vol, 0, dir, nettradedir);
                                        moreDetail.Add(detail);
                                    }
                                    List<GoodsChangeDetail> gcdHisDetail = null;
                                    DateTime dtHisLast = default(DateTime);
                                    if (moreDetail.Count > 0)
                                    {

                                        // The first list entry fixes both the trading day compared
                                        // below and dtHisLast, the cut-off used when routing.
                                        DateTime dt = moreDetail[0].Time;
                                        DateTime dd = dt.Date;
                                        dtHisLast = dt;
                                        // For exchange code 91, while server time is still before
                                        // the config's trade date, the day and dtHisLast are moved
                                        // one day forward, so a record stamped on day D is
                                        // compared as D+1.
                                        if (g.ExchangeCode == "91" && g.Config != null && ApplicationParamater.ServerTimeNow < g.Config.TradeDate)
                                        {
                                            dd = dd.AddDays(1);
                                            dtHisLast = dtHisLast.AddDays(1);
                                        }
                                        // With the history minute form open, merging also needs
                                        // the form goods' clear time to be earlier than dtHisLast.
                                        if (QuoteChartManager.HistoryMinuteTikForm != null)
                                        {
                                            DateTime dtClear = GroupConfigManager.GetClearTime(QuoteChartManager.HistoryMinuteTikForm.Goods);
                                            if (g.Config != null
                                                && dd == g.Config.TradeDate
                                                && dtClear < dtHisLast)//加载收盘前的历史成交分笔
                                            {
                                                // On the same trading day the reply is merged into
                                                // the stored detail and the full merged list is
                                                // sent. Otherwise only the received records are
                                                // sent.
                                                GoodsChangeManager.MergeDetail(g, moreDetail);
                                                gcdHisDetail = GoodsChangeManager.GetDetail(g);
                                            }
                                            else
                                            {
                                                gcdHisDetail = new List<GoodsChangeDetail>(moreDetail);
                                            }
                                        }
                                        else
                                        {
                                            if (g.Config != null && dd == g.Config.TradeDate)
                                            {
                                                GoodsChangeManager.MergeDetail(g, moreDetail);
                                                gcdHisDetail = GoodsChangeManager.GetDetail(g);
                                            }
                                            else
                                            {
                                                gcdHisDetail = new List<GoodsChangeDetail>(moreDetail);
                                            }
                                        }
                                    }
                                    // With no records there is nothing to send.
                                    if(gcdHisDetail==null)
                                    {
                                        break;
                                    }
                                    GoodsChangeDetailEventArgs gcEventArgs = new GoodsChangeDetailEventArgs(g, gcdHisDetail);
                                    if (QuoteChartManager.HistoryMinuteTikForm != null)
                                    {
                                        {
                                            DateTime dtClear = GroupConfigManager.GetClearTime(QuoteChartManager.HistoryMinuteTikForm.Goods);
                                            // If the history form's clear time is later than
                                            // dtHisLast, only records before that clear time go to
                                            // the chart, and GoodsChangeResponse is not raised.
                                            // Otherwise listeners get the whole list.
                                            if (dtClear > dtHisLast)
                                            {
                                                var q = gcEventArgs.ChangeList.FindAll(gdetail => gdetail.Time < dtClear);
                                                GoodsChangeDetailEventArgs gcDetail = new GoodsChangeDetailEventArgs(g, q);
                                                QuoteChartManager.SetGoodsChange(gcDetail);
                                                break;
                                            }
                                        }
                                        GoodsChangeResponse(null,gcEventArgs);
                                        break;
                                    }

                                    if (GoodsChangeResponse != null)
                                    {
                                        GoodsChangeResponse(null,gcEventArgs);
                                    }
                                    break;
                                }
                            }
                            // Ends the handler whether or not a goods matched.
                            return;
                        }
                    // Same flow as the detail reply, but with 26-byte records that also carry the
                    // open-interest change.
                    case QuoteHistoryRequestType.时序成交:
                        {
                            if (data.Length <= 10)
                            { return; }
                            if (ExportQuoteFrom.IsHasSendRequest)//判断条件预警是否发送请求
                            {
                                return;
                            }
                            if (!GoodsChangeManager.HasManaged || GoodsChangeResponse == null)
                            {
                                return;
                            }
                            string ex = string.Empty;
                            string gcd = string.Empty;
                            ex = data[1].ToString();
                            int subLen = 6;
                            byte[] bytes = new byte[subLen];
                            int index = 0;
                            for (int i = 2; i < 8; i++)
                            {
                                if (Convert.ToInt32(data[i]) <= 0)
                                {
                                    break;
                                }
                                bytes[i - 2] = data[i];
                                index++;
                            }
                            int c = 0;
                            gcd = Encoding.ASCII.GetString(bytes, 0, index);
                            c = gcd.IndexOf('\0', 0);
                            if (c > 0)
                            {
                                gcd = gcd.Substring(0, c);
                            }
                            c = 0;

                            string k = ex + " " + gcd;
                            foreach (QuoteGoods g in m_VisibleReadOnly)
                            {
                                if (g.Id == k)
                                {
                                    if (!GoodsChangeManager.ContainGoods(g))
                                    {
                                        return;
                                    }
                                    int priceLength = data[9];
                                    int multipleNum = (int)Math.Pow(10, priceLength);
                                    List<GoodsChangeDetail> moreDetail = new List<GoodsChangeDetail>();
                                    DateTime dtCloseTime = GroupConfigManager.GetCloseTime(g);

                                    // These categories get their net direction recomputed from
                                    // diffVol and dir, using the same mapping as live ticks.
                                    bool isType = false;
                                    switch (g.Category)
                                    {
                                        case QuoteCategory.国内期货:
                                        case QuoteCategory.国际期货:
                                        case QuoteCategory.国内期权:
                                            isType = true;
                                            break;
                                        default:
                                            break;
                                    }

                                    // Reads 26-byte records forward from offset 10. Time, price
                                    // and volume are at 0, 4 and 8, diffVol is at 20, and the
                                    // direction bytes are at 24 and 25. A trailing partial record
                                    // is ignored.
                                    for (int i = 10; i + 26 <= data.Length; i += 26)
                                    {
                                        DateTime time = ApplicationParamater.BasicDateTime.AddSeconds(BitConverter.ToInt32(data, i));
                                        decimal price = (decimal)BitConverter.ToInt32(data, i + 4) / multipleNum;
                                        if (price <= 0)
                                        {
                                            continue;
                                        }
                                        int vol = BitConverter.ToInt32(data, i + 8);
                                        if (vol == 0 && g.HasVolume && time < dtCloseTime)
                                        {
                                            continue;
                                        }
                                        int diffVol = BitConverter.ToInt32(data, i + 20);
                                        char dir = (char)data[i + 24];
                                        char nettradedir = (char)data[i + 25];
                                        if (isType)//判断是否需要改变买卖方向
                                        {
                                            // dir is compared as text with "S" or "B"; other
                                            // values leave nettradedir as received.
                                            if (diffVol == 0)
                                            {
                                                if (dir.ToString() == "S")
                                                {
                                                    nettradedir = 'F';
                                                }
                                                if (dir.ToString() == "B")
                                                {
                                                    nettradedir = 'E';
                                                }
                                            }
                                            else if (diffVol > 0 && diffVol == vol)
                                            {
                                                nettradedir = 'I';
                                            }
                                            else if (diffVol < 0 && diffVol == -vol)
                                            {
                                                nettradedir = 'J';
                                            }
                                            else if (diffVol > 0 && diffVol < vol)
                                            {
                                                if (dir.ToString() == "S")
                                                {
                                                    nettradedir = 'B';
                                                }
                                                if (dir.ToString() == "B")
                                                {
                                                    nettradedir = 'A';
                                                }
                                            }
                                            else if (diffVol < 0 && Math.Abs(diffVol) < vol)
                                            {
                                                if (dir.ToString() == "S")
                                                {
                                                    nettradedir = 'G';
                                                }
                                                if (dir.ToString() == "B")
                                                {
                                                    nettradedir = 'H';
                                                }
                                            }
                                        }
                                        GoodsChangeDetail detail = new GoodsChangeDetail(time, price, vol, diffVol, dir, nettradedir);
                                        moreDetail.Add(detail);
                                    }
                                    if (moreDetail != null)
                                    {
                                        // Logs the count through the default FileLog, not
                                        // AddinConsole's.
                                        Zalrilia.Diagnostics.FileLog.Default.Write("收到历史分笔数据回应：" + moreDetail.Count + "笔");
                                    }

                                    List<GoodsChangeDetail> gcdHisDetail = null;
                                    DateTime dtHisLast = default(DateTime);
                                    if (moreDetail.Count > 0)
                                    {
                                        // Reversed so the last record in the buffer comes first,
                                        // giving the same order as the detail reply above.
                                        moreDetail.Reverse();
                                        DateTime dt = moreDetail[0].Time;
                                        DateTime dd = dt.Date;
                                        dtHisLast = dt;
                                        if (g.ExchangeCode == "91" && g.Config != null && ApplicationParamater.ServerTimeNow < g.Config.TradeDate)
                                        {
                                            dd = dd.AddDays(1);
                                            dtHisLast = dtHisLast.AddDays(1);
                                        }
                                        if (QuoteChartManager.HistoryMinuteTikForm != null)
                                        {
                                            DateTime dtClear = GroupConfigManager.GetClearTime(QuoteChartManager.HistoryMinuteTikForm.Goods);
                                            if (g.Config != null
                                                && dd == g.Config.TradeDate
                                                && dtClear < dtHisLast)//加载收盘前的历史成交分笔
                                            {
                                                GoodsChangeManager.MergeDetail(g, moreDetail);
                                                gcdHisDetail = GoodsChangeManager.GetDetail(g);
                                            }
                                            else
                                            {
                                                gcdHisDetail = new List<GoodsChangeDetail>(moreDetail);
                                            }
                                        }
                                        else
                                        {
                                            if (g.Config != null && dd == g.Config.TradeDate)
                                            {
                                                GoodsChangeManager.MergeDetail(g, moreDetail);
                                                gcdHisDetail = GoodsChangeManager.GetDetail(g);
                                            }
                                            else
                                            {
                                                gcdHisDetail = new List<GoodsChangeDetail>(moreDetail);
                                            }
                                        }
                                    }
                                    if (gcdHisDetail == null)
                                    {
                                        break;
                                    }
                                    GoodsChangeDetailEventArgs gcEventArgs = new GoodsChangeDetailEventArgs(g, gcdHisDetail);
                                    if (QuoteChartManager.HistoryMinuteTikForm != null)
                                    {

                                        {
                                            DateTime dtClear = GroupConfigManager.GetClearTime(QuoteChartManager.HistoryMinuteTikForm.Goods);
                                            if (dtClear > dtHisLast)
                                            {
                                                var q = gcEventArgs.ChangeList.FindAll(gdetail => gdetail.Time < dtClear);
                                                GoodsChangeDetailEventArgs gcDetail = new GoodsChangeDetailEventArgs(g, q);
                                                QuoteChartManager.SetGoodsChange(gcDetail);
                                                break;
                                            }
                                        }
                                        GoodsChangeResponse(null, gcEventArgs);
                                        break;
                                    }

                                    if (GoodsChangeResponse != null)
                                    {
                                        GoodsChangeResponse(null, gcEventArgs);
                                    }
                                    break;
                                }
                            }
                            // Leaves the switch, and the handler then ends.
                            break;
                        }
                    // Price-volume reply: 8-byte records of scaled price and volume, read from the
                    // end back to offset 10. They are built into a PriceVolumeRate for the first
                    // visible goods with that Id.
                    case QuoteHistoryRequestType.价量统计历史分笔:
                        {
                            if (data.Length <= 10)
                            { return; }
                            // As for the snapshots: with nothing on screen there is no goods to match (and
                            // the loop below threw, so the reply's other listeners never got it).
                            if (m_VisibleReadOnly == null)
                            {
                                return;
                            }
                            string ex = data[1].ToString();
                            int subLen = 6;
                            byte[] bytes = new byte[subLen];
                            int index = 0;
                            for (int i = 2; i < 8; i++)
                            {
                                if (Convert.ToInt32(data[i]) <= 0)
                                {
                                    break;
                                }
                                bytes[i - 2] = data[i];
                                index++;
                            }
                            int c = 0;
                            // Spaces are stripped from the code here, unlike in the detail
                            // replies.
                            string gcd = Encoding.ASCII.GetString(bytes, 0, index).Replace(" ", "");
                            c = gcd.IndexOf('\0', 0);
                            if (c > 0)
                            {
                                gcd = gcd.Substring(0, c);
                            }
                            c = 0;

                            string k = ex + " " + gcd;
                            foreach (QuoteGoods g in m_VisibleReadOnly)
                            {
                                if (g.Id == k)
                                {
                                    int priceLength = data[9];
                                    // Decimal scale factor: priceLength 3 turns a raw 12345 into
                                    // 12.345.
                                    decimal multipleNum = (decimal)Math.Pow(10, priceLength);
                                    PriceVolumeRate tmpRate = new PriceVolumeRate(g);

                                    PriceVolumeRateDetail detail = null;
                                    for (int i = data.Length - 8; i >= 10; i -= 8)
                                    {
                                        decimal price = (decimal)BitConverter.ToInt32(data, i) / multipleNum;
                                        int vol = BitConverter.ToInt32(data, i + 4);
                                        detail = new PriceVolumeRateDetail(price, vol);
                                        tmpRate.Add(detail);
                                    }
                                    // CalculateVolumeRate runs once, after all the levels have
                                    // been added.
                                    tmpRate.CalculateVolumeRate();
                                    if (tmpRate == null || tmpRate.Count <= 0)
                                    {
                                        break;
                                    }
                                    PriceVolumeRateEventArgs priceVolumeEventArgs = new PriceVolumeRateEventArgs(g, tmpRate);
                                    // With the history form open, the result goes only to the
                                    // chart; otherwise it goes to PriceVolumeResponse.
                                    if (QuoteChartManager.HistoryMinuteTikForm != null)
                                    {
                                        QuoteChartManager.SetPriceVolume(priceVolumeEventArgs);
                                        break;

                                    }

                                    if (PriceVolumeResponse != null)
                                    {
                                        PriceVolumeResponse(null, priceVolumeEventArgs);
                                    }
                                    break;
                                }
                            }
                        }
                        break;
                    // FiveHistoryQueueData and HoldFreezeInfo replies are accepted and ignored.
                    case QuoteHistoryRequestType.FiveHistoryQueueData:
                        {
                            break;
                        }
                    // Broker-queue reply: the exchange is in byte 1 and the code is up to five
                    // ASCII bytes from byte 3. The text runs from offset 10 up to the second-last
                    // byte and is split on character 1.
                    case QuoteHistoryRequestType.RealHK3SeqListCheck:
                        if (data.Length <= 10)
                        {
                            return;
                        }
                        byte[] dataHK = data;
                        string exHK = "";
                        string gcdHK = "";
                        exHK = dataHK[1].ToString();
                        byte[] bytesHK = new byte[7];
                        int indexHK = 0;
                        for (int i = 3; i < 8; i++)
                        {
                            if (Convert.ToInt32(dataHK[i]) <= 0)
                            {
                                break;
                            }
                            bytesHK[i - 3] = dataHK[i];
                            indexHK++;
                        }
                        gcdHK = Encoding.ASCII.GetString(bytesHK, 0, indexHK).Replace(" ", "");
                        // If either part is empty, the reply is dropped before the cache is
                        // touched.
                        if (string.IsNullOrEmpty(exHK) || string.IsNullOrEmpty(gcdHK))
                        {
                            break;
                        }
                        DataRow row1 = null;
                        // Takes the same table lock used by RequestGoodsExtendInfo and the other
                        // reply branches.
                        lock (dtExtendInfo)
                        {
                            row1 = dtExtendInfo.Rows.Find(new object[] { exHK, gcdHK });
                            if (row1 == null)
                            {
                                row1 = dtExtendInfo.NewRow();
                                row1["Exchange"] = exHK;
                                row1["GoodsCode"] = gcdHK;
                                dtExtendInfo.Rows.Add(row1);
                            }
                            // Fields 0 and 1 are the bid and ask brokers, 2 to 6 the bid order
                            // counts and 7 to 11 the ask order counts. Unparsable counts become 0
                            // through TryParse.
                            string tmp = Encoding.ASCII.GetString(dataHK, 10, dataHK.Length - 11);
                            char obj = (char)1;
                            string[] a = tmp.Split(new char[] { obj });
                            // With one field or none, the row is kept but neither the brokers nor
                            // LocalTime2 are updated.
                            if (a.Length > 1)
                            {
                                row1["BidBroker"] = a[0];
                                row1["AskBroker"] = a[1];
                                if (a.Length > 11)
                                {
                                    long bidTmp = 0, bid2 = 0, bid3 = 0, bid4 = 0, bid5 = 0,
                                        askTmp = 0, ask2 = 0, ask3 = 0, ask4 = 0, ask5 = 0;
                                    long.TryParse(a[2], out bidTmp);
                                    long.TryParse(a[3], out bid2);
                                    long.TryParse(a[4], out bid3);
                                    long.TryParse(a[5], out bid4);
                                    long.TryParse(a[6], out bid5);
                                    long.TryParse(a[7], out askTmp);
                                    long.TryParse(a[8], out ask2);
                                    long.TryParse(a[9], out ask3);
                                    long.TryParse(a[10], out ask4);
                                    long.TryParse(a[11], out ask5);
                                    row1["BidOrder"] = bidTmp;
                                    row1["BidOrder2"] = bid2;
                                    row1["BidOrder3"] = bid3;
                                    row1["BidOrder4"] = bid4;
                                    row1["BidOrder5"] = bid5;
                                    row1["AskOrder"] = askTmp;
                                    row1["AskOrder2"] = ask2;
                                    row1["AskOrder3"] = ask3;
                                    row1["AskOrder4"] = ask4;
                                    row1["AskOrder5"] = ask5;
                                }
                                row1["LocalTime2"] = ApplicationParamater.ServerTimeNow;
                            }
                        }
                        // Visible goods are matched here by ExchangeCode and GoodsCode, not by Id.
                        foreach (QuoteGoods g in m_VisibleReadOnly)
                        {
                            if (g.ExchangeCode == exHK && g.GoodsCode == gcdHK)
                            {
                                if (g.BidList != null)
                                {
                                    // Assumes five bid and five ask levels. If the order-count
                                    // fields were absent, the columns hold their default 0.
                                    g.BidList[0].Order = Convert.ToInt32(row1["BidOrder"]);
                                    g.BidList[1].Order = Convert.ToInt32(row1["BidOrder2"]);
                                    g.BidList[2].Order = Convert.ToInt32(row1["BidOrder3"]);
                                    g.BidList[3].Order = Convert.ToInt32(row1["BidOrder4"]);
                                    g.BidList[4].Order = Convert.ToInt32(row1["BidOrder5"]);
                                }
                                if (g.AskList != null)
                                {
                                    g.AskList[0].Order = Convert.ToInt32(row1["AskOrder"]);
                                    g.AskList[1].Order = Convert.ToInt32(row1["AskOrder2"]);
                                    g.AskList[2].Order = Convert.ToInt32(row1["AskOrder3"]);
                                    g.AskList[3].Order = Convert.ToInt32(row1["AskOrder4"]);
                                    g.AskList[4].Order = Convert.ToInt32(row1["AskOrder5"]);
                                }
                                // DBNull broker columns become empty strings through ToString.
                                g.UpdateBrokerInfo(row1["BidBroker"].ToString(), row1["AskBroker"].ToString());
                                if (NeedRefreshQuote != null)
                                {
                                    NeedRefreshQuote(null, new QuoteGoodsEventArgs(g));
                                    // The loop stops after the first match only when
                                    // NeedRefreshQuote has subscribers; otherwise every matching
                                    // goods is updated.
                                    break;
                                }
                            }
                        }
                        break;
                    #region 沪深Level1的买一卖一信息
                    case QuoteHistoryRequestType.HoldFreezeInfo:
                        break;
                    #endregion
                }

            }
            else
            {
                // Broker-server replies carry typed objects in Data, cast according to FunCode.
                switch ((AppFunction)e.FunCode)
                {
                    case AppFunction.BoardExtendInfoReqResponse:
                        {
                            ExtendInfoResponseData ed = (ExtendInfoResponseData)e.Data;
                            DataRow row = null;

                            lock (dtExtendInfo)
                            {
                                row = dtExtendInfo.Rows.Find(new object[] { ed.Exchange, ed.GoodsCode });
                                if (row == null)
                                {
                                    row = dtExtendInfo.NewRow();
                                    // Column lookup by name falls back to a case-insensitive
                                    // match, so these lower-case names reach Exchange and
                                    // GoodsCode.
                                    row["exchange"] = ed.Exchange;
                                    row["goodscode"] = ed.GoodsCode;
                                    dtExtendInfo.Rows.Add(row);
                                }
                                // Stamping LocalTime keeps this row fresh for five minutes in
                                // RequestGoodsExtendInfo.
                                row["LocalTime"] = ApplicationParamater.ServerTimeNow;
                                row["YearHigh"] = ed.YearHigh;
                                row["YearLow"] = ed.YearLow;
                                row["AvpmPer5Day"] = ed.AvpmPer5Day;
                                row["MarketValue"] = ed.MarketValue;
                            }

                            foreach (QuoteGoods g in m_VisibleReadOnly)
                            {
                                if (g.ExchangeCode == ed.Exchange && g.GoodsCode == ed.GoodsCode)
                                {
                                    g.YearHigh = ed.YearHigh;
                                    g.YearLow = ed.YearLow;
                                    g.AvpmFor5Day = ed.AvpmPer5Day;
                                    g.MarketValue = ed.MarketValue;
                                    // The volume ratio is worked out only while it is still zero,
                                    // and the result is cached in the row so later cache hits
                                    // restore it.
                                    if (g.VolumeRatio == 0)
                                    {
                                        CalcVolumeRatio(g);
                                        row["VolumeRatio"] = g.VolumeRatio;
                                    }
                                    if (NeedRefreshQuote != null)
                                    {
                                        NeedRefreshQuote(null, new QuoteGoodsEventArgs(g));
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    case AppFunction.WarrantProductExtendRes:
                        WarrantResponseData wd = (WarrantResponseData)e.Data;
                        DataRow row1 = null;

                        lock (dtExtendInfo)
                        {
                            row1 = dtExtendInfo.Rows.Find(new object[] { wd.Exchange, wd.GoodsCode });
                            if (row1 == null)
                            {
                                row1 = dtExtendInfo.NewRow();
                                row1["exchange"] = wd.Exchange;
                                row1["goodscode"] = wd.GoodsCode;
                                dtExtendInfo.Rows.Add(row1);
                            }
                            // LocalTime3 stamps the warrant block, which is then served from the
                            // cache for ten minutes.
                            row1["LocalTime3"] = ApplicationParamater.ServerTimeNow;
                            row1["ImpliedVolatility"] = wd.ImpliedVolatility;
                            row1["EntitlementRatio"] = wd.EntitlementRatio;
                            row1["ExercisePrice"] = wd.ExercisePrice;
                            row1["OutRate"] = wd.OutRate;
                            row1["TotalQuantity"] = wd.TotalQuantity;
                            row1["CallPrice"] = wd.CallPrice;
                            row1["OutstandingQuantity"] = wd.OutstandingQuantity;
                            row1["OutBidVolume"] = wd.OutBidVolume;
                            row1["OutBidAverage"] = wd.OutBidAverage;
                            row1["OutAskVolume"] = wd.OutAskVolume;
                            row1["OutAskAverage"] = wd.OutAskAverage;
                            row1["LastTradeDate"] = wd.LastTradeDate;
                            row1["MaturityDays"] = wd.MaturityDays;
                        }

                        foreach (QuoteGoods g in m_VisibleReadOnly)
                        {
                            if (g.ExchangeCode == wd.Exchange && g.GoodsCode == wd.GoodsCode)
                            {
                                g.ImpliedVolatility = wd.ImpliedVolatility;
                                g.EntitlementRatio = wd.EntitlementRatio;
                                g.ExercisePrice = wd.ExercisePrice;
                                g.OutRate = wd.OutRate;
                                g.TotalQuantity = wd.TotalQuantity;
                                g.CallPrice = wd.CallPrice;
                                g.OutstandingQuantity = wd.OutstandingQuantity;
                                g.OutBidVolume = wd.OutBidVolume;
                                g.OutBidAverage = wd.OutBidAverage;
                                g.OutAskAverage = wd.OutAskAverage;
                                g.OutAskVolume = wd.OutAskVolume;
                                g.LastTradeDate = wd.LastTradeDate;
                                g.MaturityDays = wd.MaturityDays;
                                // The derived warrant values are recomputed after the raw fields
                                // are set.
                                g.CalcWarrantQuote();

                                if (NeedRefreshQuote != null)
                                {
                                    NeedRefreshQuote(null, new QuoteGoodsEventArgs(g));
                                    break;
                                }
                            }
                        }
                        break;
                    default:
                        // Other broker replies are ignored.
                        return;
                }
            }
        }

        /// <summary>
        /// Volume ratio = today's total volume ÷ (five-day average per minute × minutes traded so
        /// far). Config.Time entries 1 to 4 serve as two sessions, t1 to t2 and t3 to t4; entry 0
        /// is not used.
        /// </summary>
        private static void CalcVolumeRatio(QuoteGoods goods)
        {
            if (goods.Config == null)
            {
                return;
            }
            // Without a tick time, or with fewer than five config times, VolumeRatio is left as it
            // is.
            if (goods.Time == DateTime.MinValue)
            {
                return;
            }
            DateTime t = goods.Time;
            if (goods.Config.Time.Count >= 5)//至少5个交易时间
            {
                DateTime t1 = goods.Config.Time[1].DateTime;
                DateTime t2 = goods.Config.Time[2].DateTime;
                DateTime t3 = goods.Config.Time[3].DateTime;
                DateTime t4 = goods.Config.Time[4].DateTime;
                double minute = 1;

                // Example with sessions 09:30–11:30 and 13:00–15:00: at 10:00 the count is 30
                // minutes, at 12:00 it is 120, and at 14:00 it is 60 + 120 = 180. Before 09:30,
                // after 15:00, or exactly on a boundary, the count is the full 240.
                if (t > t1 && t < t2)
                {
                    TimeSpan pt = t - t1;
                    minute = pt.TotalMinutes;
                }
                else if (t > t2 && t < t3)
                {
                    // In the break, the whole first session has elapsed.
                    TimeSpan pt = t2 - t1;
                    minute = pt.TotalMinutes;
                }
                else if (t > t3 && t < t4)
                {
                    TimeSpan pt = t - t3;
                    minute = pt.TotalMinutes + (t2 - t1).TotalMinutes;
                }
                else
                {
                    TimeSpan pt = t4 - t3;
                    minute = pt.TotalMinutes + (t2 - t1).TotalMinutes;
                }
                // With TotalVolume 36000, AvpmFor5Day 100 and 180 minutes, the ratio is 2. A zero
                // average leaves the ratio unchanged.
                if (goods.AvpmFor5Day != 0 && minute > double.Epsilon)
                {
                    goods.VolumeRatio = goods.TotalVolume / (goods.AvpmFor5Day * (decimal)minute);
                }
            }
        }


        #region Helper
        /// <summary>
        /// 处理历史对商品的行情应答
        /// </summary>
        [Obsolete("请使用 ComboTik")]
        public static Collection<LastTikQuote> ComboTikObs(bool needReplace, byte[] aryData)
        {
            // Older snapshot layout of 154 bytes per goods. A buffer shorter than one row returns
            // an empty list, and a trailing partial row is ignored.
            Collection<LastTikQuote> ayTiks = new Collection<LastTikQuote>();
            #region
            int subLen = 6;
            byte[] subBytes = new byte[subLen];
            int bufLen = 154;
            if (aryData.Length < bufLen)
            {
                return ayTiks;
            }
            int rowLen = aryData.Length / bufLen;
            LastTikQuote row = null;
            int index = 0;
            int tmp = 0;
            for (int i = 0; i < rowLen; i++)
            {
                CommissionedRank rank;
                int start = i * bufLen;
                // The goods code is six ASCII bytes at offsets 1 to 6, cut at the first zero byte.
                for (int j = 1; j < 7; j++)
                {
                    subBytes[j - 1] = aryData[j + start];
                }
                string gcd = Encoding.ASCII.GetString(subBytes, 0, subBytes.Length);
                tmp = gcd.IndexOf('\0', 0);
                if (tmp > 0)
                {
                    gcd = gcd.Substring(0, tmp);
                }
                tmp = 0;

                // The exchange number sits near the end of the row, at offset 136.
                string exchangeStr = aryData[136 + start].ToString();
                if (needReplace)
                {
                    exchangeStr = QuoteCategoryManager.NominalExchangeCode;
                }
                // From offset 8 come the last price, five bid prices, five bid volumes, five ask
                // prices and five ask volumes, each four bytes. Prices are single-precision floats
                // converted to decimal.
                index = 8;
                // The snapshot only carries the key; QuoteGoods.UpdateLastTik repoints it at the live goods.
                QuoteGoods goods = new QuoteGoods(exchangeStr, gcd, QuoteCategory.None);
                row = new LastTikQuote(goods);
                decimal lastTmp = (decimal)BitConverter.ToSingle(aryData, index + start);
                row.Last = lastTmp;
                index += 4;

                decimal bid1 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal bid2 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal bid3 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal bid4 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal bid5 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;

                int bidVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(bid1, bidVol);
                row.BidList.Add(rank);
                bidVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(bid2, bidVol);
                row.BidList.Add(rank);
                bidVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(bid3, bidVol);
                row.BidList.Add(rank);
                bidVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(bid4, bidVol);
                row.BidList.Add(rank);
                bidVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(bid5, bidVol);
                row.BidList.Add(rank);

                decimal ask1 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal ask2 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal ask3 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal ask4 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal ask5 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;

                int askVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(ask1, askVol);
                row.AskList.Add(rank);
                askVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(ask2, askVol);
                row.AskList.Add(rank);
                askVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(ask3, askVol);
                row.AskList.Add(rank);
                askVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(ask4, askVol);
                row.AskList.Add(rank);
                askVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(ask5, askVol);
                row.AskList.Add(rank);

                // From offset 92 come previous close, open, high and low as floats, then volume
                // and total volume as Int32. Turnover is a double at 116, and quote time is
                // seconds after BasicDateTime at 124.
                decimal preClose = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                row.Preclose = preClose;
                preClose = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                row.Open = preClose;
                preClose = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                row.High = preClose;
                preClose = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                row.Low = preClose;
                tmp = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                row.Volume = tmp;

                tmp = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                row.TotalVolume = (long)tmp;

                preClose = (decimal)BitConverter.ToDouble(aryData, index + start);
                index += 8;

                row.TotalTurnover = preClose;

                double seconds = BitConverter.ToInt32(aryData, index + start);//当前行情时间
                // Zero or negative seconds leave Time unset.
                if (seconds > 0)
                {
                    row.Time = ApplicationParamater.BasicDateTime.AddSeconds(seconds);
                }

                index += 4;
                tmp = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                row.InsideVolume = tmp;
                tmp = BitConverter.ToInt32(aryData, index + start);
                // A step of 6 skips the two bytes at 136 and 137, the first being the exchange
                // byte read above, so Iep starts at 138.
                index += 6;
                row.OutsideVolume = tmp;
                preClose = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                row.Iep = preClose;
                // Iev is stored as a float and truncated to int.
                tmp = (int)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                row.Iev = tmp;

                seconds = BitConverter.ToInt32(aryData, index + start);
                if (seconds > 0)
                {
                    row.OpenTime = ApplicationParamater.BasicDateTime.AddSeconds(seconds);
                }
                index += 4;
                preClose = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                // Nominal at 150 ends the row at byte 154.
                row.Nominal = preClose;

                // Each row is stamped with the server time at decode.
                row.LocalTime = ApplicationParamater.ServerTimeNow;
                ayTiks.Add(row);
            }
            #endregion

            return ayTiks;
        }
        public static Collection<LastTikQuote> ComboTik(bool needReplace, byte[] aryData)
        {
            // Current snapshot layout of 181 bytes per goods: the exchange byte is at 1, a
            // seven-byte code at 2 to 8, and the fields follow. With 400 bytes, two rows are read
            // and the last 38 bytes are ignored.
            Collection<LastTikQuote> ayTiks = new Collection<LastTikQuote>();
            #region
            int subLen = 7;
            byte[] subBytes = new byte[subLen];
            int bufLen = 181;
            if (aryData.Length < bufLen)
            {
                return ayTiks;
            }
            int rowLen = aryData.Length / bufLen;
            LastTikQuote row = null;
            int index = 0;
            int tmp = 0;
            for (int i = 0; i < rowLen; i++)
            {
                CommissionedRank rank;
                int start = i * bufLen;
                string exchangeStr = aryData[start + 1].ToString();
                if (needReplace)
                {
                    exchangeStr = QuoteCategoryManager.NominalExchangeCode;
                }
                for (int j = 0; j < 7; j++)
                {
                    subBytes[j] = aryData[start + j + 2];
                }
                string gcd = Encoding.ASCII.GetString(subBytes, 0, subBytes.Length);
                tmp = gcd.IndexOf('\0', 0);
                if (tmp > 0)
                {
                    gcd = gcd.Substring(0, tmp);
                }
                tmp = 0;
                index = 9;
                // The snapshot only carries the key; QuoteGoods.UpdateLastTik repoints it at the live goods.
                QuoteGoods goods = new QuoteGoods(exchangeStr, gcd, QuoteCategory.None);
                row = new LastTikQuote(goods);

                double preCloseTmp = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                // From offset 13: previous close, then open time at 17, open, high and low at 21
                // to 29, quote time at 33, last at 37 and volume at 41.
                decimal preClose = (decimal)BitConverter.ToSingle(aryData, index + start);
                row.Preclose = preClose;

                index += 4;
                preCloseTmp = BitConverter.ToInt32(aryData, index + start);
                if (preCloseTmp > 0)
                {
                    row.OpenTime = ApplicationParamater.BasicDateTime.AddSeconds(preCloseTmp);
                }
                index += 4;
                preClose = (decimal)BitConverter.ToSingle(aryData, index + start);
                row.Open = preClose;
                index += 4;
                preClose = (decimal)BitConverter.ToSingle(aryData, index + start);
                row.High = preClose;
                index += 4;
                preClose = (decimal)BitConverter.ToSingle(aryData, index + start);
                row.Low = preClose;

                index += 4;
                preCloseTmp = BitConverter.ToInt32(aryData, index + start);
                if (preCloseTmp > 0)
                {
                    row.Time = ApplicationParamater.BasicDateTime.AddSeconds(preCloseTmp);//当前行情时间
                }
                index += 4;
                preClose = (decimal)BitConverter.ToSingle(aryData, index + start);
                row.Last = preClose;
                index += 4;

                tmp = BitConverter.ToInt32(aryData, index + start);
                row.Volume = tmp;
                index += 4;
                // Inside and outside volume are eight-byte values narrowed to int. Total volume at
                // 61 stays long, and turnover is a double at 69.
                tmp = (int)BitConverter.ToInt64(aryData, index + start);
                row.InsideVolume = tmp;
                index += 8;
                tmp = (int)BitConverter.ToInt64(aryData, index + start);
                row.OutsideVolume = tmp;
                index += 8;

                long total = 0;
                total = BitConverter.ToInt64(aryData, index + start);
                row.TotalVolume = total;
                index += 8;

                preClose = (decimal)BitConverter.ToDouble(aryData, index + start);
                row.TotalTurnover = preClose;
                index += 8;

                //bid1--bid5
                decimal bid1 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal bid2 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal bid3 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal bid4 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal bid5 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;

                // Bid prices are at 77 to 96 and bid volumes at 97 to 116; the asks follow the
                // same pattern at 117 to 156.
                int bidVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(bid1, bidVol);
                row.BidList.Add(rank);
                bidVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(bid2, bidVol);
                row.BidList.Add(rank);
                bidVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(bid3, bidVol);
                row.BidList.Add(rank);
                bidVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(bid4, bidVol);
                row.BidList.Add(rank);
                bidVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(bid5, bidVol);
                row.BidList.Add(rank);
                //ask1--ask5
                decimal ask1 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal ask2 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal ask3 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal ask4 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;
                decimal ask5 = (decimal)BitConverter.ToSingle(aryData, index + start);
                index += 4;

                int askVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(ask1, askVol);
                row.AskList.Add(rank);
                askVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(ask2, askVol);
                row.AskList.Add(rank);
                askVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(ask3, askVol);
                row.AskList.Add(rank);
                askVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(ask4, askVol);
                row.AskList.Add(rank);
                askVol = BitConverter.ToInt32(aryData, index + start);
                index += 4;
                rank = new CommissionedRank(ask5, askVol);
                row.AskList.Add(rank);

                preClose = (decimal)BitConverter.ToSingle(aryData, index + start);//昨结算
                row.Presettel = preClose;
                index += 4;
                preClose = (decimal)BitConverter.ToSingle(aryData, index + start);//今结算
                row.Settel = preClose;
                index += 4;
                long hoi = BitConverter.ToInt64(aryData, index + start);//昨持仓
                row.PreOpenInterest = hoi;
                index += 8;
                hoi = BitConverter.ToInt64(aryData, index + start);//今持仓
                row.OpenInterest = hoi;
                index += 8;

                // Derived fields: OpenInterestIncremental is the difference of the two
                // open-interest values, for example 5200 − 5000 = 200. Iep and Nominal take
                // today's settlement, and Iev takes the previous open interest narrowed to int.
                // The row ends at 181.
                row.OpenInterestIncremental = (int)(row.OpenInterest - row.PreOpenInterest);
                row.Iep = row.Settel;
                row.Iev = (int)row.PreOpenInterest;
                row.Nominal = row.Settel;

                row.LocalTime = ApplicationParamater.ServerTimeNow;
                ayTiks.Add(row);
            }
            #endregion

            return ayTiks;
        }

        #endregion

        /// <summary>
        /// Chart history requests go straight to the network layer.
        /// </summary>
        static void QuoteChartManager_ReqViewHistory(object sender, ReqViewHisArgs e)
        {
            LinkerManager.RequestHisQuoteChart(e);
        }
        #endregion

        public static event EventHandler<GoodsChangeDetailEventArgs> GoodsChangeResponse;//成交明细

        public static event EventHandler<PriceVolumeRateEventArgs> PriceVolumeResponse;//价量比
        /// <summary>
        /// Passes 30 as the record count; the All variant passes 0.
        /// </summary>
        public static void RequestGoodsChangePreview(QuoteGoods m_MainGoods)
        {
            LinkerManager.RequestGoodsChange(m_MainGoods, 30);
        }
        /// <summary>
        /// Sends one request per goods; an empty array sends none.
        /// </summary>
        public static void RequestGoodsChangePreview(params QuoteGoods[] goods)
        {
            foreach (QuoteGoods g in goods)
            {
                LinkerManager.RequestGoodsChange(g, 30);
            }
        }

        public static void RequestGoodsChangeAll(QuoteGoods m_MainGoods)
        {
            LinkerManager.RequestGoodsChange(m_MainGoods, 0);
        }
        /// <summary>
        /// The history variant passes count 0 together with the given time.
        /// </summary>
        public static void RequestGoodsChangeHistory(QuoteGoods m_MainGoods, DateTime time)
        {
            LinkerManager.RequestGoodsChangeHistory(m_MainGoods, 0, time);
        }

        public static void RequestConditionVigilanceExtendInfom(Collection<QuoteGoods> goodslist)
        {
            LinkerManager.RequestConditionVigilanceExtendInfom(goodslist);//期权条件预警
        }
        /// <summary>
        /// Like the detail preview, this asks for 30 records and logs the request.
        /// </summary>
        public static void RequestPriceVolumePreview(QuoteGoods m_MainGoods)
        {
            LinkerManager.RequestPriceVolume(m_MainGoods, 30);
            FileLog.Write("请求分价:30笔 Goods:"+m_MainGoods);
        }
        public static void RequestPriceVolumeAll(QuoteGoods m_MainGoods)
        {
            LinkerManager.RequestPriceVolume(m_MainGoods, 0);
        }
        public static void RequestPriceVolumeHistory(QuoteGoods m_MainGoods, DateTime tradetime)
        {
            LinkerManager.RequestPriceVolumeHistory(m_MainGoods, 0, tradetime);
        }

        /// <summary>
        /// Has the same effect as application exit: later ticks and replies are ignored, and
        /// nothing here clears the flag.
        /// </summary>
        public static void StopQuote()
        {
            applicationExit = true;
        }

        #region 异常数据处理
        /// <summary>
        /// Runs three independent checks by category, each against its own block of the cache. A
        /// fresh row's values are copied to the goods and NeedRefreshQuote fires; a missing or
        /// stale row sends a request, and the reply handler fills the row. A goods found in several
        /// category lists goes through each matching block.
        /// </summary>
        public static void RequestGoodsExtendInfo(QuoteGoods goods)
        {
            switch (goods.Category)
            {
                case QuoteCategory.上海股票:
                case QuoteCategory.深圳股票:
                case QuoteCategory.沪深指数:
                case QuoteCategory.香港股票:
                case QuoteCategory.国内期货:
                case QuoteCategory.香港股票指数:
                case QuoteCategory.国内期权:
                    // dtExtendInfo is null until Init, and then this block does nothing.
                    if (dtExtendInfo != null)
                    {
                        lock (dtExtendInfo)
                        {
                            DataRow row = dtExtendInfo.Rows.Find(new object[] { goods.ExchangeCode, goods.GoodsCode });
                            if (row != null && row["LocalTime"] != DBNull.Value)
                            {
                                DateTime dateTime = (DateTime)row["LocalTime"];
                                TimeSpan tp = ApplicationParamater.ServerTimeNow - dateTime;
                                // A row stamped 6 minutes ago triggers a new request; one stamped
                                // 4 minutes ago is served from the cache.
                                if (tp.TotalMinutes > 5)
                                {
                                    LinkerManager.RequestGoodsValueData(goods);
                                }
                                else
                                {
                                    goods.YearHigh = (decimal)row["YearHigh"];
                                    goods.YearLow = (decimal)row["YearLow"];
                                    goods.AvpmFor5Day = (decimal)row["AvpmPer5Day"];
                                    goods.MarketValue = (decimal)row["MarketValue"];
                                    goods.VolumeRatio = row["VolumeRatio"] == DBNull.Value ? 0 : (decimal)row["VolumeRatio"];
                                    // CalcVolumeRatio then recomputes the ratio from the cached
                                    // average when a tick time and config are present.
                                    CalcVolumeRatio(goods);
                                    if (NeedRefreshQuote != null)
                                    {
                                        NeedRefreshQuote(null, new QuoteGoodsEventArgs(goods));
                                    }
                                }
                            }
                            else
                            {
                                LinkerManager.RequestGoodsValueData(goods);
                            }
                        }
                    }
                    break;
            }
            switch (goods.Category)//维盘
            {
                case QuoteCategory.香港股票:
                case QuoteCategory.香港股票指数:
                case QuoteCategory.香港窝轮:
                case QuoteCategory.香港牛熊证:
                case QuoteCategory.香港创业板:
                    if (dtExtendInfo != null)
                    {
                        lock (dtExtendInfo)
                        {
                            DataRow row = dtExtendInfo.Rows.Find(new object[] { goods.ExchangeCode, goods.GoodsCode });
                            if (row != null && row["LocalTime2"] != DBNull.Value)
                            {
                                DateTime dateTime = (DateTime)row["LocalTime2"];
                                TimeSpan tp = ApplicationParamater.ServerTimeNow - dateTime;
                                // The broker queue goes stale after one minute.
                                if (tp.TotalMinutes > 1)
                                {
                                    LinkerManager.RequestHKBroker(goods);
                                }
                                else
                                {
                                    if (goods.BidList != null)
                                    {
                                        // Assumes five levels on each side. Order counts never
                                        // filled hold their default 0.
                                        goods.BidList[0].Order = Convert.ToInt32(row["BidOrder"]);
                                        goods.BidList[1].Order = Convert.ToInt32(row["BidOrder2"]);
                                        goods.BidList[2].Order = Convert.ToInt32(row["BidOrder3"]);
                                        goods.BidList[3].Order = Convert.ToInt32(row["BidOrder4"]);
                                        goods.BidList[4].Order = Convert.ToInt32(row["BidOrder5"]);
                                    }
                                    if (goods.AskList != null)
                                    {
                                        goods.AskList[0].Order = Convert.ToInt32(row["AskOrder"]);
                                        goods.AskList[1].Order = Convert.ToInt32(row["AskOrder2"]);
                                        goods.AskList[2].Order = Convert.ToInt32(row["AskOrder3"]);
                                        goods.AskList[3].Order = Convert.ToInt32(row["AskOrder4"]);
                                        goods.AskList[4].Order = Convert.ToInt32(row["AskOrder5"]);
                                    }
                                    goods.UpdateBrokerInfo(row["BidBroker"].ToString(), row["AskBroker"].ToString());
                                    if (NeedRefreshQuote != null)
                                    {
                                        NeedRefreshQuote(null, new QuoteGoodsEventArgs(goods));
                                    }
                                }
                            }
                            else
                            {
                                LinkerManager.RequestHKBroker(goods);
                            }
                        }
                    }
                    break;
            }
            switch (goods.Category)//窝轮
            {
                case QuoteCategory.股票期权:
                case QuoteCategory.香港窝轮:
                case QuoteCategory.香港牛熊证:
                case QuoteCategory.香港指数期货:
                case QuoteCategory.外汇期货:
                    if (dtExtendInfo != null)
                    {
                        lock (dtExtendInfo)
                        {
                            DataRow row = dtExtendInfo.Rows.Find(new object[] { goods.ExchangeCode, goods.GoodsCode });
                            if (row != null && row["LocalTime3"] != DBNull.Value)
                            {
                                // Exactly 10 minutes already counts as stale here (>=), unlike the
                                // strict > used by the other two blocks.
                                DateTime dateTime = (DateTime)row["LocalTime3"];
                                if ((ApplicationParamater.ServerTimeNow - dateTime).TotalMinutes >= 10)//10分钟刷新一次
                                {
                                    LinkerManager.RequestWarrantData(goods);
                                }
                                else
                                {
                                    goods.ImpliedVolatility = (decimal)row["ImpliedVolatility"];
                                    goods.EntitlementRatio = (decimal)row["EntitlementRatio"];
                                    goods.ExercisePrice = (decimal)row["ExercisePrice"];
                                    goods.OutRate = (decimal)row["OutRate"];
                                    goods.TotalQuantity = (long)row["TotalQuantity"];
                                    goods.CallPrice = (decimal)row["CallPrice"];
                                    goods.OutstandingQuantity = (int)row["OutstandingQuantity"];
                                    goods.OutBidVolume = (int)row["OutBidVolume"];
                                    goods.OutBidAverage = (decimal)row["OutBidAverage"];
                                    goods.OutAskVolume = (int)row["OutAskVolume"];
                                    goods.OutAskAverage = (decimal)row["OutAskAverage"];
                                    goods.LastTradeDate = (DateTime)row["LastTradeDate"];
                                    goods.MaturityDays = (int)row["MaturityDays"];
                                    goods.CalcWarrantQuote();
                                    if (NeedRefreshQuote != null)
                                    {
                                        NeedRefreshQuote(null, new QuoteGoodsEventArgs(goods));
                                    }
                                }
                            }
                            else
                            {
                                LinkerManager.RequestWarrantData(goods);
                            }
                        }
                    }
                    break;
                // Other categories leave here; the method ends after this switch either way.
                default:
                    return;
            }
        }

        /// <summary>
        /// Batches warrant requests. Codes of the four categories below are quoted and joined, so X
        /// and Y give 'X','Y', and sent in one request under exchange code 81. Other goods are
        /// skipped, and with none nothing is sent.
        /// </summary>
        public static void RequestGoodsWarrant(ICollection<QuoteGoods> goodsCollection)
        {
            string ex = "81";
            string codesall = string.Empty;
            foreach (QuoteGoods tmpG in goodsCollection)
            {
                switch (tmpG.Category)
                {
                    case QuoteCategory.股票期权:
                    case QuoteCategory.香港窝轮:
                    case QuoteCategory.香港牛熊证:
                    case QuoteCategory.外汇期货:
                        codesall += "'" + tmpG.GoodsCode + "',";
                        break;
                }
            }
            if (!string.IsNullOrEmpty(codesall))
            {
                // Drops the trailing comma left by the loop.
                if (codesall.EndsWith(","))
                {
                    codesall = codesall.Remove(codesall.Length - 1);
                }
                LinkerManager.RequestWarrantData(ex, codesall);

            }
        }
        #endregion
    }
}
