/*
 * Carries out the main form's quote-related menu and toolbar commands. Most handlers take the
 * active MDI child, check whether it is an IQuoteViewOperate, IQuoteDetailOperate or
 * IQuoteListOperate, and pass the command to it; a child of any other kind makes the command do
 * nothing. The drawing-tool bar keeps bckLine, the position menu items and
 * ApplicationOptions.Default.QuoteView.DrawLineDockStyle in step, so a chosen dock style is stored
 * and applied again the next time the bar is shown. The rehabilitation check items are first set
 * from the chart's current mode when their submenu is pressed, and each item sends its mode back
 * to the chart when it becomes checked. The extension-disk commands and the multi-stock view fall
 * back to goods read from the in-memory goods cache when no window supplies any.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System.Diagnostics;
using DevExpress.Utils.Drawing.Animation;
using Zalrilia.Apis.Communication;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Zalrilia.Apis.Windows
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Its Checked state is set to the opposite of the active chart's IsDisplayDraw whenever
        /// the drawing-tool bar is shown through bckLine or through the bar's visibility event.
        /// </summary>
        private BarCheckItem barDrawOnOff;

        #region 运行行情
        /// <summary>
        /// 设置画线工具面板
        /// </summary>
        private void bckLine_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Checking shows the bar with the stored dock style. Unchecking only hides the bar and
            // leaves the stored style as it is.
            if (this.bckLine.Checked == true)
            {
                barDrawLine.Visible = true;
                barDrawLine.DockStyle = ApplicationOptions.Default.QuoteView.DrawLineDockStyle;
                // A floating bar is placed relative to the quote view's owner control and the
                // form. Point.Offset adds to the coordinates already in p, so the owner location
                // counts twice. With the owner at (10, 20) and the form at (100, 50), the offset
                // is (140, 200) and FloatLocation becomes (150, 220).
                if (ApplicationOptions.Default.QuoteView.DrawLineDockStyle == BarDockStyle.None)
                {
                    ISupportXtraAnimation mdi = this.barQuoteView;
                    System.Drawing.Point p = mdi.OwnerControl.Location;
                    p.Offset(p.X + this.Location.X + 30, this.Location.Y + p.Y + 130);
                    this.barDrawLine.FloatLocation = p;
                }
                // The on/off item follows the chart only when the active child is a quote view.
                // With no child, or a child of another kind, the item keeps its previous state.
                if (this.ActiveMdiChild != null)
                {
                    IQuoteViewOperate chart = this.ActiveMdiChild as IQuoteViewOperate;
                    if (chart != null)
                    {
                        
                        // The item is unchecked while the chart displays its drawings and checked
                        // while it does not, so its Checked value is the inverse of IsDisplayDraw.
                        if (chart.IsDisplayDraw == true)
                        {
                            barDrawOnOff.Checked = false;
                        }
                        else
                        {
                            if (chart.IsDisplayDraw == false)
                            {
                                barDrawOnOff.Checked = true;
                            }
                        } 
                    }
                }
            }
            else
            {
                barDrawLine.Visible = false;
            }
        }
        /// <summary>
        /// 画线工具台可见状态改变
        /// </summary>
        private void barDrawLine_VisibleChanged(object sender, EventArgs e)
        {
            // bckLine is set to match the bar's visibility only when the active child is a quote
            // view. With any other child, or none, the bar can be shown or hidden without bckLine
            // changing.
            if (this.ActiveMdiChild != null)
            {
                if (this.ActiveMdiChild is IQuoteViewOperate)
                {
                    this.bckLine.Checked = this.barDrawLine.Visible;                  
                    if (this.barDrawLine.Visible == true)
                    {
                        IQuoteViewOperate chart = this.ActiveMdiChild as IQuoteViewOperate;
                        if (chart != null)
                        {
                            if (chart.IsDisplayDraw == true)
                            {
                                barDrawOnOff.Checked = false;
                            }
                            else
                            {
                                if (chart.IsDisplayDraw == false)
                                {
                                    barDrawOnOff.Checked = true;
                                }
                            } 
                        }

                        // The stored dock style is applied again each time the bar becomes visible
                        // here, so a position picked earlier through miSetDrawPosition_ItemClick
                        // comes back.
                        this.barDrawLine.DockStyle = ApplicationOptions.Default.QuoteView.DrawLineDockStyle;
                        ISupportXtraAnimation mdi = this.barQuoteView;
                        if (mdi != null && mdi.OwnerControl != null)
                        {
                            // Unlike bckLine_CheckedChanged, this handler zeroes the owner
                            // location first, so the float position depends only on the form. A
                            // form at (100, 50) puts the bar at (130, 180). FloatLocation is set
                            // even when the stored style docks the bar.
                            System.Drawing.Point p = mdi.OwnerControl.Location;
                            p.X = 0;
                            p.Y = 0;
                            p.Offset(p.X + this.Location.X + 30, this.Location.Y + p.Y + 130);
                            this.barDrawLine.FloatLocation = p;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the position submenu is clicked, only the item that matches the bar's current dock
        /// style is checked and the other four are cleared, and every one of the five cases also
        /// makes the bar visible. A dock style outside these cases leaves the items and the bar's
        /// visibility unchanged.
        /// </summary>
        private void barSubItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (this.barDrawLine.DockStyle)
            {
                case BarDockStyle.Top:
                    this.miSetDrawTop.Checked = true;
                    this.miSetDrawLeft.Checked = false;
                    this.MiSetDrawRight.Checked = false;
                    this.miSetDrawInit.Checked = false;
                    this.miSetDrawBottom.Checked = false;
                    this.barDrawLine.Visible = true;
                    break;
                case BarDockStyle.Left:
                    this.miSetDrawLeft.Checked = true;
                    this.MiSetDrawRight.Checked = false;
                    this.miSetDrawTop.Checked = false;
                    this.miSetDrawInit.Checked = false;
                    this.miSetDrawBottom.Checked = false;
                    this.barDrawLine.Visible = true;
                    break;
                case BarDockStyle.None:
                    this.MiSetDrawRight.Checked = false;
                    this.miSetDrawLeft.Checked = false;
                    this.miSetDrawTop.Checked = false;
                    this.miSetDrawBottom.Checked = false;
                    this.miSetDrawInit.Checked = true;
                    this.barDrawLine.Visible = true;
                    break;
                case BarDockStyle.Right:
                    this.miSetDrawInit.Checked = false;
                    this.miSetDrawLeft.Checked = false;
                    this.miSetDrawTop.Checked = false;
                    this.miSetDrawInit.Checked = false;
                    this.MiSetDrawRight.Checked = true;
                    this.miSetDrawBottom.Checked = false;
                    this.barDrawLine.Visible = true;
                    break;
                case BarDockStyle.Bottom:
                    this.miSetDrawBottom.Checked = true;
                    this.MiSetDrawRight.Checked = false;
                    this.miSetDrawLeft.Checked = false;
                    this.miSetDrawTop.Checked = false;
                    this.miSetDrawInit.Checked = false;
                    this.barDrawLine.Visible = true;
                    break;
            }
        }
        /// <summary>
        /// 设置画线工具位置
        /// </summary>
        private void miSetDrawPosition_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Tag is unboxed directly to int, so every position item needs an int Tag; a missing
            // or non-int Tag throws here. The values map as 1 left, 2 top, 3 right, 4 floating and
            // 5 bottom, and any other value does nothing.
            int flag = (int)e.Item.Tag;
            switch (flag)
            {
                case 1:
                    // Each case acts only when its own item is checked at the moment of the click.
                    // If it is not checked, the bar, the other items and the stored style all stay
                    // as they were.
                    if (this.miSetDrawLeft.Checked == true)
                    {
                        this.MiSetDrawRight.Checked = false;
                        this.miSetDrawTop.Checked = false;
                        this.miSetDrawInit.Checked = false;
                        this.miSetDrawBottom.Checked = false;
                        this.barDrawLine.Visible = true;
                        // CanDockStyle is narrowed to a single side before DockStyle is set, which
                        // limits where the bar can be docked afterwards.
                        barDrawLine.CanDockStyle = BarCanDockStyle.Left; 
                        // The left case fixes both the column and the row. The top, right and
                        // bottom cases set only DockRow.
                        barDrawLine.DockCol = 2;
                        barDrawLine.DockRow = 2;
                        barDrawLine.DockStyle = BarDockStyle.Left;
                        // Saving the style in the options lets bckLine_CheckedChanged and
                        // barDrawLine_VisibleChanged put the bar back in this position the next
                        // time it is shown.
                        ApplicationOptions.Default.QuoteView.DrawLineDockStyle = barDrawLine.DockStyle;
                      
                    }
                    break;
                case 2:
                    if (this.miSetDrawTop.Checked == true)
                    {
                        this.miSetDrawLeft.Checked = false;
                        this.MiSetDrawRight.Checked = false;
                        this.miSetDrawInit.Checked = false;
                        this.miSetDrawBottom.Checked = false;
                        this.barDrawLine.Visible = true;
                        barDrawLine.CanDockStyle = BarCanDockStyle.Top;                      
                        barDrawLine.DockStyle = BarDockStyle.Top;
                        barDrawLine.DockRow = 2;
                        ApplicationOptions.Default.QuoteView.DrawLineDockStyle = barDrawLine.DockStyle;
                    
                    }
                    break;
                case 3:
                    if (this.MiSetDrawRight.Checked == true)
                    {
                        this.MiSetDrawRight.Checked = true;
                        this.miSetDrawLeft.Checked = false;
                        this.miSetDrawTop.Checked = false;
                        this.miSetDrawInit.Checked = false;
                        this.miSetDrawBottom.Checked = false;
                        this.barDrawLine.Visible = true;
                        barDrawLine.CanDockStyle = BarCanDockStyle.Right;                     
                        barDrawLine.DockStyle = BarDockStyle.Right;
                        barDrawLine.DockRow = 2;
                        ApplicationOptions.Default.QuoteView.DrawLineDockStyle = barDrawLine.DockStyle;
                       
                    }
                    break;
                case 4:
                    if (this.miSetDrawInit.Checked == true)
                    {
                        this.miSetDrawInit.Checked = true;
                        this.MiSetDrawRight.Checked = false;
                        this.miSetDrawLeft.Checked = false;
                        this.miSetDrawTop.Checked = false;
                        this.miSetDrawBottom.Checked = false;
                        this.barDrawLine.Visible = true;
                        // In the floating case only floating is allowed, and the bar is placed 3
                        // pixels past the right edge of the quote view's owner control and 120
                        // pixels below its top. With the owner at (10, 20) and 600 wide,
                        // FloatLocation becomes (613, 140).
                        barDrawLine.CanDockStyle = BarCanDockStyle.Floating;                      
                        barDrawLine.DockStyle = BarDockStyle.None;
                        ISupportXtraAnimation mdi = barQuoteView;
                        System.Drawing.Point p = mdi.OwnerControl.Location;
                        p.Offset(mdi.OwnerControl.Width + 3, 120);
                        barDrawLine.FloatLocation = p;
                        ApplicationOptions.Default.QuoteView.DrawLineDockStyle = barDrawLine.DockStyle;
                     
                    }
                    break;
                case 5:
                    if (this.miSetDrawBottom.Checked == true)
                    {
                        this.MiSetDrawRight.Checked = false;
                        this.miSetDrawLeft.Checked = false;
                        this.miSetDrawTop.Checked = false;
                        this.miSetDrawInit.Checked = false;
                        this.barDrawLine.Visible = true;
                        barDrawLine.CanDockStyle = BarCanDockStyle.Bottom;                  
                        barDrawLine.DockStyle = BarDockStyle.Bottom;
                        barDrawLine.DockRow = 2;
                        ApplicationOptions.Default.QuoteView.DrawLineDockStyle = barDrawLine.DockStyle;
                    }
                    break;
            }
        }
        /// <summary>
        /// 移动图标
        /// </summary>
        private void miMoveChart_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The chart moves itself. The command is ignored unless the active child is a quote
            // view.
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate qvw = (IQuoteViewOperate)this.ActiveMdiChild;
                qvw.MoveChart();
            }
        }
        /// <summary>
        /// 公式管理器
        /// </summary>
        private void barButtonItem59_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The main form's window handle is converted to an int and passed to
            // QuoteChartManager.ShowFormula. This command does not need an active child.
            QuoteChartManager.ShowFormula(this.Handle.ToInt32());
        }
        /// <summary>
        /// F10简明版
        /// </summary>
        private void barButtonItem60_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This uses the globally tracked main goods rather than the active window's goods, so
            // it works whatever child is active. When there are no main goods, nothing opens.
            QuoteGoods goods = Zalrilia.Apis.Management.QuoteGoodsManager.MainGoods;
            if (goods != null)
            {
                this.OpenGoodF10(goods);
            }
        }
        /// <summary>
        /// F11投资建议
        /// </summary>
        private void barButtonItem61_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same source as the F10 command: the global main goods, and nothing happens when they
            // are null.
            QuoteGoods goods = Zalrilia.Apis.Management.QuoteGoodsManager.MainGoods;
            if (goods != null)
            {
                this.OpenGoodF11(goods);
            }
        }
        /// <summary>
        /// 上一个品种
        /// </summary>
        private void barButtonItem57_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate chart = (IQuoteViewOperate)this.ActiveMdiChild;
                // The chart chooses which goods comes before the current one. Other child types
                // ignore the command.
                chart.OpenPrevGoods();
            }
        }
        /// <summary>
        /// 下一个品种
        /// </summary>
        private void barButtonItem58_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate chart = (IQuoteViewOperate)this.ActiveMdiChild;
                // The chart chooses which goods comes next, in the same way as the previous-goods
                // command.
                chart.OpenNextGoods();
            }
        }
        /// <summary>
        /// 导出数据
        /// </summary>
        private void barButtonItem56_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate chart = (IQuoteViewOperate)this.ActiveMdiChild;
                // The chart does the export itself. Nothing happens for a non-chart child.
                chart.ExportDataToExcel();
            }
        }
        /// <summary>
        /// 除权设置激活时初始复权状态
        /// </summary>
        private void barSubItem4_ItemPress(object sender, ItemClickEventArgs e)
        {
            // When the submenu is pressed, the four check items are set from the chart's current
            // mode so that only that mode shows as checked. The mapping is ReBefore to item 1,
            // ReAfter to item 2, ReNone to item 3 and ReCurrcal to item 4. A mode outside these
            // four leaves the items as they were.
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate qv = (IQuoteViewOperate)this.ActiveMdiChild;
                switch (qv.CurrRehanotation)
                {
                    case Rehanotation.ReBefore:
                        this.barCheckItem1.Checked = true;
                        this.barCheckItem2.Checked = false;
                        this.barCheckItem3.Checked = false;
                        this.barCheckItem4.Checked = false;
                        break;
                    case Rehanotation.ReAfter:
                        this.barCheckItem1.Checked = false;
                        this.barCheckItem2.Checked = true;
                        this.barCheckItem3.Checked = false;
                        this.barCheckItem4.Checked = false;
                        break;
                    case Rehanotation.ReCurrcal:
                        this.barCheckItem3.Checked = false;
                        this.barCheckItem1.Checked = false;
                        this.barCheckItem2.Checked = false;
                        this.barCheckItem4.Checked = true;
                        break;
                    case Rehanotation.ReNone:
                        this.barCheckItem4.Checked = false;
                        this.barCheckItem1.Checked = false;
                        this.barCheckItem2.Checked = false;
                        this.barCheckItem3.Checked = true;
                        break;
                }
            }
        }
        /// <summary>
        /// 向前复权
        /// </summary>
        private void barCheckItem1_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate qv = (IQuoteViewOperate)this.ActiveMdiChild;
                // Only a change to checked has an effect. Unchecking does not reset the chart, so
                // changing the mode depends on the newly checked item calling ViewRehabilitation.
                if (barCheckItem1.Checked == true)
                {
                    qv.ViewRehabilitation(Data.Rehanotation.ReBefore);
                }
            }
        }
        /// <summary>
        /// 向后复权
        /// </summary>
        private void barCheckItem2_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate qv = (IQuoteViewOperate)this.ActiveMdiChild;
                if (this.barCheckItem2.Checked == true)
                {
                    // Same rule as item 1: only checking sends ReAfter to the chart.
                    qv.ViewRehabilitation(Data.Rehanotation.ReAfter);
                }
            }
        }
        /// <summary>
        /// 不复权
        /// </summary>
        private void barCheckItem3_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate qv = (IQuoteViewOperate)this.ActiveMdiChild;
                if (this.barCheckItem3.Checked == true)
                {
                    // Checking item 3 sends ReNone, which matches the mapping used when the
                    // submenu is pressed.
                    qv.ViewRehabilitation(Data.Rehanotation.ReNone);
                }
            }
        }
        /// <summary>
        /// 动态复权
        /// </summary>
        private void barCheckItem4_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate qv = (IQuoteViewOperate)this.ActiveMdiChild;
                if (this.barCheckItem4.Checked == true)
                {
                    // Checking item 4 sends ReCurrcal, which matches the mapping used when the
                    // submenu is pressed.
                    qv.ViewRehabilitation(Data.Rehanotation.ReCurrcal);
                }
            }
        }

        private void InitCycMenu(IQuoteViewOperate qvw)
        {
            // The cycle toolbar is updated from the chart's current cycle type through
            // VisuCycTool.
            this.VisuCycTool(qvw.CurrCycleType);
        }

        #endregion

        #region 扩盘
        private void barNewF10_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The goods come from the cache, not from the active window, so this works with any
            // child or none.
            QuoteGoods goods = this.GetQuoteGoodsByCaches();
            if (goods != null)
            {
                // Goods whose Sort is BrokerSoft open the F10 page that WebSiteType defines for
                // that kind of goods.
                if (goods.Sort == GoodsType.BrokerSoft)
                {
                    this.OpenWebSit(WebSiteType.広发F10);
                    return;
                }
                // The exchange code is compared as the string "81". This matches the Exchange=81
                // fallback filter in GetQuoteGoodsByCaches.
                if (goods.ExchangeCode == "81")
                {
                    //加拿大
                    this.OpenWebSit(WebSiteType.加拿大书版面);
                    return;
                }                
                // Cached goods that are neither BrokerSoft nor on exchange 81 only get a message,
                // and no page opens.
                MessageDialog.Show(this, "没有F10资料！");
                return;
            }
            // When the cache yields no goods at all, the BrokerSoft F10 page still opens.
            this.OpenWebSit(WebSiteType.広发F10);
        }

        private QuoteGoods GetQuoteGoodsByCaches()
        {
            // The result is the first goods, in ascending seccode order, whose cache row has
            // Sort=1. When there is none, the first row with Exchange=81 is used instead. Columns
            // 0 and 1 of the row are passed to QuoteCategoryManager.FindGoods, so the cache
            // table's column order matters. The method returns whatever FindGoods returns, and
            // null when neither filter matches.
            QuoteGoods goods = null;
            DataRow[] rows = CommonControl.Caches.Select(CommonControl.MemoryCacheType.Goods, "Sort=1", "seccode asc");
            // A null result from the Sort query is handled the same way as an empty one: both go
            // on to the exchange 81 query.
            if (rows != null)
            {
                if (rows.Length > 0)
                {
                    goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
                }
                else
                {
                    rows = CommonControl.Caches.Select(CommonControl.MemoryCacheType.Goods, "Exchange=" + "81", "seccode asc");
                    if (rows != null)
                    {
                        if (rows.Length > 0)
                        {
                            goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
                        }
                    }
                }
            }
            else
            {
                rows = CommonControl.Caches.Select(CommonControl.MemoryCacheType.Goods, "Exchange=" + "81", "seccode asc");
                if (rows != null)
                {
                    if (rows.Length > 0)
                    {
                        goods = QuoteCategoryManager.FindGoods(rows[0].ItemArray[0].ToString(), rows[0].ItemArray[1].ToString());
                    }
                }
            }
            return goods;
        }
        /// <summary>
        /// 取得行情品种行数据
        /// </summary>
        /// <returns></returns>
        private DataRow[] GetQuoteGoodsDataRowByCaches()
        {
            // Up to the first 40 cached goods rows, in the order Select returns them, are copied
            // into an array that always has 40 slots. With 25 rows, slots 25 to 39 stay null, so
            // the array length does not tell how many rows were copied. The method returns null
            // when the cache has no goods rows.
            DataRow[] dataRow = new DataRow[40];
            DataRow[] rows = CommonControl.Caches.Select(CommonControl.MemoryCacheType.Goods, "");
            if (rows.Length > 0)
            {
                for (int i = 0; i < 40 && i < rows.Length; i++)
                {
                    dataRow[i] = rows[i];
                }
            }
            else
            {
                dataRow = null;
            }
            return dataRow;
        }

        private void barNewDataCenter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The choice is the same as in barNewF10. BrokerSoft goods, or no cached goods at all,
            // open the BrokerSoft data centre; exchange 81 goods open their own data centre; any
            // other goods only show a message.
            QuoteGoods goods = this.GetQuoteGoodsByCaches();
            if (goods != null)
            {
                if (goods.Sort == GoodsType.BrokerSoft)
                {
                    this.OpenWebSit(WebSiteType.広发數據中心);
                    return;
                }
                if (goods.ExchangeCode == "81")
                {
                    //加拿大
                    this.OpenWebSit(WebSiteType.加拿大数据中心);
                    return;
                }                 
                MessageDialog.Show(this, "没有数据中心！");
                return;
            }
            this.OpenWebSit(WebSiteType.広发數據中心);
        }

        private void barNewAppraise_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The choice is the same again, this time for rating pages. BrokerSoft goods, or no
            // cached goods, open the BrokerSoft rating page; exchange 81 goods open their own
            // rating page; any other goods only show a message.
            QuoteGoods goods = this.GetQuoteGoodsByCaches();
            if (goods != null)
            {
                if (goods.Sort == GoodsType.BrokerSoft)
                {
                    this.OpenWebSit(WebSiteType.理柏评级);
                    return;
                }
                if (goods.ExchangeCode == "81")
                {
                    //加拿大
                    this.OpenWebSit(WebSiteType.加拿大预测评级);
                    return;
                }
                MessageDialog.Show(this, "没有预测评级！");
                return;
            }
            this.OpenWebSit(WebSiteType.理柏评级);
        }
        #endregion

        #region 行情窗体
        /// <summary>
        /// 弹出相关品种行情
        /// </summary>
        private void mi_QuoteRelevance_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This uses the global main goods, so the active child may be of any kind or absent.
            // When there are no main goods, nothing opens.
            if (Zalrilia.Apis.Management.QuoteGoodsManager.MainGoods != null)
            {
                this.ShowMdi(QuoteRelevance.RelevanceManager.Open(Zalrilia.Apis.Management.QuoteGoodsManager.MainGoods));
            }
        }
        /// <summary>
        /// 加入自选
        /// </summary>
        private void miAddoptional_ItemClick(object sender, ItemClickEventArgs e)
        {
            // No goods are passed on. A quote-view child only decides whether the list window
            // opens at all.
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                this.ShowMdi(QuoteList.QuoteListManager.OpenQuoteList());
            }
        }
        /// <summary>
        /// 弹出相关品种行情
        /// </summary>
        private void miQuoteRelevance_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteViewOperate)
            {
                IQuoteViewOperate qvw = (IQuoteViewOperate)this.ActiveMdiChild;
                // The relevance window opens for the goods shown in the active chart, and only
                // when that chart has goods.
                QuoteGoods gs = qvw.MainGoods;                
                if (gs != null)
                {
                    this.ShowMdi(QuoteRelevance.RelevanceManager.Open(gs));

                }
            }
        }
        /// <summary>
        /// 计算器
        /// </summary>
        private void mCounter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // calc.exe is started with EnableRaisingEvents off, so no Exited event is raised. Any
            // exception from Start, for example when the program cannot be found, is caught and
            // shown as an information message instead.
            Process p = new Process();
            p.EnableRaisingEvents = false;
            p.StartInfo.FileName = "calc.exe";
            try
            {
                p.Start();				//启动进程
            }
            catch
            {
                Zalrilia.Apis.CommonControl.MessageDialog.Show(this, "您的操作系统附件中没有安装计算器程序,请您安装后再试！", "提示",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 详细数据上页
        /// </summary>
        private void miQuoteDetailPrevPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteDetailOperate)
            {
                // Paging is left to the detail window, and other child types ignore the command.
                IQuoteDetailOperate detail = (IQuoteDetailOperate)this.ActiveMdiChild;
                detail.MovePrevPage();
            }
        }
        /// <summary>
        /// 详细数据下页
        /// </summary>
        private void miQuoteDetailNextPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteDetailOperate)
            {
                IQuoteDetailOperate detail = (IQuoteDetailOperate)this.ActiveMdiChild;
                detail.MoveNextPage();
            }
        }
        /// <summary>
        /// 弹出相关品种行情
        /// </summary>
        private void miToolRelevance_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteDetailOperate)
            {
                IQuoteDetailOperate qvw = (IQuoteDetailOperate)this.ActiveMdiChild;
                QuoteGoods gs = qvw.MainGoods;
                this.ShowMdi(QuoteRelevance.RelevanceManager.Open(gs));
            }
        }

        /// <summary>
        /// 导出报价文件
        /// </summary>
        private void btnExportFJ_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteDetailOperate)
            {
                IQuoteDetailOperate qvw = (IQuoteDetailOperate)this.ActiveMdiChild;
                QuoteGoods goods = qvw.MainGoods;
                // DataSource is cast according to DetailType: a List<GoodsChangeDetail> for
                // GoodsChange and a PriceVolumeRate for GoodsPriceVolume. Any other detail type
                // exports nothing, and a null source returns before a dialog is built.
                if (qvw.DetailType == TradeDetailType.GoodsChange)
                {
                    List<GoodsChangeDetail> datasource = (List<GoodsChangeDetail>)qvw.DataSource;
                    if (datasource == null)
                        return;
                    ExportQuote.ExportQuoteFrom exportQuoteFrom = Zalrilia.Apis.ExportQuote.ExportQuoteManager.OpenGoodsChangeDetail(datasource, goods);
                    // ShowDialog blocks until the user finishes with the modal export form, and
                    // Close is called once it returns.
                    exportQuoteFrom.ShowDialog(this);
                    exportQuoteFrom.Close();
                    return;
                }
                if (qvw.DetailType == TradeDetailType.GoodsPriceVolume)
                {
                    PriceVolumeRate datasource = (PriceVolumeRate)qvw.DataSource;
                    if (datasource == null)
                        return;
                    ExportQuote.ExportQuoteFrom exportQuoteFrom = ExportQuote.ExportQuoteManager.OpenPriceVolum(datasource, goods);
                    exportQuoteFrom.ShowDialog(this);
                    exportQuoteFrom.Close();
                }
            }
        }
        #endregion

        #region 行情列表
        /// <summary>
        /// 行情导出
        /// </summary>
        private void mQuoteExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate chart = (IQuoteListOperate)this.ActiveMdiChild;
                GoodsKeyedCollection gfc = chart.DataSource;
                // The window caption is passed on as the export title.
                string titls = this.ActiveMdiChild.Text;
                // An export runs only when the list has at least one goods and the grid has at
                // least one column; otherwise nothing is shown.
                if (gfc != null && gfc.Count > 0)
                {
                    GridColumnCollection gColumn = chart.Columns;
                    if (gColumn.Count > 0)
                    {
                        Zalrilia.Apis.ExportQuote.ExportQuoteFrom exportQuoteFrom = Zalrilia.Apis.ExportQuote.ExportQuoteManager.OpenQuoteListExport(gfc, gColumn, titls);
                        exportQuoteFrom.ShowDialog(this);
                        exportQuoteFrom.Close();
                    }
                }
            }
        }
        /// <summary>
        /// 加入自选
        /// </summary>
        private void mQuoteOptional_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                // This has the same effect as the quote-view variant: the list window opens only
                // when the active child is a list.
                this.ShowMdi(QuoteList.QuoteListManager.OpenQuoteList());
            }
        }
        /// <summary>
        /// 弹出相关价格行情
        /// </summary>
        private void mrelatingPrice_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate qvw = (IQuoteListOperate)this.ActiveMdiChild;
                // The relevance window opens for the list's current goods, and only when there are
                // some.
                QuoteGoods gs = qvw.MainGoods;
                if (gs != null)
                {
                    this.ShowMdi(QuoteRelevance.RelevanceManager.Open(gs));

                }
            }
        }
        /// <summary>
        /// 券商合约品种按价格分析
        /// </summary>
        private void barArtAnalyse_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate qvw = (IQuoteListOperate)this.ActiveMdiChild;
                QuoteGoods gs = qvw.MainGoods;
                if (gs != null)
                {
                    // The list's current goods open in a quote view on the day cycle.
                    this.ShowMdi(QuoteView.QuoteViewManager.Open(gs, CycleType.Day, null, -1));

                }
            }
        }
        private void QuoteMinuteTikView_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate qvw = (IQuoteListOperate)this.ActiveMdiChild;
                QuoteGoods gs = qvw.MainGoods;
                if (gs != null)
                {
                    // Same as the analysis command, but the quote view opens on the time cycle.
                    this.ShowMdi(QuoteView.QuoteViewManager.Open(gs, CycleType.Time, null, -1));
                }
            }
        }

        private void repositoryItemRadioGroup1_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate gridSource = (IQuoteListOperate)this.ActiveMdiChild;
                // The radio group's new value is unboxed as int and then cast to
                // QuoteGridFontStyle, so the group's item values have to be the enum's integer
                // values. Menus are closed whatever the active child is, so choosing a style
                // always closes the popup.
                gridSource.FontStyle = (QuoteGridFontStyle)(int)e.NewValue;
            }
            this.barManager1.CloseMenus();
        }

        private void miOpenFontStyle_Popup(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is IQuoteListOperate)
            {
                IQuoteListOperate gridSource = (IQuoteListOperate)this.ActiveMdiChild;
                // Before the popup appears, the radio group is set to the list's current style as
                // a boxed int, the same form the change handler unboxes.
                this.miFontStyleChanger.EditValue = (int)gridSource.FontStyle;
            }
        }
        /// <summary>
        /// 弹出自选窗口
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The list window opens whatever the active child is.
            this.ShowMdi(QuoteList.QuoteListManager.OpenQuoteList());
        }

        private void barlistOpenMutilStock_ItemClick(object sender, ItemClickEventArgs e)
        {
            Zalrilia.Apis.Data.QuoteGoods goods = Zalrilia.Apis.Management.QuoteGoodsManager.MainGoods;
            DataRow[] rows = null;
            int index = -1;
            // An active list window supplies its current goods, its row array and that goods'
            // index, and these replace the starting values even when they are null.
            IQuoteListOperate temporaryWindow = this.ActiveMdiChild as IQuoteListOperate;
            if (temporaryWindow != null)
            {
                goods = temporaryWindow.MainGoods;
                rows = temporaryWindow.GoodsRow;
                index = temporaryWindow.GoodsIndex;
            }
            // The cache fallback is used when there is no active list window, or when that window
            // gives no goods or no rows. The index then restarts at 0. When the cache holds no
            // matching goods either, no view is opened.
            if (goods == null || rows == null)
            {
                goods = this.GetQuoteGoodsByCaches();
                rows = this.GetQuoteGoodsDataRowByCaches();
                index = 0;
            }
            if (goods == null)
                return;
            QuoteGoodsEventArgs goodsExt = new QuoteGoodsEventArgs(goods, rows, index);

            // The cycle starts as CycleType's default value and takes the goods' configured
            // DefaultCycle only when Config is set.
            CycleType ct = default(CycleType);
            if (goodsExt.Goods.Config != null)
            {
                ct = goodsExt.Goods.Config.DefaultCycle;
            }
            this.ShowMdi(MultinomialCycView.CycViewManager.OpenMultionStockView(goodsExt, ct));
        }

        private void CloseMdiChidForm(object sender, ItemClickEventArgs e)
        {
            // The active child is closed only while more than one tabbed page is open, so this
            // command never closes the last page.
            if (this.xtraTabbedMdiManager1.Pages.Count > 1)
            {
                this.ActiveMdiChild.Close();
            }
        }
        #endregion
    }
}
