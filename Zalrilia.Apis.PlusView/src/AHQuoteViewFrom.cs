/*
 * Shows one pair of listings, with the A listing in the top row and the H listing in the bottom
 * row, and gives each a price card, a detail tab and a minute chart. Selecting a pair reruns
 * OnMainGoodsChanged. That happens through InitAHQuoteView, PageUp/PageDown paging, window
 * activation or a close notice. It fills configs, registers both listings under AHViewGoodsKey,
 * binds the six controls and requests previews. Manager events are hooked in the constructor and
 * routed to whichever controls hold the matching listing, by Id or by Equals. Every handler
 * returns early while no pair is set. FormClosed removes the subscriptions and unhooks the events,
 * and Dispose unhooks them again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.Users;
using DevExpress.XtraBars;

namespace Zalrilia.Apis.PlusView
{
    /// <summary>
    /// Public entry points are the two constructors, InitAHQuoteView and the TradeDetailOpen event.
    /// Everything else reacts to manager events, keys, activation and the chart context menu.
    /// </summary>
    public class AHQuoteViewFrom : Form, IAHViewOperate
    {
        /// <summary>
        /// The key objects are compared by identity only. tradeDetailOpen indexes this form's
        /// Events list, and AHViewGoodsKey identifies this view's subscriptions.
        /// </summary>
        private static object tradeDetailOpen = new object();
        private object AHViewGoodsKey = new object();

        /// <summary>
        /// Pair list handed in by InitAHQuoteView and kept as the same reference the caller passed.
        /// Paging and the symbol wizard look pairs up in it. It stays null when the form was built
        /// with the one-pair constructor and InitAHQuoteView never ran, so both features then do
        /// nothing.
        /// </summary>
        private Collection<AHGoods> m_GoodsList;
        /// <summary>
        /// The pair currently shown. It is null until a pair passes through the MainGoods setter,
        /// and every quote handler tests it before touching the controls.
        /// </summary>
        private AHGoods m_MainGoods;
        /// <summary>
        /// -1 means no list position is known. Paging does nothing until InitAHQuoteView sets an
        /// index.
        /// </summary>
        private int m_GoodsIndex = -1;

        /// <summary>
        /// Owns barManager1 and popupMenu1, which are created with this container, so disposing it
        /// in Dispose releases both.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Zalrilia.Apis.CommonControl.Quote.QuoteChart quoteChart1;
        private Zalrilia.Apis.CommonControl.Quote.QuoteChart quoteChart2;
        private Zalrilia.Apis.CommonControl.PriceCard priceCard1;
        private Zalrilia.Apis.CommonControl.PriceCard priceCard2;
        private Zalrilia.Apis.CommonControl.Quote.PriceDetailTabControl priceDetailTabControl2;
        private Zalrilia.Apis.CommonControl.Quote.PriceDetailTabControl priceDetailTabControl1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barAOpen;
        private DevExpress.XtraBars.BarButtonItem barAAdd;
        private DevExpress.XtraBars.BarButtonItem barADelete;

        /// <summary>
        /// 当前打开的AHBGoods
        /// </summary>
        private int GoodsIndex
        {
            // Read-only view of the position. Writes go straight to m_GoodsIndex in
            // InitAHQuoteView and FindGoodsByIncrease.
            get { return m_GoodsIndex; }
        }

        /// <summary>
        /// Readable by subclasses, but only this class can change the pair, so every change goes
        /// through the equality check in the setter.
        /// </summary>
        protected AHGoods MainGoods
        {
            get { return m_MainGoods; }
            private set
            {
                // The setter ignores null and any pair equal to the current one, so reassigning
                // the same pair never re-subscribes. Activation calls OnMainGoodsChanged directly
                // to force a full refresh.
                if (value != null && !value.Equals(m_MainGoods))
                {
                    m_MainGoods = value;
                    OnMainGoodsChanged();
                }
            }
        }

        /// <summary>
        /// Handlers live in the form's Events list under the static key. The two detail-tab
        /// handlers read that list and raise the event with this form as sender.
        /// </summary>
        public event EventHandler<TradeDetailEventArgs> TradeDetailOpen
        {
            add { this.Events.AddHandler(tradeDetailOpen, value); }
            remove { this.Events.RemoveHandler(tradeDetailOpen, value); }
        }

        /// <summary>
        /// 商品选择变更
        /// </summary>
        private void OnMainGoodsChanged()
        {
            // The title prefix follows the H listing's Sort, while the name in brackets always
            // comes from the A listing.
            if (m_MainGoods.HGoods.Sort == GoodsType.AB)
            {
                // For example, with an AB-sorted H listing the title becomes AB行情分时 followed by
                // the A name in brackets. Any other Sort gives the AH prefix.
                this.Text = string.Format("AB行情分时[{0}]", m_MainGoods.AGoods.Name);
            }
            else
            {
                this.Text = string.Format("AH行情分时[{0}]", m_MainGoods.AGoods.Name);
            }

            // Configs are filled before the controls receive the goods and before any request is
            // sent, so the controls and responses see configured listings.
            GroupConfigManager.FillConfig(m_MainGoods.AGoods);
            GroupConfigManager.FillConfig(m_MainGoods.HGoods);
            // The quote subscription is registered before FillGoods binds the controls, and each
            // rerun registers again under the same key.
            NotifyGoodsManager();
            // Controls are bound after both configs are filled, so a chart reading Config during
            // binding sees the filled value.
            FillGoods();
            // The change manager receives H first, then A. The quote subscription below receives A
            // first, then H.
            Collection<GoodsBase> test = new Collection<GoodsBase>();
            test.Add(m_MainGoods.HGoods);
            test.Add(m_MainGoods.AGoods);
            // Both registrations use this form's AHViewGoodsKey. FormClosed removes them under that
            // same key.
            GoodsChangeManager.AddGoods(AHViewGoodsKey, test);
            // The change preview is always requested for the pair. Volume previews below go only
            // to listings with HasVolume, and extended info is requested for both listings
            // unconditionally.
            QuoteGoodsManager.RequestGoodsChangePreview(m_MainGoods.AGoods, m_MainGoods.HGoods);
            //requist
            if (m_MainGoods.AGoods.HasVolume)
                QuoteGoodsManager.RequestPriceVolumePreview(m_MainGoods.AGoods);
            if (m_MainGoods.HGoods.HasVolume)
                QuoteGoodsManager.RequestPriceVolumePreview(m_MainGoods.HGoods);

            QuoteGoodsManager.RequestGoodsExtendInfo(m_MainGoods.AGoods);
            QuoteGoodsManager.RequestGoodsExtendInfo(m_MainGoods.HGoods);

        }
        /// <summary>
        /// 通告行情V层，需要订阅的商品变动。
        /// </summary>
        private void NotifyGoodsManager()
        {
            // The subscription collection takes the A listing's category for both listings, and A
            // is passed as the main goods.
            GoodsKeyedCollection list = new GoodsKeyedCollection(m_MainGoods.AGoods.Category);
            // A is added before H. The same A listing is also passed separately as the main goods
            // of this subscription.
            list.Add(m_MainGoods.AGoods);
            list.Add(m_MainGoods.HGoods);
            QuoteGoodsManager.AddGoods(AHViewGoodsKey, list, m_MainGoods.AGoods);

        }

        /// <summary>
        /// 选择商品
        /// </summary>
        private void FillGoods()
        {
            // Cards and detail tabs in the top row show the A listing, and the bottom row shows H,
            // matching the table layout rows 0 and 1.
            quoteChart1.Goods = MainGoods.AGoods;
            // The bottom chart gets H. This split must match the one in the one-pair constructor
            // and in the handlers, which compare each tab or card against its own listing.
            quoteChart2.Goods = MainGoods.HGoods;
            priceCard1.Goods = MainGoods.AGoods;
            // RowAutoHeight is switched on here even though the designer sets it false, so the
            // card lays out after it has a listing.
            priceCard1.RowAutoHeight = true;

            priceCard2.Goods = MainGoods.HGoods;
            priceCard2.RowAutoHeight = true;
            priceDetailTabControl1.Goods = MainGoods.AGoods;
            priceDetailTabControl2.Goods = MainGoods.HGoods;
        }

        /// <summary>
        /// 当前商品选择页面
        /// </summary>
        public AHQuoteViewFrom()
        {
            // The controls must exist before RegiterEvent, because any manager event raised
            // afterwards reaches handlers that read their Goods.
            InitializeComponent();
            RegiterEvent();
            // Asks for focus right after construction. KeyPress and KeyUp depend on the form
            // receiving keys, which KeyPreview makes possible.
            this.Focus();
        }

        #region widows窗口针对商品的操纵

        /// <summary>
        /// 初始化Ah附加界面
        /// </summary>
        public void InitAHQuoteView(AHGoods goods, Collection<AHGoods> goodslist, int index)
        {
            // A null pair leaves the list, the index and the subscriptions untouched.
            if (goods == null)
                return;
            // No range check is made. An index of -1, or one outside goodslist, later makes
            // FindGoodsByIncrease return without moving.
            m_GoodsList = goodslist;
            m_GoodsIndex = index;
            // The list and index are stored before MainGoods is assigned, because the setter runs
            // OnMainGoodsChanged at once. The index must be the position of goods in goodslist for
            // PageUp/PageDown to step correctly.
            MainGoods = goods;
        }
        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegiterEvent()
        {
            // The handlers stay attached until UnRegiterEvent runs from FormClosed or Dispose, so
            // each open form receives every notice and filters it against its own pair.
            QuoteGoodsManager.NeedRefreshQuote += QuoteGoodsManager_NeedRefreshQuote;
            QuoteGoodsManager.QuoteGoodsClose += QuoteGoodsManager_QuoteGoodsClose;
            // QuoteControl messages go to QuoteGoodsManager_QuoteGoodsClear, which handles
            // SetAvlValue, ResetCalc and the chart trade-date reload.
            QuoteGoodsManager.QuoteControl += QuoteGoodsManager_QuoteGoodsClear;
            QuoteGoodsManager.QuoteControl2 += QuoteGoodsManager_QuoteControl2;
            QuoteGoodsManager.GoodsChangeResponse += QuoteGoodsManager_GoodsChangeResponse;
            QuoteGoodsManager.PriceVolumeResponse += QuoteGoodsManager_PriceVolumeResponse;
            QuoteGoodsManager.LastTikUpdate += QuoteGoodsManager_UpdateLastTik;
            QuoteGoodsManager.TikQuoteUpdate += QuoteGoodsManager_UpdateTikQuote;
            QuoteGoodsManager.NeedRequestHistory += QuoteGoodsManager_NeedRequestHistory;
        }
        /// <summary>
        /// 反注册事件
        /// </summary>
        private void UnRegiterEvent()
        {
            // Mirrors RegiterEvent handler for handler, so the two lists must be kept in step when
            // an event is added.
            QuoteGoodsManager.NeedRefreshQuote -= QuoteGoodsManager_NeedRefreshQuote;
            QuoteGoodsManager.QuoteGoodsClose -= QuoteGoodsManager_QuoteGoodsClose;
            QuoteGoodsManager.QuoteControl -= QuoteGoodsManager_QuoteGoodsClear;
            QuoteGoodsManager.QuoteControl2 -= QuoteGoodsManager_QuoteControl2;
            QuoteGoodsManager.GoodsChangeResponse -= QuoteGoodsManager_GoodsChangeResponse;
            QuoteGoodsManager.PriceVolumeResponse -= QuoteGoodsManager_PriceVolumeResponse;
            QuoteGoodsManager.LastTikUpdate -= QuoteGoodsManager_UpdateLastTik;
            QuoteGoodsManager.TikQuoteUpdate -= QuoteGoodsManager_UpdateTikQuote;
            QuoteGoodsManager.NeedRequestHistory -= QuoteGoodsManager_NeedRequestHistory;
        }

        /// <summary>
        /// Refreshes only the detail tab whose listing has the event's Id. A notice for any other
        /// listing leaves the form untouched.
        /// </summary>
        private void QuoteGoodsManager_NeedRefreshQuote(object sender, QuoteGoodsEventArgs e)
        {
            if (m_MainGoods == null)
            {
                return;
            }
            if (e.Goods != null)
            {
                if (priceDetailTabControl1.Goods.Id == e.Goods.Id)
                {
                    // Refresh is marshalled to the UI thread when the event arrives on another
                    // thread. Before the handle exists, it is called directly.
                    if (this.IsHandleCreated == true && this.InvokeRequired == true)
                        this.Invoke(new MethodInvoker(priceDetailTabControl1.Refresh));
                    else
                        priceDetailTabControl1.Refresh();
                }
                // Checked independently of the first tab, so a listing shown in both tabs
                // refreshes both.
                if (priceDetailTabControl2.Goods.Id == e.Goods.Id)
                {
                    if (this.IsHandleCreated == true && this.InvokeRequired == true)
                        this.Invoke(new MethodInvoker(priceDetailTabControl2.Refresh));
                    else
                        priceDetailTabControl2.Refresh();
                }
            }
        }

        /// <summary>
        /// A close notice for either listing of the current pair rebuilds the whole view. Notices
        /// for other listings are ignored.
        /// </summary>
        private void QuoteGoodsManager_QuoteGoodsClose(object sender, QuoteGoodsEventArgs e)
        {
            if (m_MainGoods != null)
            {
                // Closing either listing of the pair reruns the full setup: configs,
                // subscriptions, control binding and every preview request.
                if (m_MainGoods.AGoods.Equals(e.Goods) || m_MainGoods.HGoods.Equals(e.Goods))
                {
                    // Invoke blocks the raising thread until OnMainGoodsChanged has finished on
                    // the UI thread.
                    if (this.IsHandleCreated == true && this.InvokeRequired == true)
                        this.Invoke(new MethodInvoker(OnMainGoodsChanged));
                    else
                        OnMainGoodsChanged();

                }
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one is not filtered by listing: every history notice
        /// reconnects both charts and re-requests the previews, provided a pair is set.
        /// </summary>
        private void QuoteGoodsManager_NeedRequestHistory(object sender, EventArgs e)
        {
            if (m_MainGoods == null)
            {
                return;
            }
            // Both charts reconnect before the previews are requested again, so the new data lands
            // on live chart views.
            QuoteChartManager.Reconnect(quoteChart1.ViewHanlde);
            QuoteChartManager.Reconnect(quoteChart2.ViewHanlde);
            // Here the change preview gets H first, then A, the reverse of OnMainGoodsChanged.
            // Extended info is not re-requested on this path.
            QuoteGoodsManager.RequestGoodsChangePreview(m_MainGoods.HGoods, m_MainGoods.AGoods);
            if (m_MainGoods.HGoods.HasVolume)
                QuoteGoodsManager.RequestPriceVolumePreview(m_MainGoods.HGoods);
            if (m_MainGoods.AGoods.HasVolume)
                QuoteGoodsManager.RequestPriceVolumePreview(m_MainGoods.AGoods);
        }

        /// <summary>
        /// Handles QuoteControl messages only for the two listings of the current pair. Any other
        /// message type still reaches the trade-date step below.
        /// </summary>
        private void QuoteGoodsManager_QuoteGoodsClear(object sender, QuoteControlMessageEventArgs e)
        {
            if(m_MainGoods != null)
            {
                if(m_MainGoods.AGoods.Equals(e.Goods) || m_MainGoods.HGoods.Equals(e.Goods))
                {
                    // SetAvlValue clears only the detail tab that shows this listing. ResetCalc
                    // requests the change and volume previews again for both listings.
                    if(e.Message == QuoteControlMessage.SetAvlValue)
                    {
                        if (e.Goods.Equals(priceDetailTabControl1.Goods))
                        {
                            // QuoteClear runs only on the tab whose goods equals the message's
                            // listing.
                            priceDetailTabControl1.QuoteClear();
                        }
                        if (e.Goods.Equals(priceDetailTabControl2.Goods))
                        {
                            priceDetailTabControl2.QuoteClear();
                        }
                    }
                    // ResetCalc re-requests previews for both listings whichever one the message
                    // named.
                    if(e.Message == QuoteControlMessage.ResetCalc)
                    {
                        // Volume previews follow only for listings with HasVolume, as in
                        // OnMainGoodsChanged.
                        QuoteGoodsManager.RequestGoodsChangePreview(m_MainGoods.AGoods, m_MainGoods.HGoods);
                        if (m_MainGoods.HGoods.HasVolume)
                            QuoteGoodsManager.RequestPriceVolumePreview(m_MainGoods.HGoods);
                        if (m_MainGoods.AGoods.HasVolume)
                            QuoteGoodsManager.RequestPriceVolumePreview(m_MainGoods.AGoods);
                    }
                    // The charts reload their trade date only when the listing has a config, which
                    // GroupConfigManager.FillConfig fills on selection.
                    if (e.Goods.Config != null)
                    {
                        // Each chart is compared by Equals against its own listing, so only the
                        // chart that shows the named listing reloads.
                        if (e.Goods.Equals(quoteChart1.Goods))
                        {
                            quoteChart1.UpdateTradeDate();quoteChart1.ChartRefresh();
                        }
                        if (e.Goods.Equals(quoteChart2.Goods))
                        {
                            quoteChart2.UpdateTradeDate();quoteChart2.ChartRefresh();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// UpdatPreferenceTime for either listing refreshes both detail tabs but redraws only
        /// quoteChart1, the A chart.
        /// </summary>
        private void QuoteGoodsManager_QuoteControl2(object sender, QuoteControlMessageEventArgs e)
        {
            if (m_MainGoods == null)
            {
                return;
            }
            if(m_MainGoods.AGoods.Equals(e.Goods) || m_MainGoods.HGoods.Equals(e.Goods))
            {
                if(e.Message == QuoteControlMessage.UpdatPreferenceTime)
                {
                    priceDetailTabControl1.RefreshGoods();
                    priceDetailTabControl2.RefreshGoods();
                    quoteChart1.ChartRefresh();
                }
            }
        }

        /// <summary>
        /// Delivers a change-preview response to the detail tab whose listing has the same Id.
        /// </summary>
        private void QuoteGoodsManager_GoodsChangeResponse(object sender, GoodsChangeDetailEventArgs e)
        {
            if (m_MainGoods == null)
            {
                return;
            }

            // A response without a listing is dropped.
            if (e.Goods != null)
            {
                // Responses are matched by Id, so a response for a listing not shown in either tab
                // is ignored.
                if (priceDetailTabControl1.Goods.Id == e.Goods.Id)
                {
                    priceDetailTabControl1.SetGoodsChange(e);
                }
                if (priceDetailTabControl2.Goods.Id == e.Goods.Id)
                {
                    priceDetailTabControl2.SetGoodsChange(e);
                }
            }
        }

        /// <summary>
        /// Tick quotes are matched against the cards. Each card shares its listing with the detail
        /// tab in the same row, so a card match updates that tab too.
        /// </summary>
        private void QuoteGoodsManager_UpdateTikQuote(object sender, UpdateTikQuoteEventArgs e)
        {
            if (m_MainGoods == null)
            {
                return;
            }

            if (e.Goods != null)
            {
                if (e.Goods.Equals(priceCard1.Goods))
                {
                    priceCard1.UpdateTik(e);
                    priceDetailTabControl1.UpdateTik(e);
                }
                if (e.Goods.Equals(priceCard2.Goods))
                {
                    priceCard2.UpdateTik(e);
                    priceDetailTabControl2.UpdateTik(e);
                }
            }
        }

        /// <summary>
        /// A batch can carry ticks for many listings. Each row is routed by Id, and rows for
        /// listings outside the pair are skipped.
        /// </summary>
        private void QuoteGoodsManager_UpdateLastTik(object sender, UpdateLastTikEventArgs e)
        {
            if (m_MainGoods == null)
            {
                return;
            }

            foreach (var row in e.QuoteTiks)
            {
                // Card 1 and card 2 are checked separately, so one row can reach both rows of the
                // form when both show that Id.
                if (row.Goods.Id == priceCard1.Goods.Id)
                {
                    priceCard1.UpdateLastTik(row);
                    priceDetailTabControl1.UpdateLastTik(row);
                }
                if (row.Goods.Id == priceCard2.Goods.Id)
                {
                    priceCard2.UpdateLastTik(row);
                    priceDetailTabControl2.UpdateLastTik(row);
                }
            }
        }

        /// <summary>
        /// Volume responses are routed by Id to the matching detail tab only. The cards and charts
        /// are not updated here.
        /// </summary>
        private void QuoteGoodsManager_PriceVolumeResponse(object sender, PriceVolumeRateEventArgs e)
        {
            if (m_MainGoods == null)
            {
                return;
            }

            if (priceDetailTabControl1.Goods.Id == e.Goods.Id)
            {
                priceDetailTabControl1.SetPriceVolume(e);
            }
            if (priceDetailTabControl2.Goods.Id == e.Goods.Id)
            {
                priceDetailTabControl2.SetPriceVolume(e);
            }
        }

        #endregion

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="Ahgoods"></param>
        public AHQuoteViewFrom(AHGoods Ahgoods)
        {
            // This constructor only binds the controls. MainGoods stays null, so every quote
            // handler returns early until InitAHQuoteView supplies a pair.
            InitializeComponent();
            // Handlers are hooked before any pair exists, and they return early because
            // m_MainGoods is still null.
            RegiterEvent();
            // Unlike FillGoods, no config fill, subscription or preview request happens here, and
            // the title keeps the designer text.
            this.quoteChart1.Goods = Ahgoods.AGoods;
            this.quoteChart2.Goods = Ahgoods.HGoods;
            this.priceCard1.Goods = Ahgoods.AGoods;
            this.priceCard1.RowAutoHeight = true;

            this.priceCard2.Goods = Ahgoods.HGoods;
            this.priceCard2.RowAutoHeight = true;

            this.priceDetailTabControl1.Goods = Ahgoods.AGoods;
            this.priceDetailTabControl2.Goods = Ahgoods.HGoods;

        }

        #region AHviewForm 中用到的函数

        /// <summary>
        /// 通过商品得到AHBgoods 主要是一个AHBGoods拿到对应的AHGoods 有点绕口。
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        private AHGoods GetAHGoods(QuoteGoods goods)
        {
            // Maps a single listing back to its pair so the key wizard can decide between the pair
            // view and the single view.
            AHGoods ahGoods = null;
            if (goods == null)
                return ahGoods;
            // Returns null for a null goods, an empty list or no match. Otherwise the first pair
            // whose A or H listing equals goods is returned.
            if (m_GoodsList == null || m_GoodsList.Count == 0)
                return ahGoods;

            // Linear scan in list order. For example, in a list [P0, P1] where P1.HGoods equals
            // goods, P1 is returned.
            foreach (AHGoods ahgoods in m_GoodsList)
            {
                if (ahgoods.AGoods.Equals(goods) || ahgoods.HGoods.Equals(goods))
                {
                    ahGoods = ahgoods;
                    break;
                }
            }
            return ahGoods;
        }
        #endregion

        private void AHQuoteViewFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only letters and digits open the symbol wizard. The key is marked handled even when
            // the wizard returns no stock.
            if (Char.IsLetterOrDigit(e.KeyChar) && !e.Handled)
            {
                // The wizard also allows indicator results. Those fall through without action but
                // still mark the key handled.
                var i = KeysWizard.ShowDialog(this, e,
                                              KeysWizardFilters.Goods |
                                              KeysWizardFilters.Indicator);

                if (i.HasResult && i.Type == KeysWizardFilters.Goods)
                {
                    // The listing is looked up from both wizard values. A failed lookup ends the
                    // keypress silently.
                    var goods = QuoteCategoryManager.FindGoods(i.Value, i.Value2);
                    if (goods != null)
                    {
                        var ahGoods = GetAHGoods(goods);
                        // A share outside the current pair list opens in the ordinary quote view.
                        // A listed pair is reopened with the whole list and its index so paging
                        // still works there.
                        if (ahGoods == null)
                        {
                            QuoteGoodsManager.Open(goods);
                        }
                        else
                        {
                            // The position is taken from the stored list, so the index handed on
                            // matches the list handed on.
                            int ahIndex = m_GoodsList.IndexOf(ahGoods);
                            //这个 主要是窗口切换时 传入AHGoods和AHGoodsList用的。
                            QuoteGoodsManager.AHOpen(ahGoods, m_GoodsList, ahIndex);
                        }
                    }
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// 显示前一个商品
        /// </summary>
        private void ShowPreviewGoods()
        {
            // Steps back one pair. At index 0 the target is -1 and the move is refused.
            FindGoodsByIncrease(-1);
        }
        /// <summary>
        /// Moves the selection by delta positions in m_GoodsList. Both paging keys call it with -1
        /// or 1.
        /// </summary>
        private void FindGoodsByIncrease(int delta)
        {

            // Without a list, a form built with the one-pair constructor cannot page.
            if (m_GoodsList == null)
            {
                return;
            }

            // The target position must fall in [0, Count-1]. For example, with 5 pairs at index 4,
            // delta 1 gives 5, which is greater than 4, so nothing changes. With index -1 and
            // delta 1, the target is 0, but the next check stops the move.
            if ((m_GoodsIndex + delta) < 0 || (m_GoodsIndex + delta) > m_GoodsList.Count - 1)
                return;

            // Guards the -1 state. With index -1 and delta 1 the range check passes, but no move
            // happens here.
            if (m_GoodsList != null && m_GoodsIndex >= 0)
            {
                // A null entry in the list is skipped without moving the index, so the next key
                // press tries the same target again.
                var item = m_GoodsList[m_GoodsIndex + delta];
                if (item != null)
                {
                    // MainGoods is assigned before the index moves. If the item equals the current
                    // pair, the setter does nothing, but the index still advances.
                    MainGoods = item;
                    m_GoodsIndex += delta;
                }
            }

        }

        /// <summary>
        /// 显示下一个商品
        /// </summary>
        private void ShowNextGoods()
        {
            // Steps forward one pair. At the last index the range check refuses the move.
            FindGoodsByIncrease(1);
        }

        private void AHQuoteViewFrom_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees PageUp/PageDown before the focused control. Keys
            // already handled elsewhere are skipped.
            if (e.Handled)
                return;
            // Other keys are left unhandled so the focused control can still use them.
            switch (e.KeyCode)
            {
                case Keys.PageUp:
                    ShowPreviewGoods();
                    e.Handled = true;
                    break;
                case Keys.PageDown:
                    ShowNextGoods();
                    e.Handled = true;
                    break;
            }
        }
        /// <summary>
        /// 界面加载时做的一些操作，主要是移了部分界面。
        /// </summary>
        private void AHQuoteViewFrom_Activated(object sender, EventArgs e)
        {
            // After activation the A chart holds focus, so the context menu items act on the A
            // listing until focus moves to the H chart.
            quoteChart1.Focus();
            // The volume area is hidden again on every activation, and the pair is reloaded each
            // time the window regains focus.
            quoteChart1.SetAreaVisible(ChartArea.Vol, false);
            quoteChart2.SetAreaVisible(ChartArea.Vol, false);
            // Reruns the full setup, so a subscription removed while the window was inactive is
            // registered again.
            if (MainGoods != null)
                OnMainGoodsChanged();

        }
        /// <summary>
        /// 窗口关闭时移除订阅的商品并反注册事件。
        /// </summary>
        private void AHQuoteViewFrom_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Subscriptions are removed under this view's key before the quote handlers are
            // unhooked.
            QuoteGoodsManager.Remove(AHViewGoodsKey);
            // The change-manager registration made in OnMainGoodsChanged is removed under the same
            // key.
            GoodsChangeManager.RemoveGoods(AHViewGoodsKey);
            // Unhooking here stops manager events reaching a closed form. Dispose repeats it for a
            // form that was never shown or closed.
            UnRegiterEvent();
        }

        /// <summary>
        /// 明细窗口中的逐笔，右键菜单，打开后触发。
        /// </summary>
        private void priceDetailTabControl1_TradeDetailOpen(object sender, TradeDetailEventArgs e)
        {
            // Both detail tabs re-raise their event through this form's Events list, with the form
            // as sender rather than the tab control.
            Delegate handler = this.Events[tradeDetailOpen];
            if (handler != null)
            {
                handler.DynamicInvoke(this, e);
            }
        }

        /// <summary>
        /// Same as the top tab handler. Subscribers cannot tell which row's tab raised the event
        /// except through the event arguments.
        /// </summary>
        private void priceDetailTabControl2_TradeDetailOpen(object sender, TradeDetailEventArgs e)
        {
            Delegate handler = this.Events[tradeDetailOpen];
            if (handler != null)
            {
                handler.DynamicInvoke(this, e);
            }
        }

        /// <summary>
        /// Opens the focused chart's listing in the ordinary quote view. The two checks are
        /// independent, and a chart without a listing is skipped.
        /// </summary>
        private void barAOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The menu acts on whichever chart holds the focus. If neither does, the click does
            // nothing.
            if (quoteChart1.ContainsFocus && quoteChart1.Goods != null)
            {
                QuoteGoodsManager.Open(quoteChart1.Goods);
            }
            if (quoteChart2.ContainsFocus && quoteChart2.Goods != null)
            {
                QuoteGoodsManager.Open(quoteChart2.Goods);
            }
        }

        /// <summary>
        /// Adds the focused chart's listing to the user's custom list and passes this form along to
        /// UserManager.
        /// </summary>
        private void barAAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (quoteChart1.ContainsFocus && quoteChart1.Goods != null)
            {
                UserManager.AddCustomGoods(quoteChart1.Goods, this);
            }
            if (quoteChart2.ContainsFocus && quoteChart2.Goods != null)
            {
                UserManager.AddCustomGoods(quoteChart2.Goods, this);
            }
        }

        /// <summary>
        /// Removes the focused chart's listing from the user's custom list, under the same focus
        /// rule as the other two items.
        /// </summary>
        private void barADelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (quoteChart1.ContainsFocus && quoteChart1.Goods != null)
            {
                UserManager.RemoveCustomGoods(quoteChart1.Goods, this);
            }
            if (quoteChart2.ContainsFocus && quoteChart2.Goods != null)
            {
                UserManager.RemoveCustomGoods(quoteChart2.Goods, this);
            }
        }

        /// <summary>
        /// Right clicks show the shared menu at the click point converted to screen coordinates.
        /// Other buttons do nothing here.
        /// </summary>
        private void quoteChart1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                popupMenu1.ShowPopup(quoteChart1.PointToScreen(e.Location));
            }
        }

        private void quoteChart2_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                popupMenu1.ShowPopup(quoteChart2.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Runs UnRegiterEvent whether or not disposing is true, before the base form releases its
        /// handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Handlers are removed on every Dispose call. Removing a delegate that is not attached
            // leaves a .NET event unchanged, so running this after FormClosed has no further
            // effect.
            UnRegiterEvent();
            base.Dispose(disposing);
        }

        #region  windows界面代码去除AHViewFormBase

        /// <summary>
        /// Lays out a 2x3 grid. Cards sit in column 0 at 245 pixels, detail tabs in column 1 at 255
        /// pixels, and charts fill column 2, with two rows at 50 percent each. Worked on the 1037
        /// by 753 client: 1037 - 245 - 255 = 537, and four 2-pixel outset borders leave 529 for the
        /// charts, placed at x 506 = 2 + 245 + 2 + 255 + 2. The rows share 753 - 6 = 747 as 373 and
        /// 374. KeyPreview is enabled here, and the menu's three items are linked through
        /// barManager1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.priceDetailTabControl2 = new Zalrilia.Apis.CommonControl.Quote.PriceDetailTabControl();
            this.quoteChart1 = new Zalrilia.Apis.CommonControl.Quote.QuoteChart();
            this.quoteChart2 = new Zalrilia.Apis.CommonControl.Quote.QuoteChart();
            this.priceCard1 = new Zalrilia.Apis.CommonControl.PriceCard();
            this.priceCard2 = new Zalrilia.Apis.CommonControl.PriceCard();
            this.priceDetailTabControl1 = new Zalrilia.Apis.CommonControl.Quote.PriceDetailTabControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barAOpen = new DevExpress.XtraBars.BarButtonItem();
            this.barAAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barADelete = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 255F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.priceDetailTabControl2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.quoteChart1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.quoteChart2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.priceCard1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.priceCard2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.priceDetailTabControl1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1037, 753);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // priceDetailTabControl2
            // 
            this.priceDetailTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceDetailTabControl2.History = false;
            this.priceDetailTabControl2.Location = new System.Drawing.Point(249, 377);
            this.priceDetailTabControl2.Margin = new System.Windows.Forms.Padding(0);
            this.priceDetailTabControl2.Name = "priceDetailTabControl2";
            this.priceDetailTabControl2.Size = new System.Drawing.Size(255, 374);
            this.priceDetailTabControl2.TabIndex = 5;
            this.priceDetailTabControl2.TradeDetailOpen += new System.EventHandler<Zalrilia.Apis.CommonControl.TradeDetailEventArgs>(this.priceDetailTabControl2_TradeDetailOpen);
            // 
            // quoteChart1
            // 
            this.quoteChart1.AllowDrawLine = true;
            this.quoteChart1.CurrRehanotation = Zalrilia.Apis.Data.Rehanotation.双复权;
            this.quoteChart1.CycleType = Zalrilia.Apis.Data.CycleType.MINUTE;
            this.quoteChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quoteChart1.Goods = null;
            this.quoteChart1.IsDefaultCycle = true;
            this.quoteChart1.IsHidCycTool = true;
            this.quoteChart1.IsKLineMinuteTik = false;
            this.quoteChart1.IsSetDefaultCycle = true;
            this.quoteChart1.IsSetPreClose = true;
            this.quoteChart1.IsVialMenu = true;
            this.quoteChart1.KLineMinuteDate = null;
            this.quoteChart1.Location = new System.Drawing.Point(506, 2);
            this.quoteChart1.MainViewIndex = Zalrilia.Apis.CommonControl.Quote.MainIndex.Min;
            this.quoteChart1.Margin = new System.Windows.Forms.Padding(0);
            this.quoteChart1.Name = "quoteChart1";
            this.quoteChart1.Size = new System.Drawing.Size(529, 373);
            this.quoteChart1.TabIndex = 0;
            this.quoteChart1.ViewCount = 0;
            this.quoteChart1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.quoteChart1_MouseClick);
            // 
            // quoteChart2
            // 
            this.quoteChart2.AllowDrawLine = true;
            this.quoteChart2.CurrRehanotation = Zalrilia.Apis.Data.Rehanotation.双复权;
            this.quoteChart2.CycleType = Zalrilia.Apis.Data.CycleType.MINUTE;
            this.quoteChart2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quoteChart2.Goods = null;
            this.quoteChart2.IsDefaultCycle = true;
            this.quoteChart2.IsHidCycTool = true;
            this.quoteChart2.IsKLineMinuteTik = false;
            this.quoteChart2.IsSetDefaultCycle = true;
            this.quoteChart2.IsSetPreClose = true;
            this.quoteChart2.IsVialMenu = true;
            this.quoteChart2.KLineMinuteDate = null;
            this.quoteChart2.Location = new System.Drawing.Point(506, 377);
            this.quoteChart2.MainViewIndex = Zalrilia.Apis.CommonControl.Quote.MainIndex.Min;
            this.quoteChart2.Margin = new System.Windows.Forms.Padding(0);
            this.quoteChart2.Name = "quoteChart2";
            this.quoteChart2.Size = new System.Drawing.Size(529, 374);
            this.quoteChart2.TabIndex = 1;
            this.quoteChart2.ViewCount = 0;
            this.quoteChart2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.quoteChart2_MouseClick);
            // 
            // priceCard1
            // 
            this.priceCard1.AutoSize = true;
            this.priceCard1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.priceCard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceCard1.Location = new System.Drawing.Point(2, 2);
            this.priceCard1.Margin = new System.Windows.Forms.Padding(0);
            this.priceCard1.Name = "priceCard1";
            this.priceCard1.RowAutoHeight = false;
            this.priceCard1.Size = new System.Drawing.Size(245, 373);
            this.priceCard1.TabIndex = 2;
            // 
            // priceCard2
            // 
            this.priceCard2.AutoSize = true;
            this.priceCard2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.priceCard2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceCard2.Location = new System.Drawing.Point(2, 377);
            this.priceCard2.Margin = new System.Windows.Forms.Padding(0);
            this.priceCard2.Name = "priceCard2";
            this.priceCard2.RowAutoHeight = false;
            this.priceCard2.Size = new System.Drawing.Size(245, 374);
            this.priceCard2.TabIndex = 3;
            // 
            // priceDetailTabControl1
            // 
            this.priceDetailTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceDetailTabControl1.History = false;
            this.priceDetailTabControl1.Location = new System.Drawing.Point(249, 2);
            this.priceDetailTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.priceDetailTabControl1.Name = "priceDetailTabControl1";
            this.priceDetailTabControl1.Size = new System.Drawing.Size(255, 373);
            this.priceDetailTabControl1.TabIndex = 4;
            this.priceDetailTabControl1.TradeDetailOpen += new System.EventHandler<Zalrilia.Apis.CommonControl.TradeDetailEventArgs>(this.priceDetailTabControl1_TradeDetailOpen);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barAOpen,
            this.barAAdd,
            this.barADelete});
            this.barManager1.MaxItemId = 3;
            // 
            // barAOpen
            // 
            this.barAOpen.Caption = "打开";
            this.barAOpen.Id = 0;
            this.barAOpen.Name = "barAOpen";
            this.barAOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAOpen_ItemClick);
            // 
            // barAAdd
            // 
            this.barAAdd.Caption = "添加到自选股";
            this.barAAdd.Id = 1;
            this.barAAdd.Name = "barAAdd";
            this.barAAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAAdd_ItemClick);
            // 
            // barADelete
            // 
            this.barADelete.Caption = "从自选股中删除";
            this.barADelete.Id = 2;
            this.barADelete.Name = "barADelete";
            this.barADelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barADelete_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barAOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.barAAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barADelete)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // AHQuoteViewFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1037, 753);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "AHQuoteViewFrom";
            this.Text = "AHQuoteViewFrom";
            this.Activated += new System.EventHandler(this.AHQuoteViewFrom_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AHQuoteViewFrom_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AHQuoteViewFrom_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AHQuoteViewFrom_KeyUp);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
