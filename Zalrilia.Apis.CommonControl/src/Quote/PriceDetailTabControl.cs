/*
 * Hosts a tab strip of quote detail views (trade list, price-volume, values, broker queue,
 * relevance list) for one QuoteGoods and routes data to them. Setting Goods clears old data, hands
 * the goods to the child views, and shows or hides pages by the goods' category and the
 * property-window position option. Tick updates, new trade lists and price-volume tables arrive
 * through the public Update and Set methods and reach a view only when they belong to the current
 * goods. Left double-clicks and the relevance glyph button raise TradeDetailOpen and
 * RelevanceDetailOpen, whose handlers are kept in the control's Events list under two static keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalrilia.Apis.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System.Collections.ObjectModel;


namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 显示成交明细和价格分量对照控件
    /// </summary>
    public partial class PriceDetailTabControl : UserControl, IQuoteGoodsUpdateTik
    {
        /// <summary>
        /// Relevance entries built for the current goods; replaced each time the relevance list is
        /// rebuilt and mirrored item for item in comboBox1.
        /// </summary>
        Collection<RelevanceExpress> m_ExpressCollection;
        QuoteGoods m_goods=null;
        /// <summary>
        /// 处理双击成交明细打开成交明细窗口事件名称
        /// </summary>
        public event EventHandler<TradeDetailEventArgs> TradeDetailOpen
        {
            // Handlers are stored in the inherited Events list under the tradeDetailOpen key, so
            // the double-click handlers look them up by that same key.
            add
            {
                this.Events.AddHandler(tradeDetailOpen, value);
            }
            remove
            {
                this.Events.RemoveHandler(tradeDetailOpen, value);
            }
        }

        /// <summary>
        /// Raised with the selected RelevanceExpress itself as event data when the glyph button of
        /// the relevance combo box is clicked.
        /// </summary>
        public event EventHandler<RelevanceExpress> RelevanceDetailOpen
        {
            add
            {
                this.Events.AddHandler(relevanceDetailOpen, value);
            }
            remove
            {
                this.Events.RemoveHandler(relevanceDetailOpen, value);
            }
        }
       

        /// <summary>
        /// Static identity keys for the Events list, one object per event and shared by all
        /// instances; add, remove and raise must use the same key.
        /// </summary>
        private static object tradeDetailOpen = new object();
        private static object  relevanceDetailOpen = new object();

      
    
        /// <summary>
        /// 获取或设置是否实时
        /// </summary>
        public bool History
        {
            // Passes straight through to the price-volume view; no other child view is affected.
            get
            {
                return priceVolumeView1.History;
            }
            set
            {
                priceVolumeView1.History = value;
            }
        }
        /// <summary>
        /// Current goods; null until Goods is first set to a non-null value, and the property never
        /// sets it back to null.
        /// </summary>
        Zalrilia.Apis.Data.QuoteGoods m_Goods;

        /// <summary>
        /// 构造器
        /// </summary>
        public PriceDetailTabControl()
        {
            InitializeComponent();

            // The relevance page starts hidden when the property window sits on the right; the
            // same option is checked again on each goods change.
            if (ApplicationOptions.Default.QuoteView.VisiblePosition == PropertyWindowType.Right)
            {
                PageRelevance.PageVisible = false;
            }          
        }
        public void UserOpeationChange()
        {
            // Returns early while the page is hidden, so the combo box keeps its old items until
            // the option changes back.
            if (ApplicationOptions.Default.QuoteView.VisiblePosition == PropertyWindowType.Right)
            {
                PageRelevance.PageVisible = false;
                return;
            }
            else
            {
                PageRelevance.PageVisible = true;
            }
            // Rebuilds the list for m_Goods and then selects the first entry.
            comboBox1.Properties.Items.Clear();
            m_ExpressCollection = QuoteRelevanceExpress.GetRelevanceExpress(m_Goods);
            foreach (RelevanceExpress item in m_ExpressCollection)
            {
                comboBox1.Properties.Items.Add(item);
            }
            comboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// 获取或设置当前控件显示内容的行情对象
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public Zalrilia.Apis.Data.QuoteGoods Goods
        {
            get
            {
                return m_Goods;
            }
            set
            {
                // Null is ignored and an Equals match skips the reload, so setting the same goods
                // twice does not clear the views.
                if (value != null && !value.Equals(m_Goods))
                {
                    m_Goods = value;
                    OnGoodsChanged();
                }
            }
        }



        private void OnGoodsChanged()
        {
            // Old bindings are cleared before the new goods is handed out, so the views do not
            // keep the previous goods' trade or volume lists.
            QuoteClear();
            // The price-volume page is shown only for goods that report volume.
            pageVolumeRate.PageVisible = m_Goods.HasVolume;
            priceChangeList1.Goods = m_Goods;
            priceVolumeView1.Goods = m_Goods;
            // The relevance list is only kept up while the page can be shown; with the property
            // window on the right it stays hidden. The page shows again after a POption hid it.
            if (ApplicationOptions.Default.QuoteView.VisiblePosition != PropertyWindowType.Right)
            {
                PageRelevance.PageVisible = true;
                comboBox1.Properties.Items.Clear();
                m_ExpressCollection = QuoteRelevanceExpress.GetRelevanceExpress(m_Goods);
                foreach (RelevanceExpress item in m_ExpressCollection)
                {
                    comboBox1.Properties.Items.Add(item);
                }
                comboBox1.SelectedIndex = 0;
            }
            // Two independent switches: the first chooses the value page, the second the broker
            // page. Future and Option appear in both, so both pages show; for a Stock the value
            // page is hidden and the broker page shown.
            switch (m_Goods.Category)
            {
                case QuoteCategory.Index:
                case QuoteCategory.Forex:
                case QuoteCategory.Future:
                case QuoteCategory.Option:
                    pageValue.PageVisible = true;
                    priceGoodsValue1.Goods = m_Goods;
                    break;
                // POption leaves the value page as the previous goods left it and only hides the
                // relevance page that may have been shown just above.
                case QuoteCategory.POption:
                    PageRelevance.PageVisible = false;
                    break;
                case QuoteCategory.Stock:
                case QuoteCategory.Combine:
                default:
                    priceGoodsValue1.Goods = null;
                    pageValue.PageVisible = false;
                    break;
            }
            switch (m_Goods.Category)
            {
                case QuoteCategory.Stock:
                case QuoteCategory.CombineSecond:
                case QuoteCategory.Future:
                case QuoteCategory.Option:
                case QuoteCategory.Warrant:
                    pageBroker.PageVisible = true;
                    priceBrokerOrder1.Goods = m_Goods;
                    break;
                case QuoteCategory.Combine:
                default:
                    priceBrokerOrder1.Goods = null;
                    pageBroker.PageVisible = false;
                    break;
            }
        }

        /// <summary>
        /// 根据行情对象的最新成交价格信息刷新界面
        /// </summary>
        /// <param name="lastTik">包含新交易数据的对象</param>
        public void UpdateLastTik(LastTikQuote lastTik)
        {
            // Forwarded to three views; the value view does not receive the last tick.
            priceChangeList1.UpdateLastTik(lastTik);
            priceVolumeView1.UpdateLastTik(lastTik);
            priceBrokerOrder1.UpdateLastTik(lastTik);
        }

        /// <summary>
        /// 根据行情对象的最新成交价格信息刷新界面
        /// </summary>
        /// <param name="tik">包含新交易数据的对象</param>
        public void UpdateTik(Zalrilia.Apis.Data.UpdateTikQuoteEventArgs tik)
        {
            // Ticks for other goods, or without change detail, are dropped entirely.
            if (tik.Goods.Equals(m_Goods) && tik.ChangeDetail != null)
            {
                if (GoodsChangeManager.ContainGoods(tik.Goods))
                {
                    List<GoodsChangeDetail> vlist = GoodsChangeManager.GetDetail(tik.Goods);
                    // Reference comparison: the view is rebound only when the manager holds a
                    // different list object from the one displayed.
                    if (vlist != priceChangeList1.DataSource)
                    {
                        SetGoodsChange(new GoodsChangeDetailEventArgs(tik.Goods, vlist));
                    }
                }
                // Forwarded after any rebind, so the trade view applies the tick to the current
                // list.
                priceChangeList1.UpdateTik(tik);
                priceVolumeView1.UpdateTik(tik);
                priceBrokerOrder1.UpdateTik(tik);
                priceGoodsValue1.Goods = priceGoodsValue1.Goods;//刷新行情数据值
            }
        }

        /// <summary>
        /// 清空所有外部品种数据
        /// </summary>
        public void QuoteClear()
        {
            // The trade list may be GoodsChangeManager's, shown in other windows too: let go of it, do not empty it.
            if (priceChangeList1.DataSource != null)
            {
                // Only the trade and volume views and the value view are released; the broker view
                // keeps its goods.
                priceChangeList1.DataSource = null;
            }
            if (priceVolumeView1.DataSource != null)
            {
                priceVolumeView1.DataSource = null;
            }
            priceGoodsValue1.Goods = null;
        }

        /// <summary>
        /// 设置最新成交明细
        /// </summary>
        /// <param name="e">包含最新的分笔列表的事件参数实例</param>
        public void SetGoodsChange(Zalrilia.Apis.Data.GoodsChangeDetailEventArgs e)
        {
            // Reference check against the goods the trade view holds; a list for any other goods
            // is ignored.
            if (priceChangeList1.Goods == e.Goods)
            {
                priceChangeList1.DataSource = e.ChangeList;
            }
        }

        /// <summary>
        /// 设置最新量价关系
        /// </summary>
        /// <param name="e">包含最新的量价关系列表的事件参数实例</param>
        public void SetPriceVolume(Zalrilia.Apis.Data.PriceVolumeRateEventArgs e)
        {
            // Matched against the trade view's goods; OnGoodsChanged gives both views the same
            // goods.
            if (priceChangeList1.Goods == e.Goods)
            {
                priceVolumeView1.DataSource = e.Rate;
            }
        }

        private void priceChangeList1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Nothing is raised when no handler is attached, or for a double-click with any button
            // other than the left one.
            if (this.Events[tradeDetailOpen] != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // DynamicInvoke calls every handler in the combined delegate, with this
                    // control as sender.
                    this.Events[tradeDetailOpen].DynamicInvoke(this, new TradeDetailEventArgs(m_Goods, TradeDetailType.GoodsChange));
                }
            }
        }

        private void priceVolumeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.Events[tradeDetailOpen] != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Same event as the trade list, told apart by the TradeDetailType value.
                    this.Events[tradeDetailOpen].DynamicInvoke(this, new TradeDetailEventArgs(m_Goods, TradeDetailType.GoodsPriceVolume));
                }
            }
        }

        /// <summary>
        /// 刷新商品数据
        /// </summary>
        public void RefreshGoods()
        {
            // Does not clear views or rebind the trade and volume lists; it only reapplies page
            // visibility and the value and broker bindings, and here Fund, Bond and Spot also show
            // the value page.
            if (m_Goods == null)
            {
                return;
            }
            switch (m_Goods.Category)
            {
                case QuoteCategory.Index:
                case QuoteCategory.Fund:
                case QuoteCategory.Forex:
                case QuoteCategory.Future:
                case QuoteCategory.Bond:
                case QuoteCategory.Option:
                case QuoteCategory.Spot:
                    pageValue.PageVisible = true;
                    priceGoodsValue1.Goods = m_Goods;
                    break;
                case QuoteCategory.POption:
                    PageRelevance.PageVisible = false;
                    break;
                default:
                    priceGoodsValue1.Goods = null;
                    pageValue.PageVisible = false;
                    break;
            }
            switch (m_Goods.Category)
            {
                case QuoteCategory.Stock:
                case QuoteCategory.CombineSecond:
                case QuoteCategory.Future:
                case QuoteCategory.Option:
                case QuoteCategory.Warrant:
                    pageBroker.PageVisible = true;
                    priceBrokerOrder1.Goods = m_Goods;
                    break;
                case QuoteCategory.Combine:
                default:
                    priceBrokerOrder1.Goods = null;
                    pageBroker.PageVisible = false;
                    break;
            }
        }

        private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Only entering the trade page moves its list; selecting any other page does nothing
            // here.
            if (e.Page == pageChangeDetail)
            {

                priceChangeList1.MoveLastPage();//跳到最后一行
            }
        }

        private void comboBox1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The combo's Combo-kind dropdown button is not handled here; only the Glyph button
            // raises the event.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
            {
                RelevanceExpress selectExpress = comboBox1.SelectedItem as RelevanceExpress;
                 // Nothing happens when no entry is selected or no handler is attached.
                 if (selectExpress != null && this.Events[relevanceDetailOpen] != null)
                {
                    this.Events[relevanceDetailOpen].DynamicInvoke(this,selectExpress);
                }
            }
        }
    }
}
