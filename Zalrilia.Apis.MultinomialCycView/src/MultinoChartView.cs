/*
 * Lays out a grid of chart controls inside a TableLayoutPanel and keeps the grid tied to a list of
 * goods rows. In one window model every cell is a QuoteChart showing the same main goods, and
 * stepping moves that single goods up or down the row list. In the other model each cell is a
 * MultionStockChartView showing consecutive rows, and paging refills the cells a page at a time.
 * InitQuoteGoods or ViewCountChange first set the model, rows, start index and page size, then
 * rebuild the grid with CreateChart, then register the shown goods with QuoteGoodsManager under
 * this panel's own key. The GotFocus handlers record the focused cell, and the later menu, cycle,
 * replace and close calls act on that cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zalrilia.Apis.Data;
using System.Data;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Users;
using static Zalrilia.Apis.CommonControl.PriceSources;
using System.Drawing;

namespace Zalrilia.Apis.MultinomialCycView
{
    /// <summary>
    /// Cells are named "row_column" and added in nested row and column loops, so Controls[i]
    /// follows reading order from the top left. The paging and focus code relies on that order to
    /// map a cell position to a row offset.
    /// </summary>
    public class MultinoChartView : TableLayoutPanel
    {
        #region String_Event_Define
        /// <summary>
        /// Raised by the MainGoods setter each time a non-null goods is assigned, even when it
        /// equals the current one, so handlers can run several times during one rebuild.
        /// </summary>
        public event EventHandler mainChangeEvent;

        /// <summary>
        /// Static key under which CreateChartComple handlers are stored in the Component.Events
        /// list. One key serves all instances because each control keeps its own list.
        /// </summary>
        private static Object createChartComple = new Object(); 
        /// <summary>
        /// Fires at the end of both CreateChart overloads, after the new cells exist, the first
        /// cell has focus and layout has resumed.
        /// </summary>
        public event EventHandler CreateChartComple
        {
            add
            {
                Events.AddHandler(createChartComple, value);
            }
            remove
            {
                Events.RemoveHandler(createChartComple, value);

            }
        }
        #endregion
        #region Field
        /// <summary>
        /// Chooses which of the two cell types the grid holds; nearly every method branches on it
        /// and skips its cell work for any other value.
        /// </summary>
        private WidowsModel m_CurrWindowsModel;  
        /// <summary>
        /// Position in Controls of the cell that last reported focus, set by the two GotFocus
        /// handlers and read by ChangeFouceGood, ChangeFouceGoodIndex and CloseStatForm. No rebuild
        /// assigns it directly.
        /// </summary>
        private int CurrFoucedIndex; 
        private ViewCount m_CurrViewCount = ViewCount.Four;
        /// <summary>
        /// Cells per page, copied from CurrViewCount when a build starts; it sizes the grid and is
        /// the step used when paging.
        /// </summary>
        private int m_GoodsCount = 0;  
        /// <summary>
        /// Row list whose Exchange and SecCode columns are used to look up each goods. The property
        /// stores the caller's array, so ChangeFouceGood writes replacement rows into that same
        /// array.
        /// </summary>
        private DataRow[] m_GoodsRow; 
        /// <summary>
        /// In the multi-goods model this is one past the last row shown, because each filled cell
        /// advances it. In the single-goods model it is the row of MainGoods. Its starting value of
        /// -1 blocks FindGoodsByIncrease.
        /// </summary>
        private int m_Index = -1;  
        /// <summary>
        /// Cycle given to every multi-goods cell by the no-argument CreateChart; InitQuoteGoods
        /// copies AppointCyc into it and ChangeMuliCyc overwrites it.
        /// </summary>
        private CycleType DefaultCyc; 
        /// <summary>
        /// Set by the caller before InitQuoteGoods, which is the only place it is copied into
        /// DefaultCyc.
        /// </summary>
        public CycleType AppointCyc; 
        public bool IsRepeatCreate = true; 
        private QuoteGoods m_MainGoods;  
        /// <summary>
        /// Distinct goods currently shown, rebuilt by IniteVislQuoeGoods and handed to
        /// QuoteGoodsManager; BindChartGoods reads it to assign goods to cells by position.
        /// </summary>
        private GoodsKeyedCollection VilisQuoteGoods; 
        /// <summary>
        /// This key belongs to this panel and identifies its set in QuoteGoodsManager.
        /// </summary>
        private Object QuoteViewGoodsKey = new Object(); 
        private System.ComponentModel.IContainer components = null;
        #endregion


        #region Property
        public WidowsModel CurrWindowsModel
        {
            get { return m_CurrWindowsModel; }
            set { m_CurrWindowsModel = value; }
        }


        public ViewCount CurrViewCount
        {
            get { return m_CurrViewCount; }
            set { m_CurrViewCount = value; }
        }
        public int GoodsCount
        {
            get { return m_GoodsCount; }
            set { m_GoodsCount = value; }
        }
        public DataRow[] GoodsRows
        {
            get { return m_GoodsRow; }
            set { m_GoodsRow = value; }
        }
        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }
        /// <summary>
        /// Null assignments are ignored, so MainGoods keeps its last value when a lookup fails; any
        /// other value raises mainChangeEvent.
        /// </summary>
        public QuoteGoods MainGoods
        {
            get { return m_MainGoods; }
            set
            {
                if (value != null)
                {
                    m_MainGoods = value;
                    OnMainGoodsChanged();

                }
            }
        }

        /// <summary>
        /// Raises mainChangeEvent with this panel as sender, and does nothing when no handler is
        /// attached.
        /// </summary>
        private void OnMainGoodsChanged()
        {
            if (mainChangeEvent != null)
            {
                mainChangeEvent(this, new EventArgs());
            }
        }
        #endregion

        #region 构造
        /// <summary>
        /// Double buffering cuts flicker while many charts repaint; InitializeComponent then
        /// applies the default size.
        /// </summary>
        public MultinoChartView()
        {

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true); 
            InitializeComponent();
        }
        #endregion 
        #region 多品种窗体名称改变
        /// <summary>
        /// Writes the start index and main goods straight into the fields, so no mainChangeEvent is
        /// raised and no grid is built.
        /// </summary>
        public void initQuote(DataRow[] rows, QuoteGoods main, int index)
        {
            Index = index;
            m_MainGoods = main;
        }
        #endregion

        #region 显示按键切换
        /// <summary>
        /// Rebuilds the grid after CurrViewCount has been changed, keeping the goods of the first
        /// cell as the starting point: its row becomes Index, so the new page begins with that
        /// goods. A cyc other than None is forced onto every new multi-goods cell. Controls[0] must
        /// exist and match the current model.
        /// </summary>
        public void ViewCountChange(CycleType cyc)
        {
            QuoteGoods main = null;
            if (CurrWindowsModel == WidowsModel.MultiihgStock)
            {
                main = (Controls[0] as QuoteChart).Goods;
            }
            else if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                main = (Controls[0] as MultionStockChartView).Goods;
            }
            Index = GetGoodsIndex(main);
            GoodsCount = (int)CurrViewCount;
            // MainGoods is set before CreateChart because the single-goods cells all copy it when
            // they are created.
            MainGoods = main;
            CreateChart(cyc); 
            IniteVislQuoeGoods();
        }
        #endregion
        #region 初始多品种
        /// <summary>
        /// Builds a fresh grid. Model, rows and start index must all be set before CreateChart
        /// reads them, and IniteVislQuoeGoods runs after it so the registered set matches the new
        /// cells.
        /// </summary>
        public void InitQuoteGoods(QuoteGoods mainGoods, DataRow[] goodlist, int index, WidowsModel model)
        {

            CurrWindowsModel = model;
            GoodsRows = goodlist;
            Index = index;
            GoodsCount = (int)CurrViewCount;
            MainGoods = mainGoods;
            DefaultCyc = AppointCyc;
            CreateChart();
            IniteVislQuoeGoods();
        }
        #endregion

        #region 初始历史行情品种列表
        
        /// <summary>
        /// Registers the goods now on screen. GroupConfigManager fills the config for the main
        /// goods, and the collection is then recreated, keyed by that goods' category. In the
        /// multi-goods model a goods shown in several cells is added once; in the single-goods
        /// model only MainGoods is added. m_MainGoods must be non-null.
        /// </summary>
        public void IniteVislQuoeGoods()
        {
            GroupConfigManager.FillConfig(m_MainGoods); 
            VilisQuoteGoods = new GoodsKeyedCollection(m_MainGoods.Category);
            if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    MultionStockChartView chartview = Controls[i] as MultionStockChartView;
                    if (chartview != null && chartview.Goods != null && !VilisQuoteGoods.Contains(chartview.Goods))
                    {
                        VilisQuoteGoods.Add(chartview.Goods);
                    }
                }
            }
            else if (CurrWindowsModel == WidowsModel.MultiihgStock)
            {
                VilisQuoteGoods.Add(MainGoods);
            }
            AddQuoteToVisbel();
        }

        /// <summary>
        /// Uses the same key that RemoveVilistQuoteGoods later passes to QuoteGoodsManager.Remove.
        /// </summary>
        private void AddQuoteToVisbel()
        {
            QuoteGoodsManager.AddGoods(QuoteViewGoodsKey, VilisQuoteGoods, m_MainGoods);
        }

        #endregion

        #region 绑定图形品种
        /// <summary>
        /// Reassigns goods to the existing cells without rebuilding them. In the multi-goods model
        /// cell i gets VilisQuoteGoods[i], so the set must not hold more entries than there are
        /// cells. Each of those cells has its First to Fourth, Fyi and FyiEtf areas hidden and its
        /// cycle tool hidden. The first cell then takes focus and supplies MainGoods, and every
        /// cell is switched to the first cell's cycle.
        /// </summary>
        private void BindChartGoods()
        {
            this.PerformLayout();
            if (CurrWindowsModel == WidowsModel.MultiihgStock)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    QuoteChart chart = Controls[i] as QuoteChart;
                    chart.IsDefaultCycle = false;
                    chart.Goods = MainGoods;
                }
            }
            else if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                for (int i = 0; i < VilisQuoteGoods.Count; i++)
                { 

                    MultionStockChartView chartview = Controls[i] as MultionStockChartView;
                    chartview.Goods = VilisQuoteGoods[i];
                    chartview.SetHeaderText();    
                    chartview.SetAreaVisible(ChartArea.Second, false);     
                    chartview.SetAreaVisible(ChartArea.Third, false);    
                    chartview.SetAreaVisible(ChartArea.Fourth, false);
                    chartview.SetAreaVisible(ChartArea.FyiEtf, false);
                    chartview.SetAreaVisible(ChartArea.Fyi, false);
                    chartview.SetAreaVisible(ChartArea.First, false);
                    chartview.HideCycTool(); 
                }
            }

            if (Controls.Count > 0)
            {
                if (CurrWindowsModel == WidowsModel.MultiihgStock)
                {
                    (Controls[0] as QuoteChart).Focus();
                }
                else if (CurrWindowsModel == WidowsModel.MultinoStock)
                {
                     MultionStockChartView chartview = Controls[0] as MultionStockChartView;
                     chartview.Focus(); 
                     chartview.SetGoodsNameColor(DefaultColor.HotTrack);
                     MainGoods = chartview.Goods;
                }
            }

            this.ResumeLayout();
            if (CurrWindowsModel == WidowsModel.MultinoStock)
            {

                MultionStockChartView stockview = Controls[0] as MultionStockChartView; 
                CycleType cyc = stockview.CycleType;
                for (int i = 0; i < Controls.Count; i++)
                {
                    MultionStockChartView chartview = Controls[i] as MultionStockChartView; 
                    chartview.ChangeChartAnalyseCycle(cyc);
                }
            }
        }
        #endregion

        #region 依按键切换时刷新窗体
        /// <summary>
        /// Tears down and rebuilds every cell for the current model and GoodsCount. Unlike the
        /// no-argument overload, each old cell is also disposed. A cyc other than None overrides
        /// each new multi-goods cell's cycle, while None leaves the cell's own default. Index
        /// advances as cells are filled, so afterwards it points one past the last row shown.
        /// </summary>
        private void CreateChart(CycleType cyc)
        {
      
            this.PerformLayout();
            if (CurrWindowsModel == WidowsModel.MultiihgStock)
            {
                // Disposing a child control removes it from its parent's Controls, so the loop
                // walks from the end to keep the remaining indices valid.
                for (int i = Controls.Count - 1; i >= 0; i--)
                {
                    QuoteChart chart = Controls[i] as QuoteChart;
                    if (chart != null)
                    {  
                        chart.ChartDispose();    
                        chart.Dispose();
                        chart = null;
                    }
                }
            }
            else if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                for (int i = Controls.Count - 1; i >= 0; i--)
                {
                    MultionStockChartView chartview = Controls[i] as MultionStockChartView;
                    if (chartview != null)
                    {
                        chartview.ChartDispose();
                        chartview.Dispose();
                        chartview = null;
                    }
                }
            }

            Controls.Clear(); 
            // Columns are the ceiling and rows the floor of the square root of GoodsCount. For 4
            // that gives 2 x 2; for 6, sqrt 2.45 gives 3 columns and 2 rows. With 0 both counts
            // are 0 and no cell is created.
            double gotdFloat = Math.Sqrt(GoodsCount);
            double gotdMath = Math.Truncate(gotdFloat);
            double gofdCeil = Math.Ceiling(gotdFloat);
            int columcount = Convert.ToInt32(gofdCeil); 
            int rowcount = Convert.ToInt32(gotdMath); 
            float columpPercent = 100f / columcount;
            float rowPercent = 100f / rowcount;

            ColumnStyles.Clear();
            RowStyles.Clear();
            // Adds one row when the grid is still too small. For 7, 3 x 2 = 6 < 7, so there are 3
            // rows. The cell count therefore never falls below GoodsCount.
            if (columcount * rowcount < GoodsCount) rowcount++;
            int TempColumnCount = columcount;
            RowCount = rowcount;

            if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                // Pulls the start back so a full page fits. With 10 rows, 4 per page and Index 8,
                // the start moves to 6; with only 3 rows it becomes 0. MainGoods follows the new
                // start row when that row resolves.
                if (Index + GoodsCount > GoodsRows.Length)
                {
                    if (GoodsRows.Length - GoodsCount < 0)
                    {
                        Index = 0;
                    }
                    else
                    {
                        Index = GoodsRows.Length - GoodsCount;
                    }

                    QuoteGoods goods = GetQuoteGoodsByIndex(Index);
                    if (goods != null)
                    {
                        MainGoods = goods;
                    }
                }
            }

            for (int r = 0; r < RowCount; r++)
            {
                for (int c = 0; c < TempColumnCount; c++)
                {
                    // Controls were cleared above and each r_c name, such as "1_2", is unique, so
                    // within this loop the check never skips a cell.
                    if (!Controls.ContainsKey(string.Format("{0}{1}_{2}", string.Empty, r, c)))
                    {
                        if (CurrWindowsModel == WidowsModel.MultiihgStock)
                        {
                            QuoteChart quote = new QuoteChart();
                            quote.Name = string.Format("{0}{1}_{2}", string.Empty, r, c);
                            quote.Dock = DockStyle.Fill; 
     
                            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columpPercent));  
                            RowStyles.Add(new RowStyle(SizeType.Percent, rowPercent));
                            Controls.Add(quote, c, r);
                            // Lets chart1_GotFocus record this cell's position when it gains
                            // focus.
                            quote.GotFocus += new EventHandler(chart1_GotFocus);
                            quote.Goods = MainGoods; 
                            quote.IsDefaultCycle = false;
                            quote.IsHidCycTool = true; 
                            quote.DrawState = false;
                            quote.UpdateDrawState();
                            quote.SetAreaVisible(ChartArea.FyiEtf, false);

                            // quote.Goods is MainGoods here, so MainGoods must be non-null before
                            // a single-goods build. Goods with volume get a VOL sub-index and the
                            // rest get MACD.
                            if (quote.Goods.HasVolume)
                            {
                                quote.AddSubordinationIndex(quote.ViewHanlde, "VOL");
                            }
                            else
                            {
                                quote.AddSubordinationIndex(quote.ViewHanlde, "MACD");
                            }
                        }
                        else if (m_CurrWindowsModel == WidowsModel.MultinoStock)
                        {
                            MultionStockChartView quote = new MultionStockChartView();
                            quote.Name = string.Format("{0}{1}_{2}", string.Empty, r, c);
                            quote.Dock = DockStyle.Fill;
                            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columpPercent));
                            RowStyles.Add(new RowStyle(SizeType.Percent, rowPercent));
                            Controls.Add(quote, c, r); 
                            // Without a row list every cell is created hidden and without goods.
                            if (GoodsRows != null)
                            {
                                if (cyc != CycleType.None)
                                {
                                    quote.IsSetDefaultCycle = false;
                                    quote.IsDefaultCycle = false;
                                    quote.CycleType = cyc;
                                    quote.IsHidCycTool = false;
                                }
                                // Each cell takes the row at Index and then advances it. Once the
                                // rows run out, the remaining cells are hidden with no goods, so
                                // the visible cells are exactly the in-range rows placed.
                                if (Index >= 0 && Index < GoodsRows.Length)
                                {
                                    DataRow row = GoodsRows[Index];
                                    if (row != null)
                                    {
                                        // string.Concat turns a DBNull or null column value into
                                        // an empty string instead of throwing. If no goods is
                                        // found, the assignment is skipped but the cell still
                                        // counts and advances Index.
                                        QuoteGoods goods = QuoteCategoryManager.FindGoods(string.Concat(string.Empty, row["Exchange"]), string.Concat(string.Empty, row["SecCode"]));
                                        if (goods != null)
                                        {
                                            quote.Goods = goods;
                                        }
                                    }
                                    quote.SetHeaderText()
                                    ;
                                    quote.DrawState = false;
                                    quote.GotFocus += new EventHandler(chartview_GotFocus); 
                                    quote.SetAreaVisible(ChartArea.Second, false);     
                                    quote.SetAreaVisible(ChartArea.Third, false);  
                                    quote.SetAreaVisible(ChartArea.Fourth, false);
                                    quote.SetAreaVisible(ChartArea.FyiEtf, false);
                                    quote.SetAreaVisible(ChartArea.Fyi, false);
                                    quote.SetAreaVisible(ChartArea.First, false);
                                    // Of the areas set here, only Zxfangdiff is switched on.
                                    quote.SetAreaVisible(ChartArea.Zxfangdiff, true);
                                    quote.HideCycTool();
                                    quote.UpdateDrawState();

                                    Index += 1;
                                }
                                else
                                {
                                    quote.Goods = null;
                                    quote.Visible = false;
                                }
                            }
                            else
                            {
                                quote.Goods = null;
                                quote.Visible = false;
                            }
                        }
                    }

                }
            }
            // Focus goes to the first cell. In the multi-goods model that cell is highlighted and
            // its goods become MainGoods, unless they are null.
            if (Controls.Count > 0)
            {
                if (CurrWindowsModel == WidowsModel.MultiihgStock)
                {
                    (Controls[0] as QuoteChart).Focus();
                }
                else if (CurrWindowsModel == WidowsModel.MultinoStock)
                {
                    MultionStockChartView chartview = Controls[0] as MultionStockChartView;
                    chartview.Focus();
                    chartview.SetGoodsNameColor(DefaultColor.HotTrack);
                    MainGoods = chartview.Goods;
                }
            }

            this.ResumeLayout();
            // Handlers are read from the Events list under the static key and run only after
            // layout has resumed.
            if (Events[createChartComple] != null)
                ((EventHandler)Events[createChartComple])(this, new EventArgs());
        }
        #endregion

        #region 依实例对象刷新窗体
        
        /// <summary>
        /// Same rebuild as the overload that takes a cycle, used for the first build. Old cells get
        /// ChartDispose before Controls.Clear removes them, and the panel's GrowStyle is set to add
        /// columns. Every multi-goods cell gets DefaultCyc.
        /// </summary>
        private void CreateChart()
        {
            this.PerformLayout();
            if (CurrWindowsModel == WidowsModel.MultiihgStock)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    QuoteChart chart = Controls[i] as QuoteChart;
                    if (chart != null)
                    {

                        chart.ChartDispose();
                        chart = null;
                    }
                }
            }
            else if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    MultionStockChartView chartview = Controls[i] as MultionStockChartView;
                    if (chartview != null)
                    {
                        chartview.ChartDispose();
                        chartview = null;
                    }
                }
            }

            Controls.Clear();
 
            double gotdFloat = Math.Sqrt(GoodsCount);
            double gotdMath = Math.Truncate(gotdFloat);
            double gofdCeil = Math.Ceiling(gotdFloat);
            int columcount = Convert.ToInt32(gofdCeil);
            int rowcount = Convert.ToInt32(gotdMath);
            float columpPercent = 100f / columcount;
            float rowPercent = 100f / rowcount;

            ColumnStyles.Clear();
            RowStyles.Clear();
            if (columcount * rowcount < GoodsCount) rowcount++;
            int TempColumnCount = columcount;
            // When a cell is added beyond the defined rows and columns, the panel grows by adding
            // columns.
            this.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
            RowCount = rowcount;

            if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                // Same clamp as the other overload: the start is pulled back so Index + GoodsCount
                // does not pass the end of the rows, and never below 0.
                if (Index + GoodsCount > GoodsRows.Length)
                {
                    if (GoodsRows.Length - GoodsCount < 0)
                    {
                        Index = 0;
                    }
                    else
                    {
                        Index = GoodsRows.Length - GoodsCount;
                    }

                    QuoteGoods goods = GetQuoteGoodsByIndex(Index);
                    if (goods != null)
                    {
                        MainGoods = goods;
                    }
                }
            }

            for (int r = 0; r < RowCount; r++)
            {
                for (int c = 0; c < TempColumnCount; c++)
                {
                    if (!Controls.ContainsKey(string.Format("{0}{1}_{2}", string.Empty, r, c)))
                    {
                        if (CurrWindowsModel == WidowsModel.MultiihgStock)
                        {
                            QuoteChart quote = new QuoteChart();
                            quote.Name = string.Format("{0}{1}_{2}", string.Empty, r, c);
                            quote.Dock = DockStyle.Fill;

                            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columpPercent));
                            RowStyles.Add(new RowStyle(SizeType.Percent, rowPercent));
                            Controls.Add(quote, c, r);
                            quote.Goods = MainGoods;
                            quote.GotFocus += new EventHandler(chart1_GotFocus); 
                            quote.IsDefaultCycle = false;
                            quote.IsHidCycTool = true;
                            quote.DrawState = false;
                            quote.UpdateDrawState();

                            if (quote.Goods.HasVolume)
                            {
                                quote.AddSubordinationIndex(quote.ViewHanlde, "VOL");
                            }
                            else
                            {
                                quote.AddSubordinationIndex(quote.ViewHanlde, "MACD");
                            }
                        }
                        else if (m_CurrWindowsModel == WidowsModel.MultinoStock)
                        {
                            MultionStockChartView quote = new MultionStockChartView();
                            quote.Name = string.Format("{0}{1}_{2}", string.Empty, r, c);
                            quote.Dock = DockStyle.Fill;

                            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columpPercent));
                            RowStyles.Add(new RowStyle(SizeType.Percent, rowPercent));
                            Controls.Add(quote, c, r);
                            if (GoodsRows != null)
                            {
                                // Every cell is given DefaultCyc here, even when it is None,
                                // unlike the other overload, which applies only a cycle other than
                                // None.
                                quote.IsSetDefaultCycle = false;   
                                quote.IsDefaultCycle = false;
                                quote.CycleType = DefaultCyc;
                                quote.IsHidCycTool = false;
                                if (Index >= 0 && Index < GoodsRows.Length)
                                {
                                    DataRow row = GoodsRows[Index];
                                    if (row != null)
                                    {
                                        QuoteGoods goods = QuoteCategoryManager.FindGoods(string.Concat(string.Empty, row["Exchange"]), string.Concat(string.Empty, row["SecCode"]));
                                        if (goods != null)
                                        {
                                            quote.Goods = goods;
                                        }
                                    }
                                    quote.SetHeaderText();
                                    quote.GotFocus += new EventHandler(chartview_GotFocus); 
                                    quote.SetAreaVisible(ChartArea.Second, false); 
                                    quote.SetAreaVisible(ChartArea.Third, false); 
                                    quote.SetAreaVisible(ChartArea.Fourth, false);
                                    quote.SetAreaVisible(ChartArea.FyiEtf, false);
                                    quote.SetAreaVisible(ChartArea.Fyi, false);
                                    quote.SetAreaVisible(ChartArea.First, false);
                                    quote.SetAreaVisible(ChartArea.Zxfangdiff, true);
                                    quote.HideCycTool();
                                    quote.DrawState = false;
                                    quote.UpdateDrawState();

                                    Index += 1;
                                }
                                else
                                {
                                    quote.Goods = null;
                                    quote.Visible = false;
                                }
                            }
                            else
                            {
                                quote.Goods = null;
                                quote.Visible = false;
                            }
                        }
                    }

                }
            }
            if (Controls.Count > 0)
            {
                if (CurrWindowsModel == WidowsModel.MultiihgStock)
                {
                    (Controls[0] as QuoteChart).Focus();
                }
                else if (CurrWindowsModel == WidowsModel.MultinoStock)
                {
                    MultionStockChartView chartview = Controls[0] as MultionStockChartView;
                    chartview.Focus();
                    chartview.SetGoodsNameColor(DefaultColor.HotTrack);
                    MainGoods = chartview.Goods;
                }
            }

            this.ResumeLayout();
            if (Events[createChartComple] != null)
                ((EventHandler)Events[createChartComple])(this, new EventArgs());
        }
        #endregion

        #region Get行情品种
        /// <summary>
        /// Resolves one row to its goods through QuoteCategoryManager. Returns null for an
        /// out-of-range index, a null row or a failed lookup; GoodsRows itself must be non-null.
        /// </summary>
        private QuoteGoods GetQuoteGoodsByIndex(int index)
        {
            QuoteGoods goods = null;
            if (index >= 0 && index < GoodsRows.Length)
            {
                DataRow row = GoodsRows[index];
                if (row != null)
                {
                    goods = QuoteCategoryManager.FindGoods(row["Exchange"].ToString(), row["SecCode"].ToString());
                }
            }
            return goods;
        }
        #endregion

        #region 获取窗体的焦点       
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }
        #endregion
        #region 多品种走势获得焦点时
        /// <summary>
        /// Scans every cell and stores the position of the one that contains focus. Each control is
        /// cast to QuoteChart, and this handler is attached only to single-goods cells.
        /// </summary>
        void chart1_GotFocus(object sender, EventArgs e)
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                QuoteChart chart = Controls[i] as QuoteChart;
                
                if (chart.ContainsFocus)
                {
                    CurrFoucedIndex = i; 
                }
            }
        }

        /// <summary>
        /// 多品种K线图获得焦点时
        /// </summary>
        void chartview_GotFocus(object sender, EventArgs e)
        {
            // Highlights the focused cell's goods name and dims every other cell to WhiteSmoke.
            // The focused goods becomes MainGoods, which raises mainChangeEvent.
            for (int i = 0; i < Controls.Count; i++)
            {
                MultionStockChartView chart = Controls[i] as MultionStockChartView;
                
                if (chart.ContainsFocus)
                {
                    chart.SetGoodsNameColor(DefaultColor.HotTrack);  
                    MainGoods = chart.Goods; 
                    CurrFoucedIndex = i; 
                }
                else
                {
                    chart.SetGoodsNameColor(Color.WhiteSmoke); 
                }
            }
        }
        #endregion

        #region 切换右键菜单
        /// <summary>
        /// Without a cycle argument, None is passed on, and the CycChange case hands it to
        /// ChangeChartAnalyseCycle unchanged.
        /// </summary>
        internal void RightOperate(RightKeyOperate oper)
        {
            RightKeyMenuOperate(oper, CycleType.None);
        }
        internal void RightOperate(RightKeyOperate oper, CycleType cyc)
        {
            RightKeyMenuOperate(oper, cyc);
        }
        #endregion
        #region 处理菜单操作
        /// <summary>
        /// Acts only in the multi-goods model, and only on the first cell whose goods equal
        /// MainGoods; the outer break stops after that cell. CycChange changes that one cell's
        /// cycle and, for a day-line cycle, re-adds VOL or MACD before redrawing. The other cases
        /// act on MainGoods itself, so they need only a match to exist.
        /// </summary>
        private void RightKeyMenuOperate(RightKeyOperate oper, CycleType cyc)
        {

            if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    MultionStockChartView stock = Controls[i] as MultionStockChartView;
                    if (stock.Goods.Equals(MainGoods))
                    {
                        switch (oper)
                        {
                            case RightKeyOperate.CycChange:
                                stock.ChangeChartAnalyseCycle(cyc);
                                stock.HideCycTool();
                                if (stock.CycleType == CycleType.LineDay)
                                {
                                    if (stock.Goods.HasVolume)
                                    {
                                        stock.AddSubordinationIndex(stock.ViewHanlde, "VOL");
                                    }
                                    else
                                    {
                                        stock.AddSubordinationIndex(stock.ViewHanlde, "MACD");
                                    }
                                    stock.UpdateDrawState();
                                }
                                break;
                            case RightKeyOperate.OpenAnglyes:
                                QuoteGoodsManager.Open(MainGoods);
                                break;
                            case RightKeyOperate.AddCustomStock:
                                UserManager.AddCustomGoods(this.MainGoods, this);
                                break;
                            case RightKeyOperate.DeleteCustomStock:
                                UserManager.RemoveCustomGoods(this.MainGoods, this);
                                break;
                        }
                        break;                  
                    }
                }
            }
        }

        #endregion

        #region Private_Method
        /// <summary>
        /// Linear search for the first row whose Exchange and SecCode match the goods. Returns 0
        /// when nothing matches, which looks the same as a match on the first row.
        /// </summary>
        private int GetGoodsIndex(QuoteGoods goods)
        {
            int idx = 0;
            for (int i = 0; i < GoodsRows.Length; i++)
            {
                if (GoodsRows[i]["Exchange"].ToString() == goods.ExchangeCode && GoodsRows[i]["SecCode"].ToString() == goods.GoodsCode)
                {
                    idx = i;
                    break;
                }
            }
            return idx;
        }
        #endregion

        #region 切换到上一个或下一个品种
        /// <summary>
        /// Steps back one goods in the single-goods model, or one page (type 1) in the multi-goods
        /// model.
        /// </summary>
        public void ShowPreviewGoods()
        {
            if (CurrWindowsModel == WidowsModel.MultiihgStock)
            {
                FindGoodsByIncrease(-1);
            }
            else if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                MutilStockChange(GoodsCount, 1);

            }
        }
        /// <summary>
        /// Steps forward one goods, or one full page of GoodsCount rows through the forward branch
        /// (type 0) of MutilStockChange.
        /// </summary>
        public void ShowNextGoods()
        {
            
            if (CurrWindowsModel == WidowsModel.MultiihgStock)
            {
                FindGoodsByIncrease(1);
            }
            else if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                MutilStockChange(GoodsCount, 0);
            }
        }
        #endregion

        #region 依偏移量走势图的品种
        /// <summary>
        /// Moves the single-goods view by delta rows through GoodsRows. Nothing happens when the
        /// target row is outside the list, when m_Index is -1, or when the row's goods cannot be
        /// found. m_Index advances only after the goods resolves, so with m_Index 3 and delta -1
        /// the view shows row 2 and m_Index becomes 2.
        /// </summary>
        private void FindGoodsByIncrease(int delta)
        {
            if (m_GoodsRow == null) return;         
            if (m_Index + delta < 0 || m_Index + delta > m_GoodsRow.Length - 1) return;   
            if (m_GoodsRow != null && m_Index >= 0)
            {
                DataRow row = m_GoodsRow[m_Index + delta];
                if (row != null)
                {
                    
                    
                    QuoteGoods goods = QuoteCategoryManager.FindGoods(string.Concat(string.Empty, row["Exchange"]), string.Concat(string.Empty, row["SecCode"]));
                    if (goods != null)
                    {
                        MainGoods = goods; 
                        // The registered set is replaced with the single new goods before every
                        // cell is pointed at it.
                        VilisQuoteGoods.Clear();
                        VilisQuoteGoods.Add(goods);
                        AddQuoteToVisbel();
                        m_Index += delta;
                        this.PerformLayout();
                        for (int i = 0; i < Controls.Count; i++)
                        {
                            QuoteChart chart = Controls[i] as QuoteChart;
                            chart.Goods = MainGoods;
                        }
                        this.ResumeLayout();
                        Refresh();
                    }
                }
            }
        }
        #endregion

        #region 多品种图切换
        /// <summary>
        /// Counts visible multi-goods cells. Building and paging hide every cell that gets no row,
        /// so this equals the number of rows on the current page. It is always 0 in the
        /// single-goods model.
        /// </summary>
        private int GetVisibleCount()
        {
            int count = 0;
            if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    MultionStockChartView stock = Controls[i] as MultionStockChartView;
                    if (stock != null)
                    {
                        if (stock.Visible)
                        {
                            count++;
                        }
                    }
                }
            }
            return count;
        }
        /// <summary>
        /// Pages the multi-goods grid by delta rows, reusing the existing cells; type 1 goes back
        /// and any other value goes forward. Cells 0 to delta-1 are refilled from Index in order,
        /// cells past the end of the list are hidden, and Index moves to one past the last row
        /// covered. Controls must hold at least delta cells, which holds while GoodsCount is
        /// unchanged since the last build.
        /// </summary>
        private void MutilStockChange(int delta, int type)
        {
            if (m_GoodsRow == null) return;  
            if (type == 1)
            {
                // Page back. Index is one past the last shown row, so Index 12 with 4 visible
                // cells and 4 cells per page gives 12 - 4 - 4 = 4. Any result below the page
                // size snaps to the first page at row 0.
                Index = Index - GetVisibleCount() - delta;
                if (Index < GoodsCount)
                {
                    Index = 0;
                    QuoteGoods goods = GetQuoteGoodsByIndex(Index);
                    if (goods != null)
                    {
                        MainGoods = goods;
                    }
                }
                // Counts in-range rows, including rows whose goods lookup failed, so Index still
                // ends one past the last row covered.
                int count = 0;
                for (int x = 0; x < delta; x++)
                {
                    MultionStockChartView chart = Controls[x] as MultionStockChartView;
                    if (Index + x >= 0 && Index + x < GoodsRows.Length)
                    {
                        DataRow row = GoodsRows[Index + x];
                        if (row != null)
                        {
                            QuoteGoods goods = QuoteCategoryManager.FindGoods(string.Concat(string.Empty, row["Exchange"]), string.Concat(string.Empty, row["SecCode"]));
                            if (goods != null)
                            {
                                chart.Goods = goods;
                                chart.SetHeaderText();
                                chart.Visible = true;
                            }
                        }
                        count++;
                    }
                    else
                    {
                        chart.Goods = null;
                        chart.Visible = false;
                    }
                }
                Index = Index + count;
            }
            else
            {
                int len = 0;
                // When Index is at or past the end, the last page is already showing, so forward
                // paging stops here.
                if (Index + 1 > GoodsRows.Length)
                {
                    return;
                }
                // A short final page is pulled back to a full one that overlaps the previous page.
                // With 10 rows, 4 per page and Index 8, the page starts at row 6, shows rows 6 to
                // 9 and leaves Index at 10.
                if (Index + GoodsCount > GoodsRows.Length)
                {
                    Index = GoodsRows.Length - GoodsCount;
                    if (Index < 0)
                    {
                        Index = 0;
                    }
                    QuoteGoods goods = GetQuoteGoodsByIndex(Index);
                    if (goods != null)
                    {
                        MainGoods = goods;
                    }
                }
                for (int x = 0; x < delta; x++)
                {
                    MultionStockChartView chart = Controls[x] as MultionStockChartView;
                    if (Index + x >= 0 && Index + x < GoodsRows.Length)
                    {
                        DataRow row = GoodsRows[Index + x];
                        if (row != null)
                        {
                            QuoteGoods goods = QuoteCategoryManager.FindGoods(string.Concat(string.Empty, row["Exchange"]), string.Concat(string.Empty, row["SecCode"]));
                            if (goods != null)
                            {
                                chart.Goods = goods;
                                chart.SetHeaderText();
                                chart.Visible = true;
                            }
                        }
                        len++;
                    }
                    else
                    {
                        chart.Goods = null;
                        chart.Visible = false;
                    }
                }
                Index = Index + len;
            }
            // Re-registers the goods now shown. The first cell then takes focus and supplies
            // MainGoods, and every cell is set to the first cell's cycle, so a refilled cell
            // cannot keep a different one.
            IniteVislQuoeGoods(); 

            if (Controls.Count > 0 && CurrWindowsModel == WidowsModel.MultinoStock)
            {
                MultionStockChartView chart = Controls[0] as MultionStockChartView;
                chart.Focus();
                chart.SetGoodsNameColor(DefaultColor.HotTrack);
                MainGoods = chart.Goods;
            }
            if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                MultionStockChartView stockview = Controls[0] as MultionStockChartView; 
                CycleType cyc = stockview.CycleType;
                for (int i = 0; i < Controls.Count; i++)
                {
                    MultionStockChartView chartview = Controls[i] as MultionStockChartView;
                    chartview.ChangeChartAnalyseCycle(cyc);
                }
            }
        }
        #endregion

        #region 刷新多均线走势表头
        
        /// <summary>
        /// Refreshes the header of every multi-goods cell showing the given goods; more than one
        /// cell can match.
        /// </summary>
        public void ResHeaderText(QuoteGoods goods)
        {
            if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    MultionStockChartView quoteChar = Controls[i] as MultionStockChartView;
                    if (quoteChar.Goods != null && goods.Equals(quoteChar.Goods))
                        quoteChar.UpdateHeader();
                }
            }
        }

        #endregion
        #region 行情切换时刷新maintracklist窗体

        /// <summary>
        /// For each incoming tick, refreshes the headers of the cells whose goods equal the tick's
        /// goods. Each control is cast to MultionStockChartView, so this expects the multi-goods
        /// model.
        /// </summary>
        public void VisGoodChange(System.Collections.ObjectModel.ReadOnlyCollection<LastTikQuote> lastTikQuote)
        {
            foreach (LastTikQuote item in lastTikQuote)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    MultionStockChartView quoteChar = Controls[i] as MultionStockChartView;
                    if (quoteChar.Goods != null && quoteChar.Goods.Equals(item.Goods))
                    {
                        quoteChar.UpdateHeader();
                    }
                }
            }
        }

        /// <summary>
        /// 获取移动单品时的行情源Goods对象
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        private QuoteGoods GetVisGoods(GoodsBase goods)
        {
            // Returns the instance held in the registered set that equals the given goods, or null
            // when it is absent, so the caller gets the set's own object.
            QuoteGoods goodsname=null;
            foreach (QuoteGoods item in VilisQuoteGoods)
		    {
                if (item.Equals(goods))
                {
                    goodsname=item;
                    break;
                }
		    }

            return goodsname ;
        }
        #endregion

        #region 多品种改变周期
        /// <summary>
        /// Applies a cycle to every multi-goods cell and stores it in DefaultCyc, so a later
        /// no-argument CreateChart builds cells with the same cycle. IsHidCycTool is cleared on
        /// each cell before HideCycTool is called.
        /// </summary>
        public void ChangeMuliCyc(CycleType cyc)
        {
            DefaultCyc = cyc;
            this.PerformLayout();
            if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                for (int i = 0; i < Controls.Count; i++)
                {

                    MultionStockChartView chartview = Controls[i] as MultionStockChartView;
                    if (chartview != null)
                    {
                        chartview.ChangeChartAnalyseCycle(cyc);
                        chartview.IsHidCycTool = false;
                        chartview.HideCycTool();
                    }
                }
            }
            this.ResumeLayout();
        }
        #endregion 
        #region 查询列表的索引品种
        /// <summary>
        /// Returns the position in the registered set of the goods with this exchange and code.
        /// Returns 0 when the goods is absent, which looks the same as a match at position 0.
        /// </summary>
        private int GetVislQuotelistIndex(string exchange,string goodcode)
        {
            int CourrIndex = 0;
            for (int i = 0; i < VilisQuoteGoods.Count; i++)
            {
                if (VilisQuoteGoods[i].ExchangeCode.Equals(exchange) && VilisQuoteGoods[i].GoodsCode.Equals(goodcode))
                {
                    CourrIndex = i;
                    break;
                }
            }
            return CourrIndex;
        }
        #endregion 

        #region 改变焦点品种
        /// <summary>
        /// Replaces the goods in the focused cell (multi-goods) or in all cells (single-goods) with
        /// the goods for dr. It also writes dr into GoodsRows at the matching position, so later
        /// paging shows it. A null dr does nothing.
        /// </summary>
        public void ChangeFouceGood(DataRow dr)
        {
            if (dr == null) return;
            // Index is one past the last row shown and the visible cells hold consecutive rows, so
            // Index minus the visible count is the first row on the page. Index 8, 4 visible cells
            // and focused cell 2 give row 6.
            int index = Index - GetVisibleCount() + CurrFoucedIndex;
            if (m_CurrWindowsModel == WidowsModel.MultinoStock)
            {
                GoodsRows.SetValue(dr, index);
            }
            else if (m_CurrWindowsModel == WidowsModel.MultiihgStock)
            {
                GoodsRows.SetValue(dr, m_Index);
            }
            QuoteGoods goods = QuoteCategoryManager.FindGoods(dr["Exchange"].ToString(), dr["SecCode"].ToString());
            // If the lookup returns null, the setter keeps the old MainGoods and the cells stay as
            // they were, but dr has already been written into GoodsRows.
            MainGoods = goods;
            if (goods != null)
            {
                if (m_CurrWindowsModel == WidowsModel.MultinoStock)
                {
                    MultionStockChartView stockView = Controls[CurrFoucedIndex] as MultionStockChartView;
                    stockView.Goods = goods;
                    stockView.UpdateHeader();
                    // Index is lowered and then raised by the visible count, which
                    // IniteVislQuoeGoods leaves unchanged, so Index ends where it started.
                    Index -= GetVisibleCount();
                    IniteVislQuoeGoods();
                    Index += GetVisibleCount();
                }
                else if (m_CurrWindowsModel == WidowsModel.MultiihgStock)
                {
                    this.PerformLayout();
                    for (int i = 0; i < Controls.Count; i++)
                    {
                        QuoteChart chart = Controls[i] as QuoteChart;
                        // IsSetDefaultCycle is cleared on each single-goods cell before its goods
                        // changes.
                        chart.IsSetDefaultCycle = false;
                        chart.Goods = goods;
                    }
                    this.ResumeLayout();
                }
            }
        }
        #endregion

        #region 改变焦点品种周期
        /// <summary>
        /// Passes the index name to the focused cell's ChangeIndex under the cycle-style function
        /// code. CurrFoucedIndex must be below Controls.Count, and nothing happens when that
        /// control is not the model's cell type.
        /// </summary>
        public void ChangeFouceGoodIndex(string index)
        {
            if (m_CurrWindowsModel == WidowsModel.MultinoStock)
            {
                MultionStockChartView stockView = Controls[CurrFoucedIndex] as MultionStockChartView;
                if (stockView != null)
                {
                    stockView.ChangeIndex(QuoteChart.FUN_CHANGE_STYLE_CYCLE, index, "");
                }
            }
            else if (m_CurrWindowsModel == WidowsModel.MultiihgStock)
            {
                QuoteChart chart = Controls[CurrFoucedIndex] as QuoteChart;
                if (chart != null)
                {
                    chart.ChangeIndex(QuoteChart.FUN_CHANGE_STYLE_CYCLE, index, "");
                }
            }
        }
        #endregion
        #region 关闭统计窗体
        /// <summary>
        /// Closes the statistics window of the focused cell only, with the same CurrFoucedIndex
        /// requirement as ChangeFouceGoodIndex.
        /// </summary>
        public void CloseStatForm()
        {
            if (m_CurrWindowsModel == WidowsModel.MultinoStock)
            {
                MultionStockChartView stockView = Controls[CurrFoucedIndex] as MultionStockChartView;
                if (stockView != null)
                {
                    stockView.CloseStatFrom();
                }
            }
            else if (m_CurrWindowsModel == WidowsModel.MultiihgStock)
            {
                QuoteChart chart = Controls[CurrFoucedIndex] as QuoteChart;
                if (chart != null)
                {
                    chart.CloseStatFrom();
                }
            }
        }
        #endregion



        /// <summary>
        /// 清除及刷新资金流向和其他由品种引发的显示信息
        /// </summary>
        /// <param name="goods"></param>
        public void QuoteGoodsClear(QuoteGoods goods)
        { 

            // Each cell showing the goods gets its trade date updated and is redrawn; multi-goods
            // cells refresh their header first.
            if (CurrWindowsModel == WidowsModel.MultiihgStock)
            {

                for (int i = 0; i < Controls.Count; i++)
                {
                    QuoteChart quoteChar = Controls[i] as QuoteChart;
                    if (quoteChar.Goods != null && quoteChar.Goods.Equals(goods))
                    {
                        quoteChar.UpdateTradeDate();
                        quoteChar.ChartRefresh();  
                    }
                }
            }
            else if (CurrWindowsModel == WidowsModel.MultinoStock)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    MultionStockChartView quoteChar = Controls[i] as MultionStockChartView;
                    if (quoteChar.Goods != null && quoteChar.Goods.Equals(goods))
                    {
                        quoteChar.UpdateHeader();
                        quoteChar.UpdateTradeDate();
                        quoteChar.ChartRefresh();
                    }
                }
            }
        }

        #region 清除多品种窗体中的链接行情
        /// <summary>
        /// Drops the set that AddQuoteToVisbel registered under this panel's key.
        /// </summary>
        internal void RemoveVilistQuoteGoods()
        { 
            QuoteGoodsManager.Remove(QuoteViewGoodsKey); 
        }
        #endregion

        /// <summary>
        /// On explicit disposal the components container, if any, is released; the base class then
        /// disposes the panel and its child cells.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the panel its default size of 490 by 424 while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(490, 424);
            this.ResumeLayout(false);
        }
    }
}
