// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Grid, .Views.Grid.ViewInfo): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Scrolling;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Imitates a DevExpress grid view on plain WinForms, with its option, appearance,
    /// event-argument and hit-info types. GridView reads the control's DataSource as a list and
    /// keeps an order array that maps row handles to list indices; sorting on the sorted columns
    /// and ListChanged notifications rebuild that array, the latter lazily on the next read.
    /// CalcLayout works out the header and row geometry, column offsets and scroll bars. Painting,
    /// hit testing, mouse and key handling, the in-place editor and the .xls export all run on that
    /// layout.
    /// </summary>
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }
    public enum GridMenuType { Column, Row }
    public enum GridState { Normal, Editing, ColumnSizing }
    [Flags] public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1, LiveHorzScroll = 2, Default = 3 }

    public class GridOptionsView
    {
        /// <summary>
        /// The drawing code here paints no group panel whatever this holds, unlike DevExpress,
        /// where true shows the group panel above the column headers.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowPreviewLines { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }
    }
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public CacheRowValesMode CacheValuesOnRowUpdating { get; set; }
        public bool AllowPartialRedrawOnScrolling { get; set; } = true;
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
        public bool KeepGroupExpandedOnSorting { get; set; } = true;
        public bool AutoUpdateTotalSummary { get; set; } = true;
    }
    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
    }
    public class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; public bool AllowZoomDetail { get; set; } = true; }
    public class GridOptionsHint { public bool ShowColumnHeaderHints { get; set; } = true; public bool ShowCellHints { get; set; } }
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }
    public class GridOptionsNavigation { public bool UseTabKey { get; set; } = true; }
    public class GridOptionsPrint { public bool AutoWidth { get; set; } = true; public bool PrintHeader { get; set; } = true; public bool EnableAppearanceEvenRow { get; set; } }
    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }
    public class OptionsColumnLayout { public bool AddNewColumns { get; set; } = true; public bool RemoveOldColumns { get; set; } = true; public bool StoreLayout { get; set; } = true; }
    public class OptionsLayoutGrid { public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout(); }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject TopNewRow { get; } = new AppearanceObject();
    }

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, ObjectPainter painter, GridColumnInfoArgs info) { Cache = cache; Painter = painter; Info = info; }
        public GridColumnInfoArgs Info { get; }
        public ObjectPainter Painter { get; }
        public GraphicsCache Cache { get; }
        public AppearanceObject Appearance { get { return Info.Appearance; } }
        public GridColumn Column { get { return Info.Column; } }
        public Rectangle Bounds { get { return Info.Bounds; } }
        public bool Handled { get; set; }
    }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, int rowHandle, AppearanceObject appearance, ObjectPainter painter, IndicatorObjectInfoArgs info)
        { Cache = cache; RowHandle = rowHandle; Appearance = appearance; Painter = painter; Info = info; }
        public IndicatorObjectInfoArgs Info { get; }
        public ObjectPainter Painter { get; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public AppearanceObject Appearance { get; }
        public int RowHandle { get; }
        public Rectangle Bounds { get { return Info.Bounds; } }
        public bool Handled { get; set; }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class GridMenuEventArgs : EventArgs
    {
        public GridMenuEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo) { MenuType = menuType; Menu = menu; HitInfo = hitInfo; }
        public GridMenuType MenuType { get; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; }
    }
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class MasterRowCanExpandEventArgs : EventArgs
    {
        public bool Allow { get; set; } = true;
    }
    public delegate void MasterRowCanExpandEventHandler(object sender, MasterRowCanExpandEventArgs e);

    // Paints a column header: raised background, caption and the inner elements (the sort arrow).
    internal class GridHeaderPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            base.DrawObject(e);
            if (!(e is GridColumnInfoArgs info) || info.Cache == null) return;
            Rectangle r = Rectangle.Inflate(info.Bounds, -1, -1);
            info.Appearance?.FillRectangle(info.Cache, r);
            Rectangle text = new Rectangle(r.X + 2, r.Y, r.Width - 4 - (info.InnerElements.Count > 0 ? 12 : 0), r.Height);
            info.Appearance?.DrawString(info.Cache, info.Caption, text);
            info.InnerElements.DrawObjects(info, info.Cache, Point.Empty);
        }
    }

    // Paints a row indicator cell: raised background and an arrow on the focused row.
    internal class GridIndicatorPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            base.DrawObject(e);
            if (!(e is GridIndicatorInfoArgs info) || info.Graphics == null) return;
            if (!string.IsNullOrEmpty(info.DisplayText))
                TextRenderer.DrawText(info.Graphics, info.DisplayText, Control.DefaultFont, info.Bounds, SystemColors.ControlText);
            else if (info.Focused)
            {
                Rectangle b = info.Bounds; int cx = b.X + b.Width / 2, cy = b.Y + b.Height / 2;
                info.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(cx - 2, cy - 4), new Point(cx + 2, cy), new Point(cx - 2, cy + 4) });
            }
        }
    }
    internal class GridIndicatorInfoArgs : IndicatorObjectInfoArgs { public bool Focused; }

    // The grid view: rows of the visible columns, read by FieldName from the control's DataSource.
    public class GridView : BaseView
    {
        internal readonly List<GridColumn> visibleColumns = new List<GridColumn>();
        internal readonly List<GridColumn> sortedColumns = new List<GridColumn>();
        readonly GridColumnCollection columns;
        readonly GridViewAppearances appearance;
        // Read by reflection (QuoteGrid): the view's scroll bars.
        private ScrollInfo scrollInfo = new ScrollInfo();
        IList list;
        IBindingList boundList;
        PropertyDescriptorCollection itemProperties;
        int[] order = new int[0];
        bool pendingReload;
        // The displayed order (row handle -> list index), rebuilt first when the list has changed.
        int[] Order { get { if (pendingReload && editor == null) Reload(true); return order; } }
        int focusedRow = -1, topRow, leftCoord, lockUpdate, syncingScroll;
        GridColumn focusedColumn, sizingColumn, pressedColumn;
        int sizingStartX, sizingStartWidth;
        BaseEdit editor; int editRow; GridColumn editColumn; bool closingEditor;
        static readonly ObjectPainter headerPainter = new GridHeaderPainter(), indicatorPainter = new GridIndicatorPainter();

        // Layout, in control coordinates; column X values are offsets from the first column.
        internal class ColInfo { public GridColumn Column; public int X, Width; }
        internal readonly List<ColInfo> layout = new List<ColInfo>();
        internal Rectangle area;
        internal int bandTop, bandHeight, headerTop, headerHeight, rowsTop, indicatorW, rowH, rowPitch, totalWidth, fullRows;

        public GridView()
        {
            columns = CreateColumnCollection();
            appearance = CreateAppearances();
            SortInfo = new GridColumnSortInfoCollection(this);
            scrollInfo.HScroll.ValueChanged += (s, e) => { if (syncingScroll == 0) LeftCoord = scrollInfo.HScroll.Value; };
            scrollInfo.VScroll.ValueChanged += (s, e) => { if (syncingScroll == 0) TopRowIndex = scrollInfo.VScroll.Value; };
        }

        protected virtual GridColumnCollection CreateColumnCollection() { return new GridColumnCollection(this); }
        protected virtual GridViewAppearances CreateAppearances() { return new GridViewAppearances(); }
        internal protected virtual GridColumn CreateColumn() { return new GridColumn(); }

        public GridColumnCollection Columns { get { return columns; } }
        public GridViewAppearances Appearance { get { return appearance; } }
        public GridColumnSortInfoCollection SortInfo { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public ScrollStyleFlags ScrollStyle { get; set; } = ScrollStyleFlags.Default;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public int HorzScrollStep { get; set; } = 3;
        public int FixedLineWidth { get; set; } = 2;
        public bool ActiveFilterEnabled { get; set; } = true;

        int rowHeight = -1, columnPanelRowHeight = -1, indicatorWidth = -1, rowSeparatorHeight;
        ScrollVisibility horz = ScrollVisibility.Auto, vert = ScrollVisibility.Auto;
        public int RowHeight { get { return rowHeight; } set { rowHeight = value; Changed(); } }
        public int ColumnPanelRowHeight { get { return columnPanelRowHeight; } set { columnPanelRowHeight = value; Changed(); } }
        public int IndicatorWidth { get { return indicatorWidth; } set { indicatorWidth = value; Changed(); } }
        public int RowSeparatorHeight { get { return rowSeparatorHeight; } set { rowSeparatorHeight = value; Changed(); } }
        public ScrollVisibility HorzScrollVisibility { get { return horz; } set { horz = value; Changed(); } }
        public ScrollVisibility VertScrollVisibility { get { return vert; } set { vert = value; Changed(); } }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event GridMenuEventHandler ShowGridMenu;
        public event ColumnEventHandler ColumnWidthChanged;
        public event EventHandler ColumnChanged, LeftCoordChanged, DataSourceChanged;
        // This stand-in has no detail views, so no master row ever expands.
        public event MasterRowCanExpandEventHandler MasterRowExpanding;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        internal void Changed() { if (lockUpdate == 0) Invalidate(); }
        internal void RaiseColumnChanged() { ColumnChanged?.Invoke(this, EventArgs.Empty); }
        internal void RaiseColumnWidthChanged(GridColumn c) { ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(c)); }
        internal void OnColumnRemoved(GridColumn c)
        {
            if (focusedColumn == c) focusedColumn = null;
            if (editColumn == c) CloseEditor(false);
        }

        public void BeginUpdate() { lockUpdate++; }
        public void EndUpdate() { if (lockUpdate > 0) lockUpdate--; Changed(); }
        public void UpdateColumnsCustomization() { Changed(); }

        #region data
        internal override void OnDataSourceChanged(bool newSource)
        {
            CloseEditor(false);
            object ds = DataSource;
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            list = ds == null ? null : ds is IListSource ls ? ls.GetList() : ds as IList ?? (ds is IEnumerable en ? ToList(en) : null);
            boundList = list as IBindingList;
            if (boundList != null) boundList.ListChanged += OnListChanged;
            itemProperties = list == null ? null : ListBindingHelper.GetListItemProperties(list);
            if (newSource && columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && itemProperties != null) PopulateColumns();
            Reload(!newSource);
            if (newSource) DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }

        static ArrayList ToList(IEnumerable en) { var a = new ArrayList(); foreach (object o in en) a.Add(o); return a; }

        void OnListChanged(object sender, ListChangedEventArgs e) { pendingReload = true; Changed(); }

        // Adds a column for every field of the data source.
        void PopulateColumns()
        {
            foreach (PropertyDescriptor pd in itemProperties)
            {
                if (columns[pd.Name] != null) continue;
                GridColumn c = CreateColumn();
                c.FieldName = pd.Name; c.Name = "col" + pd.Name; c.Caption = pd.DisplayName;
                columns.Add(c);
                c.Visible = true;
                OnColumnPopulated(c);
            }
        }
        internal virtual void OnColumnPopulated(GridColumn c) { }

        // Rebuilds the displayed order; keepFocus keeps the focused record focused, else the first row is.
        void Reload(bool keepFocus)
        {
            pendingReload = false;
            int prevIndex = GetDataSourceRowIndex(focusedRow);
            int n = list == null ? 0 : list.Count;
            int[] idx = new int[n];
            for (int i = 0; i < n; i++) idx[i] = i;
            if (sortedColumns.Count > 0 && n > 1)
            {
                GridColumn[] sc = sortedColumns.ToArray();
                object[][] keys = new object[sc.Length][];
                for (int k = 0; k < sc.Length; k++)
                {
                    keys[k] = new object[n];
                    for (int i = 0; i < n; i++) keys[k][i] = sc[k].SortMode == ColumnSortMode.DisplayText ? (object)GetDisplayText(-1, sc[k], GetListValue(i, sc[k].FieldName)) : GetListValue(i, sc[k].FieldName);
                }
                Array.Sort(idx, (a, b) =>
                {
                    for (int k = 0; k < sc.Length; k++)
                    {
                        int c = CompareValues(keys[k][a], keys[k][b]);
                        if (c != 0) return sc[k].SortOrder == ColumnSortOrder.Descending ? -c : c;
                    }
                    return a.CompareTo(b);
                });
            }
            order = idx;
            int newFocus = n == 0 ? -1 : 0;
            if (keepFocus && prevIndex >= 0 && prevIndex < n) newFocus = Array.IndexOf(order, prevIndex);
            else if (keepFocus && focusedRow >= 0) newFocus = Math.Min(focusedRow, n - 1);
            if (focusedColumn == null) { CalcLayout(); if (layout.Count > 0) focusedColumn = layout[0].Column; }
            SetFocusedRow(newFocus);
            Changed();
        }

        internal static int CompareValues(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a.GetType() == b.GetType() && a is IComparable ca) return ca.CompareTo(b);
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }
        static bool IsNumber(object o) { return o is IConvertible && !(o is string) && !(o is DateTime) && !(o is bool) && !(o is char); }

        internal void SetSort(GridColumn column, ColumnSortOrder sortOrder)
        {
            sortedColumns.Remove(column);
            if (sortOrder != ColumnSortOrder.None) sortedColumns.Add(column);
            Reload(true);
        }

        public void ClearSorting()
        {
            foreach (GridColumn c in sortedColumns) c.SetSortOrderSilent(ColumnSortOrder.None);
            sortedColumns.Clear();
            Reload(true);
        }

        public void RefreshData() { Reload(true); }
        public void RefreshRow(int rowHandle) { Changed(); }

        PropertyDescriptor FindProperty(object item, string field)
        {
            PropertyDescriptor pd = itemProperties?.Find(field, true);
            if (pd != null && pd.ComponentType.IsInstanceOfType(item)) return pd;
            return TypeDescriptor.GetProperties(item).Find(field, true);
        }

        internal object GetListValue(int listIndex, string field)
        {
            if (list == null || listIndex < 0 || listIndex >= list.Count || string.IsNullOrEmpty(field)) return null;
            object item = list[listIndex];
            if (item is DataRowView drv)
            {
                DataRow row = drv.Row;
                int ci = row.Table.Columns.IndexOf(field);
                return ci < 0 || row.RowState == DataRowState.Deleted ? null : drv[ci];
            }
            return item == null ? null : FindProperty(item, field)?.GetValue(item);
        }

        public int RowCount { get { return Order.Length; } }
        bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < Order.Length; }
        int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? Order[rowHandle] : GridControl.InvalidRowHandle; }
        public int GetRowHandle(int dataSourceIndex) { int h = Array.IndexOf(Order, dataSourceIndex); return h >= 0 ? h : GridControl.InvalidRowHandle; }
        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? list[Order[rowHandle]] : null; }
        public object GetRowCellValue(int rowHandle, GridColumn column) { return column == null ? null : GetRowCellValue(rowHandle, column.FieldName); }
        public object GetRowCellValue(int rowHandle, string fieldName) { return IsValidRowHandle(rowHandle) ? GetListValue(Order[rowHandle], fieldName) : null; }
        string GetRowCellDisplayText(int rowHandle, GridColumn column) { return GetDisplayText(rowHandle, column, GetRowCellValue(rowHandle, column)); }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            string field = column?.FieldName;
            if (!IsValidRowHandle(rowHandle) || string.IsNullOrEmpty(field)) return;
            object item = list[Order[rowHandle]];
            if (item is DataRowView drv)
            {
                DataColumn dc = drv.Row.Table.Columns[field];
                if (dc == null) return;
                drv.Row[dc] = ConvertTo(value, dc.DataType) ?? DBNull.Value;
            }
            else
            {
                PropertyDescriptor pd = item == null ? null : FindProperty(item, field);
                if (pd == null || pd.IsReadOnly) return;
                pd.SetValue(item, ConvertTo(value, pd.PropertyType));
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column));
            if (column != null && sortedColumns.Contains(column)) Reload(true); else Changed();
        }

        internal object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull || type == null) return value is DBNull && type != typeof(object) ? null : value;
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t.IsInstanceOfType(value)) return value;
            if (value is string s && s.Length == 0 && t != typeof(string)) return null;
            try { return value is string str ? TypeDescriptor.GetConverter(t).ConvertFromString(str) : Convert.ChangeType(value, t); }
            catch (Exception) { throw new FormatException("Invalid value: " + value); }
        }

        // The cell text: DisplayFormat, then CustomColumnDisplayText.
        internal string GetDisplayText(int rowHandle, GridColumn column, object value)
        {
            FormatInfo fi = column.DisplayFormat.FormatType == FormatType.None && column.ColumnEdit is RepositoryItemTextEdit te ? te.DisplayFormat : column.DisplayFormat;
            string text = fi.GetDisplayText(value);
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs(column, value, text);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }
        #endregion

        #region focus and scrolling
        public int FocusedRowHandle
        {
            get { return focusedRow; }
            set { SetFocusedRow(RowCount == 0 || value < 0 ? -1 : Math.Min(value, RowCount - 1)); }
        }

        void SetFocusedRow(int value)
        {
            if (value == focusedRow) return;
            CloseEditor(true);
            focusedRow = value;
            if (value >= 0) MakeRowVisible(value, true);
            Changed();
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(value));
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                if (focusedColumn == value) return;
                CloseEditor(true);
                GridColumn prev = focusedColumn;
                focusedColumn = value;
                Changed();
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, value));
            }
        }

        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            CalcLayout();
            if (rowHandle < topRow) TopRowIndex = rowHandle;
            else if (fullRows > 0 && rowHandle >= topRow + fullRows) TopRowIndex = rowHandle - fullRows + 1;
            if (invalidate) Changed();
        }

        internal int TopRowIndex
        {
            get { return topRow; }
            set
            {
                CalcLayout();
                value = Math.Max(0, Math.Min(value, Math.Max(0, RowCount - Math.Max(1, fullRows))));
                if (value == topRow) return;
                CloseEditor(true);
                topRow = value;
                SyncScrollBars();
                Changed();
            }
        }

        internal int LeftCoord
        {
            get { return leftCoord; }
            set
            {
                CalcLayout();
                value = Math.Max(0, Math.Min(value, Math.Max(0, totalWidth - (area.Width - indicatorW))));
                if (value == leftCoord) return;
                CloseEditor(true);
                leftCoord = value;
                SyncScrollBars();
                Changed();
                LeftCoordChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public GridState State { get { return editor != null ? GridState.Editing : sizingColumn != null ? GridState.ColumnSizing : GridState.Normal; } }
        #endregion

        #region layout
        int FontHeight { get { return (appearance.Row.Font ?? GridControl?.Font ?? Control.DefaultFont).Height; } }

        // Lays the shown columns out from x = 0 at the given scale and returns the total width.
        internal virtual int LayoutColumns(double scale)
        {
            layout.Clear();
            int x = 0;
            foreach (GridColumn c in visibleColumns)
            {
                int w = Math.Max(1, (int)Math.Round(c.Width * scale));
                layout.Add(new ColInfo { Column = c, X = x, Width = w });
                x += w;
            }
            return x;
        }
        internal virtual int CalcBandPanelHeight() { return 0; }

        internal void CalcLayout()
        {
            if (GridControl == null) return;
            if (scrollInfo.HScroll.Parent != GridControl) GridControl.Controls.AddRange(new Control[] { scrollInfo.HScroll, scrollInfo.VScroll });
            Rectangle r = GridControl.ClientRectangle;
            rowH = rowHeight > 0 ? rowHeight : FontHeight + 6;
            rowPitch = rowH + Math.Max(0, rowSeparatorHeight);
            indicatorW = OptionsView.ShowIndicator ? (indicatorWidth > 0 ? indicatorWidth : 12) : 0;
            headerHeight = OptionsView.ShowColumnHeaders ? (columnPanelRowHeight > 0 ? columnPanelRowHeight : FontHeight + 8) : 0;
            bandHeight = CalcBandPanelHeight();
            totalWidth = LayoutColumns(1);
            int vw = SystemInformation.VerticalScrollBarWidth, hh = SystemInformation.HorizontalScrollBarHeight;
            bool vs = vert == ScrollVisibility.Always, hs = horz == ScrollVisibility.Always;
            for (int pass = 0; pass < 2; pass++)
            {
                int rowsHeight = r.Height - (hs ? hh : 0) - bandHeight - headerHeight;
                if (vert == ScrollVisibility.Auto) vs = RowCount > Math.Max(0, rowsHeight / rowPitch);
                if (horz == ScrollVisibility.Auto) hs = !OptionsView.ColumnAutoWidth && totalWidth > r.Width - (vs ? vw : 0) - indicatorW;
            }
            area = new Rectangle(r.X, r.Y, Math.Max(0, r.Width - (vs ? vw : 0)), Math.Max(0, r.Height - (hs ? hh : 0)));
            int viewW = area.Width - indicatorW;
            if (OptionsView.ColumnAutoWidth && totalWidth > 0 && viewW > 0) totalWidth = LayoutColumns((double)viewW / totalWidth);
            bandTop = area.Top; headerTop = bandTop + bandHeight; rowsTop = headerTop + headerHeight;
            fullRows = Math.Max(0, (area.Bottom - rowsTop) / rowPitch);
            topRow = Math.Max(0, Math.Min(topRow, RowCount - Math.Max(1, fullRows)));
            leftCoord = Math.Max(0, Math.Min(leftCoord, totalWidth - viewW));
            syncingScroll++;
            try
            {
                scrollInfo.VScroll.Bounds = new Rectangle(area.Right, r.Y, vw, area.Height);
                scrollInfo.HScroll.Bounds = new Rectangle(r.X, area.Bottom, area.Width, hh);
                scrollInfo.VScroll.Visible = vs;
                scrollInfo.HScroll.Visible = hs;
                SyncScrollBars();
            }
            finally { syncingScroll--; }
        }

        void SyncScrollBars()
        {
            syncingScroll++;
            try
            {
                var h = scrollInfo.HScroll; int viewW = Math.Max(1, area.Width - indicatorW);
                h.Minimum = 0; h.Maximum = Math.Max(0, totalWidth - 1); h.LargeChange = viewW; h.SmallChange = 20;
                h.Enabled = totalWidth > viewW; h.Value = Math.Min(leftCoord, h.Maximum);
                var v = scrollInfo.VScroll;
                v.Minimum = 0; v.Maximum = Math.Max(0, RowCount - 1); v.LargeChange = Math.Max(1, fullRows); v.SmallChange = 1;
                v.Enabled = RowCount > fullRows; v.Value = Math.Min(topRow, v.Maximum);
            }
            finally { syncingScroll--; }
        }

        internal override void OnResize() { CloseEditor(true); CalcLayout(); Changed(); }

        internal int ContentLeft { get { return area.X + indicatorW - leftCoord; } }

        internal Rectangle CellBounds(int rowHandle, GridColumn column)
        {
            CalcLayout();
            ColInfo ci = layout.Find(c => c.Column == column);
            if (ci == null || rowHandle < topRow || rowHandle >= topRow + fullRows + 1) return Rectangle.Empty;
            return new Rectangle(ContentLeft + ci.X, rowsTop + (rowHandle - topRow) * rowPitch, ci.Width, rowH);
        }

        public override BaseViewInfo GetViewInfo()
        {
            if (GridControl == null) return new GridViewInfo(Rectangle.Empty, 0, 0);
            CalcLayout();
            int count = 0;
            foreach (ColInfo ci in layout)
                if (ContentLeft + ci.X < area.Right && ContentLeft + ci.X + ci.Width > area.X + indicatorW) count++;
            return new GridViewInfo(GridControl.ClientRectangle, headerHeight, count);
        }
        #endregion

        #region hit testing
        public GridHitInfo CalcHitInfo(Point pt) { return CalcHitInfoCore(pt, new GridHitInfo()); }

        internal T CalcHitInfoCore<T>(Point p, T h) where T : GridHitInfo
        {
            if (GridControl == null) return h;
            CalcLayout();
            if (!area.Contains(p))
            {
                if (scrollInfo.HScroll.Visible && scrollInfo.HScroll.Bounds.Contains(p)) h.hit = GridHitTest.HScrollBar;
                else if (scrollInfo.VScroll.Visible && scrollInfo.VScroll.Bounds.Contains(p)) h.hit = GridHitTest.VScrollBar;
                return h;
            }
            ColInfo ci = p.X < area.X + indicatorW ? null : layout.Find(c => p.X >= ContentLeft + c.X && p.X < ContentLeft + c.X + c.Width);
            if (p.Y < headerTop) { CalcBandHit(p, h); return h; }
            if (p.Y < rowsTop)
            {
                h.Column = ci?.Column;
                h.hit = p.X < area.X + indicatorW ? GridHitTest.ColumnButton : ci == null ? GridHitTest.ColumnPanel :
                    p.X >= ContentLeft + ci.X + ci.Width - 4 ? GridHitTest.ColumnEdge : GridHitTest.Column;
                return h;
            }
            int row = topRow + (p.Y - rowsTop) / rowPitch;
            if (row >= RowCount) { h.hit = GridHitTest.EmptyRow; return h; }
            h.RowHandle = row;
            h.Column = ci?.Column;
            h.hit = p.X < area.X + indicatorW ? GridHitTest.RowIndicator : ci != null ? GridHitTest.RowCell : GridHitTest.Row;
            return h;
        }
        internal virtual void CalcBandHit(Point p, GridHitInfo h) { }
        #endregion

        #region painting
        static void Merge(AppearanceObject dst, AppearanceObject src)
        {
            if (!src.BackColor.IsEmpty) { dst.BackColor = src.BackColor; dst.BackColor2 = src.BackColor2; dst.GradientMode = src.GradientMode; }
            if (!src.ForeColor.IsEmpty) dst.ForeColor = src.ForeColor;
            if (src.Font != null) dst.Font = src.Font;
            if (!src.BorderColor.IsEmpty) dst.BorderColor = src.BorderColor;
            if (src.TextOptions.HAlignment != HorzAlignment.Default) dst.TextOptions.HAlignment = src.TextOptions.HAlignment;
            if (src.TextOptions.VAlignment != VertAlignment.Default) dst.TextOptions.VAlignment = src.TextOptions.VAlignment;
            if (src.TextOptions.WordWrap != WordWrap.Default) dst.TextOptions.WordWrap = src.TextOptions.WordWrap;
        }

        internal static AppearanceObject Combine(Color back, Color fore, params AppearanceObject[] apps)
        {
            var a = new AppearanceObject();
            a.BackColor = back; a.ForeColor = fore;
            foreach (AppearanceObject s in apps) if (s != null) Merge(a, s);
            return a;
        }

        internal override void Draw(Graphics g)
        {
            CalcLayout();
            var cache = new GraphicsCache(g);
            Color empty = appearance.Empty.BackColor.IsEmpty ? GridControl.BackColor : appearance.Empty.BackColor;
            using (var b = new SolidBrush(empty)) g.FillRectangle(b, GridControl.ClientRectangle);
            if (GridControl.Width > area.Width && GridControl.Height > area.Height)
                g.FillRectangle(SystemBrushes.Control, area.Right, area.Bottom, GridControl.Width - area.Width, GridControl.Height - area.Height);
            Rectangle content = new Rectangle(area.X + indicatorW, area.Y, Math.Max(0, area.Width - indicatorW), area.Height);
            g.SetClip(content);
            DrawBands(cache);
            g.ResetClip();
            if (bandHeight + headerHeight > 0)
                DrawIndicator(cache, GridControl.InvalidRowHandle, new Rectangle(area.X, bandTop, indicatorW, bandHeight + headerHeight), appearance.HeaderPanel);
            if (headerHeight > 0)
            {
                g.SetClip(content);
                foreach (ColInfo ci in layout)
                {
                    Rectangle hb = new Rectangle(ContentLeft + ci.X, headerTop, ci.Width, headerHeight);
                    if (hb.Right >= content.X && hb.X <= content.Right) DrawColumnHeader(cache, ci.Column, hb);
                }
                g.ResetClip();
            }
            for (int row = topRow, y = rowsTop; row < RowCount && y < area.Bottom; row++, y += rowPitch)
            {
                bool focused = row == focusedRow && OptionsSelection.EnableAppearanceFocusedRow;
                DrawIndicator(cache, row, new Rectangle(area.X, y, indicatorW, rowH), appearance.HeaderPanel);
                g.SetClip(Rectangle.Intersect(content, new Rectangle(content.X, y, content.Width, rowPitch)));
                foreach (ColInfo ci in layout)
                {
                    Rectangle cb = new Rectangle(ContentLeft + ci.X, y, ci.Width, rowH);
                    if (cb.Right < content.X || cb.X > content.Right) continue;
                    bool focusedCell = row == focusedRow && ci.Column == focusedColumn && OptionsSelection.EnableAppearanceFocusedCell;
                    DrawCell(cache, row, ci.Column, cb, focused, focusedCell);
                }
                if (OptionsView.ShowHorzLines) g.DrawLine(SystemPens.ControlLight, content.X, y + rowH - 1, ContentLeft + totalWidth, y + rowH - 1);
                g.ResetClip();
            }
            if (editor != null) editor.Bounds = CellBounds(editRow, editColumn);
        }

        internal void DrawColumnHeader(GraphicsCache cache, GridColumn column, Rectangle bounds)
        {
            var info = new GridColumnInfoArgs
            {
                Bounds = bounds, Cache = cache, Column = column, Caption = column.OptionsColumn.ShowCaption ? column.Caption : "",
                Appearance = Combine(Color.Empty, Color.Empty, appearance.HeaderPanel, column.AppearanceHeader)
            };
            if (column.SortOrder != ColumnSortOrder.None)
                info.InnerElements.Add(new DrawElementInfo(new SortedShapeObjectPainter(),
                    new SortedShapeObjectInfoArgs { Bounds = new Rectangle(bounds.Right - 13, bounds.Y + (bounds.Height - 8) / 2, 9, 8), Ascending = column.SortOrder == ColumnSortOrder.Ascending }));
            var e = new ColumnHeaderCustomDrawEventArgs(cache, headerPainter, info);
            CustomDrawColumnHeader?.Invoke(this, e);
            if (!e.Handled) headerPainter.DrawObject(info);
        }

        void DrawIndicator(GraphicsCache cache, int rowHandle, Rectangle bounds, AppearanceObject app)
        {
            if (bounds.Width <= 0) return;
            var info = new GridIndicatorInfoArgs { Bounds = bounds, Cache = cache, IsRowIndicator = rowHandle >= 0, Focused = rowHandle == focusedRow, ImageIndex = rowHandle == focusedRow ? 0 : -1 };
            var e = new RowIndicatorCustomDrawEventArgs(cache, rowHandle, Combine(SystemColors.Control, Color.Empty, app), indicatorPainter, info);
            CustomDrawRowIndicator?.Invoke(this, e);
            if (!e.Handled) indicatorPainter.DrawObject(info);
        }

        void DrawCell(GraphicsCache cache, int row, GridColumn column, Rectangle bounds, bool focusedRow, bool focusedCell)
        {
            AppearanceObject app = Combine(SystemColors.Window, SystemColors.WindowText, appearance.Row, column.AppearanceCell);
            if (focusedRow) Merge(app, appearance.FocusedRow.BackColor.IsEmpty && appearance.FocusedRow.ForeColor.IsEmpty ? Combine(SystemColors.Highlight, SystemColors.HighlightText) : appearance.FocusedRow);
            if (focusedCell) Merge(app, appearance.FocusedCell);
            object value = GetRowCellValue(row, column);
            if (app.TextOptions.HAlignment == HorzAlignment.Default && IsNumber(value)) app.TextOptions.HAlignment = HorzAlignment.Far;
            var e = new RowCellCustomDrawEventArgs(cache, bounds, app, row, column, value, GetDisplayText(row, column, value));
            CustomDrawCell?.Invoke(this, e);
            if (e.Handled) return;
            app.FillRectangle(cache, bounds);
            if (value is Color color)
            {
                if (!color.IsEmpty)
                    using (var b = new SolidBrush(color)) cache.Graphics.FillRectangle(b, bounds.X + 3, bounds.Y + 3, Math.Min(16, bounds.Width - 6), bounds.Height - 6);
            }
            else app.DrawString(cache, e.DisplayText, Rectangle.Inflate(bounds, -2, 0));
            if (OptionsView.ShowVertLines) cache.Graphics.DrawLine(SystemPens.ControlLight, bounds.Right - 1, bounds.Y, bounds.Right - 1, bounds.Bottom);
        }

        internal virtual void DrawBands(GraphicsCache cache) { }
        internal virtual void AddBandRows(List<object[]> rows) { }
        #endregion

        #region input
        internal override void OnMouseDownCore(MouseEventArgs e)
        {
            GridHitInfo h = CalcHitInfo(e.Location);
            pressedColumn = null;
            if (e.Button == MouseButtons.Right)
            {
                if (h.InRow && h.RowHandle >= 0) FocusedRowHandle = h.RowHandle;
                if (h.InColumn || h.HitTest == GridHitTest.ColumnButton || h.InRow) DoShowGridMenu(h, e.Location);
                return;
            }
            if (e.Button != MouseButtons.Left) return;
            if (h.HitTest == GridHitTest.ColumnEdge && OptionsCustomization.AllowColumnResizing)
            {
                sizingColumn = h.Column; sizingStartX = e.X; sizingStartWidth = h.Column.Width;
                return;
            }
            if (h.HitTest == GridHitTest.Column) pressedColumn = h.Column;
            if (h.InRow && h.RowHandle >= 0)
            {
                bool again = h.RowHandle == focusedRow && h.Column != null && h.Column == focusedColumn;
                FocusedRowHandle = h.RowHandle;
                if (h.Column != null && h.Column.OptionsColumn.AllowFocus) FocusedColumn = h.Column;
                if (again) ShowEditor();
            }
        }

        internal override void OnMouseMoveCore(MouseEventArgs e)
        {
            if (sizingColumn != null) { sizingColumn.Width = Math.Max(8, sizingStartWidth + e.X - sizingStartX); return; }
            if (e.Button == MouseButtons.None)
                GridControl.Cursor = CalcHitInfo(e.Location).HitTest == GridHitTest.ColumnEdge && OptionsCustomization.AllowColumnResizing ? Cursors.VSplit : Cursors.Default;
        }

        internal override void OnMouseUpCore(MouseEventArgs e)
        {
            if (sizingColumn != null) { sizingColumn = null; return; }
            GridColumn pressed = pressedColumn;
            pressedColumn = null;
            if (pressed == null || e.Button != MouseButtons.Left || CalcHitInfo(e.Location).Column != pressed) return;
            if (!OptionsCustomization.AllowSort || pressed.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            ColumnSortOrder next = pressed.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            // Here Ctrl+click adds the column to the existing sort, unlike DevExpress, where
            // Shift+click adds a sort column and Ctrl+click clears the column's sorting.
            if ((Control.ModifierKeys & Keys.Control) == 0)
                foreach (GridColumn c in sortedColumns.ToArray()) if (c != pressed) { c.SetSortOrderSilent(ColumnSortOrder.None); sortedColumns.Remove(c); }
            pressed.SortOrder = next;
        }

        internal override void OnMouseWheelCore(MouseEventArgs e) { TopRowIndex -= Math.Sign(e.Delta) * 3; }

        internal override void OnKeyDownCore(KeyEventArgs e)
        {
            int row = focusedRow, page = Math.Max(1, fullRows);
            switch (e.KeyCode)
            {
                case Keys.Up: row--; break;
                case Keys.Down: row++; break;
                case Keys.PageUp: row -= page; break;
                case Keys.PageDown: row += page; break;
                case Keys.Home: row = 0; break;
                case Keys.End: row = RowCount - 1; break;
                case Keys.Left: case Keys.Right:
                    int i = layout.FindIndex(c => c.Column == focusedColumn) + (e.KeyCode == Keys.Left ? -1 : 1);
                    if (i >= 0 && i < layout.Count) FocusedColumn = layout[i].Column;
                    e.Handled = true;
                    return;
                case Keys.Enter: case Keys.F2: ShowEditor(); e.Handled = true; return;
                default: return;
            }
            if (RowCount > 0) FocusedRowHandle = Math.Max(0, Math.Min(row, RowCount - 1));
            e.Handled = true;
        }

        void DoShowGridMenu(GridHitInfo h, Point pt)
        {
            GridMenuType type = h.InColumn || h.HitTest == GridHitTest.ColumnButton ? GridMenuType.Column : GridMenuType.Row;
            if (type == GridMenuType.Column && !OptionsMenu.EnableColumnMenu) return;
            var e = new GridMenuEventArgs(type, type == GridMenuType.Column ? CreateColumnMenu(h.Column) : null, h);
            ShowGridMenu?.Invoke(this, e);
            e.Menu?.ShowPopup(GridControl, pt);
        }

        /// <summary>
        /// This menu has only sorting, hide and best-fit items, unlike the DevExpress column header
        /// menu, which also offers grouping, group panel and column chooser commands.
        /// </summary>
        GridViewMenu CreateColumnMenu(GridColumn column)
        {
            var m = new GridViewMenu(this);
            bool sortable = column != null && OptionsCustomization.AllowSort && column.OptionsColumn.AllowSort != DefaultBoolean.False;
            AddItem(m, "Sort Ascending", GridStringId.MenuColumnSortAscending, sortable, () => { ClearSorting(); column.SortOrder = ColumnSortOrder.Ascending; });
            AddItem(m, "Sort Descending", GridStringId.MenuColumnSortDescending, sortable, () => { ClearSorting(); column.SortOrder = ColumnSortOrder.Descending; });
            AddItem(m, "Clear Sorting", GridStringId.MenuColumnClearSorting, sortedColumns.Count > 0, ClearSorting);
            AddItem(m, "Hide This Column", GridStringId.MenuColumnRemoveColumn, column != null, () => column.Visible = false);
            AddItem(m, "Best Fit", GridStringId.MenuColumnBestFit, column != null, () => BestFitColumn(column));
            AddItem(m, "Best Fit (all columns)", GridStringId.MenuColumnBestFitAllColumns, true, BestFitColumns);
            return m;
        }

        static void AddItem(GridViewMenu m, string caption, GridStringId id, bool enabled, Action action)
        {
            m.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(caption, (s, e) => action()) { Tag = id, Enabled = enabled });
        }

        // Sizes each shown column to its widest caption or cell text.
        public void BestFitColumns() { BeginUpdate(); foreach (GridColumn c in visibleColumns.ToArray()) BestFitColumn(c); EndUpdate(); }
        void BestFitColumn(GridColumn c)
        {
            Font font = appearance.Row.Font ?? GridControl?.Font ?? Control.DefaultFont;
            int w = TextRenderer.MeasureText(c.Caption ?? "", appearance.HeaderPanel.Font ?? font).Width + 16;
            for (int r = 0; r < RowCount; r++) w = Math.Max(w, TextRenderer.MeasureText(GetRowCellDisplayText(r, c) ?? "", font).Width + 8);
            c.Width = w;
        }
        #endregion

        // Writes the header as shown (the band rows, then the column captions when the column headers show) and the
        // shown columns of the rows, in displayed order, to an .xls workbook.
        public void ExportToXls(string filePath) { ExportToXls(filePath, new DevExpress.XtraPrinting.XlsExportOptions()); }
        public void ExportToXls(string filePath, DevExpress.XtraPrinting.XlsExportOptions options)
        {
            CalcLayout();
            var rows = new List<object[]>();
            AddBandRows(rows);
            if (OptionsView.ShowColumnHeaders)
            {
                var head = new object[layout.Count];
                for (int c = 0; c < layout.Count; c++) head[c] = layout[c].Column.OptionsColumn.ShowCaption ? layout[c].Column.Caption : "";
                rows.Add(head);
            }
            for (int r = 0; r < RowCount; r++)
            {
                var cells = new object[layout.Count];
                for (int c = 0; c < layout.Count; c++)
                {
                    object v = GetRowCellValue(r, layout[c].Column);
                    cells[c] = IsNumber(v) && CustomColumnDisplayText == null ? (object)Convert.ToDouble(v) : GetDisplayText(r, layout[c].Column, v);
                }
                rows.Add(cells);
            }
            XlsFile.Write(filePath, options?.SheetName, options == null || options.ShowGridLines, rows);
        }

        #region editing
        public bool IsEditing { get { return editor != null; } }

        // Opens the in-place editor of the focused cell, made by the column's ColumnEdit (a text box when none).
        public void ShowEditor()
        {
            GridColumn col = focusedColumn;
            if (editor != null || GridControl == null || !IsValidRowHandle(focusedRow) || col == null) return;
            if (!OptionsBehavior.Editable || !col.OptionsColumn.AllowEdit || col.OptionsColumn.ReadOnly) return;
            MakeRowVisible(focusedRow, true);
            Rectangle bounds = CellBounds(focusedRow, col);
            if (bounds.IsEmpty) return;
            BaseEdit c = (col.ColumnEdit ?? new RepositoryItemTextEdit()).CreateEditor();
            c.Bounds = bounds;
            object value = GetRowCellValue(focusedRow, col);
            c.EditValue = value is DBNull ? null : value;
            // Enter and Esc end the editing, before a form's AcceptButton or CancelButton takes them.
            c.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape;
            c.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { CloseEditor(true); e.Handled = e.SuppressKeyPress = true; }
                else if (e.KeyCode == Keys.Escape) { CloseEditor(false); e.Handled = e.SuppressKeyPress = true; }
            };
            c.Leave += (s, e) => CloseEditor(true, true);
            editor = c; editRow = focusedRow; editColumn = col;
            GridControl.Controls.Add(c);
            c.Focus();
        }

        // Ends editing; with post, the value goes through ValidatingEditor and is stored when valid.
        bool CloseEditor(bool post, bool leaving = false)
        {
            if (editor == null || closingEditor) return true;
            closingEditor = true;
            try
            {
                if (post)
                {
                    var e = new BaseContainerValidateEditorEventArgs(editor.EditValue);
                    ValidatingEditor?.Invoke(this, e);
                    object value = e.Value;
                    try { Type t = FieldType(editColumn); if (e.Valid && t != null) value = ConvertTo(value, t); }
                    catch (FormatException ex) { e.Valid = false; e.ErrorText = ex.Message; }
                    if (!e.Valid && !leaving)
                    {
                        // The error stays until it is read (a box owned by the grid's form); the editor stays open for correction.
                        Form form = GridControl.FindForm();
                        MessageBox.Show(form, e.ErrorText ?? "Invalid value", form?.Text ?? "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        editor.Focus();
                        return false;
                    }
                    if (e.Valid && !Equals(value, GetRowCellValue(editRow, editColumn))) SetRowCellValue(editRow, editColumn, value);
                }
                BaseEdit c = editor;
                editor = null;
                bool refocus = c.ContainsFocus;
                GridControl.Controls.Remove(c);
                c.Dispose();
                if (refocus) GridControl.Focus();
                Changed();
                return true;
            }
            finally { closingEditor = false; }
        }

        Type FieldType(GridColumn column)
        {
            if (itemProperties?.Find(column.FieldName, true) is PropertyDescriptor pd) return pd.PropertyType;
            object item = GetRow(editRow);
            return item == null ? null : TypeDescriptor.GetProperties(item).Find(column.FieldName, true)?.PropertyType;
        }
        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, ColumnButton, ColumnEdge, Column, ColumnPanel, RowIndicator, RowCell, Row, EmptyRow, HScrollBar, VScrollBar }

    public class GridHitInfo
    {
        internal GridHitTest hit;
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridHitTest HitTest { get { return hit; } }
        public bool InColumn { get { return hit == GridHitTest.Column || hit == GridHitTest.ColumnEdge; } }
        public bool InRow { get { return hit == GridHitTest.RowCell || hit == GridHitTest.RowIndicator || hit == GridHitTest.Row; } }
        /// <summary>
        /// Always false in this stub, which has no group panel; in DevExpress it is true when the
        /// point lies on a column header in the group panel.
        /// </summary>
        public bool InGroupColumn { get { return false; } }
    }

    public class GridColumnsInfo
    {
        public GridColumnsInfo(int count) { Count = count; }
        public int Count { get; }
    }

    public class GridViewInfo : BaseViewInfo
    {
        public GridViewInfo(Rectangle bounds, int columnRowHeight, int columnCount) : base(bounds)
        { ColumnRowHeight = columnRowHeight; ColumnsInfo = new GridColumnsInfo(columnCount); }
        public int ColumnRowHeight { get; }
        public GridColumnsInfo ColumnsInfo { get; }
    }
}
