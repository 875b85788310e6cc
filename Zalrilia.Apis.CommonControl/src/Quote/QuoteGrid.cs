/*
 * Shows one page at a time of a caller-supplied array of data rows in a DevExpress grid view
 * hosted in a user control. Setting GoodsRows stores the array and resets the top index, and
 * OnTopRowChanged looks up the goods for each row on the current page, binds them as the grid's
 * data source and republishes them as VisibleGoods. The Move methods, the mouse wheel and the
 * paging setter all change TopRowIndex, which clamps and wraps the value. Double-clicking a column
 * header either lets the grid sort a page that holds the whole list, or raises ColumnSort;
 * ApplySort later loads the rows held in the stored sort info. Size, column and data-source
 * changes recompute the page size and the visible column count, then raise
 * ScrollInfoPropertiesChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Zalrilia.Apis.Data;
using FINANCEPRICELib;

namespace Zalrilia.Apis.CommonControl.Quote
{
	public class QuoteGrid : UserControl
	{
		/// <summary>
		/// Arrow glyphs used by DrawCustomSortedShape: ascending is drawn in the down colour and
		/// descending in the up colour.
		/// </summary>
		private const string SortAsc = "↑";
		private const string SortDesc = "↓";

		/// <summary>
		/// Keys into the inherited Events list. Each public event adds and removes its handlers
		/// under its own key, and the raising code looks up the same key, so two events must never
		/// share one.
		/// </summary>
		private static object columnSort = new object();
		private static object focusedRowChanged = new object();
		private static object focusedRowMouseClick = new object();
		private static object focusedRowOpen = new object();
		private static object scrollInfoPropertiesChanged = new object();
		private static object visibleGoodsChanged = new object();
		private static object customDrawCell = new object();

		private QuoteGridFontStyle m_FontStyle;
		private GridViewInfo m_viewInfo;
		private ScrollInfo m_ScrollInfo;
		/// <summary>
		/// Index into goodsRows of the first row on the page; it changes only through the clamping
		/// TopRowIndex setter.
		/// </summary>
		private int m_TopRowIndex = 0;
		private DataRow[] goodsRows = null;
		private GoodsKeyedCollection m_VisibleGoods;
		private string m_ColumnIndicatorText = null;
		private bool m_ShowIndicator = true;
		private int m_IndicatorNoPaddingLength;
		/// <summary>
		/// Page size; it stays at 100 until CalcVisibleRowCount measures the view. The paging
		/// arithmetic divides by it.
		/// </summary>
		private int m_VisibleRowCount = 100;
		/// <summary>
		/// Last sort request. Its Sorting flag blocks new header sorts, and BaseRows keeps the list
		/// that was shown before sorting began, for the clear-sort menu.
		/// </summary>
		private QuoteSortInfo m_SortInfo;
		private int m_VisibleColumnCount;
		private bool m_ShowHScroll;

		public event EventHandler<QuoteSortEventArgs> ColumnSort
		{
			add
			{
				Events.AddHandler(columnSort, value);
			}
			remove
			{
				Events.RemoveHandler(columnSort, value);
			}
		}

		public event EventHandler ScrollInfoPropertiesChanged
		{
			add
			{
				Events.AddHandler(scrollInfoPropertiesChanged, value);
			}
			remove
			{
				Events.RemoveHandler(scrollInfoPropertiesChanged, value);
			}
		}

		public event EventHandler<CustomDrawCellEventArgs> CustomDrawCell
		{
			add
			{
				Events.AddHandler(customDrawCell, value);
			}
			remove
			{
				Events.RemoveHandler(customDrawCell, value);
			}
		}

		public event MouseEventHandler FocusedRowMouseClick
		{
			add
			{
				Events.AddHandler(focusedRowMouseClick, value);
			}
			remove
			{
				Events.RemoveHandler(focusedRowMouseClick, value);
			}
		}

		public event EventHandler FocusedRowOpen
		{
			add
			{
				Events.AddHandler(focusedRowOpen, value);
			}
			remove
			{
				Events.RemoveHandler(focusedRowOpen, value);
			}
		}

		public event EventHandler VisibleGoodsChanged
		{
			add
			{
				Events.AddHandler(visibleGoodsChanged, value);
			}
			remove
			{
				Events.RemoveHandler(visibleGoodsChanged, value);
			}
		}

		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				// The row and empty-area appearances follow the control's colour so the grid
				// blends into it.
				gridView1.Appearance.Row.BackColor = value;
				gridView1.Appearance.Empty.BackColor = value;
			}
		}

		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				gridView1.Appearance.FocusedRow.ForeColor = value;
			}
		}

		/// <summary>
		/// Counts every row in the array, not just those on the current page.
		/// </summary>
		public int RowCount
		{
			get
			{
				if (goodsRows == null)
				{
					return 0;
				}
				return goodsRows.Length;
			}
		}

		[DefaultValue(true)]
		public bool ShowIndicator
		{
			get
			{
				return m_ShowIndicator;
			}
			set
			{
				if (!m_ShowIndicator.Equals(value))
				{
					m_ShowIndicator = value;
					gridView1.OptionsView.ShowIndicator = value;
				}
			}
		}

		public QuoteGridFontStyle FontStyle
		{
			get { return m_FontStyle; }
			set
			{
				if (m_FontStyle != value)
				{
					m_FontStyle = value;
					// After the font is reapplied, the size-change path recomputes the page size
					// and rebinds the page.
					OnFontStyleChanged();
				}
			}
		}

		private void OnFontStyleChanged()
		{
			PriceSources.ApplyFontStyle(gridView1, m_FontStyle);
			gridControl1_SizeChanged(gridControl1, EventArgs.Empty);
		}

		public event EventHandler<DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs> FocusedRowChanged
		{
			add
			{
				Events.AddHandler(focusedRowChanged, value);
			}
			remove
			{
				Events.RemoveHandler(focusedRowChanged, value);
			}
		}

		/// <summary>
		/// The scroll info is read from the grid view's non-public "scrollInfo" field by
		/// reflection, so ScrollInfo exposes the view's own object. Row height is the measured text
		/// height rounded up plus 8 scaled pixels; for example, a height of 15.3 becomes 16, and at
		/// a scale of 1.25 the row height is 16 + 10 = 26.
		/// </summary>
		public QuoteGrid()
		{
			InitializeComponent();

			Type t = gridView1.GetType();
			FieldInfo fi = t.GetField("scrollInfo", BindingFlags.Instance | BindingFlags.NonPublic);
			m_ScrollInfo = (ScrollInfo)fi.GetValue(gridView1);

			Graphics g = CreateGraphics();
			SizeF measure = g.MeasureString("test", PriceSources.RowFieldFont);
			int height = Convert.ToInt32(Math.Ceiling(measure.Height));
			gridView1.RowHeight = height + (int)(8 * ApplicationParamater.ScaleUI.Y);
			g.Dispose();
		}

		private void OnScrollInfoPropertiesChanged(Object sender, EventArgs e)
		{
			// The cached view info and the column count are refreshed before listeners are
			// notified, so handlers that read VisibleColumnCount see the new value.
			m_viewInfo = (GridViewInfo)gridView1.GetViewInfo();
			m_VisibleColumnCount = m_viewInfo.ColumnsInfo.Count;
			if (Events[scrollInfoPropertiesChanged] != null)
			{
				Events[scrollInfoPropertiesChanged].DynamicInvoke(this, e);
			}
		}

		public ScrollInfo ScrollInfo
		{
			get { return m_ScrollInfo; }
		}

		public GridColumnCollection Columns
		{
			get { return gridView1.Columns; }
		}

		public int TopRowIndex
		{
			get
			{
				return m_TopRowIndex;
			}
			private set
			{
				// Clamps the requested top row. A missing list, a value at or past the end, or a
				// list that fits on one page gives 0, so paging forward off the end wraps to the
				// first page. A negative value goes to the start of the last page: with 250 rows
				// and 100 per page that is 200, and with 200 rows it is 100.
				if (goodsRows == null || value >= goodsRows.Length || goodsRows.Length <= m_VisibleRowCount)
				{
					value = 0;
				}
				else
				{
					if (value < 0)
					{
						if (goodsRows.Length % m_VisibleRowCount > 0)
						{
							value = goodsRows.Length / m_VisibleRowCount * m_VisibleRowCount;
						}
						else
						{
							value = ((goodsRows.Length / m_VisibleRowCount) - 1) * m_VisibleRowCount;
						}
					}
				}
				// OnTopRowChanged runs only when the index really changes. Because of this,
				// SetGoodsRowsInternal calls OnTopRowChanged itself when the index is already 0.
				if (value != m_TopRowIndex)
				{
					m_TopRowIndex = value;
					OnTopRowChanged();
				}
			}
		}

		/// <summary>
		/// Builds the page from m_TopRowIndex for up to m_VisibleRowCount rows. With 250 rows, a
		/// top index of 100 and 100 rows per page, it reads indices 100 to 199. Rows whose lookup
		/// returns null are skipped and repeated goods are added once, so the page can hold fewer
		/// items than rows.
		/// </summary>
		private void OnTopRowChanged()
		{
			Collection<Data.QuoteGoods> goodsCollection = new Collection<Data.QuoteGoods>();
			Data.QuoteCategory quoteCategory = default(Data.QuoteCategory);
			if (goodsRows == null || goodsRows.Length == 0)
			{
				gridControl1.DataSource = null;
			}
			else
			{
				for (int i = m_TopRowIndex; i < goodsRows.Length && i < m_TopRowIndex + m_VisibleRowCount; i++)
				{
					DataRow row = goodsRows[i];
					// Concatenating with string.Empty turns a null or DBNull field into an empty
					// string before the lookup.
					Data.QuoteGoods qg = QuoteCategoryManager.FindGoods(string.Empty + row["Exchange"], (string.Empty + row["SecCode"]));
					if (qg != null)
					{
						// The category comes from the last goods found. It is used only when
						// VisibleGoods is still null; after that, the first category is kept.
						quoteCategory = qg.Category;
						if (!goodsCollection.Contains(qg))
							goodsCollection.Add(qg);
					}
				}
				gridControl1.DataSource = goodsCollection;
				// The grid's own sort order is applied again only when the page holds at least as
				// many goods as there are rows, meaning the grid is sorting the entire list.
				if (m_SortInfo != null && m_SortInfo.Column != null && goodsRows.Length <= goodsCollection.Count)
				{
					m_SortInfo.Column.SortOrder = m_SortInfo.Order;
				}
			}
			// This runs in both branches, so an empty or null list still publishes an empty
			// VisibleGoods and raises VisibleGoodsChanged.
			if (VisibleGoods == null)
			{
				VisibleGoods = new GoodsKeyedCollection(quoteCategory, goodsCollection);
			}
			else
			{
				VisibleGoods = new GoodsKeyedCollection(VisibleGoods.QuoteCategory, goodsCollection);
			}
		}

		public DataRow[] GoodsRows
		{
			get
			{
				return goodsRows;
			}
			set
			{
				// Null and the array already shown are ignored. A new array drops the stored sort
				// and the grid's sort.
				if (value != null && value != goodsRows)
				{
					if (m_SortInfo != null)
					{
						m_SortInfo = null;
						gridView1.ClearSorting();
					}
					SetGoodsRowsInternal(value);
				}
			}
		}

		/// <summary>
		/// Resets the top index to 0 and rebinds the page, then runs the index through the clamping
		/// setter again. Unlike the public setter, it leaves m_SortInfo in place, which is why the
		/// sort paths use it.
		/// </summary>
		private void SetGoodsRowsInternal(DataRow[] value)
		{
			goodsRows = value;
			if (m_TopRowIndex != 0)
			{
				TopRowIndex = 0;
			}
			else
			{
				OnTopRowChanged();
			}
			OnGoodsRowsChanged();
		}

		private void OnGoodsRowsChanged()
		{
			// An index at or past the end goes to 0; otherwise the current index is passed back
			// through the setter.
			if (goodsRows.Length - m_TopRowIndex <= 0)
			{
				TopRowIndex = 0;
				return;
			}
			TopRowIndex = m_TopRowIndex;
		}

		public int FocusedRowHandle
		{
			get { return gridView1.FocusedRowHandle; }
			set { gridView1.FocusedRowHandle = value; }
		}

		public GoodsKeyedCollection VisibleGoods
		{
			get { return m_VisibleGoods; }
			private set
			{
				m_VisibleGoods = value;
				OnVisibleGoodsChanged();
			}
		}

		private void OnVisibleGoodsChanged()
		{
			if (Events[visibleGoodsChanged] != null)
			{
				Events[visibleGoodsChanged].DynamicInvoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Falls back to the control's height while the view has no bounds yet. Example: a height
		/// of 310, a header of 20, a row of 25 and no separator give (310 - 20) / 25 = 11, minus 1,
		/// so 10 rows. A height of zero or less gives 100.
		/// </summary>
		private void CalcVisibleRowCount()
		{
			GridViewInfo grid = (GridViewInfo)gridView1.GetViewInfo();
			int height = grid.Bounds.Height;
			if (height < 1) height = this.Height;
			if (height > 0)
			{
				m_VisibleRowCount = (height - grid.ColumnRowHeight) / (gridView1.RowHeight + gridView1.RowSeparatorHeight) - 1;
			}
			else
			{
				m_VisibleRowCount = 100;
			}
		}

		public string ColumnIndicatorText
		{
			get { return m_ColumnIndicatorText; }
			set { m_ColumnIndicatorText = value; }
		}

		/// <summary>
		/// Data rows show their 1-based position in the whole list, so with a top index of 100 the
		/// first row shows "101". The header corner (negative handle) shows ColumnIndicatorText, or
		/// the first image from the list, centred, when no text is set.
		/// </summary>
		private void gridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
		{
			if (m_ShowIndicator)
			{
				e.Info.ImageIndex = -1; 
				Rectangle r = e.Bounds;
				if (e.RowHandle >= 0)
				{
					e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
					e.Appearance.FillRectangle(e.Cache, r);
					e.Info.DisplayText = string.Empty + (TopRowIndex + e.RowHandle + 1);
					e.Appearance.DrawString(e.Cache, e.Info.DisplayText, r);
					e.Handled = true;
				}
				else
				{
					e.Painter.DrawObject(e.Info);
					e.Appearance.FillRectangle(e.Cache, r);
					e.Appearance.ForeColor = Color.WhiteSmoke;
					if (string.IsNullOrEmpty(m_ColumnIndicatorText))
					{
						e.Graphics.DrawImageUnscaled(imageList1.Images[0], r.X + (r.Width - imageList1.ImageSize.Width) / 2, r.Y + (r.Height - imageList1.ImageSize.Height) / 2);
					}
					else
					{
						e.Appearance.DrawString(e.Cache, m_ColumnIndicatorText, r);
					}
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// On the first pass, it saves the bounds of the sort-arrow element and empties them so the
		/// default painter draws no arrow. On the restore pass, it puts the saved bounds back.
		/// </summary>
		private static void UpdateSortElements(ColumnHeaderCustomDrawEventArgs e, bool restore, ref Rectangle sortBounds)
		{
			foreach (DrawElementInfo info in e.Info.InnerElements)
			{
				if (info.ElementPainter is SortedShapeObjectPainter)
				{
					if (restore)
					{
						info.ElementInfo.Bounds = sortBounds;
					}
					else
					{
						sortBounds = info.ElementInfo.Bounds;
						info.ElementInfo.Bounds = Rectangle.Empty;
					}
				}
			}
		}

		private void gridView1_DataSourceChanged(object sender, EventArgs e)
		{
			if (m_ShowIndicator)
			{
				// Indicator width is 12 pixels plus 7 per digit of the top index, scaled; a top
				// index of 100 has 3 digits, so the width is 33 at a scale of 1.0.
				m_IndicatorNoPaddingLength = m_TopRowIndex.ToString(ApplicationParamater.NominalInfo.CurrentCulture).Length;
				gridView1.IndicatorWidth = (int)((12 + m_IndicatorNoPaddingLength * 7) * ApplicationParamater.ScaleUI.X);
			}
			OnScrollInfoPropertiesChanged(this, e);
		}

		private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			if (Events[focusedRowChanged] != null)
			{
				Events[focusedRowChanged].DynamicInvoke(this, e);
			}
		}

		public string Filter { get; set; }

		public object GetRow(int rowHandle)
		{
			return gridView1.GetRow(rowHandle);
		}

		/// <summary>
		/// A left double-click on a data row raises FocusedRowOpen and then FocusedRowMouseClick.
		/// Both use hit testing, so double-clicks on the header or on empty space do not trigger
		/// them.
		/// </summary>
		private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			OnMouseDoubleClick(e);
			if (Events[focusedRowOpen] != null && e.Button == MouseButtons.Left)
			{
				GridHitInfo hit = gridView1.CalcHitInfo(e.Location);
				if (hit.InRow && hit.RowHandle > -1)
				{
					Events[focusedRowOpen].DynamicInvoke(this, EventArgs.Empty);
				}
			}

			if (e.Button == MouseButtons.Left)
			{
				GridHitInfo hit = gridView1.CalcHitInfo(e.Location);
				if (hit.InRow && hit.RowHandle > -1 && Events[focusedRowMouseClick] != null)
				{
					Events[focusedRowMouseClick].DynamicInvoke(this, e);
				}

				// Double-clicking the corner button opens the clear-sort menu just below the header row;
				// double-clicking a column header sorts by that column (below).
				if (hit.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.ColumnButton)
				{
					Point location = new Point(0, gridView1.ColumnPanelRowHeight);
					contextMenuStrip1.Show(gridControl1, location, ToolStripDropDownDirection.BelowRight);
				}

				// Header sort works only when a ColumnSort handler is attached; without one,
				// double-clicking a header does nothing.
				if (hit.HitTest == GridHitTest.Column && Events[columnSort] != null)
				{
					QuoteSortInfo sortInfo = new QuoteSortInfo(this);
					// Further header double-clicks are ignored while the previous request still
					// has its Sorting flag set.
					if (m_SortInfo != null && m_SortInfo.Sorting)
					{
						// 禁止多线程排序
						return;
					}
					// BaseRows is carried over from the earlier sort, so clearing the sort returns
					// to the list as it was before the first sort, not to the last sorted order.
					if (m_SortInfo != null && m_SortInfo.BaseRows != null && sortInfo.BaseRows == null)
					{
						sortInfo.BaseRows = m_SortInfo.BaseRows;
					}
					if (sortInfo.BaseRows == null)
					{
						sortInfo.BaseRows = goodsRows;
					}
					sortInfo.Rows = goodsRows;
					sortInfo.Filter = Filter;
					sortInfo.Time = ApplicationParamater.ServerTimeNow ;
					// Double-clicking the same column again turns descending into ascending and
					// anything else into descending. A different column always starts out
					// descending.
					if (m_SortInfo != null && m_SortInfo.Column == hit.Column)
					{
						switch (m_SortInfo.Order)
						{
							case ColumnSortOrder.Descending:
								sortInfo.Order = ColumnSortOrder.Ascending;
								break;
							case ColumnSortOrder.None:
							case ColumnSortOrder.Ascending:
							default:
								sortInfo.Order = ColumnSortOrder.Descending;
								break;
						}
						// Within 5 seconds of the previous sort on the same column, the previous
						// sorted array is reversed locally instead of raising ColumnSort; for
						// example, rows A, B, C become C, B, A. The reversed array is loaded with
						// RebuildSortRow, so the sort info is kept.
						if (((ApplicationParamater.ServerTimeNow - m_SortInfo.Time).TotalSeconds <= 5) && (m_SortInfo.Rows != null && m_SortInfo.Rows.Length > 0))
						{
							DataRow[] rowsCopy = m_SortInfo.Rows;
							DataRow[] rows = new DataRow[rowsCopy.Length];

							for (int i = rowsCopy.Length - 1; i >= 0; i--)
								rows.SetValue(rowsCopy[i], rowsCopy.Length - i - 1);

							sortInfo.Rows = rows;

							sortInfo.Column = hit.Column;
							RebuildSortRow(sortInfo);
							m_SortInfo = sortInfo;
							return;
						}
					}
					else
					{
						sortInfo.Order = ColumnSortOrder.Descending;
					}
					sortInfo.Column = hit.Column;
					m_SortInfo = sortInfo;
					// When the page already holds every row, the grid sorts the page itself and no
					// event is raised.
					if (goodsRows != null && goodsRows.Length <= VisibleGoods.Count)
					{
						gridView1.ClearSorting();
						hit.Column.SortOrder = m_SortInfo.Order;
						return;
					}
					// The flag is set before the event is raised, so a second header double-click
					// made during handling is rejected above.
					sortInfo.Sorting = true;
					Events[columnSort].DynamicInvoke(this, new QuoteSortEventArgs(sortInfo));
				}
			}
		}

		private void gridControl1_MouseClick(object sender, MouseEventArgs e)
		{
			OnMouseClick(e);
		}

		/// <summary>
		/// Loads the rows in the stored sort info without clearing it, which GoodsRows would do;
		/// nothing happens without a sort, a column or rows.
		/// </summary>
		public void ApplySort()
		{
			RebuildSortRow(m_SortInfo);
		}

		private void RebuildSortRow(QuoteSortInfo sortInfo)
		{
			if (sortInfo != null && sortInfo.Column != null && sortInfo.Rows != null)
			{
				SetGoodsRowsInternal(sortInfo.Rows);
			}
		}

		private void gridView1_KeyPress(object sender, KeyPressEventArgs e)
		{
			OnKeyPress(e);
			// Enter on a focused row raises FocusedRowOpen, the keyboard counterpart of the
			// double-click.
			if (Events[focusedRowOpen] != null && FocusedRowHandle > -1 && e.KeyChar == Convert.ToChar(Keys.Enter))
			{
				Events[focusedRowOpen].DynamicInvoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Order matters: listeners are notified first, then the page size is measured, then the
		/// page is rebound with the new size.
		/// </summary>
		private void gridControl1_SizeChanged(object sender, EventArgs e)
		{
			OnScrollInfoPropertiesChanged(this, e);
			CalcVisibleRowCount();
			OnTopRowChanged();
		}

		public int VisibleColumnCount
		{
			get { return m_VisibleColumnCount; }
		}

		public int VisibleRowCount
		{
			get
			{
				return m_VisibleRowCount;
			}
			private set
			{
				if (value != m_VisibleRowCount)
				{
					m_VisibleRowCount = value;
				}
			}
		}

		[DefaultValue(false)]
		public bool ShowHScroll
		{
			get { return m_ShowHScroll; }
			set
			{
				m_ShowHScroll = value;
				if (value)
				{
					gridView1.HorzScrollVisibility = ScrollVisibility.Always;
				}
				else
				{
					gridView1.HorzScrollVisibility = ScrollVisibility.Never;
				}
			}
		}

		public GridState State
		{
			get { return gridView1.State; }
		}

		private void gridView1_ColumnWidthChanged(object sender, ColumnEventArgs e)
		{
			OnScrollInfoPropertiesChanged(this, e);
		}

		private void gridView1_ColumnChanged(object sender, EventArgs e)
		{
			OnScrollInfoPropertiesChanged(this, e);
		}

		private void gridView1_LeftCoordChanged(object sender, EventArgs e)
		{
			OnScrollInfoPropertiesChanged(this, e);
		}

		/// <summary>
		/// The default painter draws the header without its sort arrow, and the bounds are restored
		/// even if painting throws. The header is then filled and its caption drawn in WhiteSmoke;
		/// setting Handled stops the grid from painting over it.
		/// </summary>
		private void gridView1_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
		{
			Rectangle r = e.Bounds;
			Rectangle sortBounds = Rectangle.Empty;
			try
			{
				UpdateSortElements(e, false, ref sortBounds);
				e.Painter.DrawObject(e.Info);
			}
			finally
			{
				UpdateSortElements(e, true, ref sortBounds);
			}
			e.Appearance.FillRectangle(e.Cache, r);
			e.Appearance.ForeColor = Color.WhiteSmoke;
			if (e.Column != null)
			{
				e.Appearance.DrawString(e.Cache, e.Column.Caption, r);
			}
			if (DesignMode)
			{
				e.Info.InnerElements.DrawObjects(e.Info, e.Info.Cache, Point.Empty);
			}
			e.Handled = true;
		}

		private void DrawCustomSortedShape(Graphics graphics, Rectangle sortBounds, ColumnSortOrder columnSortOrder)
		{
			if (columnSortOrder == ColumnSortOrder.None || DesignMode) return;
			Color clr = PriceSources.DefaultColor.Down;
			string text = SortAsc;
			if (columnSortOrder == ColumnSortOrder.Descending)
			{
				text = QuoteGrid.SortDesc;
				clr = PriceSources.DefaultColor.Up;
			}
			Point p = sortBounds.Location;
			// Moves the drawing point up and left by half the saved arrow size.
			p.Offset(-sortBounds.Width / 2, -sortBounds.Height / 2);
			using (SolidBrush brush = new SolidBrush(clr))
			{
				graphics.DrawString(text, PriceSources.RowHeadFont, brush, p);
			}
		}

		private void miClearSort_Click(object sender, EventArgs e)
		{
			gridView1.ClearSorting();
			// The GoodsRows setter ignores BaseRows when it is the array already shown, and in
			// that case the stored sort info stays.
			if (m_SortInfo != null && m_SortInfo.BaseRows != null)
			{
				GoodsRows = m_SortInfo.BaseRows;
			}
		}

		public int GetRowHandle(int dataSourceIndex)
		{
			return gridView1.GetRowHandle(dataSourceIndex);
		}

		public void RefreshRow(int rowHandle)
		{
			gridView1.RefreshRow(rowHandle);
		}

		public void MoveNext()
		{
			if (goodsRows == null || goodsRows.Length == 0) return;
			// Wraps to the first row of the same page; it never changes pages.
			if (FocusedRowHandle + 1 < m_VisibleGoods.Count)
			{
				FocusedRowHandle += 1;
			}
			else
			{
				FocusedRowHandle = 0;
			}
		}

		public void MoveNextPage()
		{
			if (goodsRows == null || goodsRows.Length == 0) return;
			// Going past the end makes the setter wrap back to the first page.
			TopRowIndex += m_VisibleRowCount;
			FocusedRowHandle = 0;
		}

		public void MoveLast()
		{
			if (goodsRows == null || goodsRows.Length == 0) return;
			int t = 0;
			// Uses the same last-page start as the setter: 250 rows at 100 per page give 200, and
			// 200 rows give 100.
			if (goodsRows.Length % m_VisibleRowCount > 0)
			{
				t = goodsRows.Length / m_VisibleRowCount * m_VisibleRowCount;
			}
			else
			{
				t = (goodsRows.Length / m_VisibleRowCount - 1) * m_VisibleRowCount;
			}
			TopRowIndex = t;
			FocusedRowHandle = m_VisibleGoods.Count - 1;
		}

		public void MovePrev()
		{
			if (goodsRows == null || goodsRows.Length == 0) return;
			if (FocusedRowHandle - 1 < 0)
			{
				// Wrapping upward goes to the last slot of a full page.
				FocusedRowHandle = m_VisibleRowCount - 1;
			}
			else
			{
				FocusedRowHandle -= 1;
			}
		}

		public void MovePrevPage()
		{
			if (goodsRows == null || goodsRows.Length == 0) return;
			TopRowIndex -= m_VisibleRowCount;
			FocusedRowHandle = 0;
		}

		public void MoveFirst()
		{
			if (goodsRows == null || goodsRows.Length == 0) return;
			TopRowIndex = 0;
			FocusedRowHandle = 0;
		}

		/// <summary>
		/// Once the handle exists, the real page size is measured and the first page is bound.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			CalcVisibleRowCount();
			OnTopRowChanged();
		}

		private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (Events[customDrawCell] != null)
			{
				CustomDrawCellEventArgs args = new CustomDrawCellEventArgs(gridView1, e);
				Events[customDrawCell].DynamicInvoke(this, args);
			}
		}

		private void gridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
		{
			if (e.MenuType == GridMenuType.Column)
			{
				foreach (DevExpress.Utils.Menu.DXMenuItem item in ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items)
				{
					switch ((GridStringId)item.Tag)
					{
						case GridStringId.MenuColumnBestFit:
						case GridStringId.MenuColumnBestFitAllColumns:
						case GridStringId.MenuColumnSortDescending:
						case GridStringId.MenuColumnSortAscending:
						case GridStringId.MenuColumnColumnCustomization:
						case GridStringId.MenuColumnClearSorting:
							item.Visible = false;
							break;
						default:
							continue;
					}
				}
			}
		}

		private void gridControl1_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// PageDown and PageUp are swallowed so the grid does not move through its own
				// rows; paging happens through the wheel and the Move methods.
				case Keys.Next:
				case Keys.Prior:
					// 禁用翻页键，使用鼠标滚轮控制。
					e.Handled = true;
					break;
			}
		}

		private void gridView1_MouseWheel(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.None)
			{
				switch (ApplicationOptions.Default.MouseListWheelMode)
				{
					// In one-page mode the wheel moves a whole page, and a positive delta (wheel
					// up) goes back. In any other mode it moves one row, and stepping back from 0
					// gives -1, which the setter turns into the start of the last page.
					case MouseListWheelMode.OnePage:
						if (goodsRows == null || goodsRows.Length == 0) return;
						int v = VisibleRowCount;
						if (e.Delta > 0)
						{
							v = -VisibleRowCount;
						}
						TopRowIndex += v;
						FocusedRowHandle = 0;
						break;
					default:
						if (goodsRows == null || goodsRows.Length == 0) return;
						int h = 1;
						if (e.Delta > 0)
						{
							h = -1;
						}
						TopRowIndex += h;
						break;
				}
			}
		}

		private void gridControl1_Paint(object sender, PaintEventArgs e)
		{
			// A red line is drawn two pixels above the bottom of the header row, scaled; a header
			// height of 20 at a scale of 1.5 gives y = 27.
			int y = gridView1.ColumnPanelRowHeight - 2;
			y = (int)(y * ApplicationParamater.ScaleUI.Y);
			e.Graphics.DrawLine(Pens.Red, gridControl1.Width, y, 0, y);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generate
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem miClearSort;
		private DevExpress.XtraGrid.GridControl gridControl1;
		public DevExpress.XtraGrid.Views.Grid.GridView gridView1;

		/// <summary>
		/// Vertical scrolling is hidden and the grid's own user sorting is turned off, so paging
		/// and ordering come only from this control's code.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			imageList1 = new System.Windows.Forms.ImageList(components);
			contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
			miClearSort = new System.Windows.Forms.ToolStripMenuItem();
			gridControl1 = new DevExpress.XtraGrid.GridControl();
			gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// The image list ships no resource stream; a blank placeholder stands for "Max.png".
			imageList1.Images.Add("Max.png", new System.Drawing.Bitmap(16, 16));
			// 
			// contextMenuStrip1
			// 
			contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																						  miClearSort});
			contextMenuStrip1.Name = "contextMenuStrip1";
			contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			contextMenuStrip1.Size = new System.Drawing.Size(149, 26);
			// 
			// miClearSort
			// 
			miClearSort.Name = "miClearSort";
			miClearSort.Size = new System.Drawing.Size(148, 22);
			miClearSort.Text = "清除所有排序";
			miClearSort.Click += new System.EventHandler(miClearSort_Click);
			// 
			// gridControl1
			// 
			gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			gridControl1.EmbeddedNavigator.Name = "";
			gridControl1.Location = new System.Drawing.Point(0, 0);
			gridControl1.MainView = gridView1;
			gridControl1.Name = "gridControl1";
			gridControl1.Size = new System.Drawing.Size(448, 310);
			gridControl1.TabIndex = 1;
			gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																									gridView1});
			gridControl1.SizeChanged += new System.EventHandler(gridControl1_SizeChanged);
			gridControl1.Paint += new System.Windows.Forms.PaintEventHandler(gridControl1_Paint);
			gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(gridControl1_KeyDown);
			gridControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(gridControl1_MouseClick);
			gridControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(gridControl1_MouseDoubleClick);
			gridControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			// 
			// gridView1
			// 
			gridView1.Appearance.Empty.BackColor = System.Drawing.Color.Black;
			gridView1.Appearance.Empty.ForeColor = System.Drawing.Color.WhiteSmoke;
			gridView1.Appearance.Empty.Options.UseBackColor = true;
			gridView1.Appearance.Empty.Options.UseForeColor = true;
			gridView1.Appearance.FixedLine.BackColor = System.Drawing.Color.Transparent;
			gridView1.Appearance.FixedLine.Options.UseBackColor = true;
			gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.DimGray;
			gridView1.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.Transparent;
			gridView1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.WhiteSmoke;
			gridView1.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
			gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
			gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.Black;
			gridView1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.Black;
			gridView1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.WhiteSmoke;
			gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
			gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
			gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
			gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
			gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridView1.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			gridView1.Appearance.Row.BackColor = System.Drawing.Color.Black;
			gridView1.Appearance.Row.ForeColor = System.Drawing.Color.WhiteSmoke;
			gridView1.Appearance.Row.Options.UseBackColor = true;
			gridView1.Appearance.Row.Options.UseForeColor = true;
			gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			gridView1.ColumnPanelRowHeight = 20;
			gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			gridView1.GridControl = gridControl1;
			gridView1.IndicatorWidth = 40;
			gridView1.Name = "gridView1";
			gridView1.OptionsBehavior.AutoPopulateColumns = false;
			gridView1.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValesMode.Disabled;
			gridView1.OptionsBehavior.Editable = false;
			gridView1.OptionsBehavior.KeepGroupExpandedOnSorting = false;
			gridView1.OptionsCustomization.AllowFilter = false;
			gridView1.OptionsCustomization.AllowGroup = false;
			gridView1.OptionsCustomization.AllowSort = false;
			gridView1.OptionsDetail.EnableMasterViewMode = false;
			gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
			gridView1.OptionsFilter.AllowFilterEditor = false;
			gridView1.OptionsHint.ShowCellHints = false;
			gridView1.OptionsHint.ShowColumnHeaderHints = false;
			gridView1.OptionsLayout.Columns.AddNewColumns = false;
			gridView1.OptionsLayout.Columns.RemoveOldColumns = false;
			gridView1.OptionsLayout.Columns.StoreLayout = false;
			gridView1.OptionsMenu.EnableFooterMenu = false;
			gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			gridView1.OptionsNavigation.UseTabKey = false;
			gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
			gridView1.OptionsView.ColumnAutoWidth = false;
			gridView1.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
			gridView1.OptionsView.ShowDetailButtons = false;
			gridView1.OptionsView.ShowGroupPanel = false;
			gridView1.OptionsView.ShowHorzLines = false;
			gridView1.OptionsView.ShowPreviewLines = false;
			gridView1.OptionsView.ShowVertLines = false;
			gridView1.RowHeight = 25;
			gridView1.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveHorzScroll;
			gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
			gridView1.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
			gridView1.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(gridView1_CustomDrawColumnHeader);
			gridView1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(gridView1_CustomDrawRowIndicator);
			gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(gridView1_CustomDrawCell);
			gridView1.LeftCoordChanged += new System.EventHandler(gridView1_LeftCoordChanged);
			gridView1.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(gridView1_ColumnWidthChanged);
			gridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(gridView1_ShowGridMenu);
			gridView1.ColumnChanged += new System.EventHandler(gridView1_ColumnChanged);
			gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);
			gridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(gridView1_KeyPress);
			gridView1.MouseWheel += new System.Windows.Forms.MouseEventHandler(gridView1_MouseWheel);
			gridView1.DataSourceChanged += new System.EventHandler(gridView1_DataSourceChanged);
			// 
			// QuoteGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(gridControl1);
			this.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.Name = "QuoteGrid";
			this.Size = new System.Drawing.Size(448, 310);
			contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
