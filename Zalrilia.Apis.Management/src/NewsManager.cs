/*
 * Keeps news requests for the quote goods shown in registered views and drives the rolling news
 * bar, both through LinkerManager. Add records one or more QuoteNews requests per key, starts a
 * five-minute timer and sends every stored request at once; each timer tick sends them again and,
 * while a bar is managed and visible, also asks for rolling news. Responses come back through
 * LinkerManager.Response. Goods news is matched to the stored requests and raised as NewsResponse
 * with the registering key, and the latest and store news lines are also added to the chart as
 * mines. Rolling news is written straight into the managed bar. The two dictionaries are shared
 * with the timer thread and guarded by syncObject.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Timers;
using System.Collections.Generic;

using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommBiz;
using Zalrilia.Diagnostics;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Management
{
    public static class NewsManager
    {
        /// <summary>
        /// The one rolling bar being fed. Manage sets it and Unmanage clears it; the timer and
        /// rolling-news responses touch the bar only while this is non-null.
        /// </summary>
        private static RollingNewsBar m_NewsBar = null;
        /// <summary>
        /// ModifyDate of the last rolling-news response that reached the bar. It is sent back as
        /// the since-time of the next rolling request.
        /// </summary>
        private static DateTime LastResponseTime = DateTime.MinValue;
        /// <summary>
        /// Number of rolling lines asked for, and the count a short response is padded up to.
        /// </summary>
        private static int RollingNewsCount = 8;

        private static System.Timers.Timer timerUpdate = null;
        /// <summary>
        /// Guards m_VisibleGoods and m_RequestList. Callers and the timer's thread-pool thread both
        /// reach them.
        /// </summary>
        private static object syncObject = new object();
        /// <summary>
        /// 视图商品,供请求新闻
        /// </summary>
        private static Dictionary<object, QuoteGoods> m_VisibleGoods = new Dictionary<object, QuoteGoods>();
        /// <summary>
        /// 商品请求集合
        /// </summary>
        static Dictionary<object, System.Collections.ObjectModel.Collection<Data.QuoteNews>> m_RequestList = new Dictionary<object, System.Collections.ObjectModel.Collection<Data.QuoteNews>>();
        

        /// <summary>
        /// Runs once, on first use of the class. It hooks the server response and chart events. The
        /// timer is created stopped and only runs once Add sets UpdateEnabled.
        /// </summary>
        static NewsManager()
        {
            LinkerManager.Response += new EventHandler<Apis.CommBiz.ResponseEventArgs>(LinkerManager_Response);
            // 300000 ms is five minutes between refreshes.
            timerUpdate = new System.Timers.Timer(300000);
            timerUpdate.Elapsed += new ElapsedEventHandler(timerUpdate_Elapsed);
            QuoteChartManager.RequestMine += new EventHandler<ReqViewHisArgs>(QuoteChartManager_RequestMine);
            QuoteChartManager.MineClicked += new EventHandler<Zalrilia.Apis.CommonControl.Quote.MineEventArgsEx>(QuoteChartManager_MineClicked);
        }

        private static void QuoteChartManager_MineClicked(object sender, Zalrilia.Apis.CommonControl.Quote.MineEventArgsEx e)
        {
            // e.ID must be numeric text, because int.Parse throws otherwise.
            Uri uri = NewsRelevanceExpress.GetNewsUrlById(new Data.Goods(e.Exchange, e.SecCode), int.Parse(e.ID));
            RaiseOpenUrl(uri);
        }

        static void timerUpdate_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Rolling news is requested only while the bar is created and visible. Goods news
            // below is re-sent on every tick either way.
            if (m_NewsBar != null && m_NewsBar.Created && m_NewsBar.Visible)
            {//活动状态
                RequestNewsByRollingMod();
            }

            TimeRequest();
        }

        /// <summary>
        /// Registers or replaces the goods shown under key and sends news requests for every key at
        /// once. A null key returns silently. Null goods or a length below 1 is logged as a warning
        /// and ignored.
        /// </summary>
        public static void Add(object key, QuoteGoods goods,int requestLength)
        {
            if (key == null)
            {
                return;
            }

            if (goods == null)
            {
                Zalrilia.Diagnostics.AddinConsole.FileLog.Write(EntryType.Warning, "请求新闻列表:商品不能为空");
                return;
            }

            if (requestLength < 1)
            {
                Zalrilia.Diagnostics.AddinConsole.FileLog.Write(EntryType.Warning, "请求新闻列表:长度参数异常,要求其必须大于0.");
                return;
            }

            lock (syncObject)
            {
                // Re-adding an existing key swaps its goods and clears its old requests, so a key
                // never keeps requests from earlier goods.
                if(m_VisibleGoods.ContainsKey(key))
                {
                    m_VisibleGoods[key] = goods;
                    m_RequestList[key].Clear();
                }
                else
                {
                    m_VisibleGoods.Add(key, goods);
                    m_RequestList.Add(key, new Collection<QuoteNews>());
                }
            }

            // Enabling and then stop/start restarts the five-minute countdown from this call.
            UpdateEnabled = true;

            timerUpdate.Stop();
            timerUpdate.Start();

            lock (syncObject)
            {
                // One request per news kind is built. Goods with one of the three listed exchange
                // codes that are neither futures nor options on futures get StoreNews and
                // PeriodicNews requests. Currency and ExchangeForSilver goods get Normal, plus
                // Good when the permission list allows it. Everything else gets a single Normal
                // request.
                if ((goods.ExchangeCode == "17" || goods.ExchangeCode == "18" || goods.ExchangeCode == "81") && (goods.Sort != GoodsType.Future && goods.Sort != GoodsType.OptionsOnFuture))//国外商品
                {
                    //日志
                    QuoteNews qn = new QuoteNews(goods, requestLength);
                    qn.Kind = NewsKind.StoreNews;
                    m_RequestList[key].Add(qn);

                    //周期性资讯
                    qn = new QuoteNews(goods, requestLength);
                    qn.Kind = NewsKind.PeriodicNews;
                    m_RequestList[key].Add(qn);
                }
                else if (goods.Sort == GoodsType.Currency || goods.Sort == GoodsType.ExchangeForSilver)
                {
                    // The match is on a substring of the comma-separated permission list, comma
                    // included.
                    if (PremissionHelper.NewsPremission.Contains("700700,"))
                    {
                        //外汇报告
                        QuoteNews qn = new QuoteNews(goods, requestLength);
                        qn.Kind = NewsKind.Normal;

                        m_RequestList[key].Add(qn);

                        //日志
                        qn = new QuoteNews(goods, requestLength);
                        qn.Kind = NewsKind.Good;

                        m_RequestList[key].Add(qn);
                    }
                    else
                    {
                        //基本资讯
                        QuoteNews qn = new QuoteNews(goods, requestLength);
                        qn.Kind = NewsKind.Normal;

                        m_RequestList[key].Add(qn);
                    }
                }
                else
                {
                    //基本资讯
                    QuoteNews qn = new QuoteNews(goods, requestLength);
                    qn.Kind = NewsKind.Normal;

                    m_RequestList[key].Add(qn);
                }
            }

            // TimeRequest copies m_RequestList under the lock before walking it; this call still
            // swallows any error raised while sending the requests.
            try
            {
                TimeRequest();
            }
            catch { }
        }

        /// <summary>
        /// Mirrors the timer's Enabled flag. Add turns it on and Remove turns it off once no key is
        /// left.
        /// </summary>
        internal static bool UpdateEnabled
        {
            get { return timerUpdate.Enabled; }
            set { timerUpdate.Enabled = value; }
        }

        /// <summary>
        /// Sends every stored request of every key. Goods on the nominal exchange are swapped for
        /// the goods described by their cached sector and relate codes. If no cache row is found,
        /// or the codes do not qualify, the original goods are sent.
        /// </summary>
        static void TimeRequest()
        {
            foreach (KeyValuePair<object, System.Collections.ObjectModel.Collection<Data.QuoteNews>> qns in SnapshotRequests())
            {
                foreach (Data.QuoteNews qn in qns.Value)
                {
                    QuoteGoods goods = (QuoteGoods)qn.Goods;
                    // Substitution needs a non-empty nominal exchange code equal to the goods' own
                    // exchange code.
                    if (goods.ExchangeCode == QuoteCategoryManager.NominalExchangeCode &&
                        !string.IsNullOrEmpty(QuoteCategoryManager.NominalExchangeCode))
                    {
                        DataRow row = Caches.Find(MemoryCacheType.Goods, goods.ExchangeCode, goods.GoodsCode);
                        if (row != null)
                        {
                            string sectorCode = row[CacheColumnType.SectorCode.ToString()] + string.Empty;
                            string relateCode = row[CacheColumnType.RelateCode.ToString()] + string.Empty;
                            int sortValue = 0;
                            // Both cached codes must be non-empty and the sector code must parse
                            // as an integer. Otherwise the original goods are kept.
                            if (!string.IsNullOrEmpty(sectorCode) && !string.IsNullOrEmpty(relateCode) && int.TryParse(sectorCode, out sortValue))
                            {
                                goods = new Data.QuoteGoods(sectorCode, relateCode, QuoteCategory.Nominal);
                                goods.Sort = (GoodsType)row["Sort"];
                            }
                        }
                    }

                    // One failed request is swallowed so the remaining requests still go out.
                    try
                    {
                        LinkerManager.RequestGoodsNews(goods, qn.RequestLength, qn.Kind);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Copies each key's request list under the lock so callers can loop without holding it.
        /// Only the lists are new; the QuoteNews objects are shared, so changes made through the
        /// copy reach the stored requests.
        /// </summary>
        private static List<KeyValuePair<object, Collection<QuoteNews>>> SnapshotRequests()
        {
            List<KeyValuePair<object, Collection<QuoteNews>>> list = new List<KeyValuePair<object, Collection<QuoteNews>>>();
            lock (syncObject)
            {
                foreach (KeyValuePair<object, Collection<QuoteNews>> qns in m_RequestList)
                {
                    list.Add(new KeyValuePair<object, Collection<QuoteNews>>(qns.Key, new Collection<QuoteNews>(new List<QuoteNews>(qns.Value))));
                }
            }
            return list;
        }

        /// <summary>
        /// Drops the key from both dictionaries. When the last key goes, the refresh timer stops.
        /// An unknown key has no effect.
        /// </summary>
        public static void Remove(object key)
        {
            lock (syncObject)
            {
                m_VisibleGoods.Remove(key);
                m_RequestList.Remove(key);
                if (m_RequestList != null && m_RequestList.Count == 0)
                {
                    UpdateEnabled = false;
                }
            }
        }

        /// <summary>
        /// Handles quote-server responses. Latest and store news are tagged with their kind,
        /// stamped with server time and added to the chart as mines. Periodic news is only tagged
        /// and stamped. The rolling-bar case either builds a Good-kind QuoteNews for one goods or
        /// updates the bar. Whatever qn ends up holding is then matched against the stored
        /// requests.
        /// </summary>
        static void LinkerManager_Response(object sender, Zalrilia.Apis.CommBiz.ResponseEventArgs e)
        {
            if (e.ServerType == ServerType.Quote)
            {
                QuoteNews qn = null;
                switch ((AppFunction)e.FunCode)
                {
                    case AppFunction.GetLatestNews: //最新资讯
                        qn = (QuoteNews)e.Data;
                        qn.Kind = NewsKind.Normal;
                        qn.LocalTime = ApplicationParamater.ServerTimeNow;

                        AddNewsMine(qn);
                        break;

                    case AppFunction.GetStoreLatestNews: //最新日志
                        qn = (QuoteNews)e.Data;
                        qn.Kind = NewsKind.StoreNews;
                        qn.LocalTime = ApplicationParamater.ServerTimeNow;

                        AddNewsMine(qn);
                        break;

                    // Unlike the two cases above, periodic news is not added to the chart as
                    // mines.
                    case AppFunction.GetPeriodicLatestNews: //最新周期性资讯
                        qn = (QuoteNews)e.Data;
                        qn.Kind = NewsKind.PeriodicNews;
                        qn.LocalTime = ApplicationParamater.ServerTimeNow;

                        break;

                    case AppFunction.GetQuoteNewsBar: //滚动新闻
                        Data.CommResponse.NewsResponseData nsr = (Data.CommResponse.NewsResponseData)e.Data;
                       
                        // A Mark containing a space names one goods, and its lines go to the
                        // matching requests rather than to the bar.
                        if (!string.IsNullOrEmpty(nsr.Mark) && nsr.Mark.Contains(" "))
                        {
                            string[] da = nsr.Mark.Split(new char[1] { ' ' });
                            if (da.Length > 1)
                            {
                                // The first two parts are used in the same exchange-then-code
                                // order as the Goods built for mine clicks.
                                Goods qgj = new Goods(da[0], da[1]);
                                qn = new QuoteNews(qgj);
                                qn.LocalTime = ApplicationParamater.ServerTimeNow;
                                qn.List = nsr.News;
                                qn.Kind = NewsKind.Good;
                            }
                        }
                        else if (m_NewsBar != null && nsr.News != null && nsr.News.Count != 0)
                        {
                            //最新新闻如果不够new.Count的话，用当前新闻进行补充
                            if (m_NewsBar.News != null && nsr.News.Count < RollingNewsCount &&
                                m_NewsBar.News != null && m_NewsBar.News.Count > 0)
                            {
                                int diffCount = RollingNewsCount - nsr.News.Count;
                                for (int i = 0; i < m_NewsBar.News.Count && i < diffCount; i++)
                                {
                                    QuoteNewsLine qnl = m_NewsBar.News[i];
                                    nsr.News.Add(qnl);
                                }
                            }
                            
                            m_NewsBar.News = nsr.News;
                            LastResponseTime = nsr.ModifyDate;
                            if (!m_NewsBar.AnimalEnabled)
                            {
                                m_NewsBar.AnimalStart();
                            }
                        }
                        break;
                }

                // Errors raised by NewsResponse handlers are swallowed here.
                try
                {
                    ResponseNews(qn);
                }
                catch { }
            }
        }

        /// <summary>
        /// Matches a response to the stored requests by goods and kind, and raises NewsResponse
        /// once per matching request with that request's key. For nominal goods, the same
        /// cached-code substitution as in TimeRequest is rebuilt so the response goods can be
        /// compared.
        /// </summary>
        private static void ResponseNews(QuoteNews news)
        {
            if (news != null)
            {
                foreach (KeyValuePair<object, System.Collections.ObjectModel.Collection<Data.QuoteNews>> qns in SnapshotRequests())
                {
                    object key = qns.Key;
                    foreach (Data.QuoteNews qn in qns.Value)
                    {
                        if (qn.Goods.ExchangeCode == QuoteCategoryManager.NominalExchangeCode && QuoteCategoryManager.HasNominalQuote)
                        {
                            
                            DataRow row = Caches.Find(MemoryCacheType.Goods, qn.Goods.ExchangeCode, qn.Goods.GoodsCode);
                            if (row != null)
                            {
                                string sectorCode = row[CacheColumnType.SectorCode.ToString()] + string.Empty;
                                string relateCode = row[CacheColumnType.RelateCode.ToString()] + string.Empty;
                                int sortValue = 0;
                                if (!string.IsNullOrEmpty(sectorCode) && !string.IsNullOrEmpty(relateCode) && int.TryParse(sectorCode, out sortValue))
                                {
                                    QuoteGoods goods = new Data.QuoteGoods(sectorCode, relateCode, QuoteCategory.Nominal);
                                    goods.Sort = (GoodsType)row["Sort"];
                                    if (goods.Equals(news.Goods) && qn.Kind == news.Kind)
                                    {
                                        qn.LocalTime = news.LocalTime;
                                        // For a substituted goods, the stored list is replaced
                                        // only when the response has exactly the requested number
                                        // of lines. The time is updated in every case.
                                        if (qn.RequestLength == news.List.Count)
                                        {
                                            qn.List = news.List;
                                        }

                                        if (NewsResponse != null)
                                        {
                                            NewsResponse(key, new QuoteNewsEventArgs(qn));
                                        }
                                        // A request already answered as substituted goods is not
                                        // compared again as real goods.
                                        continue; 
                                    }
                                }
                            }
                        }

                        //处理真实商品的数据
                        if (news.Goods.Equals(qn.Goods) && qn.Kind == news.Kind)
                        {
                            // A direct match copies both the time and the full list, whatever its
                            // length.
                            qn.LocalTime = news.LocalTime;
                            qn.List = news.List;

                            if (NewsResponse != null)
                            {
                                NewsResponse(key, new QuoteNewsEventArgs(qn));
                            }
                        }
                    }
                }
            }
            
        }

        static void QuoteChartManager_RequestMine(object sender, ReqViewHisArgs e)
        {
            LinkerManager.RequestMine(e);
        }

        /// <summary>
        /// Adds each news line to the chart as a mine for the news goods. The line time is passed
        /// as a 14-digit yyyyMMddHHmmss string.
        /// </summary>
        static void AddNewsMine(QuoteNews news)
        {
            if (news != null)
            {
                foreach (QuoteNewsLine qnl in news.List)
                {
                    Zalrilia.Apis.CommonControl.Quote.QuoteChartManager.AddMineInfo(
                    news.Goods.ExchangeCode, news.Goods.GoodsCode,
                    ""+qnl.Id, qnl.Title, qnl.Kind, qnl.Time.ToString("yyyyMMddHHmmss"));
                }
            }
        }

        /// <summary>
        /// Raised with a null sender. Nothing happens when no handler is attached.
        /// </summary>
        public static void RaiseOpenUrl(Uri uri)
        {
            if (OpenUrl != null)
            {
                OpenUrl(null, new UriEventArgs(uri));
            }
        }

        /// <summary>
        /// 托管
        /// </summary>
        public static void Manage(RollingNewsBar newsBar)
        {
            // A bar that is not created and visible, or that is already managed, is ignored. A
            // newly accepted bar gets a rolling request at once instead of waiting for the timer.
            if (newsBar.Created && newsBar.Visible && m_NewsBar != newsBar)
            {
                m_NewsBar = newsBar;

                // Removing before adding keeps the click handler attached only once, even if the
                // same bar is managed again later.
                m_NewsBar.NewsLineClick -= new EventHandler<NewsLineEventArgs>(NewsBar_NewsLineClick);
                m_NewsBar.NewsLineClick += new EventHandler<NewsLineEventArgs>(NewsBar_NewsLineClick);

                RequestNewsByRollingMod();
            }
        }

        private static void RequestNewsByRollingMod()
        {
            string rollingNewsPremission = PremissionHelper.RollingNewsPremission;
            // An empty rolling-news permission means no rolling request is sent.
            if (!string.IsNullOrEmpty(rollingNewsPremission))
            {
                LinkerManager.RequestRollingNews(LastResponseTime, RollingNewsCount);
            }
        }

        private static void NewsBar_NewsLineClick(object sender, NewsLineEventArgs e)
        {
            // A null Uri from the lookup opens nothing.
            Uri uri = NewsRelevanceExpress.GetNewsUrlById(e.NewsLine.Category, e.NewsLine.Id);
            if (uri != null)
            {
                RaiseOpenUrl(uri);
            }
        }

        /// <summary>
        /// 解除托管
        /// </summary>
        public static void Unmanage(RollingNewsBar quoteNewsLane1)
        {
            // Only the currently managed bar is released; any other bar passed in leaves the state
            // unchanged.
            if (m_NewsBar == quoteNewsLane1)
            {
                m_NewsBar = null;
            }
        }

        public static event EventHandler<UriEventArgs> OpenUrl;
        /// <summary>
        /// Raised from the response handler's thread, with the key that was given to Add as the
        /// sender.
        /// </summary>
        public static event EventHandler<QuoteNewsEventArgs> NewsResponse;
        public static event EventHandler Response;
    }
}
