/*
 * Shows the day's trades, price table or price card of one goods, depending on the TradeDetailType
 * given at construction. Only that type's controls are created and the others stay null, which
 * every handler checks. SetGoods registers the goods with QuoteGoodsManager, and with
 * GoodsChangeManager except for the price table, then calls Request for the full day or, for
 * Quote, the previews. Replies and ticks come through static QuoteGoodsManager events, are
 * filtered by goods Id and run on the UI thread. A reconnect calls Request again, and closing
 * undoes the subscriptions and registrations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.TradeDetail
{
    /// <summary>
    /// The trade detail of one goods, by DetailType: GoodsChange 即时成交 (every trade of the day),
    /// GoodsPriceVolume 分价表 (volume at each price), Quote 一档行情 (price card with the detail
    /// tabs). It registers the goods with QuoteGoodsManager (ticks) and GoodsChangeManager (trade
    /// list), asks for the day's data and takes the replies and ticks of that goods.
    /// </summary>
    public class TradeDetailForm : Form, IQuoteDetailOperate
    {
        /// <summary>
        /// Only one of m_Change, m_Volume, or the pair m_Card/m_Tabs is non-null; the constructor
        /// chooses which.
        /// </summary>
        readonly PagedChangeView m_Change;
        readonly PagedVolumeView m_Volume;
        readonly PriceCard m_Card;
        readonly PriceDetailTabControl m_Tabs;
        QuoteGoods m_Goods;

        public TradeDetailForm(TradeDetailType type)
        {
            DetailType = type;
            BackColor = Color.Black;
            Size = new Size(800, 560);
            switch (type)
            {
                case TradeDetailType.GoodsPriceVolume:
                    m_Volume = new PagedVolumeView { Dock = DockStyle.Fill, AllowFlow = true };
                    Controls.Add(m_Volume);
                    break;
                case TradeDetailType.Quote:
                    m_Tabs = new PriceDetailTabControl { Dock = DockStyle.Fill };
                    // m_Card and m_Tabs are created together, so code that checks m_Card can use
                    // m_Tabs.
                    m_Card = new PriceCard { Dock = DockStyle.Top, Height = 260 };
                    // A double click on the trades or the price table opens that detail beside this one.
                    m_Tabs.TradeDetailOpen += (s, e) =>
                    {
                        // OpenTradeDetail can return null, in which case nothing opens.
                        Form f = TradeDetailManager.OpenTradeDetail(e.Goods, e.Type);
                        if (f == null) return;
                        f.MdiParent = MdiParent;
                        f.Show();
                        f.Activate();
                    };
                    // The Fill tabs are added before the Top card, so the card is docked first and
                    // the tabs take the rest.
                    Controls.Add(m_Tabs);
                    Controls.Add(m_Card);
                    break;
                default:
                    // GoodsChange, and any type not listed above, gets the trade list view.
                    m_Change = new PagedChangeView { Dock = DockStyle.Fill, AllowFlow = true };
                    Controls.Add(m_Change);
                    break;
            }
            // These are static events, so TradeDetailForm_FormClosed must remove the
            // subscriptions.
            QuoteGoodsManager.GoodsChangeResponse += QuoteGoodsManager_GoodsChangeResponse;
            QuoteGoodsManager.PriceVolumeResponse += QuoteGoodsManager_PriceVolumeResponse;
            QuoteGoodsManager.TikQuoteUpdate += QuoteGoodsManager_TikQuoteUpdate;
            QuoteGoodsManager.LastTikUpdate += QuoteGoodsManager_LastTikUpdate;
            QuoteGoodsManager.NeedRequestHistory += QuoteGoodsManager_NeedRequestHistory;
            FormClosed += TradeDetailForm_FormClosed;
        }

        public TradeDetailType DetailType { get; private set; }

        public QuoteGoods MainGoods { get { return m_Goods; } }

        /// <summary>GoodsChange: List&lt;GoodsChangeDetail&gt; as shown, oldest first (the export reads it so); GoodsPriceVolume: PriceVolumeRate; Quote: null.</summary>
        public object DataSource
        {
            get
            {
                // For the trade list the rows come from Rows() rather than the raw DataSource; the
                // result is null until the first reply has been set.
                if (m_Change != null) return m_Change.DataSource == null ? null : m_Change.Rows();
                if (m_Volume != null) return m_Volume.DataSource;
                return null;
            }
        }

        /// <summary>Shows the goods (another goods replaces the one shown) and asks for its data.</summary>
        public void SetGoods(QuoteGoods goods)
        {
            // The goods already shown is ignored, so it is not registered or requested twice.
            if (goods == null || goods.Equals(m_Goods)) return;
            m_Goods = goods;
            string[] names = { "即时成交", "分价表", "一档行情" };
            // The title is picked by the enum's numeric value, so this array must follow the order
            // GoodsChange, GoodsPriceVolume, Quote.
            Text = goods.Name + " " + names[(int)DetailType];
            GroupConfigManager.FillConfig(goods);
            if (m_Change != null) m_Change.Goods = goods;
            if (m_Volume != null) m_Volume.Goods = goods;
            if (m_Card != null) { m_Card.Goods = goods; m_Tabs.Goods = goods; }
            GoodsKeyedCollection list = new GoodsKeyedCollection(goods.Category);
            list.Add(goods);
            QuoteGoodsManager.AddGoods(this, list, goods);
            // The price table uses only ticks; the trade list and the Quote tabs also register
            // with GoodsChangeManager for the trade list.
            if (DetailType != TradeDetailType.GoodsPriceVolume)
                GoodsChangeManager.AddGoods(this, goods);
            Request();
        }

        void Request()
        {
            switch (DetailType)
            {
                case TradeDetailType.GoodsChange:
                    // The list views request the full day; Quote requests only previews.
                    QuoteGoodsManager.RequestGoodsChangeAll(m_Goods);
                    break;
                case TradeDetailType.GoodsPriceVolume:
                    QuoteGoodsManager.RequestPriceVolumeAll(m_Goods);
                    break;
                default:
                    QuoteGoodsManager.RequestGoodsChangePreview(m_Goods);
                    if (m_Goods.HasVolume) QuoteGoodsManager.RequestPriceVolumePreview(m_Goods);
                    QuoteGoodsManager.RequestGoodsExtendInfo(m_Goods);
                    break;
            }
        }

        /// <summary>
        /// A wheel delta of -120 is one notch down, the next page, and +120 goes back; only this
        /// type's view exists, so one of the two calls in Page acts.
        /// </summary>
        public void MoveNextPage() { Page(-120); }
        public void MovePrevPage() { Page(120); }

        void Page(int delta)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta);
            if (m_Change != null) m_Change.Wheel(e);
            if (m_Volume != null) m_Volume.Wheel(e);
        }

        bool Mine(GoodsBase goods)
        {
            return m_Goods != null && goods != null && m_Goods.Id == goods.Id;
        }

        // Replies arrive on the network thread.
        void OnUi(MethodInvoker a)
        {
            if (IsDisposed) return;
            if (IsHandleCreated && InvokeRequired) BeginInvoke(a); else a();
        }

        void QuoteGoodsManager_GoodsChangeResponse(object sender, GoodsChangeDetailEventArgs e)
        {
            // Replies for other goods are ignored; Mine accepts any instance with the same Id.
            if (!Mine(e.Goods)) return;
            OnUi(delegate
            {
                // The trade view has its whole list replaced; the Quote tabs get the list wrapped
                // with this form's goods.
                if (m_Change != null) m_Change.DataSource = e.ChangeList;
                if (m_Tabs != null) m_Tabs.SetGoodsChange(new GoodsChangeDetailEventArgs(m_Goods, e.ChangeList));
            });
        }

        void QuoteGoodsManager_PriceVolumeResponse(object sender, PriceVolumeRateEventArgs e)
        {
            if (!Mine(e.Goods)) return;
            OnUi(delegate
            {
                if (m_Volume != null) m_Volume.DataSource = e.Rate;
                if (m_Tabs != null) m_Tabs.SetPriceVolume(new PriceVolumeRateEventArgs(m_Goods, e.Rate));
            });
        }

        void QuoteGoodsManager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            if (!Mine(e.Goods)) return;
            OnUi(delegate
            {
                if (m_Change != null) m_Change.UpdateTik(e);
                if (m_Volume != null) m_Volume.UpdateTik(e);
                if (m_Card != null) { m_Card.UpdateTik(e); m_Tabs.UpdateTik(e); }
            });
        }

        void QuoteGoodsManager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            // One notification can carry ticks for several goods; each matching tick is copied
            // into 'tik' so each queued delegate uses its own.
            foreach (LastTikQuote t in e.QuoteTiks)
            {
                if (!Mine(t.Goods)) continue;
                LastTikQuote tik = t;
                OnUi(delegate
                {
                    if (m_Change != null) m_Change.UpdateLastTik(tik);
                    if (m_Volume != null) m_Volume.UpdateLastTik(tik);
                    if (m_Card != null) { m_Card.UpdateLastTik(tik); m_Tabs.UpdateLastTik(tik); }
                });
            }
        }

        // The link came back: ask again.
        void QuoteGoodsManager_NeedRequestHistory(object sender, EventArgs e)
        {
            // Nothing is requested before a goods is set, because Request reads m_Goods.
            if (m_Goods != null) OnUi(Request);
        }

        void TradeDetailForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            QuoteGoodsManager.GoodsChangeResponse -= QuoteGoodsManager_GoodsChangeResponse;
            QuoteGoodsManager.PriceVolumeResponse -= QuoteGoodsManager_PriceVolumeResponse;
            QuoteGoodsManager.TikQuoteUpdate -= QuoteGoodsManager_TikQuoteUpdate;
            QuoteGoodsManager.LastTikUpdate -= QuoteGoodsManager_LastTikUpdate;
            QuoteGoodsManager.NeedRequestHistory -= QuoteGoodsManager_NeedRequestHistory;
            // Removal from the managers undoes the registrations made in SetGoods.
            QuoteGoodsManager.Remove(this);
            GoodsChangeManager.RemoveGoods((object)this);
        }

        // The views page with the mouse wheel; the toolbar's paging drives the same step.
        class PagedChangeView : PriceChangeView { public void Wheel(MouseEventArgs e) { OnMouseWheel(e); } }
        /// <summary>
        /// OnMouseWheel is protected, so these subclasses expose it as Wheel for Page to call.
        /// </summary>
        class PagedVolumeView : PriceVolumeView { public void Wheel(MouseEventArgs e) { OnMouseWheel(e); } }
    }
}
