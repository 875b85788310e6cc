/*
 * Shows price alerts as they arrive and switches the alert feed, held in the static
 * QuoteScoutOption, on and off. The constructor and the close button use the same toggle: when the
 * feed is off and alert conditions exist, the form subscribes to AlarmEvent, sets IsStartAlarm and
 * requests the feed; when the feed is already on, the form only subscribes; stopping unsubscribes
 * and cancels. Each AlarmEvent puts its item in CurrentParam and runs AddAlarmItemTolistView on
 * the UI thread, which appends a row with a bell icon and keeps at most 17 rows. While the feed
 * runs, closing only hides the window so rows keep arriving; double-clicking a row opens that
 * goods' quote window.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

using Zalrilia.Apis.QuoteScout.DataModel;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.QuoteScout
{
    /// <summary>
    /// 主窗口中条件预警窗口
    /// </summary>
    public partial class ConditionVigilanceForm : Form
    {
        #region event

        public event EventHandler FromClosedNofiy;

        #endregion

        /// <summary>
        /// 读取莹时的行情预警项
        /// </summary>
        private Collection<ConditionResponseType> MrList = new Collection<ConditionResponseType>();
        /// <summary>
        /// 用于预警事件触发时预警实体的传送
        /// </summary>
        private ConditionResponseType CurrentParam;
        /// <summary>
        /// 用于标示预警图标
        /// </summary>
        private static Collection<string> RedColor = new Collection<string>(new[] { "价位上破", "价位上破　 交易提示:买入", "价位上破　 交易提示:卖出", "累计上涨", "振幅突破", "换手率突破","分时线金叉" });
        /// <summary>
        /// Alert item texts that get icon 0 (GreenBell) in imageList1, while RedColor texts get
        /// icon 1 (RedBell); matching is by exact string, so the full-width spaces inside the
        /// entries must match too, and any other text gets no bell.
        /// </summary>
        private static Collection<string> GreenColor = new Collection<string>(new[] { "价位下破", "价位下破　　交易提示:买入", "价位下破　　交易提示:卖出", "累计下跌", "分时线死叉" });
        public ConditionVigilanceForm()
        {
            InitializeComponent();
            // When monitoring is already running, this instance subscribes to AlarmEvent and the
            // button offers to stop it.
            if (false == QuoteScoutOption.IsStartAlarm)
            {
                // With no alert conditions the feed is not started: the manager is told the panel
                // may be disposed, and the button offers to start alerts instead.
                if (QuoteScoutOption.IsPredictListNull)
                {
                    QuoteScontManager.IsDisposedConditionVigilance = true;
                    QuoteScoutOption.IsStartAlarm = false;
                    btnClose.Text = "开启预警";
                }
                else
                {
                    // The handler is attached before the feed is requested, so alerts raised after
                    // the request reach this form.
                    this.RegionEvent();
                    QuoteScoutOption.IsStartAlarm = true;
                    QuoteScoutOption.RequestQuoteScout();
                    btnClose.Text = "关闭预警";
                }
            }
            else
            {
                this.RegionEvent();
                this.btnClose.Text = "关闭预警";
            }
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegionEvent()
        {
            // AlarmEvent is static, so this subscription keeps the form referenced until
            // UnRegionEvent runs; each call adds one more handler, so calls must pair with
            // UnRegionEvent or every alert would add the same row more than once.
            QuoteScoutOption.AlarmEvent += new EventHandler<AlarmArg>(QuoteScoutOption_AlarmEvent);

        }
        /// <summary>
        /// 反注册事件
        /// </summary>
        private void UnRegionEvent()
        {
            // Removing with a new delegate works because delegates compare by target and method;
            // if the handler was never added, nothing changes.
            QuoteScoutOption.AlarmEvent -= new EventHandler<AlarmArg>(QuoteScoutOption_AlarmEvent);
        }

        /// <summary>
        /// 报价预警事件触发后的处理代码
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void QuoteScoutOption_AlarmEvent(object sender, AlarmArg e)
        {            
                // The item goes through a field because MethodInvoker takes no argument; Invoke
                // blocks until the UI thread has added the row, so the field is read before this
                // handler returns.
                CurrentParam = e.AlarmItem;
                // The call is marshalled only when the list has a live handle and the caller is
                // off the UI thread; in every other case the row is added directly on the calling
                // thread.
                if (listView1.IsHandleCreated && !listView1.IsDisposed && this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(AddAlarmItemTolistView));
                    return;
                }
                AddAlarmItemTolistView();
        }
        /// <summary>
        /// 报价预警数据加载到ListView
        /// </summary>
        private void AddAlarmItemTolistView()
        {
            this.PerformLayout();
            listView1.PerformLayout();
            if (CurrentParam != null)
            {
                ListViewItem item = new ListViewItem();
                item.Tag = CurrentParam;
                // The green check runs second, so it would win if a text were in both lists; a
                // text in neither keeps the default ImageIndex and shows no bell.
                if (RedColor.Contains(CurrentParam.S_iterms_of_warning))
                {
                    item.ImageIndex = 1;
                }
                if (GreenColor.Contains(CurrentParam.S_iterms_of_warning))
                {
                    item.ImageIndex = 0;
                }
                // Sub-item 0 is the empty item text under the icon column, so these five adds fill
                // columns 1 to 5 in order: name, time, price, turnover and alert item.
                item.SubItems.Add(CurrentParam.S_name_of_goods);
                item.SubItems.Add(CurrentParam.S_time);
                item.SubItems.Add(CurrentParam.D_price);
                item.SubItems.Add(CurrentParam.D_turnover);
                item.SubItems.Add(CurrentParam.S_iterms_of_warning);
                listView1.Items.Add(item);
                // Only the newest 17 rows are kept: adding the 18th row removes index 0, which
                // leaves 17.
                if (listView1.Items.Count > 17)
                {
                    listView1.Items.RemoveAt(0);
                }
                //默认选中第一行
                listView1.Items[0].Selected = true;
                // Items[0] exists here because a row was just added.
                listView1.Items[0].Focused = true;
                // Columns are sized to their headers only when the first row and the tenth row
                // arrive, not on every alert.
                if (listView1.Items.Count == 1 || listView1.Items.Count == 10)
                {
                    listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            }
            listView1.ResumeLayout();
            this.ResumeLayout();

        }

        /// <summary>
        /// 设置
        /// </summary>
        private void btnSetUp_Click(object sender, EventArgs e)
        {
            // The settings dialog is modal; after it closes, the feed is restarted with the new
            // conditions only if conditions exist and alerts are on.
            QuoteVigilanceTermForm vigilance = new QuoteVigilanceTermForm();
            vigilance.ShowDialog();            
            if (QuoteScoutOption.IsPredictListNull == true)
            {
                return;
            }
            //当报价预警开启时，重新取数据
            if (QuoteScoutOption.IsStartAlarm == true)
            {
                QuoteScoutOption.CancelQuoteScout();
                QuoteScoutOption.RequestQuoteScout();
                btnClose.Text = "关闭预警";
            }

        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The button toggles the feed: the first branch starts it or asks for conditions, and
            // the final else stops it.
            if (false == QuoteScoutOption.IsStartAlarm)
            {
                if (QuoteScoutOption.IsPredictListNull)
                {
                    QuoteScontManager.IsDisposedConditionVigilance = true;
                    QuoteScoutOption.IsStartAlarm = false;
                    // Answering OK opens the settings dialog and returns early, so the button text
                    // stays unchanged.
                    if (MessageDialog.Show(this, "您还没有设置预警商品？", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
                    {
                        QuoteVigilanceTermForm vigilance = new QuoteVigilanceTermForm();
                        vigilance.ShowDialog();
                        return;
                    }
                    btnClose.Text = "开启预警";
                }
                else
                {
                    // The flag is set before the subscription and the request, the same order as
                    // in the constructor.
                    QuoteScoutOption.IsStartAlarm = true;
                    this.RegionEvent();
                    QuoteScoutOption.RequestQuoteScout();
                    btnClose.Text = "关闭预警";
                }
            }
            else
            {
                // Stopping clears the flag, removes the handler and cancels the request, so no
                // further rows are added.
                QuoteScoutOption.IsStartAlarm = false;
                this.UnRegionEvent();
                QuoteScoutOption.CancelQuoteScout();
                btnClose.Text = "开启预警";
            }

        }
        /// <summary>
        /// 窗口关闭，并不关闭，只是隐藏，因为报价预警在后台运行
        /// </summary>
        ///  <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void ConditionVigilanceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While alerts run the form is hidden rather than closed, so the static subscription
            // and the list survive; Owner is the form set by
            // QuoteScontManager.OpenConditionVigilance.
            if (QuoteScoutOption.IsStartAlarm)
            {
                QuoteScontManager.IsDisposedConditionVigilance = false;
                this.Visible = false;
                //阻止关闭
                e.Cancel = true;
                //以下代码用于让主窗口获得焦点,如果不这样做主窗口获得焦点很困难
                Owner.Activate();
            }
            else
            {
                // When alerts are off, the close goes ahead and the manager flag marks the panel
                // as released.
                QuoteScontManager.IsDisposedConditionVigilance = true;
            }
        }


        /// <summary>
        /// 行情预警打开报价预警
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // The focused row's Tag holds the ConditionResponseType stored when the row was added;
            // the codes are trimmed before the goods lookup.
            ConditionResponseType monitorSingleParam = (ConditionResponseType)listView1.FocusedItem.Tag;
            if (monitorSingleParam != null)
            {
                var goods = QuoteCategoryManager.FindGoods(monitorSingleParam.ExchangeCode.Trim(), monitorSingleParam.GoodCode.Trim());
                if (goods != null)
                {
                    Management.QuoteGoodsManager.Open(goods);
                }
            }
        }

        #region listView相关方法重载

        /// <summary>
        /// Columns 1, 3 and 4 are painted by hand with a DodgerBlue fill when the row is selected,
        /// and all other columns use default drawing. In column 3 an unparsable price becomes 0
        /// because TryParse sets it to 0; a price of 12.5 against PriceClose 12.0 passes both
        /// values to CalcColor to pick the colour.
        /// </summary>
        private void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            ConditionResponseType monitorSingleParam = (ConditionResponseType)e.Item.Tag;
            var columnName = this.listView1.Columns[e.ColumnIndex].Name;
            string text = e.SubItem.Text;
            switch (e.ColumnIndex)
            {
                case 1: //画品种名
                    {
                        if (!string.IsNullOrEmpty(text))
                        {

                            if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
                            {
                                // Draw the background of the item.
                                using (SolidBrush brush = new SolidBrush(Color.DodgerBlue))
                                {
                                    e.Graphics.FillRectangle(brush, e.SubItem.Bounds);
                                }
                            }
                            using (Pen pen = new Pen(PriceSources.DefaultColor.Sustained))
                            {
                                e.Graphics.DrawString(text, e.SubItem.Font, pen.Brush, e.SubItem.Bounds);
                            }
                        }
                    }
                    break;
                case 3:   //价格
                    {
                        Decimal price = new Decimal(0);
                        Decimal.TryParse(monitorSingleParam.D_price, out price);
                        if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
                        {
                            // Draw the background of the item.
                            using (SolidBrush brush = new SolidBrush(Color.DodgerBlue))
                            {
                                e.Graphics.FillRectangle(brush, e.SubItem.Bounds);
                            }
                        }
                        using (Pen pen1 = new Pen(Zalrilia.Apis.CommonControl.PriceSources.CalcColor(price, monitorSingleParam.PriceClose)))
                        {
                            e.Graphics.DrawString(text, e.SubItem.Font, pen1.Brush, e.SubItem.Bounds);
                        }
                    }
                    break;
                case 4:

                    {
                        // The "-" is written into the sub-item itself, so a turnover of exactly
                        // "0.00" stays "-" on every later paint.
                        if (text.Equals("0.00"))
                        {
                            e.SubItem.Text = "-";
                        }
                        if ((e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected)
                        {
                            // Draw the background of the item.
                            using (SolidBrush brush = new SolidBrush(Color.DodgerBlue))
                            {
                                e.Graphics.FillRectangle(brush, e.SubItem.Bounds);
                            }
                        }
                        using (Pen pen1 = new Pen(PriceSources.DefaultColor.Sustained))
                        {
                            e.Graphics.DrawString(e.SubItem.Text, e.SubItem.Font, pen1.Brush, e.SubItem.Bounds);
                        }
                    }
                    break;
                default:
                    // Columns 0 (icon), 2 (time) and 5 (alert item) keep system drawing.
                    e.DrawDefault = true;
                    break;
            }
        }
        private void listView1_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // No row-level drawing is done; in Details view each cell is painted through
            // DrawSubItem.
            e.DrawDefault = false;
        }

        #endregion

    }
}
