/*
 * Hosts a QuoteGrid with external scroll bars and a bottom tab strip whose pages choose which
 * goods the grid shows. Grid events are re-raised through the control's inherited Events list with
 * the QuoteList as sender. Scroll bar ranges are copied from the grid whenever its scroll info
 * changes. On first load CategoryMenuManager builds the tabs through a CustomTabAndMenuEventArgs;
 * a header click then opens a popup of plates or sub-categories, or raises HeaderClick, depending
 * on the page's Tag.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

using Zalrilia.Apis;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// Pairs the view being painted with the DevExpress draw arguments, so CustomDrawCell
    /// subscribers can style a cell through DrawArgs.
    /// </summary>
    public class CustomDrawCellEventArgs : EventArgs
    {
        public GridView View
        {
            get
            {
                return m_View;
            }
        }

        public DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs DrawArgs
        {
            get
            {
                return m_DrawArgs;
            }
        }

        private GridView m_View;
        private DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs m_DrawArgs;
        public CustomDrawCellEventArgs(GridView view, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            m_View = view;
            m_DrawArgs = e;
        }
    }

    public partial class QuoteList : UserControl
    {
        /// <summary>
        /// Appended to a tab's text to mark a header that opens a popup menu instead of filtering
        /// directly; the designer's 分类◥ and 自定◥ captions carry the same mark.
        /// </summary>
        public static readonly string PopupString = "◥";
        /// <summary>
        /// Layout info of the tab control, read through reflection; RaiseHeaderClick uses its
        /// header bounds to place popup menus.
        /// </summary>
        private BaseTabControlViewInfo m_ViewInfo;

        /// <summary>
        /// Height of the tab strip, which fills panel1 docked at the bottom of the control.
        /// </summary>
        public int BottomToolHeigh
        {
            get
            {
                return this.tabMenu.Height;
            }
        }

        #region 定义事件
        /// <summary>
        /// Each static object is a key into the inherited Events list. A handler is stored only
        /// once someone subscribes, so every raise method below checks for null before invoking.
        /// </summary>
        private static object columnSort = new object();
        public event EventHandler<QuoteSortEventArgs> ColumnSort
        {
            add { base.Events.AddHandler(columnSort, value); }
            remove { base.Events.RemoveHandler(columnSort, value); }
        }

        private static object topRowChanged = new object();
        public event EventHandler TopRowChanged
        {
            add { base.Events.AddHandler(topRowChanged, value); }
            remove { base.Events.RemoveHandler(topRowChanged, value); }
        }

        private static object customDrawCell = new object();
        public event EventHandler<CustomDrawCellEventArgs> CustomDrawCell
        {
            add { base.Events.AddHandler(customDrawCell, value); }
            remove { base.Events.RemoveHandler(customDrawCell, value); }
        }

        private static object focusedRowChanged = new object();
        public event EventHandler<DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs> FocusedRowChanged
        {
            add { base.Events.AddHandler(focusedRowChanged, value); }
            remove { base.Events.RemoveHandler(focusedRowChanged, value); }
        }

        private static object focusedRowMouseClick = new object();
        public event MouseEventHandler FocusedRowMouseClick
        {
            add { base.Events.AddHandler(focusedRowMouseClick, value); }
            remove { base.Events.RemoveHandler(focusedRowMouseClick, value); }
        }

        private static object focusedRowOpen = new object();
        public event EventHandler FocusedRowOpen
        {
            add { base.Events.AddHandler(focusedRowOpen, value); }
            remove { base.Events.RemoveHandler(focusedRowOpen, value); }
        }

        private static object headerClick = new object();
        /// <summary>
        /// 板块名称被鼠标点击
        /// </summary>
        public event EventHandler<HeaderClickEventArgs> HeaderClick
        {
            add { base.Events.AddHandler(headerClick, value); }
            remove { base.Events.RemoveHandler(headerClick, value); }
        }
        #endregion

        #region 构造函数
        public QuoteList()
        {
            InitializeComponent();
            this.InitViewInfo();
        }
        /// <summary>
        /// The tab control's ViewInfo property is non-public, so it is fetched by reflection;
        /// RaiseHeaderClick calls this again before each use.
        /// </summary>
        private void InitViewInfo()
        {
            Type t = this.tabMenu.GetType();
            System.Reflection.PropertyInfo pi = t.GetProperty("ViewInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            this.m_ViewInfo = (BaseTabControlViewInfo)pi.GetValue(this.tabMenu, null);
        }
        #endregion
     internal const string AdvanceMenu = "Advance";
        /// <summary>
        /// Set after the first OnLoad so the tabs are built only once; because it is internal, code
        /// in the assembly can set it beforehand to skip the default setup.
        /// </summary>
        bool tabAndMenuInited;
        internal bool TabAndMenuInited
        {
            set { this.tabAndMenuInited = value; }
            get { return this.tabAndMenuInited; }
        }
        public string Filter
        {
            get { return this.quoteGrid1.Filter; }
            set { this.quoteGrid1.Filter = value; }
        }
        /// <summary>
        /// Sealed, so subclasses cannot bypass the one-time tab setup. The tabs are built before
        /// base.OnLoad raises Load, so Load handlers already see them.
        /// </summary>
        protected sealed override void OnLoad(EventArgs e)
        {
            if (!this.tabAndMenuInited)
            {
                CustomTabAndMenuEventArgs args = new CustomTabAndMenuEventArgs(this, this.tabMenu);
                CategoryMenuManager.InitCustomTabAndMenu(args);
                this.tabAndMenuInited = true;
            }
            base.OnLoad(e);
        }

        #region 属性
        /// <summary>
        /// True when the 自选 page or the 自定 plate page is selected rather than a category page.
        /// </summary>
        public bool CustomPlateMenuFocused
        {
            get
            {
                return this.tabMenu.SelectedTabPage == this.pageCustom || this.tabMenu.SelectedTabPage == this.pagePlate;
            }
        }

        public int RowCount
        {
            get
            {
                return this.quoteGrid1.RowCount;
            }
        }

        public DataRow[] GoodsRows
        {
            get
            {
                return this.quoteGrid1.GoodsRows;
            }
            set
            {
                this.quoteGrid1.GoodsRows = value;
            }
        }

        public GoodsKeyedCollection VisibleGoods
        {
            get
            {
                return this.quoteGrid1.VisibleGoods;
            }
        }

        public GridColumnCollection Columns
        {
            get
            {
                return this.quoteGrid1.Columns;
            }
        }

        public int FocusedRowHandle
        {
            get
            {
                return this.quoteGrid1.FocusedRowHandle;
            }
            set
            {
                this.quoteGrid1.FocusedRowHandle = value;
            }
        }

        public QuoteGridFontStyle FontStyle
        {
            get
            {
                return this.quoteGrid1.FontStyle;
            }
            set
            {
                this.quoteGrid1.FontStyle = value;
            }
        }

        public int TopRowIndex
        {
            get
            {
                return this.quoteGrid1.TopRowIndex;
            }
        }

        public int VisibleRowCount
        {
            get
            {
                return this.quoteGrid1.VisibleRowCount;
            }
        }

        public object GetRow(int rowHandle)
        {
            return this.quoteGrid1.GetRow(rowHandle);
        }
        #endregion
        /// <summary>
        /// The external bars only mirror the grid: a scroll writes the new position back into the
        /// grid's ScrollInfo. Equal old and new values are skipped, so the grid is not set again
        /// when nothing moved.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                this.quoteGrid1.ScrollInfo.VScroll.Value = e.NewValue;
            }
        }

        private void hScrollBar2_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                this.quoteGrid1.ScrollInfo.HScroll.Value = e.NewValue;
            }
        }

        public GridState State
        {
            get
            {
                return this.quoteGrid1.State;
            }
        }


        /// <summary>
        /// Copies each grid scroll range onto the external bars. Value is assigned last because a
        /// ScrollBar throws when Value lies outside Minimum and Maximum, so the new range must be
        /// in place first.
        /// </summary>
        private void quoteGrid1_ScrollInfoPropertiesChanged(object sender, EventArgs e)
        {
            this.hScrollBar2.Enabled = this.quoteGrid1.ScrollInfo.HScroll.Enabled;
            this.hScrollBar2.Maximum = this.quoteGrid1.ScrollInfo.HScroll.Maximum;
            this.hScrollBar2.Minimum = this.quoteGrid1.ScrollInfo.HScroll.Minimum;
            this.hScrollBar2.SmallChange = this.quoteGrid1.ScrollInfo.HScroll.SmallChange;
            this.hScrollBar2.LargeChange = this.quoteGrid1.ScrollInfo.HScroll.LargeChange;
            this.hScrollBar2.Value = this.quoteGrid1.ScrollInfo.HScroll.Value;

            this.vScrollBar1.Enabled = this.quoteGrid1.ScrollInfo.VScroll.Enabled;
            this.vScrollBar1.Maximum = this.quoteGrid1.ScrollInfo.VScroll.Maximum;
            this.vScrollBar1.Minimum = this.quoteGrid1.ScrollInfo.VScroll.Minimum;
            this.vScrollBar1.SmallChange = this.quoteGrid1.ScrollInfo.VScroll.SmallChange;
            this.vScrollBar1.LargeChange = this.quoteGrid1.ScrollInfo.VScroll.LargeChange;
            this.vScrollBar1.Value = this.quoteGrid1.ScrollInfo.VScroll.Value;
        }

        /// <summary>
        /// Re-raised with the QuoteList as sender instead of the inner grid; DynamicInvoke runs
        /// every handler stored under the key.
        /// </summary>
        private void quoteGrid1_FocusedRowOpen(object sender, EventArgs e)
        {
            if (this.Events[focusedRowOpen] != null)
            {
                this.Events[focusedRowOpen].DynamicInvoke(this, e);
            }
        }

        private void quoteGrid1_FocusedRowMouseClick(object sender, MouseEventArgs e)
        {
            if (this.Events[focusedRowMouseClick] != null)
            {
                this.Events[focusedRowMouseClick].DynamicInvoke(this, e);
            }
        }
        private void quoteGrid1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (this.Events[focusedRowChanged] != null)
            {
                this.Events[focusedRowChanged].DynamicInvoke(this, e);
            }
        }

        /// <summary>
        /// Hit-tests the click point and ignores clicks outside any page. A header hit runs the
        /// popup or HeaderClick logic, and a click on any page other than Advance gives keyboard
        /// focus back to the grid.
        /// </summary>
        private void xtraTabControl1_MouseClick(object sender, MouseEventArgs e)
        {
            XtraTabControl win = this.tabMenu;
            XtraTabHitInfo hi = win.CalcHitInfo(e.Location);
            if (hi.HitTest == XtraTabHitTest.None || hi.Page == null)
                return;
            if (hi.HitTest == XtraTabHitTest.PageHeader)
            {
                XtraTabPage Page = hi.Page;
                this.RaiseHeaderClick(Page);
            }
            if (hi.Page.Name != AdvanceMenu)
            {
                this.quoteGrid1.Focus();
            }
        }

        /// <summary>
        /// Holds popupContext while it is refilled with sub-category items.
        /// </summary>
        ContextMenuStrip categoryContextMenu;
        /// <summary>
        /// 创建弹出菜单，并响应弹出菜单的单击
        /// </summary>
        /// <param name="Page"></param>
        internal void RaiseHeaderClick(XtraTabPage Page)
        {
            this.InitViewInfo();
            // The popup anchor is the top-left of the selected page's header, in tab control
            // coordinates. Together with AboveRight, this makes menus open upward from the bottom
            // strip.
            Point point = this.m_ViewInfo.HeaderInfo.AllPages[this.m_ViewInfo.SelectedTabPageIndex].Bounds.Location;

            // The plate page ignores its Tag and rebuilds popupPlate from the current custom plate
            // list on every click; nothing happens when that list is null.
            if (Page == this.pagePlate)
            {
                if (QuoteCategoryManager.CustomPlate != null)
                {
                    // There is no increment here: disposing a ToolStripItem removes it from its
                    // owner's Items, so index 0 holds the next item until the collection is empty.
                    for (int i = 0; i < this.popupPlate.Items.Count; )
                    {
                        this.popupPlate.Items[i].Dispose();
                    }
                    foreach (Plate item in (ICollection<Plate>)QuoteCategoryManager.CustomPlate)
                    {
                        // Skips the plate whose code equals the 自选 page's Tag, since that plate
                        // already has its own tab.
                        if (item.Code == "ZXG")
                        {
                            continue;
                        }
                        ToolStripMenuItem buttonItem = new ToolStripMenuItem();
                        buttonItem.Text = item.Name;
                        buttonItem.Tag = item.Code;
                        this.popupPlate.Items.Add(buttonItem);
                        buttonItem.Click += new EventHandler(buttonItem_Click);
                    }
                    this.popupPlate.Show(this.tabMenu, point, ToolStripDropDownDirection.AboveRight);
                }
            }
            else if (Page.Tag != null)
            {
                // A string Tag, such as pageCustom's "ZXG" or Advance's "PageSort", is forwarded
                // with the anchor point. A ContextMenuStrip Tag on any page other than pagePlate
                // matches neither this cast nor the CategoryMenuData one, so that click raises
                // nothing here.
                string plateCode = Page.Tag as string;
                if (!string.IsNullOrEmpty(plateCode))
                {
                    if (this.Events[headerClick] != null)
                    {
                        HeaderClickEventArgs e = new HeaderClickEventArgs(plateCode, point);
                        this.Events[headerClick].DynamicInvoke(this, e);
                    }
                }
                else
                {
                    CategoryMenuData tabPageClick = Page.Tag as CategoryMenuData;
                    if (tabPageClick != null)
                    {
                        // A non-null sub list always means a popup, even when it is empty; a null
                        // list means the category filters directly through HeaderClick.
                        if (tabPageClick.lstSubCateMenuData != null)
                        {
                            categoryContextMenu = this.popupContext;
                            for (int i = 0; i < categoryContextMenu.Items.Count; )
                            {
                                categoryContextMenu.Items[i].Dispose();
                            }
                            categoryContextMenu.Items.Clear();
                            if (tabPageClick.lstSubCateMenuData.Count > 0)
                            {
                                foreach (CategoryMenuData item in tabPageClick.lstSubCateMenuData)
                                {
                                    // A sub-category is offered only if its filter currently
                                    // selects at least one goods row.
                                    DataRow[] rows = QuoteCategoryManager.SelectGoodsRow(item.strSortFiler, false);                                    
                                   
                                    if (rows != null && rows.Length > 0)
                                    {
                                        ToolStripMenuItem buttonItem = new ToolStripMenuItem();
                                        buttonItem.Text = item.strModeName;
                                        buttonItem.Tag = item;
                                        categoryContextMenu.Items.Add(buttonItem);
                                        buttonItem.Click += new EventHandler(buttonItem_Click);
                                    }
                                }
                            }
                            // Shown even when no sub-category passed the row check, which gives an
                            // empty menu.
                            categoryContextMenu.Show(this.tabMenu, point, ToolStripDropDownDirection.AboveRight);
                        }
                        else if(this.Events[headerClick] != null)
                        {
                            // For pages added through AddTabPage with a CategoryMenuData, this
                            // text carries no popup marker, since the marker is only appended for
                            // a non-empty sub list.
                            HeaderClickEventArgs e = new HeaderClickEventArgs(Page.Text, tabPageClick.strSortFiler);
                            this.Events[headerClick].DynamicInvoke(this, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles items from both popups. A string Tag is a plate code, sent with this control's
        /// Location rather than the click point. A CategoryMenuData Tag sends the item text and the
        /// category filter. Any exception from a handler, which DynamicInvoke surfaces wrapped in a
        /// TargetInvocationException, is discarded here.
        /// </summary>
        private void buttonItem_Click(object sender, EventArgs e)
        {
            ToolStripItem buttonItem = sender as ToolStripItem;
            string plateCode = buttonItem.Tag as string;
            HeaderClickEventArgs args = null;
            if (!string.IsNullOrEmpty(plateCode))
            {
                args = new HeaderClickEventArgs(plateCode, this.Location);
            }
            else
            {
                CategoryMenuData tabPageClick = buttonItem.Tag as CategoryMenuData;
                if (tabPageClick != null)
                {
                    args = new HeaderClickEventArgs(buttonItem.Text, tabPageClick.strSortFiler);
                }
            }
            if (args != null && this.Events[headerClick] != null)
            {
                try
                {
                    this.Events[headerClick].DynamicInvoke(this, args);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The grid's visible-goods change is exposed as TopRowChanged, with the grid's event args
        /// passed on unchanged.
        /// </summary>
        private void quoteGrid1_VisibleGoodsChanged(object sender, EventArgs e)
        {
            if (this.Events[topRowChanged] != null)
            {
                this.Events[topRowChanged].DynamicInvoke(this, e);
            }
        }

        /// <summary>
        /// Example: at the designer size of 499 by 355, the horizontal bar gets 499 / 3 = 166 px
        /// and the grid becomes 499 by 352.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.hScrollBar2.Width = this.Width / 3;
            System.Drawing.Size size = this.Size;
            size.Height = size.Height-3;
            this.quoteGrid1.Size = size;
        }

        /// <summary>
        /// This and the navigation methods below pass straight to the grid, so row handles and
        /// positions follow the grid's own rules.
        /// </summary>
        public void RefreshRow(int rowHandle)
        {
            this.quoteGrid1.RefreshRow(rowHandle);
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            return this.quoteGrid1.GetRowHandle(dataSourceIndex);
        }

        public void MoveNext()
        {
            this.quoteGrid1.MoveNext();
        }

        public void MoveNextPage()
        {
            this.quoteGrid1.MoveNextPage();
        }

        public void MoveLast()
        {
            this.quoteGrid1.MoveLast();
        }

        public void MovePrev()
        {
            this.quoteGrid1.MovePrev();
        }

        public void MovePrevPage()
        {
            this.quoteGrid1.MovePrevPage();
        }

        public void MoveFirst()
        {
            this.quoteGrid1.MoveFirst();
        }

        /// <summary>
        /// Hands the grid's own CustomDrawCellEventArgs instance to subscribers rather than
        /// building a new one.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, CustomDrawCellEventArgs e)
        {
            if (this.Events[customDrawCell] != null)
            {
                this.Events[customDrawCell].DynamicInvoke(this, e);
            }
        }

        /// <summary>
        /// Sort requests pass on with the same QuoteSortEventArgs instance the grid raised.
        /// </summary>
        private void quoteGrid1_ColumnSort(object sender, QuoteSortEventArgs e)
        {
            if (this.Events[columnSort] != null)
            {
                this.Events[columnSort].DynamicInvoke(this, e);
            }
        }



    }
}
