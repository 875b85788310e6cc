/*
 * Keeps one TcpLink per ServerType, packs requests into tagged datagrams and sends them to those
 * links, then turns the replies back into events. LogOn has to run first. It connects the central
 * link, waits for the log-on reply that Received hands over through a shared slot and an
 * AutoResetEvent, and then opens the other links with the same log-on datagram. Each later request
 * picks its link by server type, or through LinkFor from the QuotePremission entries. Received
 * handles XML and binary replies and Pushed handles pushed ticks. State shared across threads:
 * m_Links and m_Down under m_Lock, m_OutTime under its own lock, and m_Notify, which
 * RequestNotifyQuote fills and Pushed reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Xml;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Communication;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Data.CommResponse;
using Zalrilia.Communication;
using Zalrilia.Diagnostics;
using Zalrilia.Messages;
using CommAppFunction = Zalrilia.Apis.Communication.AppFunction;

namespace Zalrilia.Apis.CommBiz
{
    /// <summary>
    /// The program's one way to the servers. It keeps one TcpLink per ServerType: the central server (log-on,
    /// caches, exchange dates) and the quote and broker servers, all on the hosts of ApplicationParamater.ServerList.
    /// A goods goes to the link whose type its QuotePremission entry "Exchange_Sort_ServerType_.." names.
    /// Wire: a function request is Tag Login (Tag2 = CacheType or AppFunction code), a history request Tag HisQuote
    /// (Tag2 = QuoteHistoryRequestType) and a subscription Tag QuoteMessage, each carrying the XML row of its
    /// RequestItemsType layout. XML replies (Tag Login) are raised on Response, binary replies (Tag HisQuote) on
    /// HisResponse, pushed 181-byte records (Tag QuoteMessage) on TikQuote; a reply table "Error" raises nothing.
    /// </summary>
    public static class LinkerManager
    {
        /// <summary>
        /// RequestNotifyQuote calls this to add the main goods to every subscription; with several
        /// handlers attached, only the last handler's return value is used.
        /// </summary>
        public delegate QuoteGoods MainGoodsHandleDelegate();
        public static event MainGoodsHandleDelegate GetMainGoodsHandle;
        /// <summary>
        /// Raised by Received for XML replies with a null sender; the args carry the replying
        /// link's ServerType, the datagram's Tag2 and the decoded object.
        /// </summary>
        public static event EventHandler<ResponseEventArgs> Response;
        /// <summary>
        /// Carries the raw reply bytes of a Tag HisQuote datagram with its Tag2, which is the
        /// QuoteHistoryRequestType of the request.
        /// </summary>
        public static event EventHandler<ResponseEventArgs> HisResponse;
        /// <summary>
        /// Raised on a failed connect, a new connection, a drop and a reconnect, each with the host
        /// concerned.
        /// </summary>
        public static event EventHandler<ClientNetEventArgs> NetEvents;
        /// <summary>
        /// Raised once per matched 181-byte record, with the pushing TcpLink as sender.
        /// </summary>
        public static event EventHandler<ResponseTikQuoteEventArgs> TikQuote;
        /// <summary>
        /// Raised once for each Data row of a HisOpenClose reply.
        /// </summary>
        public static event EventHandler<GoodsGroupConfigEventArgs> GoodsGroupHistoryConfigAccept;
        /// <summary>Raised with the exchange code as sender when the server reports an exchange as removed.</summary>
        public static event EventHandler<EventArgs> DelCacheGoodsByExchange;
        // The servers send no control messages yet; the events are kept for QuoteGoodsManager.
        public static event EventHandler<QuoteControlMessageEventArgs> QuoteControl;
        public static event EventHandler<QuoteControlMessageEventArgs> QuoteControl2;

        /// <summary>
        /// Open overwrites the entry for its type. Dropped and LinkState use ContainsValue to
        /// ignore links that are no longer registered, for example after CloseAllLinker.
        /// </summary>
        static readonly Dictionary<ServerType, TcpLink> m_Links = new Dictionary<ServerType, TcpLink>();
        /// <summary>
        /// Keyed by QuoteGoods.Id; Pushed looks a record up by "&lt;exchange byte&gt;
        /// &lt;code&gt;", so a record is delivered only when a goods' Id has exactly that form.
        /// </summary>
        static readonly Dictionary<string, QuoteGoods> m_Notify = new Dictionary<string, QuoteGoods>();
        /// <summary>
        /// Hosts of non-central links that have dropped; only LinkState and CloseAllLinker remove
        /// them.
        /// </summary>
        static readonly List<ServerInfo> m_OutTime = new List<ServerInfo>();
        /// <summary>
        /// Links already reported as down, so Dropped raises once per outage and LinkState reports
        /// a reconnect only after a drop.
        /// </summary>
        static readonly HashSet<TcpLink> m_Down = new HashSet<TcpLink>();
        static readonly object m_Lock = new object();
        /// <summary>
        /// Set only after a successful log-on, and Open copies it into each link it creates as
        /// LoginValidDatagram; CloseAllLinker does not reset it.
        /// </summary>
        static Datagram m_LogOnDatagram;
        /// <summary>
        /// Slot and event pairs: Received writes the reply row first and then calls Set; the
        /// waiting method clears both before sending, so a signal from an earlier reply cannot
        /// satisfy its wait.
        /// </summary>
        static XmlDataRow m_LogOnReply;
        static readonly AutoResetEvent m_LogOnArrived = new AutoResetEvent(false);
        static XmlDataRow m_PasswordReply;
        static readonly AutoResetEvent m_PasswordArrived = new AutoResetEvent(false);

        /// <summary>Quote links that dropped and have not come back.</summary>
        public static List<ServerInfo> OutTimeQuoteLinker
        {
            // Returns a copy taken under the lock, so callers can enumerate it while links drop
            // and recover.
            get { lock (m_OutTime) return new List<ServerInfo>(m_OutTime); }
        }

        #region links
        /// <summary>
        /// Connects the central server (ServerList.Selected first), logs on and, when the server accepts, fills
        /// PremissionHelper and ApplicationParamater from the reply, opens the quote and broker links and starts
        /// the link repair. Returns null when no host answers.
        /// </summary>
        public static LogOnResponseData LogOn(string uid, string pwd)
        {
            // Starting from no links keeps a repeated log-on from leaving old links, down marks or
            // out-time hosts behind.
            CloseAllLinker();
            ServerList list = ApplicationParamater.ServerList;
            List<ServerInfo> hosts = new List<ServerInfo>();
            // Orders hosts for AddHost with Selected first and the rest after it, without
            // duplicates: for a list A, B, C with B selected this gives B, A, C.
            if (list != null && list.Selected != null) hosts.Add(list.Selected);
            if (list != null) hosts.AddRange(list.Where(s => !hosts.Contains(s)));
            TcpLink center = Open(ServerType.Center, hosts);
            if (center == null)
                return null;
            // The row holds the function code, the user and password, this assembly's version, the
            // central link's remote IP and port, and "0".
            XmlDataRow row = NetLinkerFunction.BuildRow(RequestItemsType.RequestLogOnItems, ((int)CommAppFunction.LogOn).ToString(), uid, pwd,
                typeof(LinkerManager).Assembly.GetName().Version.ToString(), center.RemoteIP, center.RemotePort.ToString(), "0");
            Datagram dtg = Pack(PrimaryFunction.Login, (int)CommAppFunction.LogOn, row);
            // Cleared before Send because the reply can arrive on another thread before WaitOne
            // starts.
            m_LogOnReply = null;
            m_LogOnArrived.Reset();
            center.Send(dtg);
            // Waits at most 15 seconds; a timeout or a reply without a first row returns null and
            // leaves the central link open.
            if (!m_LogOnArrived.WaitOne(15000) || m_LogOnReply == null)
                return null;
            XmlDataRow r = m_LogOnReply;
            // Unreadable fields fall back: State to Refused, MaxVersion to 1.0, UpdateMode to
            // Manual; MaturityDate is left unset.
            LogOnState state = Parse(r["State"], LogOnState.Refused);
            Version max;
            LogOnResponseData data = new LogOnResponseData(state, Version.TryParse(r["MaxVersion"], out max) ? max : new Version(1, 0), Parse(r["UpdateMode"], UpdateMode.Manual));
            DateTime maturity;
            if (DateTime.TryParse(r["MaturityDate"], out maturity)) data.MaturityDate = maturity;
            // A refused log-on closes the central link but still returns the data, so the caller
            // can read the state and the maturity.
            if (state != LogOnState.Succeed)
            {
                CloseAllLinker();
                return data;
            }
            // Copied as they are. QuotePremission then drives LinkFor and
            // GetExpressionByServerType.
            PremissionHelper.QuotePremission = r["QuotePremission"];
            PremissionHelper.ModulePremission = r["ModulePremission"];
            PremissionHelper.NewsPremission = r["NewsPremission"];
            PremissionHelper.UserGroupCode = r["UserGroupCode"];
            PremissionHelper.FirstOpenExpression = r["FirstOpenExpression"];
            // Keeps the current ModuleState when the reply's value does not parse.
            PremissionHelper.ModuleState = Parse(r["ModuleState"], PremissionHelper.ModuleState);
            UpdateManager.MaxVersion = data.MaxVersion;
            ApplicationParamater.IsMultiLisence = r["IsMultiLisence"] == "1";
            Uri uri;
            // Each address is replaced only when the reply holds an absolute URI; otherwise the
            // earlier value stays.
            if (Uri.TryCreate(r["PassWordService"], UriKind.Absolute, out uri)) ApplicationParamater.PassWordService = uri;
            if (Uri.TryCreate(r["InformationRoot"], UriKind.Absolute, out uri)) ApplicationParamater.InformationRoot = uri;
            if (Uri.TryCreate(r["MyInfromationRoot"], UriKind.Absolute, out uri)) ApplicationParamater.MyInfromationRoot = uri;
            if (Uri.TryCreate(r["NewsAddressRoot"], UriKind.Absolute, out uri)) ApplicationParamater.NewsAddressRoot = uri;
            DateTime now;
            if (DateTime.TryParse(r["ServerTime"], out now)) ApplicationParamater.ServerTimeNow = now;
            // Must be set before the loop below, so that Open marks the quote and broker links as
            // logged on with this datagram; the central link was opened earlier, so it is marked
            // by hand.
            m_LogOnDatagram = dtg;
            center.IsLoginValid = true;
            center.LoginValidDatagram = dtg;
            // A link that fails to open only raises its 连接失败 event; the log-on still succeeds
            // without it.
            foreach (ServerType type in new[] { ServerType.Quote, ServerType.经纪服务器 })
            {
                // The same hosts are reused and retyped to the new server type, keeping their
                // names.
                TcpLink link = Open(type, hosts.Select(h => new ServerInfo(type, h.Address, h.Port, h.Level) { Name = h.Name }).ToList());
                // Each new link sends the log-on datagram itself; Received ignores the log-on
                // replies that come back from these links.
                if (link != null) link.Send(dtg);
            }
            // Started only after all links are registered.
            TcpLink.StartLinkRepair();
            return data;
        }

        /// <summary>
        /// Asks the central server to change the logged-on user's password and waits for the answer:
        /// true when changed; message is the server's (OK, WrongPassword, UserNotLogOn) or why there is none.
        /// </summary>
        public static bool ModifyPassword(string uid, string oldPwd, string newPwd, out string message)
        {
            // Needs the central link from a successful LogOn; without one the answer is
            // "NotConnected".
            TcpLink center = Link(ServerType.Center);
            if (center == null)
            {
                message = "NotConnected";
                return false;
            }
            // Uses the same clear, send and wait pattern as LogOn, but with its own slot, so the
            // two waits do not interfere.
            XmlDataRow row = NetLinkerFunction.BuildRow(RequestItemsType.RequestModifyPassword, ((int)CommAppFunction.ModifyPassword).ToString(), uid, oldPwd, newPwd);
            m_PasswordReply = null;
            m_PasswordArrived.Reset();
            center.Send(Pack(PrimaryFunction.Login, (int)CommAppFunction.ModifyPassword, row));
            if (!m_PasswordArrived.WaitOne(15000) || m_PasswordReply == null)
            {
                message = "NoReply";
                return false;
            }
            message = m_PasswordReply["Message"];
            // True only when State parses to Succeed; a reply without a State counts as Refused.
            return Parse(m_PasswordReply["State"], LogOnState.Refused) == LogOnState.Succeed;
        }

        /// <summary>
        /// Builds a link on every host, retyped to this server type, and connects it. On failure it
        /// raises 连接失败 for the first host (or null when there are no hosts) and returns null; on
        /// success it watches and registers the link and raises 已连接.
        /// </summary>
        static TcpLink Open(ServerType type, List<ServerInfo> hosts)
        {
            TcpLink link = new TcpLink();
            foreach (ServerInfo h in hosts)
                link.AddHost(h.ServerType == type ? h : new ServerInfo(type, h.Address, h.Port, h.Level) { Name = h.Name });
            // The lambdas capture the link, so each callback knows which server answered; the code
            // argument is unused because Received reads Tag2 from the datagram.
            link.Response = (code, dtg) => Received(link, dtg);
            link.Quote2 = dtg => Pushed(link, dtg);
            link.LinkStateMsg = (state, dtg) => LinkState(link, state);
            if (!link.CreateConnect())
            {
                // The callbacks are detached before Dispose, so the failed link cannot call back
                // into the manager.
                link.Response = null;
                link.Quote2 = null;
                link.LinkStateMsg = null;
                link.Dispose();
                RaiseNet(hosts.Count > 0 ? hosts[0] : null, ClientNetState.连接失败);
                return null;
            }
            if (m_LogOnDatagram != null)
            {
                link.IsLoginValid = true;
                link.LoginValidDatagram = m_LogOnDatagram;
            }
            Watch(link);
            lock (m_Lock) m_Links[type] = link;
            RaiseNet(link.Host, ClientNetState.已连接);
            return link;
        }

        /// <summary>Reports a drop as soon as the socket faults (the repair timer reconnects quote links).</summary>
        static void Watch(TcpLink link)
        {
            // A link without a TcpPoint has no socket to watch.
            TcpPoint point = link.TcpPoint;
            if (point == null) return;
            point.StateChanged += (s, e) =>
            {
                // Compares the points, so a fault on a socket that the repair has already replaced
                // is ignored. Handlers on old points stay attached, but this check silences them.
                if (e.State == CommunicationState.Faulted && link.TcpPoint == point)
                    Dropped(link);
            };
        }

        /// <summary>Reports a drop once per link (the repair timer repeats -1 while the link is down).</summary>
        static void Dropped(TcpLink link)
        {
            // m_Down.Add returns false for a link already marked down, which turns repeated faults
            // and -1 states into a single report.
            lock (m_Lock)
                if (!m_Links.ContainsValue(link) || !m_Down.Add(link)) return;
            // The central link is never put in the out-time list.
            if (link.ServerType != ServerType.Center)
                lock (m_OutTime)
                    if (!m_OutTime.Contains(link.Host)) m_OutTime.Add(link.Host);
            RaiseNet(link.Host, ClientNetState.已断开);
        }

        static void LinkState(TcpLink link, int state)
        {
            // -1 from LinkStateMsg means the link dropped.
            if (state == -1)
                Dropped(link);
            else if (state == (int)NetLinkerStatus.Connected && link.TcpPoint != null)
            {
                // A Connected state counts only for a registered link that was marked down; the
                // first Connected after Open finds nothing to remove and raises nothing.
                lock (m_Lock)
                    if (!m_Links.ContainsValue(link) || !m_Down.Remove(link)) return;
                // A reconnect brings a new TcpPoint, which needs its own fault handler.
                Watch(link);
                lock (m_OutTime) m_OutTime.Remove(link.Host);
                RaiseNet(link.Host, ClientNetState.已连接);
            }
        }

        /// <summary>
        /// Takes a copy and clears the maps under the lock before disposing. Any drop report caused
        /// by Dispose then finds the link unregistered and raises nothing.
        /// </summary>
        public static void CloseAllLinker()
        {
            TcpLink[] links;
            lock (m_Lock)
            {
                links = m_Links.Values.ToArray();
                m_Links.Clear();
                m_Down.Clear();
            }
            foreach (TcpLink l in links)
                l.Dispose();
            lock (m_OutTime) m_OutTime.Clear();
        }

        /// <summary>True when the user's QuotePremission names a nominal quote server.</summary>
        public static bool IsExistNominalQuote()
        {
            return !string.IsNullOrEmpty(GetExpressionByServerType(ServerType.NominalQuote));
        }

        /// <summary>A goods-table filter for the exchange/sort pairs that QuotePremission gives to this server type.</summary>
        public static string GetExpressionByServerType(ServerType type)
        {
            // QuotePremission is a comma list of Exchange_Sort_ServerType entries. With
            // "SH_1_2,SZ_1_2,SH_1_2" and type 2 the result is (Exchange='SH' And Sort=1) Or
            // (Exchange='SZ' And Sort=1); Distinct drops the repeat, and no match gives an empty
            // string.
            List<string> parts = new List<string>();
            foreach (string[] p in Premissions())
                if (p.Length > 2 && p[2] == ((int)type).ToString())
                    parts.Add("(Exchange='" + p[0] + "' And Sort=" + p[1] + ")");
            return string.Join(" Or ", parts.Distinct());
        }

        static IEnumerable<string[]> Premissions()
        {
            // A null premission yields no entries, and empty entries such as those from ",," are
            // dropped.
            return (PremissionHelper.QuotePremission ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split('_'));
        }

        /// <summary>The link of the server type that serves the exchange/sort, else the quote link.</summary>
        static TcpLink LinkFor(string exchange, string sort)
        {
            // Quote is the default when no entry matches. A null sort matches on exchange alone. A
            // type that is not a number sets type to 0, as int.TryParse does on failure. Example:
            // the entry HK_3_5 sends exchange HK, sort 3 to the link of type 5, or to the quote
            // link when no type-5 link is open.
            int type = (int)ServerType.Quote;
            string[] p = Premissions().FirstOrDefault(x => x.Length > 2 && x[0] == exchange && (sort == null || x[1] == sort));
            if (p != null) int.TryParse(p[2], out type);
            return Link((ServerType)type) ?? Link(ServerType.Quote);
        }

        static TcpLink LinkFor(QuoteGoods g)
        {
            // The sort is matched as the numeric value of the goods' Sort.
            return LinkFor(g.ExchangeCode, ((int)g.Sort).ToString());
        }

        static TcpLink Link(ServerType type)
        {
            TcpLink l;
            // Null when no link of that type is open; most senders then log and drop the request.
            lock (m_Lock) return m_Links.TryGetValue(type, out l) ? l : null;
        }
        #endregion

        #region requests
        /// <summary>
        /// Tag2 is the cache type itself. MDATE2 is appended to the layout's row, and a null new
        /// premission is sent as empty.
        /// </summary>
        public static void RequestCache(int cacheType, string since, string premission, string newPremission)
        {
            XmlDataRow row = NetLinkerFunction.BuildRow(RequestItemsType.RequestFinanceData, cacheType.ToString(), since, premission);
            row.Add(new XmlFieldValue("MDATE2", FieldValueType.String, newPremission ?? string.Empty));
            Send(Link(ServerType.Center), PrimaryFunction.Login, cacheType, row);
        }

        public static void RequestExchangeDate()
        {
            Send(Link(ServerType.Center), PrimaryFunction.Login, (int)AppFunction.ExchangeDate, Code(RequestItemsType.RequestOnlyFunCode, AppFunction.ExchangeDate));
        }

        /// <summary>Snapshot quotes: one row per exchange with the codes comma-separated.</summary>
        public static void RequestTikQuote(ICollection<QuoteGoods> goods, QuoteHistoryRequestType type)
        {
            // Goes out as Tag HisQuote with the request type in Tag2 and in each row.
            SendByExchange(goods, PrimaryFunction.HisQuote, (int)type);
        }

        /// <summary>Replaces the subscription of pushed ticks by these goods (and the main goods).</summary>
        public static void RequestNotifyQuote(ICollection<QuoteGoods> goods)
        {
            // Null goods are dropped, and the main goods is added once if it is missing.
            List<QuoteGoods> all = goods == null ? new List<QuoteGoods>() : goods.Where(g => g != null).ToList();
            MainGoodsHandleDelegate main = GetMainGoodsHandle;
            QuoteGoods mg = main == null ? null : main();
            if (mg != null && !all.Contains(mg)) all.Add(mg);
            // The whole map is replaced, so Pushed drops records for goods no longer listed; goods
            // sharing an Id keep the last one. An empty list clears the map but sends nothing,
            // because SendByExchange has no group to send.
            lock (m_Notify)
            {
                m_Notify.Clear();
                foreach (QuoteGoods g in all) m_Notify[g.Id] = g;
            }
            SendByExchange(all, PrimaryFunction.QuoteMessage, 0);
        }

        /// <summary>
        /// Groups goods by the link LinkFor picks and then by exchange, and sends one datagram per
        /// link with one row per exchange of distinct, comma-joined codes: SH goods 600000, 600000
        /// and 600001 give one row with "600000,600001". Goods with no link form a null group and
        /// are not sent.
        /// </summary>
        static void SendByExchange(IEnumerable<QuoteGoods> goods, PrimaryFunction tag, int code)
        {
            if (goods == null) return;
            foreach (var byLink in goods.Where(g => g != null).GroupBy(g => LinkFor(g)))
            {
                XmlDataTable table = new XmlDataTable("Goods");
                foreach (var ex in byLink.GroupBy(g => g.ExchangeCode))
                    table.Add(NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteTick, ex.Key, string.Join(",", ex.Select(g => g.GoodsCode).Distinct()), code.ToString()));
                DatagramPack pack = new DatagramPack();
                pack.SetFunctionTag((int)tag);
                pack.SetFunctionTag2(code);
                pack.AddTable(table);
                if (byLink.Key != null) byLink.Key.Send(pack.MakeDatagramByDataSet());
            }
        }

        public static void RequestHisQuoteChart(ReqViewHisArgs e)
        {
            // The request type is the character code of ReqType's first character, so "A" gives
            // 65. A null or empty ReqType gives Unknown.
            int type = string.IsNullOrEmpty(e.ReqType) ? (int)QuoteHistoryRequestType.Unknown : e.ReqType[0];
            SendHistory(LinkFor(e.ExchangeCode, e.WareSort), e.ExchangeCode, e.WareCode, type, e.DataLen, e.StartTime, e.EndTime);
        }

        static void SendHistory(TcpLink link, string exchange, string code, int type, int len, string start, string end)
        {
            Send(link, PrimaryFunction.HisQuote, type, NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteMultiLine,
                exchange, code, type.ToString(), len.ToString(), start, end));
        }

        static void SendHistory(QuoteGoods g, QuoteHistoryRequestType type, int len, DateTime? day)
        {
            // With a day, the range is that whole day from 00:00:00 to 23:59:59; without one,
            // start and end are sent empty.
            SendHistory(LinkFor(g), g.ExchangeCode, g.GoodsCode, (int)type, len,
                day.HasValue ? day.Value.ToString("yyyy-MM-dd 00:00:00") : "", day.HasValue ? day.Value.ToString("yyyy-MM-dd 23:59:59") : "");
        }

        /// <summary>Asks the central server for the goods group's trading times on a past day.</summary>
        public static void RequestHisOpenClose(QuoteGoods goods, DateTime day)
        {
            // Goes to the central link. The date is sent without a time, and the sort as its
            // number.
            Send(Link(ServerType.Center), PrimaryFunction.Login, (int)AppFunction.HisOpenClose, NetLinkerFunction.BuildRow(RequestItemsType.RequestXxdl,
                ((int)AppFunction.HisOpenClose).ToString(), goods.ExchangeCode, goods.GoodsCode, day.ToString("yyyy-MM-dd"), ((int)goods.Sort).ToString()));
        }

        /// <summary>The latest day's trades, the last <paramref name="count"/> (0 = all).</summary>
        public static void RequestGoodsChange(QuoteGoods goods, int count)
        {
            SendHistory(goods, QuoteHistoryRequestType.GoodsChangeDetail, count, null);
        }

        public static void RequestGoodsChangeHistory(QuoteGoods goods, int count, DateTime day)
        {
            SendHistory(goods, QuoteHistoryRequestType.时序成交, count, day);
        }

        public static void RequestPriceVolume(QuoteGoods goods, int count)
        {
            // Uses the same request type as RequestPriceVolumeHistory; only the missing day range
            // tells them apart.
            SendHistory(goods, QuoteHistoryRequestType.价量统计历史分笔, count, null);
        }

        public static void RequestPriceVolumeHistory(QuoteGoods goods, int count, DateTime day)
        {
            SendHistory(goods, QuoteHistoryRequestType.价量统计历史分笔, count, day);
        }

        public static void RequestHKBroker(QuoteGoods goods)
        {
            SendHistory(goods, QuoteHistoryRequestType.RealHK3SeqListCheck, 0, null);
        }

        public static void RequestGoodsValueData(QuoteGoods goods)
        {
            SendBroker(AppFunction.BoardExtendInfoReqResponse, goods.ExchangeCode, goods.GoodsCode);
        }

        public static void RequestConditionVigilanceExtendInfom(Collection<QuoteGoods> goods)
        {
            foreach (var ex in goods.Where(g => g != null).GroupBy(g => g.ExchangeCode))
                SendBroker(AppFunction.BoardExtendInfoReqResponse, ex.Key, string.Join(",", ex.Select(g => g.GoodsCode).Distinct()));
        }

        public static void RequestWarrantData(QuoteGoods goods)
        {
            SendBroker(AppFunction.WarrantProductExtendRes, goods.ExchangeCode, goods.GoodsCode);
        }

        public static void RequestWarrantData(string exchange, string codes)
        {
            SendBroker(AppFunction.WarrantProductExtendRes, exchange, codes);
        }

        static void SendBroker(AppFunction code, string exchange, string codes)
        {
            // Uses the 经纪服务器 link when open, else the quote link.
            Send(Link(ServerType.经纪服务器) ?? Link(ServerType.Quote), PrimaryFunction.Login, (int)code,
                NetLinkerFunction.BuildRow(RequestItemsType.RequestByExchangeWrtCodes, ((int)code).ToString(), exchange, codes));
        }

        public static void RequestGoodsNews(QuoteGoods goods, int length, NewsKind kind)
        {
            // StoreNews, PeriodicNews and Good map to their own codes; any other kind asks for the
            // latest news.
            AppFunction code = kind == NewsKind.StoreNews ? AppFunction.GetStoreLatestNews : kind == NewsKind.PeriodicNews ? AppFunction.GetPeriodicLatestNews
                : kind == NewsKind.Good ? AppFunction.GetQuoteNewsBar : AppFunction.GetLatestNews;
            Send(Link(ServerType.Quote), PrimaryFunction.Login, (int)code,
                NetLinkerFunction.BuildRow(RequestItemsType.RequestNews, ((int)code).ToString(), goods.ExchangeCode, goods.GoodsCode, length.ToString()));
        }

        /// <summary>News marks of a goods for the chart's time range.</summary>
        public static void RequestMine(ReqViewHisArgs e)
        {
            // Shares the GetLatestNews code with RequestGoodsNews, so its reply is decoded by the
            // same news branch of Received.
            Send(Link(ServerType.Quote), PrimaryFunction.Login, (int)AppFunction.GetLatestNews, NetLinkerFunction.BuildRow(RequestItemsType.RequestXxdl,
                ((int)AppFunction.GetLatestNews).ToString(), e.ExchangeCode, e.WareCode, e.StartTime, e.EndTime));
        }

        /// <summary>The newest <paramref name="count"/> rolling headlines changed after <paramref name="since"/>.</summary>
        public static void RequestRollingNews(DateTime since, int count)
        {
            // Exchange and code are empty, so the request covers all goods; the changed-after time
            // is added as LastTime.
            XmlDataRow row = NetLinkerFunction.BuildRow(RequestItemsType.RequestNews, ((int)AppFunction.GetQuoteNewsBar).ToString(), "", "", count.ToString());
            row.Add(new XmlFieldValue("LastTime", FieldValueType.String, since.ToString("yyyy-MM-dd HH:mm:ss")));
            Send(Link(ServerType.Quote), PrimaryFunction.Login, (int)AppFunction.GetQuoteNewsBar, row);
        }

        public static void RequestNotice(string groupCode, DateTime since)
        {
            // The time is sent with milliseconds.
            Send(Link(ServerType.Quote), PrimaryFunction.Login, (int)AppFunction.GetNoticeByGroupCode, NetLinkerFunction.BuildRow(RequestItemsType.RequestFinanceData,
                ((int)AppFunction.GetNoticeByGroupCode).ToString(), since.ToString("yyyy-MM-dd HH:mm:ss.fff"), groupCode));
        }

        /// <summary>
        /// One request per goods group (exchange and sort); Column1 is the sort field, the rest the columns the reply
        /// carries. Returns the number of replies to wait for.
        /// </summary>
        public static int RequestQuoteSort(List<GoodsSortInfo> infos)
        {
            int sent = 0;
            foreach (GoodsSortInfo info in infos)
            {
                // At most nine of these columns are sent, after the sort field.
                string[] cols = (info.NeedDataColumn ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Sends one request per sort in the comma or semicolon list. GoodsSort "1;2" with
                // a quote link open sends two and returns 2.
                foreach (string sort in (info.GoodsSort ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    List<string> values = new List<string> { info.ExchangeCode, sort.Trim(), ((int)QuoteHistoryRequestType.SortContrast).ToString(), info.FieldName };
                    values.AddRange(cols.Take(9));
                    TcpLink link = LinkFor(info.ExchangeCode, sort.Trim());
                    // LinkFor falls back to the quote link, so a sort is skipped only when that
                    // link is missing too; skipped sorts are not counted.
                    if (link == null) continue;
                    Send(link, PrimaryFunction.HisQuote, (int)QuoteHistoryRequestType.SortContrast,
                        NetLinkerFunction.BuildRow(RequestItemsType.RequestHisQuoteSortGoodsGroupMultiCol, values.ToArray()));
                    sent++;
                }
            }
            return sent;
        }

        /// <summary>Factor list changed since the time, and the factor unit configuration.</summary>
        public static void RequestConditionIndex(string since)
        {
            // Two independent requests to the public quote link; Send logs and drops each one when
            // that link is missing.
            Send(Link(ServerType.Public_QuoteServer), PrimaryFunction.Login, (int)AppFunction.QuoteServerGetFactorsList, NetLinkerFunction.BuildRow(RequestItemsType.RequestCacheData,
                ((int)AppFunction.QuoteServerGetFactorsList).ToString(), since));
            Send(Link(ServerType.Public_QuoteServer), PrimaryFunction.Login, (int)AppFunction.QuoteServerGetIndexConfig, Code(RequestItemsType.RequestOnlyFunCode, AppFunction.QuoteServerGetIndexConfig));
        }

        /// <summary>Factor values: the table's rows (iszdy, index code, caption, value, report time) go as they are.</summary>
        public static void RequestIndexContent(DataTable table)
        {
            SendTable(AppFunction.QuoteServerLoadFactorValue, table.Rows.Cast<DataRow>(), null);
        }

        public static void RequestDataDistillCatalog(string since)
        {
            Send(Link(ServerType.Public_QuoteServer), PrimaryFunction.Login, (int)AppFunction.QuoteServerGetExtractionCatalog, NetLinkerFunction.BuildRow(RequestItemsType.RequestCacheData,
                ((int)AppFunction.QuoteServerGetExtractionCatalog).ToString(), since));
        }

        /// <summary>Extraction of the catalogue rows' fields for the goods list ("exchange code,...").</summary>
        public static void RequestDistllContent(DataRow[] rows, string goodsList)
        {
            SendTable(AppFunction.QuoteServerGetExtractionContent, rows, goodsList);
        }

        /// <summary>
        /// Sends a Head row holding the code, an empty exchange and the goods list, plus a Rows
        /// table with every column of every row as a string (DBNull becomes empty). Without a
        /// public quote link it drops the request without logging, unlike Send.
        /// </summary>
        static void SendTable(AppFunction code, IEnumerable<DataRow> rows, string goodsList)
        {
            DatagramPack pack = new DatagramPack();
            pack.SetFunctionTag((int)PrimaryFunction.Login);
            pack.SetFunctionTag2((int)code);
            XmlDataTable head = new XmlDataTable("Head");
            head.Add(NetLinkerFunction.BuildRow(RequestItemsType.RequestByExchangeWrtCodes, ((int)code).ToString(), "", goodsList));
            pack.AddTable(head);
            XmlDataTable table = new XmlDataTable("Rows");
            foreach (DataRow r in rows)
            {
                XmlDataRow x = new XmlDataRow();
                foreach (DataColumn c in r.Table.Columns)
                    x.Add(new XmlFieldValue(c.ColumnName, FieldValueType.String, Convert.ToString(r[c])));
                table.Add(x);
            }
            pack.AddTable(table);
            TcpLink link = Link(ServerType.Public_QuoteServer);
            if (link != null) link.Send(pack.MakeDatagramByDataSet());
        }

        /// <summary>
        /// A row holding only the function code.
        /// </summary>
        static XmlDataRow Code(Dictionary<string, FieldValueType> layout, AppFunction code)
        {
            return NetLinkerFunction.BuildRow(layout, ((int)code).ToString());
        }

        /// <summary>
        /// Packs a single XML row; SendByExchange and SendTable build datagrams with whole tables
        /// instead.
        /// </summary>
        static Datagram Pack(PrimaryFunction tag, int code, XmlDataRow row)
        {
            DatagramPack pack = new DatagramPack();
            pack.SetFunctionTag((int)tag);
            pack.SetFunctionTag2(code);
            pack.SetDataRow(row);
            return pack.MakeDatagramByDataRow();
        }

        static void Send(TcpLink link, PrimaryFunction tag, int code, XmlDataRow row)
        {
            // A missing link or row is logged and the request dropped; callers get no error.
            if (link == null || row == null)
            {
                AddinConsole.FileLog.Write("no link for request " + tag + "/" + code);
                return;
            }
            link.Send(Pack(tag, code, row));
        }
        #endregion

        #region replies
        /// <summary>
        /// Binary HisQuote replies go straight to HisResponse. Other replies are read as XML,
        /// dropped with a log line if they hold an Error table, routed to the log-on or password
        /// waits, decoded by the switch, or else turned into CacheResponseData. Any exception is
        /// logged, and nothing is raised for that datagram.
        /// </summary>
        static void Received(TcpLink link, Datagram dtg)
        {
            ServerType type = link.ServerType;
            try
            {
                if (dtg.Tag == (byte)PrimaryFunction.HisQuote)
                {
                    Raise(HisResponse, type, dtg.Tag2, MessageDataResolver.ByteArrayFromDatagram(dtg));
                    return;
                }
                XmlDataSet ds = MessageDataResolver.ToXmlDataSet(dtg);
                XmlDataTable error = Table(ds, "Error");
                if (error != null)
                {
                    AddinConsole.FileLog.Write("server refused " + dtg.Tag2 + ": " + (error.Count > 0 ? error[0]["Message"] : ""));
                    return;
                }
                int code = dtg.Tag2;
                if (code == (int)CommAppFunction.LogOn)
                {
                    // Quote and broker links also send the log-on datagram; only the central
                    // link's reply may complete LogOn's wait.
                    if (link.ServerType == ServerType.Center)
                    {
                        m_LogOnReply = ds.FirstRow;
                        m_LogOnArrived.Set();
                    }
                    return;
                }
                if (code == (int)CommAppFunction.ModifyPassword)
                {
                    // Accepted from any link, unlike the log-on reply.
                    m_PasswordReply = ds.FirstRow;
                    m_PasswordArrived.Set();
                    return;
                }
                // Codes not listed here fall to the cache branch below: cache types, the factor
                // list and the extraction catalogue.
                switch ((AppFunction)code)
                {
                    case AppFunction.ExchangeDate:
                        ExchangeDates(Rows(ds, "Data"));
                        return;
                    case AppFunction.HisOpenClose:
                        foreach (XmlDataRow r in Rows(ds, "Data"))
                        {
                            // int.Parse throws on a non-numeric Sort, which skips the remaining
                            // rows through the catch.
                            GoodsGroupConfig config = new GoodsGroupConfig(r["Exchange"], (GoodsType)int.Parse(r["Sort"]));
                            config.HistoryMark = r["HistoryMark"];
                            EventHandler<GoodsGroupConfigEventArgs> h = GoodsGroupHistoryConfigAccept;
                            if (h != null) h(null, new GoodsGroupConfigEventArgs(config));
                        }
                        return;
                    case AppFunction.BoardExtendInfoReqResponse:
                        foreach (XmlDataRow r in Rows(ds, "Data"))
                        {
                            ExtendInfoResponseData d = new ExtendInfoResponseData(r["Exchange"], r["SecCode"]);
                            // Dec turns a missing or unreadable field into 0.
                            d.YearHigh = Dec(r["YearHigh"]); d.YearLow = Dec(r["YearLow"]); d.AvpmPer5Day = Dec(r["AvpmPer5Day"]);
                            d.MarketValue = Dec(r["MarketValue"]); d.VolumeRatio = Dec(r["VolumeRatio"]);
                            Raise(Response, type, code, d);
                        }
                        return;
                    case AppFunction.WarrantProductExtendRes:
                        foreach (XmlDataRow r in Rows(ds, "Data"))
                        {
                            WarrantResponseData d = new WarrantResponseData(r["Exchange"], r["SecCode"]);
                            d.ImpliedVolatility = Dec(r["ImpliedVolatility"]); d.EntitlementRatio = Dec(r["EntitlementRatio"]);
                            // The casts drop the fraction, so "12.7" gives 12.
                            d.ExercisePrice = Dec(r["ExercisePrice"]); d.OutRate = Dec(r["OutRate"]); d.TotalQuantity = (long)Dec(r["TotalQuantity"]);
                            d.CallPrice = Dec(r["CallPrice"]); d.OutstandingQuantity = (int)Dec(r["OutstandingQuantity"]);
                            d.OutBidVolume = (int)Dec(r["OutBidVolume"]); d.OutBidAverage = Dec(r["OutBidAverage"]);
                            d.OutAskVolume = (int)Dec(r["OutAskVolume"]); d.OutAskAverage = Dec(r["OutAskAverage"]);
                            d.LastTradeDate = Date(r["LastTradeDate"]); d.MaturityDays = (int)Dec(r["MaturityDays"]);
                            Raise(Response, type, code, d);
                        }
                        return;
                    case AppFunction.GetLatestNews:
                    case AppFunction.GetStoreLatestNews:
                    case AppFunction.GetPeriodicLatestNews:
                        {
                            // A reply without a Head gets an empty row, so the news are still
                            // raised.
                            XmlDataRow head = Rows(ds, "Head").FirstOrDefault() ?? new XmlDataRow();
                            QuoteNews qn = new QuoteNews(new Goods(head["Exchange"], head["SecCode"]));
                            qn.List = NewsLines(ds);
                            Raise(Response, type, code, qn);
                        }
                        return;
                    case AppFunction.GetQuoteNewsBar:
                        {
                            XmlDataRow head = Rows(ds, "Head").FirstOrDefault() ?? new XmlDataRow();
                            NewsResponseData d = new NewsResponseData(Date(head["ModifyDate"]), NewsLines(ds));
                            d.Mark = head["Mark"];
                            Raise(Response, type, code, d);
                        }
                        return;
                    case AppFunction.GetNoticeByGroupCode:
                        Raise(Response, type, code, Rows(ds, "Data").Select(r => new Notice
                        {
                            ID = r["ID"], Title = r["Title"], Content = r["Content"], PublisherDate = Date(r["PublisherDate"]), MDate = Date(r["MDate"])
                        }).ToList());
                        return;
                    case AppFunction.QuoteServerGetIndexConfig:
                        {
                            XmlDocument doc = new XmlDocument();
                            // Throws when there is no Data row or the XML is invalid; the catch
                            // logs it and nothing is raised.
                            doc.LoadXml(Rows(ds, "Data").First()["Xml"]);
                            Raise(Response, type, code, doc);
                        }
                        return;
                    case AppFunction.QuoteServerLoadFactorValue:
                    case AppFunction.QuoteServerGetExtractionContent:
                        Raise(Response, type, code, ToDataTable(Rows(ds, "Data")));
                        return;
                }
                // The rest are tables of changed rows: caches, factor list, extraction catalogue.
                XmlDataRow h0 = Rows(ds, "Head").FirstOrDefault();
                // Without a Head, the cache time is DateTime.MinValue.
                CacheResponseData cache = new CacheResponseData(h0 == null ? DateTime.MinValue : Date(h0["CacheTime"]));
                foreach (XmlDataRow r in Rows(ds, "Data"))
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    // Each row becomes a name-to-text map; a repeated field name keeps its last
                    // value.
                    foreach (XmlFieldValue f in r) dic[f.Name] = f.Text;
                    cache.DataCollection.Add(dic);
                }
                Raise(Response, type, code, cache);
            }
            catch (Exception ex)
            {
                AddinConsole.FileLog.Write(ex);
            }
        }

        /// <summary>Sets each exchange's trade date on its goods groups; an exchange marked invalid is removed.</summary>
        static void ExchangeDates(IEnumerable<XmlDataRow> rows)
        {
            foreach (XmlDataRow r in rows)
            {
                // IsValid "0" raises DelCacheGoodsByExchange with the exchange code and sets no
                // date for it.
                if (r["IsValid"] == "0")
                {
                    EventHandler<EventArgs> d = DelCacheGoodsByExchange;
                    if (d != null) d(r["Exchange"], EventArgs.Empty);
                    continue;
                }
                // An unreadable TradeDate becomes DateTime.MinValue and is applied like any other
                // date.
                DateTime date = Date(r["TradeDate"]);
                // Assigns only when the date differs, so the setter runs only on a real change.
                foreach (GoodsGroupConfig config in GroupConfigManager.Configs)
                    if (config.ExchangeCode == r["Exchange"] && config.TradeDate != date)
                        config.TradeDate = date;
            }
        }

        /// <summary>Pushed 181-byte records, raised as TikQuote for the subscribed goods.</summary>
        static void Pushed(TcpLink link, Datagram dtg)
        {
            // Only whole records are read: 400 bytes give two records (362 bytes) and the 38 bytes
            // left over are ignored. Null data reads nothing.
            byte[] data = MessageDataResolver.ByteArrayFromDatagram(dtg);
            EventHandler<ResponseTikQuoteEventArgs> h = TikQuote;
            for (int i = 0; data != null && i + 181 <= data.Length; i += 181)
            {
                // The code is 7 ASCII bytes at offset 2 with trailing NUL and space trimmed; the
                // lookup key is the byte at offset 1 as a decimal number, a space, and the code.
                string code = System.Text.Encoding.ASCII.GetString(data, i + 2, 7).TrimEnd('\0', ' ');
                QuoteGoods g;
                lock (m_Notify)
                    if (!m_Notify.TryGetValue(data[i + 1] + " " + code, out g)) continue;
                // The tick time is BasicDateTime plus the int32 seconds at offset 33, read in the
                // machine's byte order as BitConverter does.
                TikQuote tik = new TikQuote { Goods = g, Time = ApplicationParamater.BasicDateTime.AddSeconds(BitConverter.ToInt32(data, i + 33)), LocalTime = DateTime.Now };
                // Prices are 4-byte floats at the offsets given; total volume is an int64 at 61
                // and turnover a double at 69.
                tik.TikValue[QuoteTikPart.Preclose] = F(data, i + 13);
                tik.TikValue[QuoteTikPart.Open] = F(data, i + 21);
                tik.TikValue[QuoteTikPart.High] = F(data, i + 25);
                tik.TikValue[QuoteTikPart.Low] = F(data, i + 29);
                tik.TikValue[QuoteTikPart.Last] = F(data, i + 37);
                tik.TikValue[QuoteTikPart.TotalVolume] = BitConverter.ToInt64(data, i + 61);
                tik.TikValue[QuoteTikPart.TotalTurnover] = (decimal)BitConverter.ToDouble(data, i + 69);
                QuoteTikPart[] bids = { QuoteTikPart.Bid, QuoteTikPart.Bid2, QuoteTikPart.Bid3, QuoteTikPart.Bid4, QuoteTikPart.Bid5 };
                QuoteTikPart[] asks = { QuoteTikPart.Ask, QuoteTikPart.Ask2, QuoteTikPart.Ask3, QuoteTikPart.Ask4, QuoteTikPart.Ask5 };
                // Five levels read 4 bytes apart: bids at offsets 77 to 93, asks at 117 to 133.
                for (int k = 0; k < 5; k++)
                {
                    tik.TikValue[bids[k]] = F(data, i + 77 + 4 * k);
                    tik.TikValue[asks[k]] = F(data, i + 117 + 4 * k);
                }
                if (h != null) h(link, new ResponseTikQuoteEventArgs(tik));
            }
        }

        /// <summary>
        /// Converting a NaN, an infinity or an out-of-range float to decimal throws
        /// OverflowException, and Pushed does not catch it.
        /// </summary>
        static decimal F(byte[] b, int at)
        {
            return (decimal)BitConverter.ToSingle(b, at);
        }

        static Collection<QuoteNewsLine> NewsLines(XmlDataSet ds)
        {
            // Id and Kind go through Dec, so a non-numeric value becomes 0.
            return new Collection<QuoteNewsLine>(Rows(ds, "News").Select(r => new QuoteNewsLine
            {
                Id = (int)Dec(r["Id"]), Kind = (int)Dec(r["Kind"]), Title = r["Title"], Time = Date(r["Time"])
            }).ToList());
        }

        /// <summary>
        /// Columns are the union of all field names in first-seen order, all typed as string; a row
        /// that lacks a field leaves that cell DBNull.
        /// </summary>
        static DataTable ToDataTable(IEnumerable<XmlDataRow> rows)
        {
            DataTable t = new DataTable("Data");
            foreach (XmlDataRow r in rows)
            {
                foreach (XmlFieldValue f in r)
                    if (!t.Columns.Contains(f.Name)) t.Columns.Add(f.Name);
                DataRow d = t.NewRow();
                foreach (XmlFieldValue f in r) d[f.Name] = f.Text;
                t.Rows.Add(d);
            }
            return t;
        }

        static XmlDataTable Table(XmlDataSet ds, string name)
        {
            // The first table with that name, or null when there is none.
            return ds.FirstOrDefault(t => t.Name == name);
        }

        static IEnumerable<XmlDataRow> Rows(XmlDataSet ds, string name)
        {
            // Returns an empty table instead of null, so loops simply run zero times.
            return Table(ds, name) ?? new XmlDataTable(name);
        }

        static decimal Dec(string s)
        {
            decimal d;
            // Invariant culture with NumberStyles.Any, so "1,234.5" gives 1234.5; anything
            // unparsable gives 0.
            return decimal.TryParse(s, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        static DateTime Date(string s)
        {
            DateTime d;
            // An unparsable or null string gives DateTime.MinValue.
            return DateTime.TryParse(s, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d) ? d : DateTime.MinValue;
        }

        static T Parse<T>(string s, T def) where T : struct
        {
            T v;
            // Accepts enum names case-insensitively and also numeric strings; null or unmatched
            // text returns the default.
            return Enum.TryParse(s, true, out v) ? v : def;
        }

        static void Raise(EventHandler<ResponseEventArgs> handler, ServerType type, int code, object data)
        {
            // The sender is always null; listeners tell replies apart by the server type and the
            // code.
            if (handler != null) handler(null, new ResponseEventArgs(type, code, data));
        }

        static void RaiseNet(ServerInfo info, ClientNetState state)
        {
            // The handler is copied to a local first, so an unsubscribe between the check and the
            // call cannot leave a null.
            EventHandler<ClientNetEventArgs> h = NetEvents;
            if (h != null) h(null, new ClientNetEventArgs(info, state));
        }
        #endregion
    }
}
