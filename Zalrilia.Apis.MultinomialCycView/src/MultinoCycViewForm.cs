/*
 * Shows one goods item in several time cycles at once, with one chart per cell of the layout
 * panel. The constructor fills the cycle list, then subscribes to manager events and to the view's
 * chart-created event; closing and disposal both unsubscribe them. Each chart takes its cycle from
 * its position among the panel's controls, so the order of Cyclist decides which chart shows which
 * cycle. The same per-chart setup runs when charts are created, when the form is first shown, and
 * 500 ms after each activation. Keys page through the goods list, pass F8 to the focused chart,
 * and open a lookup dialog for typed letters or digits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.CommonControl.Quote.Chart;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.InvestLog;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.MultinomialCycView
{
    public partial class MultinoCycViewForm : BaseForm
    {
        /// <summary>
        /// Created anew on each activation; tmr_Tick disposes the timer that ticked.
        /// </summary>
        private Timer tmr;

        /// <summary>
        /// Order matters because entries are indexed by chart position. In the four-view layout
        /// chart i uses entry i+1, so charts 0 to 3 get FiveMinute, HalfHour, OneHour and FiveDay.
        /// In the six-view layout chart i uses entry i, covering all six from OneMinute to
        /// HalfYear.
        /// </summary>
        private void InitCyclist()
        {
            Cyclist.Add(CycleType.OneMinute);
            Cyclist.Add(CycleType.FiveMinute);
            Cyclist.Add(CycleType.HalfHour);
            Cyclist.Add(CycleType.OneHour);
            Cyclist.Add(CycleType.FiveDay);
            Cyclist.Add(CycleType.HalfYear);
        }

        /// <summary>
        /// The field initializer runs before the constructor body, so the list already exists when
        /// InitCyclist fills it.
        /// </summary>
        private List<CycleType> Cyclist = new List<CycleType>();

        /// <summary>
        /// 构函
        /// </summary>
        public MultinoCycViewForm()
        {
            // InitCyclist runs before RegionEvent, so the cycle list is filled before any
            // subscribed handler can index it.
            InitializeComponent();
            InitCyclist();
            RegionEvent();
        }

        /// <summary>
        /// Once subscribed, the managers hold references to this form until UnRegion removes the
        /// handlers.
        /// </summary>
        private void RegionEvent()
        {
            QuoteGoodsManager.QuoteControl += QuoteGoodsManager_QuoteGoodsClear;
            QuoteGoodsManager.NeedRequestHistory += QuoteGoodsManager_NeedRequestHistory;
            QuoteChartManager.InvestLogClicked += QuoteChartManager_InvestLogClicked;
            multinoChartView1.CreateChartComple += multinoChartView1_CreateChartComple;
        }

        /// <summary>
        /// Runs when the view reports its charts are built. For each chart it assigns the cycle for
        /// its position, docks the chart to fill its cell, and sets the sub-index to VOL for goods
        /// with volume or MACD otherwise. Removing the index before adding it keeps a repeated run
        /// from adding it twice.
        /// </summary>
        void multinoChartView1_CreateChartComple(object sender, EventArgs e)
        {
            for (int i = 0; i < multinoChartView1.Controls.Count; i++)
            {
                var chart = multinoChartView1.Controls[i] as QuoteChart;

                if (chart != null)
                {
                    // A handle of 0 ends the whole method, so this chart and every later one are
                    // left as they are.
                    if (chart.ViewHanlde.Equals(0))
                    {
                        return;
                    }
                }

                // Any ViewCount other than Four or Six leaves the chart's cycle unchanged.
                switch (multinoChartView1.CurrViewCount)
                {
                    case ViewCount.Four:

                        if (chart != null)
                        {
                            chart.ChangeChartAnalyseCycle(Cyclist[i + 1]);
                        }
                        break;

                    case ViewCount.Six:
                        if (chart != null)
                        {
                            chart.ChangeChartAnalyseCycle(Cyclist[i]);
                        }
                        break;
                }
                if (chart != null)
                {
                    chart.Dock = DockStyle.Fill;

                    if (chart.Goods.HasVolume)
                    {
                        chart.RemoveSubordinationIndex(chart.ViewHanlde, "VOL");
                        chart.AddSubordinationIndex(chart.ViewHanlde, "VOL");
                    }
                    else
                    {
                        chart.RemoveSubordinationIndex(chart.ViewHanlde, "MACD");
                        chart.AddSubordinationIndex(chart.ViewHanlde, "MACD");
                    }

                    chart.UpdateDrawState();
                }
            }
        }

        /// <summary>
        /// Each MultionStockChartView that has goods asks the chart manager to reconnect its view
        /// handle; other controls and charts without goods are skipped.
        /// </summary>
        void QuoteGoodsManager_NeedRequestHistory(object sender, EventArgs e)
        {
            for (int i = 0; i < multinoChartView1.Controls.Count; i++)
            {
                MultionStockChartView chart = multinoChartView1.Controls[i] as MultionStockChartView;

                if (chart != null && chart.Goods != null)
                {
                    QuoteChartManager.Reconnect(chart.ViewHanlde);
                }
            }
        }

        /// <summary>
        /// Removes exactly the handlers RegionEvent added; it is called from both FormClosed and
        /// Dispose.
        /// </summary>
        private void UnRegion()
        {
            QuoteGoodsManager.QuoteControl -= QuoteGoodsManager_QuoteGoodsClear;
            QuoteGoodsManager.NeedRequestHistory -= QuoteGoodsManager_NeedRequestHistory;
            QuoteChartManager.InvestLogClicked -= QuoteChartManager_InvestLogClicked;
            multinoChartView1.CreateChartComple -= multinoChartView1_CreateChartComple;
        }

        /// <summary>
        /// Acts only when the click came from one of this form's charts, matched by view handle. It
        /// then finds the goods by exchange and goods code and searches that goods' logs for the
        /// clicked ID. The first match opens as a modal dialog and ends the method; if nothing
        /// matches, the loop goes on to the remaining charts.
        /// </summary>
        void QuoteChartManager_InvestLogClicked(object sender, InvestLogArgs e)
        {
            for (int i = 0; i < multinoChartView1.Controls.Count; i++)
            {
                QuoteChart chart = multinoChartView1.Controls[i] as QuoteChart;

                if (chart != null)
                {
                    if (e.ViewHandle.Equals(chart.ViewHanlde))
                    {
                        QuoteGoods goods = QuoteCategoryManager.FindGoods(e.ExchangeCode, e.GoodCode);

                        var logs = InvestManages.GetInvestLogByQuoteGoods(goods);

                        Data.InvestLogs log = null;

                        foreach (var item in logs)
                        {
                            if (item.ID.Equals(e.InvestLogId))
                            {
                                log = item;
                                break;
                            }
                        }
                        if (log != null)
                        {
                            Form form = InvestManages.OpenBrowseInvestLog(log);
                            form.ShowDialog();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the clear request only when the view has charts and the goods carry a config.
        /// </summary>
        private void QuoteGoodsManager_QuoteGoodsClear(object sender, QuoteControlMessageEventArgs e)
        {
            if (!(multinoChartView1.Controls.Count == 0))
            {
                if (e.Goods.Config != null)
                {
                    multinoChartView1.QuoteGoodsClear(e.Goods);
                }
            }
        }

        /// <summary>
        /// First-show setup: each chart gets its cycle by position (see InitCyclist), has its first
        /// and second areas hidden, is docked to fill its cell, and gets VOL for goods with volume
        /// or MACD otherwise. A chart with handle 0 ends the pass; ResView repeats the same steps
        /// after activation.
        /// </summary>
        private void MultinoCycViewForm_Shown(object sender, EventArgs e)
        {
            for (int i = 0; i < multinoChartView1.Controls.Count; i++)
            {
                QuoteChart chart = multinoChartView1.Controls[i] as QuoteChart;

                if (chart != null)
                {
                    if (chart.ViewHanlde.Equals(0))
                    {
                        return;
                    }
                }

                switch (multinoChartView1.CurrViewCount)
                {
                    case ViewCount.Four:

                        chart.ChangeChartAnalyseCycle(Cyclist[i + 1]);
                        break;

                    case ViewCount.Six:
                        chart.ChangeChartAnalyseCycle(Cyclist[i]);
                        break;
                }
                if (chart != null)
                {
                    chart.SetAreaVisible(ChartArea.First, false);
                    chart.SetAreaVisible(ChartArea.Second, false);

                    chart.Dock = DockStyle.Fill;

                    chart.AddSubordinationIndex(chart.ViewHanlde,
                        chart.Goods.HasVolume ? "VOL" : "MACD");

                    chart.UpdateDrawState();
                }
            }
        }

        /// <summary>
        /// Chooses what the view shows. With no goods in args it takes the first row of the goods
        /// cache, reading the exchange code from column 0 and the goods code from column 1, and
        /// passes all cached rows with index 0. If the cache is empty, firstGoods stays null.
        /// Otherwise it uses the caller's goods, list and index. Both paths set the four-view
        /// layout before loading goods.
        /// </summary>
        public void InitMutilCycView(QuoteGoodsEventArgs args)
        {
            if (args.Goods == null)
            {
                QuoteGoods firstGoods = null;
                System.Data.DataRow[] optionalGoods = Caches.Select(MemoryCacheType.Goods, "");

                if (optionalGoods.Length > 0)
                {
                    firstGoods = QuoteCategoryManager.FindGoods(optionalGoods[0].ItemArray[0].ToString(), optionalGoods[0].ItemArray[1].ToString());
                }

                multinoChartView1.CurrViewCount = ViewCount.Four;
                multinoChartView1.InitQuoteGoods(firstGoods, optionalGoods, 0, WidowsModel.MultinoCycView);
                return;
            }

            multinoChartView1.CurrViewCount = ViewCount.Four;
            multinoChartView1.InitQuoteGoods(args.Goods, args.GoodsList, args.GoodsIndex, WidowsModel.MultinoCycView);
        }

        /// <summary>
        /// F8 goes to each chart that contains focus. PageUp and PageDown move to the previous or
        /// next goods, retitle the form with the new main goods name, and mark the key handled.
        /// </summary>
        private void MultinoCycViewForm_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F8:

                    for (int i = 0; i < multinoChartView1.Controls.Count; i++)
                    {
                        QuoteChart chart = multinoChartView1.Controls[i] as QuoteChart;

                        if (chart.ContainsFocus)
                        {
                            chart.ChartF8();
                        }
                    }

                    break;
                case Keys.PageUp:
                    this.multinoChartView1.ShowPreviewGoods();
                    this.Text = "多周期图[" + this.multinoChartView1.MainGoods.Name + "]";
                    e.Handled = true;
                    break;
                case Keys.PageDown:
                    this.multinoChartView1.ShowNextGoods();
                    this.Text = "多周期图[" + this.multinoChartView1.MainGoods.Name + "]";
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Handlers are removed before the view's goods are, so manager events stop reaching the
        /// form first.
        /// </summary>
        private void MultinoCycViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnRegion();
            multinoChartView1.RemoveVilistQuoteGoods();
        }

        /// <summary>
        /// Each activation starts a new 500 ms timer that runs ResView once, so repeated
        /// activations start one timer each.
        /// </summary>
        private void MultinoCycViewForm_Activated(object sender, EventArgs e)
        {
            tmr = new Timer();
            tmr.Interval = 500;
            tmr.Tick += new EventHandler(tmr_Tick);
            tmr.Start();
        }

        /// <summary>
        /// Repeats the Shown setup from the timer tick. As there, a chart with handle 0 ends the
        /// pass, and charts are not cleared of an existing sub-index before one is added.
        /// </summary>
        private void ResView()
        {
            for (int i = 0; i < multinoChartView1.Controls.Count; i++)
            {
                QuoteChart chart = multinoChartView1.Controls[i] as QuoteChart;

                if (chart != null)
                {
                    if (chart.ViewHanlde.Equals(0))
                    {
                        return;
                    }
                }

                switch (multinoChartView1.CurrViewCount)
                {
                    case ViewCount.Four:

                        chart.ChangeChartAnalyseCycle(Cyclist[i + 1]);
                        break;

                    case ViewCount.Six:
                        chart.ChangeChartAnalyseCycle(Cyclist[i]);
                        break;
                }
                if (chart != null)
                {
                    chart.SetAreaVisible(ChartArea.First, false);
                    chart.SetAreaVisible(ChartArea.Second, false);

                    chart.Dock = DockStyle.Fill;

                    chart.AddSubordinationIndex(chart.ViewHanlde,
                        chart.Goods.HasVolume ? "VOL" : "MACD");

                    chart.UpdateDrawState();
                }
            }
        }

        /// <summary>
        /// Runs ResView once, 500 ms after activation, and then disposes of the timer that ticked,
        /// so a timer replaced by a later activation stops too. Once the handle exists, the call
        /// goes through Invoke so the charts are touched on the UI thread.
        /// </summary>
        void tmr_Tick(object sender, EventArgs e)
        {
            if (this.IsHandleCreated)
                this.Invoke(new MethodInvoker(ResView));
            else
                ResView();

            ((Timer)sender).Dispose();
        }

        /// <summary>
        /// A letter or digit opens the key wizard filtered to goods, aliases and indicators. A
        /// goods result is looked up in the goods cache by its two values and becomes the focused
        /// goods; an alias result passes its id to the view. Other result types are accepted but
        /// not acted on.
        /// </summary>
        private void MultinoCycViewForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsLetterOrDigit(e.KeyChar) && !e.Handled)
            {
                var r = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods | KeysWizardFilters.Alias | KeysWizardFilters.Indicator);

                if (r.HasResult)
                {
                    switch (r.Type)
                    {
                        case KeysWizardFilters.Goods:
                            var find = CommonControl.Caches.Find(MemoryCacheType.Goods, r.Value, r.Value2);

                            if (find != null)
                            {
                                multinoChartView1.ChangeFouceGood(find);
                            }

                            break;
                        case KeysWizardFilters.Alias:

                            string goodId = r.Value;

                            if (!string.IsNullOrEmpty(goodId))
                            {
                                multinoChartView1.ChangeFouceGoodIndex(goodId);
                            }

                            break;
                    }
                }

                // Marked handled whether or not the wizard returned a result, so the keystroke
                // goes no further.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closes the view's stat form when focus leaves this form.
        /// </summary>
        private void MultinoCycViewForm_Leave(object sender, EventArgs e)
        {
            multinoChartView1.CloseStatForm();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not components exist, so a form disposed without being closed still
            // drops its manager subscriptions.
            UnRegion();
            base.Dispose(disposing);
        }
    }
}
