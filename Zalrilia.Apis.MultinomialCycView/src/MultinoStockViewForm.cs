/*
 * Hosts a paged grid of charts, one cell per goods in a list, all on one shared cycle, and keeps
 * the grid in step with the quote feed. The constructor subscribes to three static quote events,
 * and those handlers forward clears, reconnects and tick updates to the grid's cells. Paging, the
 * cycle, the view count, the context menu and the key wizard all act on the chart view. Both
 * closing and disposing unsubscribe, so the static events stop reaching the form.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.MultinomialCycView
{
    /// <summary>
    /// 多股同列: one chart per goods of a goods list, paged ViewCount cells at a time, all on one cycle.
    /// </summary>
    public class MultinoStockViewForm : BaseForm, IMulitViewOperate
    {
        private MultinoChartView multinoChartView1;
        private ContextMenuStrip contextMenu;

        /// <summary>
        /// The cycle the cells open with; CycViewManager sets it before IniteStockView.
        /// </summary>
        public CycleType CurrCyc { get; set; }

        public MultinoStockViewForm()
        {
            InitializeComponent();
            // Static events hold a reference to this form, so these subscriptions last until
            // UnRegion removes them.
            QuoteGoodsManager.QuoteControl += QuoteGoodsManager_QuoteGoodsClear;
            QuoteGoodsManager.NeedRequestHistory += QuoteGoodsManager_NeedRequestHistory;
            QuoteGoodsManager.LastTikUpdate += QuoteGoodsManager_LastTikUpdate;
        }

        /// <summary>
        /// Lays the list out from args.GoodsIndex in the view count of the options, on CurrCyc.
        /// </summary>
        public void IniteStockView(QuoteGoodsEventArgs args)
        {
            // The view count is set before InitQuoteGoods so the first layout uses the count now
            // stored in the options.
            multinoChartView1.CurrViewCount = ApplicationOptions.Default.QuoteView.ViewCount;
            multinoChartView1.AppointCyc = CurrCyc;
            // A negative index is clamped, so for example -1 starts the list at its first goods.
            multinoChartView1.InitQuoteGoods(args.Goods, args.GoodsList, Math.Max(args.GoodsIndex, 0), WidowsModel.MultinoStock);
        }

        public QuoteGoods MainGoods
        {
            get { return multinoChartView1.MainGoods; }
        }

        public void ChangeCyc(CycleType cyc)
        {
            // CurrCyc is kept in step, so a later UpdateViewCount rebuilds the grid on the newly
            // chosen cycle.
            CurrCyc = cyc;
            multinoChartView1.ChangeMuliCyc(cyc);
        }

        public void MoveNextPage()
        {
            multinoChartView1.ShowNextGoods();
            // The title is refreshed after each page move; if MainGoods is null, the previous text
            // stays.
            SetTitle();
        }

        public void MovePrevPage()
        {
            multinoChartView1.ShowPreviewGoods();
            SetTitle();
        }

        /// <summary>
        /// Rebuilds the grid in the view count now stored in the options.
        /// </summary>
        public void UpdateViewCount()
        {
            multinoChartView1.CurrViewCount = ApplicationOptions.Default.QuoteView.ViewCount;
            // As in IniteStockView, the count is stored before the rebuild that reads it.
            multinoChartView1.ViewCountChange(CurrCyc);
        }

        private void SetTitle()
        {
            if (multinoChartView1.MainGoods != null)
                Text = "多股同列[" + multinoChartView1.MainGoods.Name + "]";
        }

        private void QuoteGoodsManager_QuoteGoodsClear(object sender, QuoteControlMessageEventArgs e)
        {
            // An empty Controls collection means no cells have been laid out yet, so a clear has
            // nothing to act on.
            if (multinoChartView1.Controls.Count > 0 && e.Goods != null && e.Goods.Config != null)
                multinoChartView1.QuoteGoodsClear(e.Goods);
        }

        private void QuoteGoodsManager_NeedRequestHistory(object sender, EventArgs e)
        {
            foreach (Control c in multinoChartView1.Controls)
            {
                // Only MultionStockChartView cells that hold a goods are reconnected; any other
                // child control is skipped.
                MultionStockChartView chart = c as MultionStockChartView;
                if (chart != null && chart.Goods != null)
                    QuoteChartManager.Reconnect(chart.ViewHanlde);
            }
        }

        /// <summary>
        /// Ticks arrive on the network thread, so the headers are updated on the window's thread. Before the
        /// window exists there is none to post to (and InvokeRequired is still false): the Load handler shows
        /// the goods' values then.
        /// </summary>
        private void QuoteGoodsManager_LastTikUpdate(object sender, UpdateLastTikEventArgs e)
        {
            if (IsDisposed || !IsHandleCreated || e.QuoteTiks == null) return;
            // BeginInvoke returns without waiting, so the feed thread is not held up while the
            // headers redraw.
            BeginInvoke(new MethodInvoker(() => multinoChartView1.VisGoodChange(new ReadOnlyCollection<LastTikQuote>(e.QuoteTiks))));
        }

        private void MultinoStockViewForm_Load(object sender, EventArgs e)
        {
            // This fills the headers once the window exists, covering ticks that were dropped
            // while no handle was available.
            foreach (Control c in multinoChartView1.Controls)
            {
                MultionStockChartView chart = c as MultionStockChartView;
                if (chart != null)
                    chart.UpdateHeader();
            }
        }

        private void MultinoStockViewForm_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // These keys reach the form because KeyPreview is set in InitializeComponent.
                case Keys.PageUp:
                    MovePrevPage();
                    e.Handled = true;
                    break;
                case Keys.PageDown:
                    MoveNextPage();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// A letter or digit opens the key wizard: a goods goes to the focused cell, an alias to its index.
        /// </summary>
        private void MultinoStockViewForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A key already handled by a child control, or one that is not a letter or digit, is
            // left alone.
            if (!char.IsLetterOrDigit(e.KeyChar) || e.Handled) return;
            var r = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods | KeysWizardFilters.Alias | KeysWizardFilters.Indicator);
            if (r.HasResult)
            {
                if (r.Type == KeysWizardFilters.Goods)
                {
                    var find = Caches.Find(MemoryCacheType.Goods, r.Value, r.Value2);
                    if (find != null) multinoChartView1.ChangeFouceGood(find);
                }
                else if (r.Type == KeysWizardFilters.Alias && !string.IsNullOrEmpty(r.Value))
                {
                    multinoChartView1.ChangeFouceGoodIndex(r.Value);
                }
            }
            // Handled is set even when the wizard is cancelled, so the character never reaches the
            // focused cell.
            e.Handled = true;
        }

        private void MenuItem_Click(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            // Cycle items carry a CycleType tag and are sent as CycChange with that cycle; every
            // other item set up by NewItem carries a RightKeyOperate.
            if (item.Tag is CycleType)
                multinoChartView1.RightOperate(RightKeyOperate.CycChange, (CycleType)item.Tag);
            else
                multinoChartView1.RightOperate((RightKeyOperate)item.Tag);
        }

        private void MultinoStockViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribing here stops quote events as soon as the window closes, before any later
            // Dispose.
            UnRegion();
            multinoChartView1.RemoveVilistQuoteGoods();
        }

        private void UnRegion()
        {
            QuoteGoodsManager.QuoteControl -= QuoteGoodsManager_QuoteGoodsClear;
            QuoteGoodsManager.NeedRequestHistory -= QuoteGoodsManager_NeedRequestHistory;
            QuoteGoodsManager.LastTikUpdate -= QuoteGoodsManager_LastTikUpdate;
        }

        protected override void Dispose(bool disposing)
        {
            // This repeats the unsubscribe for a form that is disposed without ever being closed.
            UnRegion();
            base.Dispose(disposing);
        }

        private ToolStripMenuItem NewItem(string text, object tag)
        {
            // Every item is wired to MenuItem_Click, which routes it by the type of its Tag.
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Tag = tag;
            item.Click += MenuItem_Click;
            return item;
        }

        private void InitializeComponent()
        {
            this.multinoChartView1 = new MultinoChartView();
            this.contextMenu = new ContextMenuStrip();
            ToolStripMenuItem cyc = new ToolStripMenuItem("周期");
            cyc.DropDownItems.AddRange(new ToolStripItem[] {
                NewItem("日线", CycleType.Day), NewItem("周线", CycleType.Week), NewItem("月线", CycleType.Month),
                NewItem("60分钟", CycleType.Min60), NewItem("15分钟", CycleType.Min15), NewItem("5分钟", CycleType.Min5) });
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
                NewItem("打开", RightKeyOperate.OpenAnglyes), cyc, new ToolStripSeparator(),
                NewItem("添加自选股", RightKeyOperate.AddCustomStock), NewItem("移除自选股", RightKeyOperate.DeleteCustomStock) });
            this.SuspendLayout();
            this.multinoChartView1.BackColor = System.Drawing.SystemColors.ControlText;
            this.multinoChartView1.CurrWindowsModel = WidowsModel.MultinoStock;
            this.multinoChartView1.Dock = DockStyle.Fill;
            this.multinoChartView1.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
            this.multinoChartView1.Name = "multinoChartView1";
            this.multinoChartView1.ContextMenuStrip = this.contextMenu;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(908, 654);
            this.Controls.Add(this.multinoChartView1);
            this.KeyPreview = true;
            this.Name = "MultinoStockViewForm";
            this.ShowIcon = false;
            this.Text = "MultinoStockView";
            this.Load += new EventHandler(this.MultinoStockViewForm_Load);
            this.FormClosed += new FormClosedEventHandler(this.MultinoStockViewForm_FormClosed);
            this.KeyPress += new KeyPressEventHandler(this.MultinoStockViewForm_KeyPress);
            this.KeyUp += new KeyEventHandler(this.MultinoStockViewForm_KeyUp);
            this.ResumeLayout(false);
        }
    }
}
