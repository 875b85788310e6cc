/*
 * Shows one goods as a chart, with an optional side panel holding the price card and detail tabs,
 * and implements IQuoteViewOperate for the host's menus. ShowGoods is reached from the host, from
 * PageUp/PageDown, from the context menu and from the keyboard wizard. It registers the goods with
 * QuoteGoodsManager and GoodsChangeManager, binds it to the chart, card and tabs, and requests its
 * detail. Replies and ticks arrive through static QuoteGoodsManager events, are filtered by goods
 * Id and run on the UI thread. Closing removes every subscription and registration and disposes
 * the chart.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.ExportQuote;
using ChartViewType = Zalrilia.Apis.Data.ChartViewType;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.QuoteView
{
    /// <summary>
    /// The chart of one goods (QuoteChart) with its price card and detail tabs on the side. PageUp /
    /// PageDown step through the list the view was opened with, F8 changes the cycle, F10 asks for
    /// the goods' F10 page, typing a code opens the keyboard wizard for another goods.
    /// ChartViewType Line or KLine shows the chart alone.
    /// </summary>
    public class QuoteViewForm : Form, IQuoteViewOperate
    {
        readonly QuoteChart m_Chart = new QuoteChart { Dock = DockStyle.Fill };
        readonly Panel m_Side = new Panel { Dock = DockStyle.Right, Width = 280 };
        readonly PriceCard m_Card = new PriceCard { Dock = DockStyle.Top, Height = 260 };
        readonly PriceDetailTabControl m_Tabs = new PriceDetailTabControl { Dock = DockStyle.Fill };
        readonly ContextMenuStrip m_AddedGoods = new ContextMenuStrip();
        QuoteGoods m_Goods;
        DataRow[] m_List;
        /// <summary>
        /// Position in m_List of the goods shown; it is -1 until a list is passed, and Step wraps
        /// it modulo the list length.
        /// </summary>
        int m_Index = -1;

        public event EventHandler OnChangeMenuStatus;
        public event EventHandler CycChange;
        public event EventHandler OpenGoodsF10;
        public event EventHandler OpenDrawTool;
        public event EventHandler<TradeDetailEventArgs> TradeDetailOpen;
        public event EventHandler<RelevanceExpress> OpenRelevanceExpress;

        public QuoteViewForm(ChartViewType viewType)
        {
            ViewType = viewType;
            BackColor = Color.Black;
            KeyPreview = true;
            // A zero or negative width in the options keeps the default of 280.
            if (ApplicationOptions.Default.QuoteView.PricePanelWidth > 0) m_Side.Width = ApplicationOptions.Default.QuoteView.PricePanelWidth;
            // m_Tabs (Fill) is added before m_Card (Top), and m_Chart before m_Side. WinForms
            // docks the later-added control first, so the card and the side panel take their edges
            // and the Fill control gets the rest.
            m_Side.Controls.Add(m_Tabs);
            m_Side.Controls.Add(m_Card);
            // Only Default shows the side panel; Line and KLine show the chart alone.
            m_Side.Visible = viewType == ChartViewType.Default;
            Controls.Add(m_Chart);
            Controls.Add(m_Side);
            m_Chart.ContextMenuStrip = m_AddedGoods;
            m_Tabs.TradeDetailOpen += (s, e) => Raise(TradeDetailOpen, e);
            m_Tabs.RelevanceDetailOpen += (s, e) => Raise(OpenRelevanceExpress, e);
            AddgoodsChange();
            // These handlers sit on static events, so QuoteViewForm_FormClosed must remove them,
            // or the manager keeps calling the closed form.
            QuoteGoodsManager.GoodsChangeResponse += Manager_GoodsChangeResponse;
            QuoteGoodsManager.PriceVolumeResponse += Manager_PriceVolumeResponse;
            QuoteGoodsManager.TikQuoteUpdate += Manager_TikQuoteUpdate;
            QuoteGoodsManager.LastTikUpdate += Manager_LastTikUpdate;
            QuoteGoodsManager.NeedRequestHistory += Manager_NeedRequestHistory;
            FormClosed += QuoteViewForm_FormClosed;
        }

        public ChartViewType ViewType { get; private set; }
        public QuoteChart Chart { get { return m_Chart; } }
        public QuoteGoods MainGoods { get { return m_Goods; } }
        public bool IsDisplayDraw { get { return m_Chart.DrawState; } }
        public CycleType CurrCycleType { get { return m_Chart.CycleType; } }
        public Rehanotation CurrRehanotation { get { return m_Chart.CurrRehanotation; } }

        /// <summary>Shows a goods in a cycle; goodsList/index (may be null/-1) are what PageUp/PageDown step through.</summary>
        public void ShowGoods(QuoteGoods goods, CycleType cyc, DataRow[] goodsList, int index)
        {
            // A null list keeps the previous list and index, so goods shown from the menu, the
            // wizard or Step keep the PageUp/PageDown list.
            if (goodsList != null) { m_List = goodsList; m_Index = index; }
            // None and Unknow keep the chart's current cycle; any other value sets the cycle and
            // turns off the chart's default cycle.
            if (cyc != CycleType.None && cyc != CycleType.Unknow)
            {
                m_Chart.IsDefaultCycle = false;
                m_Chart.CycleType = cyc;
            }
            SetGoods(goods);
            // These events fire even when SetGoods ignored a null or unchanged goods, so the host
            // menus still refresh.
            Raise(CycChange, EventArgs.Empty);
            Raise(OnChangeMenuStatus, EventArgs.Empty);
        }

        void SetGoods(QuoteGoods goods)
        {
            // Showing the goods already displayed does nothing, so it is not registered or
            // requested twice.
            if (goods == null || goods.Equals(m_Goods)) return;
            m_Goods = goods;
            Text = goods.Name + "(" + goods.GoodsCode + ")";
            GroupConfigManager.FillConfig(goods);
            GoodsKeyedCollection list = new GoodsKeyedCollection(goods.Category);
            list.Add(goods);
            QuoteGoodsManager.AddGoods(this, list, goods);
            GoodsChangeManager.AddGoods(this, goods);
            m_Chart.Goods = goods;
            m_Card.Goods = goods;
            m_Tabs.Goods = goods;
            RequestDetail();
        }

        void RequestDetail()
        {
            QuoteGoodsManager.RequestGoodsChangePreview(m_Goods);
            // The price-volume preview is requested only for goods that carry volume.
            if (m_Goods.HasVolume) QuoteGoodsManager.RequestPriceVolumePreview(m_Goods);
            QuoteGoodsManager.RequestGoodsExtendInfo(m_Goods);
        }

        #region IQuoteViewOperate
        /// <summary>The goods of AddGoodsToViewManager, in the chart's context menu; a click shows that goods.</summary>
        public void AddgoodsChange()
        {
            m_AddedGoods.Items.Clear();
            foreach (QuoteGoods g in AddGoodsToViewManager.Goods)
            {
                QuoteGoods goods = g;
                // The loop copy 'goods' gives each menu delegate its own goods rather than the
                // shared loop variable.
                m_AddedGoods.Items.Add(g.Name + " " + g.GoodsCode, null, delegate { ShowGoods(goods, CycleType.None, null, -1); });
            }
        }

        public void OpenNextGoods() { Step(1); }
        public void OpenPrevGoods() { Step(-1); }

        void Step(int by)
        {
            if (m_List == null || m_List.Length == 0) return;
            for (int n = 0; n < m_List.Length; n++)
            {
                // Adding the length before the second modulo keeps the index non-negative. With 5
                // rows, index 0 and by -1 give ((-1 % 5) + 5) % 5 = 4, the last row; index 4 and
                // by 1 give 0.
                m_Index = ((m_Index + by) % m_List.Length + m_List.Length) % m_List.Length;
                // A row whose goods is not found is skipped; after each row has been tried once,
                // the loop gives up and the view stays as it is.
                QuoteGoods g = QuoteCategoryManager.FindGoods(m_List[m_Index]["Exchange"].ToString(), m_List[m_Index]["SecCode"].ToString());
                if (g != null) { ShowGoods(g, CycleType.None, null, -1); return; }
            }
        }

        public void SetChartDisplayState(bool flage)
        {
            m_Chart.DrawState = flage;
            m_Chart.UpdateDrawState();
        }

        /// <summary>移动图表: the price panel changes side.</summary>
        public void MoveChart()
        {
            m_Side.Dock = m_Side.Dock == DockStyle.Right ? DockStyle.Left : DockStyle.Right;
        }

        /// <summary>The view's bars, through the export form.</summary>
        public void ExportDataToExcel()
        {
            // A ViewHanlde of 0 means the chart has no renderer view yet, so there is nothing to
            // export.
            if (m_Goods == null || m_Chart.ViewHanlde == 0) return;
            object data;
            int length;
            QuoteChartManager.Renderer.ExportHistoryPrice(m_Chart.ViewHanlde, QuoteChartManager.ExchangeOf(m_Goods), m_Goods.GoodsCode, string.Empty, string.Empty, QuoteChart.CycleCode(m_Chart.CycleType), out data, out length);
            // The renderer's output reaches the export form only if it is a byte array; anything
            // else arrives as null.
            using (ExportQuoteFrom f = ExportQuoteManager.OpenChartExportData(m_Chart.CycleType, ExportType.ChartData, m_Goods, data as byte[]))
                f.ShowDialog(this);
        }

        /// <summary>Investment-log marks are drawn by the renderer; reloading redraws the chart.</summary>
        public void RepeatLoadInvestLog() { m_Chart.ChartRefresh(); }
        public void DeleteInvestLog() { m_Chart.ChartRefresh(); }

        public void ChangeCycView(MenuItemMessage men)
        {
            // 分时 maps to Time, 分钟 to Minute, and every other item to Day.
            ChangeCyc(men == MenuItemMessage.分时 ? CycleType.Time : men == MenuItemMessage.分钟 ? CycleType.Minute : CycleType.Day);
        }

        public void ChangeCyc(CycleType cyc)
        {
            m_Chart.ChangeChartAnalyseCycle(cyc);
            Raise(CycChange, EventArgs.Empty);
            Raise(OnChangeMenuStatus, EventArgs.Empty);
        }

        /// <summary>0 straight line, 1 golden section, 2 percentage, 3 right angle: drawing is switched on and the draw tool asked for.</summary>
        public void DrawLine(int lintype)
        {
            m_Chart.LineType = lintype;
            m_Chart.AllowDrawLine = true;
            // Drawing is made visible before the tool opens, so the new line shows even if drawing
            // was hidden.
            SetChartDisplayState(true);
            Raise(OpenDrawTool, EventArgs.Empty);
        }

        public void ViewRehabilitation(Rehanotation re)
        {
            m_Chart.CurrRehanotation = re;
            m_Chart.ChartRefresh();
            Raise(OnChangeMenuStatus, EventArgs.Empty);
        }
        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.PageUp: OpenPrevGoods(); break;
                case Keys.PageDown: OpenNextGoods(); break;
                // F8 may change the chart's cycle, so the host is told in the same way as for
                // ChangeCyc.
                case Keys.F8: m_Chart.ChartF8(); Raise(CycChange, EventArgs.Empty); Raise(OnChangeMenuStatus, EventArgs.Empty); break;
                case Keys.F10: Raise(OpenGoodsF10, EventArgs.Empty); break;
                // Other keys return without Handled and keep their normal handling; KeyPreview
                // lets these keys work whichever child control has focus.
                default: return;
            }
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Only letters and digits open the wizard; a goods that is not found gives null, which
            // SetGoods ignores.
            if (!char.IsLetterOrDigit(e.KeyChar)) return;
            KeysWizardResult r = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods);
            if (r.HasResult && r.Type == KeysWizardFilters.Goods)
                ShowGoods(QuoteCategoryManager.FindGoods(r.Value, r.Value2), CycleType.None, null, -1);
        }

        /// <summary>
        /// Goods are matched by Id, so any instance with the same Id counts as this view's goods.
        /// </summary>
        bool Mine(GoodsBase goods) { return m_Goods != null && goods != null && m_Goods.Id == goods.Id; }

        void OnUi(MethodInvoker a)
        {
            // Updates that arrive after the form is disposed are dropped.
            if (IsDisposed) return;
            // A call from another thread is queued with BeginInvoke; on the UI thread, or before
            // the handle exists, the update runs at once.
            if (IsHandleCreated && InvokeRequired) BeginInvoke(a); else a();
        }

        void Manager_GoodsChangeResponse(object sender, GoodsChangeDetailEventArgs e)
        {
            // A new args object is built around m_Goods, so the tabs receive this view's goods
            // instance together with the reply's list.
            if (Mine(e.Goods)) OnUi(delegate { m_Tabs.SetGoodsChange(new GoodsChangeDetailEventArgs(m_Goods, e.ChangeList)); });
        }

        void Manager_PriceVolumeResponse(object sender, PriceVolumeRateEventArgs e)
        {
            if (Mine(e.Goods)) OnUi(delegate { m_Tabs.SetPriceVolume(new PriceVolumeRateEventArgs(m_Goods, e.Rate)); });
        }

        void Manager_TikQuoteUpdate(object sender, UpdateTikQuoteEventArgs e)
        {
            if (Mine(e.Goods)) OnUi(delegate { m_Card.UpdateTik(e); m_Tabs.UpdateTik(e); });
        }

        void Manager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            // One notification can carry ticks for several goods; each matching tick is copied
            // into 'tik' so each queued delegate keeps its own.
            foreach (LastTikQuote t in e.QuoteTiks)
            {
                LastTikQuote tik = t;
                if (Mine(t.Goods)) OnUi(delegate { m_Card.UpdateLastTik(tik); m_Tabs.UpdateLastTik(tik); });
            }
        }

        void Manager_NeedRequestHistory(object sender, EventArgs e)
        {
            if (m_Goods == null) return;
            // The chart's renderer view is reconnected first; then the card and tab data are
            // requested again on the UI thread.
            QuoteChartManager.Reconnect(m_Chart.ViewHanlde);
            OnUi(RequestDetail);
        }

        void QuoteViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            QuoteGoodsManager.GoodsChangeResponse -= Manager_GoodsChangeResponse;
            QuoteGoodsManager.PriceVolumeResponse -= Manager_PriceVolumeResponse;
            QuoteGoodsManager.TikQuoteUpdate -= Manager_TikQuoteUpdate;
            QuoteGoodsManager.LastTikUpdate -= Manager_LastTikUpdate;
            QuoteGoodsManager.NeedRequestHistory -= Manager_NeedRequestHistory;
            // Removal from both managers undoes the registrations made in SetGoods.
            QuoteGoodsManager.Remove(this);
            GoodsChangeManager.RemoveGoods((object)this);
            m_Chart.ChartDispose();
        }

        /// <summary>
        /// Both overloads skip the call when the event has no handlers.
        /// </summary>
        void Raise<T>(EventHandler<T> h, T e) where T : EventArgs { if (h != null) h(this, e); }
        void Raise(EventHandler h, EventArgs e) { if (h != null) h(this, e); }
    }
}
