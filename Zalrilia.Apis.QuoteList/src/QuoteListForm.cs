/*
 * Shows a live quote list in the quoteGrid1 grid and keeps the rows it shows subscribed with
 * QuoteGoodsManager. The rows come from category headers, custom plates, the sort board or the key
 * wizard. InitQuote is the one entry that replaces the grid's rows, settles a QuoteCategory,
 * rebuilds columns through PriceSources and then calls OnGoodsListChanged, which registers the
 * visible set under a static key. Static manager events are hooked in the constructor and unhooked
 * on close and dispose; the quote and tick handlers find an item's visible index and repaint that
 * row, while a one-second timer repaints every visible row. m_MainGoods follows the focused item
 * and is the target of the menu and keyboard commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.ExportQuote;
using Zalrilia.Apis.Management;
using Zalrilia.Apis.QuoteList.Properties;
using Zalrilia.Apis.Users;
using static Zalrilia.Diagnostics.AddinConsole;

namespace Zalrilia.Apis.QuoteList
{
    /// <summary>
    /// 行情动态表Form
    /// </summary>
    public class QuoteListForm : BaseForm, IQuoteListOperate
    {
        // 板块Code
        private string m_plateCode;
        /// <summary>
        /// Holds the latest header click so DealHeaderClick, run through Invoke, can read it; each
        /// click overwrites it.
        /// </summary>
        HeaderClickEventArgs HeaderEventArgs;
        /// <summary>
        /// Set by InitQuote to the first visible item and by focus changes afterwards; the open,
        /// add and remove commands act on it. It keeps its last value when a new list has no rows.
        /// </summary>
        private QuoteGoods m_MainGoods;
        /// <summary>
        /// Static, so every open list form passes this same key to QuoteGoodsManager.AddGoods and
        /// Remove.
        /// </summary>
        private static Object QuoteListGoodsKey = new Object();

        /// <summary>
        /// 关联报价
        /// </summary>
        public event EventHandler OpenRelevanceExpress;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and may touch the grid directly.
        /// </summary>
        private System.Windows.Forms.Timer TimerRefrush = new System.Windows.Forms.Timer();
        object fileLock = new object();
        /// <summary>
        /// The manager events are hooked after InitializeComponent, so quoteGrid1 exists before any
        /// handler can run.
        /// </summary>
        public QuoteListForm()
        {
            InitializeComponent();
            RegistEvent();

            #region 定时 1Hz ，刷新内容

            // This sets the one-second repaint of all visible rows. The timer is started in the
            // constructor and disposed when the form is disposed.
            TimerRefrush.Interval = 1000;
            TimerRefrush.Tick += new EventHandler(TimerRefrush_Tick);
            TimerRefrush.Start();

            #endregion
        }

        /// <summary>
        /// 定时刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerRefrush_Tick(object sender, EventArgs e)
        {
            if (quoteGrid1.VisibleGoods == null || quoteGrid1.VisibleGoods.Count < 0)
                return;
            // Row handles come from positions in VisibleGoods, so only the rows of the current
            // visible set are repainted.
            for (int i = 0; i < quoteGrid1.VisibleGoods.Count; i++)
            {
                quoteGrid1.RefreshRow(quoteGrid1.GetRowHandle(i));
            }
        }
        /// <summary>
        /// 商品报价动态列表数据源
        /// </summary>
        public QuoteGoods MainGoods
        {
            get
            {
                // Null until InitQuote or a focus change has supplied an item.
                return m_MainGoods;
            }
        }
        /// <summary>
        /// 当前显示的商品报价数据集合
        /// </summary>
        public GoodsKeyedCollection DataSource
        {
            // tsExportData_Click passes this set to the exporter as the rows to export.
            get { return quoteGrid1.VisibleGoods; }
        }

        /// <summary>
        /// 当前列表类别对应的栏目集合
        /// </summary>
        public GridColumnCollection Columns
        {
            get
            {
                // Read by tsmCustomListHead_Click for the visible widths and by tsExportData_Click
                // for the export columns.
                return quoteGrid1.Columns;
            }
        }

        /// <summary>
        /// 移动到列表下一行
        /// </summary>
        public void MoveNext()
        {
            quoteGrid1.MoveNext();
        }

        /// <summary>
        /// 向下翻页
        /// </summary>
        public void MoveNextPage()
        {
            // QuoteListForm_KeyDown calls this on PageDown.
            quoteGrid1.MoveNextPage();
        }

        /// <summary>
        /// 移动到列表最后一行
        /// </summary>
        public void MoveLast()
        {
            quoteGrid1.MoveLast();
        }

        /// <summary>
        /// 移动到列表上一行
        /// </summary>
        public void MovePrev()
        {
            quoteGrid1.MovePrev();
        }

        /// <summary>
        /// 向上翻页
        /// </summary>
        public void MovePrevPage()
        {
           // QuoteListForm_KeyDown calls this on PageUp.
           quoteGrid1.MovePrevPage();
        }

        /// <summary>
        /// 移动到列表第一行
        /// </summary>
        public void MoveFirst()
        {
            quoteGrid1.MoveFirst();
        }

        /// <summary>
        /// 示例行情行情动态列表的样式
        /// </summary>
        public QuoteGridFontStyle FontStyle
        {
            get
            {
                return quoteGrid1.FontStyle;
            }
            set
            {
                // The option is saved and the list re-registered only on a real change, so
                // UserManager_UserOptionsChanged setting the current value does nothing.
                if (quoteGrid1.FontStyle != value)
                {
                    // QuoteListForm_Shown reads this value back when a list form opens.
                    ApplicationOptions.Default.QuoteList.FontStyle = value;
                    quoteGrid1.FontStyle = value;

                    // OnFontStyleChanged only calls OnGoodsListChanged, which can move m_MainGoods
                    // to the focused row.
                    OnFontStyleChanged();
                }
            }
        }

        /// <summary>
        /// Passes straight through to the grid; InitQuote resets it to null, and DealHeaderClick
        /// sets it to the header's Content after loading.
        /// </summary>
        public string Filter
        {
            get
            {
                return quoteGrid1.Filter;
            }
            set
            {
                quoteGrid1.Filter = value;
            }
        }

        /// <summary>
        /// 初始化列表
        /// </summary>
        internal void InitQuote(DataRow[] goodsRows, string title)
        {
            // With QuoteCategory.None the category is inferred from the title and the first
            // visible item.
            InitQuote(goodsRows, title, QuoteCategory.None);
        }

        /// <summary>
        /// 初始化列表
        /// </summary>
        internal void InitQuote(DataRow[] goodsRows, string title, QuoteCategory category)
        {
            // Null rows return at once, leaving the grid, title, filter and registration as they
            // were.
            if (goodsRows == null)
            {
                return;
            }
            // Cleared first, so a filter from an earlier header click does not carry over to the
            // new rows.
            Filter = null;
            this.Text = string.Format(Resources.QuoteListFormText, title);
            //本位币特殊处理
            if (string.Equals(QuoteCategoryManager.NominalExchangeAbbr, title) &&
                !string.IsNullOrEmpty(ApplicationParamater.TradeGoodsString))
            {
                // For the NominalExchangeAbbr title with a non-empty TradeGoodsString, the rows
                // are cut down and ordered to match that comma-separated list, each entry compared
                // with Exchange + "_" + SecCode. E.g. "A_1,,B_2" keeps the row keyed A_1, then the
                // one keyed B_2; the empty entry is skipped and entries with no row are dropped.
                List<DataRow> goodsRowList = new List<DataRow>();
                string[] arraryString = ApplicationParamater.TradeGoodsString.Split(new char[] { ',' });
                if (arraryString != null)
                {
                    foreach (string goosString in arraryString)
                    {
                        if (string.IsNullOrEmpty(goosString))
                            continue;
                        foreach (DataRow goosRow in goodsRows)
                        {
                            // SecCode is concatenated through its object value, so a DBNull gives
                            // an empty code.
                            string tempGoosString = goosRow["Exchange"].ToString() + "_" + goosRow["SecCode"];
                            if (goosString.Equals(tempGoosString))
                            {
                                goodsRowList.Add(goosRow);
                                // Only the first matching row is taken for each entry; an entry
                                // listed twice adds its row twice.
                                break;
                            }
                        }
                    }
                }
                // When no entry matches, the grid gets an empty array.
                quoteGrid1.GoodsRows = goodsRowList.ToArray();
            }
            else
            {
                quoteGrid1.GoodsRows = goodsRows;
            }

            // Stays Stock when category is None and the grid has no VisibleGoods.
            QuoteCategory cata = QuoteCategory.Stock;
            // Inference order: the NominalExchangeAbbr title gives Stock; a title equal to a
            // custom plate's Name, or the literal "自选股", gives CustomPlate; otherwise the first
            // visible item's category, or Stock for an empty set. With an explicit category,
            // VisibleGoods.QuoteCategory is not written here and only the columns use it.
            if (category == QuoteCategory.None)
            {
                bool findCategory = false;
                if (null != quoteGrid1.VisibleGoods)
                {
                    //本位币比较特别 其确定需要写死处理
                    if (string.Equals(QuoteCategoryManager.NominalExchangeAbbr, title))
                    {
                        quoteGrid1.VisibleGoods.QuoteCategory = QuoteCategory.Stock;
                        findCategory = true;
                    }

                    if (!findCategory)
                    {
                        ICollection<Plate> customPlates = QuoteCategoryManager.CustomPlate;
                        // Names are compared with Equals, so the match is exact and
                        // case-sensitive.
                        foreach (Plate plate in customPlates)
                        {
                            if (title.Equals(plate.Name))
                            {
                                quoteGrid1.VisibleGoods.QuoteCategory = QuoteCategory.CustomPlate;
                                findCategory = true;

                                break;
                            }
                        }
                    }

                    if (!findCategory && title.Equals("自选股"))
                    {
                        quoteGrid1.VisibleGoods.QuoteCategory = QuoteCategory.CustomPlate;
                        findCategory = true;
                    }

                    if (!findCategory)
                    {
                        if (quoteGrid1.VisibleGoods.Count > 0)
                            quoteGrid1.VisibleGoods.QuoteCategory = quoteGrid1.VisibleGoods[0].Category;
                        else
                            quoteGrid1.VisibleGoods.QuoteCategory = QuoteCategory.Stock;
                    }
                    cata = quoteGrid1.VisibleGoods.QuoteCategory;
                }
            }
            else
            {
                cata = category;
            }

            // Columns are rebuilt on every call so they fit the category just settled.
            PriceSources.CreateField(quoteGrid1.Columns, cata);

            // With an empty set, m_MainGoods keeps its old item and OnGoodsListChanged is not
            // called, so the earlier registration stays.
            if (null != quoteGrid1.VisibleGoods && quoteGrid1.VisibleGoods.Count > 0)
            {
                m_MainGoods = quoteGrid1.VisibleGoods[0];
                OnGoodsListChanged();
            }
        }

        /// <summary>
        /// 当前主表第一行索引
        /// </summary>
        public int GoodsIndex
        {
            get
            {
                // The top row index plus the focused handle; e.g. top row 20 and handle 3 give 23.
                // quoteGrid1_FocusedRowOpen passes the same sum to QuoteGoodsManager.Open.
                return quoteGrid1.TopRowIndex + quoteGrid1.FocusedRowHandle;
            }
        }

        /// <summary>
        /// 当前列表的数据源
        /// </summary>
        DataRow[] IQuoteListOperate.GoodsRow
        {
            get
            {
                // The array last given to the grid, which for the NominalExchangeAbbr list is the
                // reduced one built in InitQuote.
                return quoteGrid1.GoodsRows;
            }
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegistEvent()
        {
            // These are static events, so the manager keeps a reference to this form until
            // UnregistEvent removes the handlers.
            QuoteGoodsManager.NeedRefreshQuote += new EventHandler<QuoteGoodsEventArgs>(QuoteGoodsManager_NeedRefreshQuote);
            QuoteGoodsManager.QuoteControl += new EventHandler<QuoteControlMessageEventArgs>(QuoteGoodsManager_QuoteGoodsClear);
            UserManager.CustomPlateChanged += new EventHandler(UserManager_CustomPlateChanged);
            UserManager.UserOptionsChanged += new EventHandler(UserManager_UserOptionsChanged);
            QuoteGoodsManager.LastTikUpdate += new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_UpdateLastTik);
            QuoteGoodsManager.TikQuoteUpdate += new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_UpdateTikQuote);
        }

        /// <summary>
        /// Called from both QuoteListForm_FormClosed and Dispose; removing a handler that is not
        /// attached is a no-op, so the second call does nothing.
        /// </summary>
        private void UnregistEvent()
        {
            QuoteGoodsManager.NeedRefreshQuote -= new EventHandler<QuoteGoodsEventArgs>(QuoteGoodsManager_NeedRefreshQuote);
            QuoteGoodsManager.QuoteControl -= new EventHandler<QuoteControlMessageEventArgs>(QuoteGoodsManager_QuoteGoodsClear);
            UserManager.CustomPlateChanged -= new EventHandler(UserManager_CustomPlateChanged);
            UserManager.UserOptionsChanged -= new EventHandler(UserManager_UserOptionsChanged);
            QuoteGoodsManager.LastTikUpdate -= new EventHandler<UpdateLastTikEventArgs>(QuoteGoodsManager_UpdateLastTik);
            QuoteGoodsManager.TikQuoteUpdate -= new EventHandler<UpdateTikQuoteEventArgs>(QuoteGoodsManager_UpdateTikQuote);
        }
        /// <summary>
        /// Repaints the row of e.Goods only when that item is in the visible set; IndexOf gives -1
        /// otherwise.
        /// </summary>
        private void QuoteGoodsManager_NeedRefreshQuote(object sender, QuoteGoodsEventArgs e)
        {
            if (null != e.Goods && null != quoteGrid1.VisibleGoods)
            {
                int index = quoteGrid1.VisibleGoods.IndexOf(e.Goods);
                if (index > -1)
                {
                    quoteGrid1.RefreshRow(quoteGrid1.GetRowHandle(index));
                }
            }
        }

        

        /// <summary>
        /// Goes through the FontStyle property, which acts only when the style differs.
        /// </summary>
        private void UserManager_UserOptionsChanged(object sender, EventArgs e)
        {
            FontStyle = ApplicationOptions.Default.QuoteList.FontStyle;
        }

        /// <summary>
        /// Repaints the row of the goods named in the control message when it is visible.
        /// </summary>
        private void QuoteGoodsManager_QuoteGoodsClear(object sender, QuoteControlMessageEventArgs e)
        {
            if (null != quoteGrid1.VisibleGoods)
            {
                int index = quoteGrid1.VisibleGoods.IndexOf(e.Goods);
                if (index > -1)
                {
                    quoteGrid1.RefreshRow(quoteGrid1.GetRowHandle(index));
                }
            }
        }

        private void OnFontStyleChanged()
        {
            OnGoodsListChanged();
        }

        /// <summary>
        /// 当用户自定义板块发生变化时候触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserManager_CustomPlateChanged(object sender, EventArgs e)
        {
            // The list is reloaded only when the grid's custom-plate menu has focus and a plate
            // code was remembered from a header click; every other case only repaints the grid.
            if (quoteGrid1.CustomPlateMenuFocused)
            {
                if (null != QuoteCategoryManager.CustomPlate)
                {
                    if (!string.IsNullOrEmpty(m_plateCode))
                    {
                        if (!QuoteCategoryManager.CustomPlate.Contains(m_plateCode))
                        {
                            // A remembered plate that no longer exists falls back to "ZXG", and
                            // the indexer below then looks up that code.
                            m_plateCode = "ZXG";
                        }
                        // The category is passed explicitly, so no inference from the title runs.
                        InitQuote(QuoteCategoryManager.SelectCustomPlateGoods(m_plateCode), QuoteCategoryManager.CustomPlate[m_plateCode].Name, QuoteCategory.CustomPlate);
                    }
                    else
                    {
                        quoteGrid1.Refresh();
                    }
                }
                else
                {
                    quoteGrid1.Refresh();
                }
            }
            else
            {
                quoteGrid1.Refresh();
            }
            
        }

        private void QuoteGoodsManager_UpdateTikQuote(object sender, UpdateTikQuoteEventArgs e)
        {
            if (quoteGrid1.VisibleGoods == null
                || quoteGrid1.VisibleGoods.Count < 0)
                return;
            int index = quoteGrid1.VisibleGoods.IndexOf(e.Goods);
            if (index > -1)
            {
                // The flag is set before the repaint so that cell drawing sees it; goods outside
                // the visible set keep their flag unchanged.
                e.Goods.IsTikQuote = true;
                quoteGrid1.RefreshRow(quoteGrid1.GetRowHandle(index));
            }
        }

        private void QuoteGoodsManager_UpdateLastTik(object sender, UpdateLastTikEventArgs e)
        {
            if (quoteGrid1.VisibleGoods == null
                || quoteGrid1.VisibleGoods.Count < 0)
                return;
            foreach(LastTikQuote q in e.QuoteTiks)
            {
                // Looks up by Goods.Id rather than by the goods object; each tick in view gets one
                // repaint.
                int index = quoteGrid1.VisibleGoods.IndexOf(q.Goods.Id);
                if (index > -1)
                {
                    quoteGrid1.RefreshRow(quoteGrid1.GetRowHandle(index));
                }
            }
        }
        /// <summary>
        /// 当前焦点行改变的时候触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void quoteGrid1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Negative handles, such as the -999999 set in InitializeComponent, leave m_MainGoods
            // as it was.
            if (quoteGrid1.FocusedRowHandle > -1)
            {
                QuoteGoods goods = (QuoteGoods)quoteGrid1.GetRow(e.FocusedRowHandle);
                if (null != goods)
                {
                    m_MainGoods = goods;
                }
            }
            // Runs even without a valid row, so the registration still follows the visible set.
            OnGoodsListChanged();
        }

        /// <summary>
        /// 双击产品代码的时候触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void quoteGrid1_FocusedRowOpen(object sender, EventArgs e)
        {
            // Passes the full row array and the absolute index so the opened view knows where the
            // item sits in the whole list.
            QuoteGoodsManager.Open(m_MainGoods, quoteGrid1.GoodsRows, quoteGrid1.TopRowIndex + quoteGrid1.FocusedRowHandle);
        }
        /// <summary>
        /// 当快速列表当前页面第一行记录索引改变的时候触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void quoteGrid1_TopRowChanged(object sender, EventArgs e)
        {
            // Scrolling can change the visible set, and OnGoodsListChanged re-registers it when
            // the set object differs.
            OnGoodsListChanged();
        }
        /// <summary>
        /// 改变快速报价列表的数据源
        /// </summary>
        GoodsKeyedCollection Requested;
        /// <summary>
        /// Does nothing unless the grid is in its Normal state and the form has an active control;
        /// QuoteListForm_Activated calls it again later. It moves m_MainGoods to the focused row,
        /// and only when VisibleGoods is not object.Equals to Requested does it call AddGoods and
        /// RequestGoodsWarrant and remember the set. An empty or null set removes this key's
        /// registration.
        /// </summary>
        private void OnGoodsListChanged()
        {
            if (quoteGrid1.State != GridState.Normal
                || (this.ActiveControl == null))
            {
                return;
            }
            if (null != quoteGrid1.VisibleGoods && quoteGrid1.VisibleGoods.Count > 0)
            {
                QuoteGoods mg = (QuoteGoods)quoteGrid1.GetRow(quoteGrid1.FocusedRowHandle);
                if ((null != mg) && (m_MainGoods != mg))
                {
                    m_MainGoods = mg;
                }
                if (!object.Equals(Requested, quoteGrid1.VisibleGoods))
                {
                    QuoteGoodsManager.AddGoods(QuoteListGoodsKey, quoteGrid1.VisibleGoods, m_MainGoods);
                    QuoteGoodsManager.RequestGoodsWarrant(quoteGrid1.VisibleGoods);
                    Requested = quoteGrid1.VisibleGoods;
                }
            }
            else
            {
                QuoteGoodsManager.Remove(QuoteListGoodsKey);
            }
        }
        private void QuoteListForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The registration is dropped before the handlers are removed, so no tick arrives for
            // a form that is closing.
            QuoteGoodsManager.Remove(QuoteListGoodsKey);
            UnregistEvent();
        }

        private void QuoteListForm_Activated(object sender, EventArgs e)
        {
            // The registration depends on an active control, so activation is the point where a
            // list loaded earlier gets registered; it is sent again only if VisibleGoods differs
            // from Requested.
            if (quoteGrid1.RowCount > 0
                && null != quoteGrid1.VisibleGoods)
            {
                OnGoodsListChanged();
            }
        }

        private void QuoteListForm_Deactivate(object sender, EventArgs e)
        {
        }

        private void quoteGrid1_CustomDrawCell(object sender, CustomDrawCellEventArgs e)
        {
            // Negative handles are not data rows and are left to the grid's default drawing.
            if (e.DrawArgs.RowHandle > -1)
            {
                QuoteGoods price = (QuoteGoods)quoteGrid1.GetRow(e.DrawArgs.RowHandle);
                if (null != price)
                {
                    // How a cell is painted depends on each row's own category, so mixed lists
                    // draw every row its own way.
                    PriceSources.CustomDrawCell(price.Category, price, e);
                }
            }
        }

        private void QuoteListForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A letter or digit not handled yet opens KeysWizard, seeded with this key event and
            // limited to goods and plates.
            if (char.IsLetterOrDigit(e.KeyChar) && e.Handled == false)
            {
                KeysWizardResult result = KeysWizard.ShowDialog(this, e, KeysWizardFilters.Goods | KeysWizardFilters.Plate);
                if (result.HasResult)
                {
                    if (result.Type == KeysWizardFilters.Goods)
                    {
                        // Value and Value2 of the result are passed to FindGoods; an unknown item
                        // opens nothing.
                        QuoteGoods goods = QuoteCategoryManager.FindGoods(result.Value, result.Value2);
                        if (null != goods)
                        {
                            QuoteGoodsManager.Open(goods);
                        }
                    }
                    if (result.Type == KeysWizardFilters.Plate)
                    {
                        if (null != QuoteCategoryManager.CustomPlate)
                        {
                            // Value is used as the plate code, and the plate loads with an
                            // explicit CustomPlate category.
                            InitQuote(QuoteCategoryManager.SelectCustomPlateGoods(result.Value), QuoteCategoryManager.CustomPlate[result.Value].Name, QuoteCategory.CustomPlate);
                        }
                    }
                }
                // The key is marked handled whether or not the wizard returned something, so the
                // grid never gets it.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 因為是在非同步事件中處理，因此在事件中取得參數
        /// </summary>
        private void DealHeaderClick()
        {
            // Three cases: PlateCode "PageSort" shows the sort board; any other non-empty
            // PlateCode loads that custom plate and remembers its code; an empty PlateCode treats
            // Content as a row filter and Title as the list title.
            if (HeaderEventArgs != null)
            {
                if (!string.IsNullOrEmpty(HeaderEventArgs.PlateCode))
                {
                    if (HeaderEventArgs.PlateCode == "PageSort")
                    {
                        if (sortBoard == null)
                        {
                            // The board is made once, added to this form's controls and hooked
                            // once; later clicks only move and show it.
                            sortBoard = new SortBoard();
                            sortBoard.MaxHeight = this.Height;
                            Point point = HeaderEventArgs.Position;
                            Form frm = (Form)this;
                            this.Controls.Add(sortBoard);
                            sortBoard.FilterSortBoard += new EventHandler<SortBoardFilterEventArgs>(sortBoard_FilterSortBoard);
                            sortBoard.BringToFront();
                            // E.g. click (200, 10), form height 562, board height 300, bottom tool
                            // height 25: x = 170, y = 10 + 562 - 300 - 25 - 50 = 197.
                            int x = point.X - 30;
                            int y = point.Y + this.Height - sortBoard.Height - quoteGrid1.BottomToolHeigh - 50;
                            Point sortboardPoint = new Point(x, y);
                            // The point goes to screen coordinates and then back to client
                            // coordinates of the enclosing form found by GetSortBoardLocation.
                            Point pp = this.PointToScreen(sortboardPoint);
                            sortBoard.Location = GetSortBoardLocation(this, pp, ref frm);

                            sortBoard.Show();
                        }
                        else
                        {
                            // Same placement as the first-show branch; the height used is the
                            // board's current one.
                            Form frm = (Form)this;
                            Point point = HeaderEventArgs.Position;
                            int x = point.X - 30;
                            int y = point.Y + this.Height - sortBoard.Height - quoteGrid1.BottomToolHeigh - 50;
                            Point sortboardPoint = new Point(x, y);
                            Point pp = this.PointToScreen(sortboardPoint);

                            sortBoard.Location = GetSortBoardLocation(this, pp, ref frm);
                            sortBoard.Show();
                        }

                    }
                    else
                    {
                        //自定义板块
                        if (QuoteCategoryManager.CustomPlate != null)
                        {
                            // No category is passed, so InitQuote infers CustomPlate from the
                            // plate's Name; m_plateCode is stored for
                            // UserManager_CustomPlateChanged.
                            InitQuote(QuoteCategoryManager.SelectCustomPlateGoods(HeaderEventArgs.PlateCode), QuoteCategoryManager.CustomPlate[HeaderEventArgs.PlateCode].Name);
                            m_plateCode = HeaderEventArgs.PlateCode;
                        }
                    }
                }
                else
                {
                    try
                    {
                        bool fullSearch = true;
                        //本位币特殊处理
                        if (HeaderEventArgs.Title == QuoteCategoryManager.NominalExchangeAbbr)
                        {
                            // sortFilter is the second '='-separated piece of Content with its
                            // first and last characters removed. Content without an '=' throws
                            // IndexOutOfRangeException, which the EvaluateException catch below
                            // does not handle.
                            string sortFilter = null;
                            //(Sec_ID = 'HK_01088' and Sec_Code = '01088' )
                            string[] array = HeaderEventArgs.Content.Split(new char[] { '=' });
                            //移动掉末尾的括号
                            sortFilter = array[1].Remove(array[1].Length - 1, 1); ;
                            //移动掉前面的括号
                            sortFilter = sortFilter.Remove(0, 1);
                            InitQuote(QuoteCategoryManager.ForeachGoodRow(sortFilter), HeaderEventArgs.Title);
                        }
                        else
                        {
                            // fullSearch is always true on this path.
                            InitQuote(QuoteCategoryManager.SelectGoodsRow(HeaderEventArgs.Content, fullSearch), HeaderEventArgs.Title);
                        }
                        // Set after InitQuote because InitQuote resets Filter to null.
                        Filter = HeaderEventArgs.Content;
                    }
                    catch (EvaluateException err)
                    {
                        // Only expression errors from the data layer are logged here, with the
                        // Content that caused them; the list stays as it was when the exception
                        // came before the rows were replaced.
                        FileLog.Write(HeaderEventArgs.Content + " " + err);
                    }
                }
            }
        }

        
        private void quoteGrid1_HeaderClick(object sender, HeaderClickEventArgs e)
        {
            // Stored in a field because MethodInvoker takes no arguments.
            HeaderEventArgs = e;
            // Invoke blocks until DealHeaderClick has run on the UI thread; it needs the form's
            // handle to exist.
            this.Invoke(new MethodInvoker(DealHeaderClick));
        }

        void sortBoard_FilterSortBoard(object sender, SortBoardFilterEventArgs e)
        {
            // The filter runs with full search and the caption becomes the title; the category is
            // inferred.
            InitQuote(QuoteCategoryManager.SelectGoodsRow(e.RowFilter, true), e.Caption);
        }

        /// <summary>
        /// 获取当前控件的窗体的屏幕坐标
        /// </summary>
        /// <param name="ctrl">当前控件</param>
        /// <param name="pScreen">当前控件的屏幕坐标</param>
        /// <param name="parentForm">当前控件的父窗体</param>
        /// <returns>当前控件的窗体的屏幕坐标</returns>
        Point GetSortBoardLocation(Control ctrl, Point pScreen, ref Form parentForm)
        {
            //得到当前控件的父窗体
            while (ctrl.GetType().BaseType.Name != "XtraForm"
                && ctrl.GetType().BaseType.Name != "miSDIForm"
                && ctrl.GetType().BaseType.Name != "Form")
            {
                // Walks up the parents until one's base type is named XtraForm, miSDIForm or Form;
                // if none matches, Parent becomes null and the next loop test throws.
                ctrl = ctrl.Parent;
            }
            // Written back to the caller through the ref parameter.
            parentForm = ctrl as Form;

            //得到当前控件的客户区坐标
            Point pClient = new Point(0, 0);
            try
            {
                // Any failure in the conversion is swallowed and the method returns (0, 0).
                pClient = parentForm.PointToClient(pScreen);
            }
            catch
            { }

            return pClient;
        }

        private void quoteGrid1_ColumnSort(object sender, QuoteSortEventArgs e)
        {
            // Sorting is handed to SortManager; nothing in this form reorders rows.
            SortManager.Manage(e.SortInfo);
        }

        #region 事件
        void tsmCustomListHead_Click(object sender, EventArgs e)
        {
            // contextMenuStrip1_Opening disables this item when VisibleGoods is null or empty,
            // which keeps the QuoteCategory reads below from meeting a null set.
            QuoteCategoryDetail categoryDetail = null;
            List<QuoteCategoryDetail> details = new List<QuoteCategoryDetail>();
            foreach (GridColumn column in Columns)
            {
                if (column.Visible)
                {
                    // The dialog takes the widths as saved, without the widening of a larger font.
                    categoryDetail = new QuoteCategoryDetail(column.FieldName, (int)Math.Round(column.Width / PriceSources.Widening(Columns.View.Appearance.Row.Font)), column.Visible);
                    details.Add(categoryDetail);
                }
            }
            Collection<QuoteCategoryDetail> collections = new Collection<QuoteCategoryDetail>(details);
            using (SetQuoteColumnForm columnsForm = new SetQuoteColumnForm(quoteGrid1.VisibleGoods.QuoteCategory, collections))
            {
                if (columnsForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen columns are saved for the current category before the grid's
                    // columns are rebuilt from the saved setting.
                    UserManager.SaveUseQuoteCategoryDetailColumn(quoteGrid1.VisibleGoods.QuoteCategory, columnsForm.NotarizeList);
                    PriceSources.CreateField(Columns, quoteGrid1.VisibleGoods.QuoteCategory);
                }
                // Close is followed by Dispose when the using block ends.
                columnsForm.Close();
            }
        }

        void tsNewWindowsOpen_Click(object sender, EventArgs e)
        {
            if (null != MainGoods)
            {
                // The open mode is forced to a new tab for this one Open call and then restored,
                // so the user's setting is left as it was.
                QuoteViewOpenMode openModeTemp = ApplicationOptions.Default.QuoteView.OpenMode;
                ApplicationOptions.Default.QuoteView.OpenMode = QuoteViewOpenMode.OpenInNewTab;
                QuoteGoodsManager.Open(MainGoods);
                ApplicationOptions.Default.QuoteView.OpenMode = openModeTemp;
            }
        }
        
        private void QuoteListForm_Shown(object sender, EventArgs e)
        {
            // Sets the grid directly, bypassing the FontStyle property, so nothing is saved and no
            // re-registration runs.
            quoteGrid1.FontStyle = ApplicationOptions.Default.QuoteList.FontStyle;
        }

        #region 右键菜单相关
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no visible goods every item except TsSetSortMenu is disabled, since the others
            // all need a list or a focused item.
            if (quoteGrid1.VisibleGoods == null || quoteGrid1.VisibleGoods.Count == 0)
            {
                foreach (ToolStripItem item in contextMenuStrip1.Items)
                {
                    if (item == TsSetSortMenu)
                    {
                        item.Enabled = true;
                        continue;
                    }
                    item.Enabled = false;
                }
            }
            else
            {
                foreach (ToolStripItem item in contextMenuStrip1.Items)
                {
                    item.Enabled = true;
                }
            }

            //设置板块菜单
            if (QuoteCategoryManager.CustomPlate != null)
            {
                // The submenu is rebuilt on every opening; the first Clear also removes the
                // designer's tsAddPlate item. The "ZXG" plate is never listed.
                tsAddGoodsToPlate.DropDownItems.Clear();
                foreach (Plate p in QuoteCategoryManager.CustomPlate)
                {
                    if (p.Code == "ZXG")
                    {
                        continue;
                    }
                    ToolStripItem newButtonItem = new ToolStripMenuItem();
                    newButtonItem.Text = p.Name;
                    // The plate code rides in Tag for buttonItem_Click.
                    newButtonItem.Tag = p.Code;
                    tsAddGoodsToPlate.DropDownItems.Add(newButtonItem);
                    newButtonItem.Click += new EventHandler(buttonItem_Click);
                }
            }
            // Runs only when the submenu is empty, e.g. after Clear when "ZXG" is the only plate.
            if (tsAddGoodsToPlate.DropDownItems.Count <= 0)
            {
                ToolStripItem newButtonItem = new ToolStripMenuItem();
                newButtonItem.Text = "新增...";
                tsAddGoodsToPlate.DropDownItems.Add(newButtonItem);
                newButtonItem.Click += new EventHandler(buttonItemAdd_Click);
            }
        }

        /// <summary>
        /// 新增板块
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonItemAdd_Click(object sender, EventArgs e)
        {
            UserManager.ShowPlateGoodsDialog(this);
        }

        /// <summary>
        /// 板块菜单创建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonItem_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            // Only ToolStripItem senders are handled; anything else returns.
            if (item == null) return;

            // Tag holds the plate code set in contextMenuStrip1_Opening.
            UserManager.AddCustomGoods(MainGoods, item.Tag.ToString(),this);
        }
        /// <summary>
        /// 按键操作
        /// </summary>

        private void QuoteListForm_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is true, so the form sees keys before the grid does.
        /// </summary>
        private void QuoteListForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
                return;
            // With Ctrl held, only Ctrl+Z acts; every other Ctrl combination returns, so
            // Ctrl+PageDown does not page.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Z:
                        if (null != MainGoods)
                        {
                            UserManager.AddCustomGoods(MainGoods, this);
                        }
                        break;
                }
                return;
            }

            switch (e.KeyCode)
            {
                // Paging marks the key handled so the grid does not page a second time.
                case Keys.Next://下一页
                    MoveNextPage();
                    e.Handled = true;
                    break;
                case Keys.Prior://上一页
                    MovePrevPage();
                    e.Handled = true;
                    break;
                // Insert and Delete act on m_MainGoods but leave the key unhandled, so it still
                // reaches the grid.
                case Keys.Insert:
                    if (null != MainGoods)
                    {
                        UserManager.AddCustomGoods(MainGoods,this);
                    }
                    break;
                case Keys.Delete:
                    {
                        if (null != MainGoods)
                        {
                            UserManager.RemoveCustomGoods(MainGoods,this);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        
        private void tsmOpenArtanalyse_Click(object sender, EventArgs e)
        {
            if (null != MainGoods)
            {
                QuoteGoodsManager.Open(MainGoods);
            }
        }

        private void tsAddOptionalStock_Click(object sender, EventArgs e)
        {
            if (null != MainGoods)
            {
                UserManager.AddCustomGoods(MainGoods, this);
            }
        }

        private void tsDeleteOptionalStock_Click(object sender, EventArgs e)
        {
            if (null != MainGoods)
            {
                // Membership is checked first, so an item in no custom plate gets a message
                // instead of a removal call.
                if (UserManager.IsExistGoodsPlate(MainGoods))
                {
                    UserManager.RemoveCustomGoods(MainGoods, this);
                }
                else
                {
                    MessageDialog.Show(this, "不存在于自定义板块中！");
                }
            }
        }

        private void tsQuoteRelevance_Click(object sender, EventArgs e)
        {
            // Raised only when someone is subscribed.
            if (OpenRelevanceExpress != null)
            {
                OpenRelevanceExpress(this, null);
            }
        }

        private void tsExportData_Click(object sender, EventArgs e)
        {
            GoodsKeyedCollection dataSouce = DataSource;
            string caption = this.Text;
            // Export runs only with a non-empty set and at least one column; the form title
            // becomes the export caption.
            if (dataSouce != null && dataSouce.Count > 0)
            {
                GridColumnCollection columns = Columns;
                if (columns.Count > 0)
                {
                    ExportQuoteFrom exportQuoteFrom = ExportQuoteManager.OpenQuoteListExport(dataSouce, columns, caption);
                    exportQuoteFrom.ShowDialog(this);
                    // The exporter is shown modally and closed once the dialog returns.
                    exportQuoteFrom.Close();
                }
            }
        }

        #endregion

        private void TsSetSortMenu_Click(object sender, EventArgs e)
        {
            // This is the one menu item left enabled on an empty list.
            UserManager.ShowQuoteNavigate(this);
        }

        private void tsAddGoodsToPlate_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region 以前的处理
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，则为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The timer is disposed only on the disposing path, which stops further ticks.
            if (disposing)
            {
                TimerRefrush.Dispose();
            }
            // Runs on both paths, so the static events drop this form even if FormClosed never
            // fired.
            UnregistEvent();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmCustomListHead = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpenArtanalyse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsNewWindowsOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsAddOptionalStock = new System.Windows.Forms.ToolStripMenuItem();
            this.tsDeleteOptionalStock = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAddGoodsToPlate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAddPlate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsQuoteRelevance = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExportData = new System.Windows.Forms.ToolStripMenuItem();
            this.TsSetSortMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.quoteGrid1 = new Zalrilia.Apis.CommonControl.Quote.QuoteList();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmOpenArtanalyse,
            this.toolStripSeparator1,
            this.tsNewWindowsOpen,
            this.toolStripSeparator4,
            this.tsAddOptionalStock,
            this.tsDeleteOptionalStock,
            this.tsAddGoodsToPlate,
            this.toolStripSeparator2,
            this.tsQuoteRelevance,
            this.toolStripSeparator3,
            this.tsExportData,
            this.TsSetSortMenu,
            this.tsmCustomListHead});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip1.Size = new System.Drawing.Size(182, 226);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(178, 6);
            // 
            // tsmCustomListHead
            // 
            this.tsmCustomListHead.Name = "tsmCustomListHead";
            this.tsmCustomListHead.Size = new System.Drawing.Size(181, 22);
            this.tsmCustomListHead.Text = "设置列表抬头";
            this.tsmCustomListHead.Click += new System.EventHandler(this.tsmCustomListHead_Click);
            // 
            // tsmOpenArtanalyse
            // 
            this.tsmOpenArtanalyse.Name = "tsmOpenArtanalyse";
            this.tsmOpenArtanalyse.Size = new System.Drawing.Size(181, 22);
            this.tsmOpenArtanalyse.Text = "打开";
            this.tsmOpenArtanalyse.Click += new System.EventHandler(this.tsmOpenArtanalyse_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(178, 6);
            // 
            // tsNewWindowsOpen
            // 
            this.tsNewWindowsOpen.Name = "tsNewWindowsOpen";
            this.tsNewWindowsOpen.Size = new System.Drawing.Size(181, 22);
            this.tsNewWindowsOpen.Text = "在新窗口中打开";
            this.tsNewWindowsOpen.Click += new System.EventHandler(this.tsNewWindowsOpen_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(178, 6);
            // 
            // tsAddOptionalStock
            // 
            this.tsAddOptionalStock.Name = "tsAddOptionalStock";
            this.tsAddOptionalStock.Size = new System.Drawing.Size(181, 22);
            this.tsAddOptionalStock.Text = "添加自选股(Insert)";
            this.tsAddOptionalStock.Click += new System.EventHandler(this.tsAddOptionalStock_Click);
            // 
            // tsDeleteOptionalStock
            // 
            this.tsDeleteOptionalStock.Name = "tsDeleteOptionalStock";
            this.tsDeleteOptionalStock.Size = new System.Drawing.Size(181, 22);
            this.tsDeleteOptionalStock.Text = "移除自选股(Delete)";
            this.tsDeleteOptionalStock.Click += new System.EventHandler(this.tsDeleteOptionalStock_Click);
            // 
            // tsAddGoodsToPlate
            // 
            this.tsAddGoodsToPlate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAddPlate});
            this.tsAddGoodsToPlate.Name = "tsAddGoodsToPlate";
            this.tsAddGoodsToPlate.Size = new System.Drawing.Size(181, 22);
            this.tsAddGoodsToPlate.Text = "添加商品到板块";
            this.tsAddGoodsToPlate.Click += new System.EventHandler(this.tsAddGoodsToPlate_Click);
            // 
            // tsAddPlate
            // 
            this.tsAddPlate.Name = "tsAddPlate";
            this.tsAddPlate.Size = new System.Drawing.Size(100, 22);
            this.tsAddPlate.Text = "新增";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(178, 6);
            // 
            // tsQuoteRelevance
            // 
            this.tsQuoteRelevance.Name = "tsQuoteRelevance";
            this.tsQuoteRelevance.Size = new System.Drawing.Size(181, 22);
            this.tsQuoteRelevance.Text = "关联报价";
            this.tsQuoteRelevance.Click += new System.EventHandler(this.tsQuoteRelevance_Click);
            // 
            // tsExportData
            // 
            this.tsExportData.Name = "tsExportData";
            this.tsExportData.Size = new System.Drawing.Size(181, 22);
            this.tsExportData.Text = "数据导出";
            this.tsExportData.Click += new System.EventHandler(this.tsExportData_Click);
            // 
            // TsSetSortMenu
            // 
            this.TsSetSortMenu.Name = "TsSetSortMenu";
            this.TsSetSortMenu.Size = new System.Drawing.Size(181, 22);
            this.TsSetSortMenu.Text = "设置分类菜单栏";
            this.TsSetSortMenu.Click += new System.EventHandler(this.TsSetSortMenu_Click);
            // 
            // quoteGrid1
            // 
            this.quoteGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.quoteGrid1.Filter = null;
            this.quoteGrid1.FocusedRowHandle = -999999;
            this.quoteGrid1.FontStyle = Zalrilia.Apis.CommonControl.Quote.QuoteGridFontStyle.Grid;
            this.quoteGrid1.GoodsRows = null;
            this.quoteGrid1.Location = new System.Drawing.Point(0, 0);
            this.quoteGrid1.Name = "quoteGrid1";
            this.quoteGrid1.Size = new System.Drawing.Size(784, 562);
            this.quoteGrid1.TabIndex = 0;
            this.quoteGrid1.ColumnSort += new System.EventHandler<Zalrilia.Apis.CommonControl.Quote.QuoteSortEventArgs>(this.quoteGrid1_ColumnSort);
            this.quoteGrid1.TopRowChanged += new System.EventHandler(this.quoteGrid1_TopRowChanged);
            this.quoteGrid1.CustomDrawCell += new System.EventHandler<Zalrilia.Apis.CommonControl.Quote.CustomDrawCellEventArgs>(this.quoteGrid1_CustomDrawCell);
            this.quoteGrid1.FocusedRowChanged += new System.EventHandler<DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs>(this.quoteGrid1_FocusedRowChanged);
            this.quoteGrid1.FocusedRowOpen += new System.EventHandler(this.quoteGrid1_FocusedRowOpen);
            this.quoteGrid1.HeaderClick += new System.EventHandler<Zalrilia.Apis.CommonControl.Quote.HeaderClickEventArgs>(this.quoteGrid1_HeaderClick);
            // 
            // QuoteListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.quoteGrid1);
            this.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.KeyPreview = true;
            this.Name = "QuoteListForm";
            this.ShowIcon = false;
            this.Activated += new System.EventHandler(this.QuoteListForm_Activated);
            this.Deactivate += new System.EventHandler(this.QuoteListForm_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QuoteListForm_FormClosed);
            this.Shown += new System.EventHandler(this.QuoteListForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuoteListForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.QuoteListForm_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.QuoteListForm_KeyUp);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmOpenArtanalyse;
        private System.Windows.Forms.ToolStripMenuItem tsAddOptionalStock;
        private System.Windows.Forms.ToolStripMenuItem tsDeleteOptionalStock;
        private System.Windows.Forms.ToolStripMenuItem tsQuoteRelevance;
        private System.Windows.Forms.ToolStripMenuItem tsExportData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsNewWindowsOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem TsSetSortMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmCustomListHead;
        private System.Windows.Forms.ToolStripMenuItem tsAddGoodsToPlate;
        private System.Windows.Forms.ToolStripMenuItem tsAddPlate;
        /// <summary>
        /// Public, so other code can reach the grid directly as well as through this form's wrapper
        /// members.
        /// </summary>
        public Zalrilia.Apis.CommonControl.Quote.QuoteList quoteGrid1;

        #endregion
        #endregion

        /// <summary>
        /// Created on the first "PageSort" header click and reused for every later one.
        /// </summary>
        SortBoard sortBoard;
    }
}
