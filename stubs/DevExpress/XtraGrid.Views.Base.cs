// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.Base): only the members this program uses, built on System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }
    public enum ShowButtonModeEnum { Default, ShowOnlyInEditor }

    public class ColumnViewOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    // A view of a GridControl: holds the input events and the settings every view shares.
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        public string Name { get; set; } = "";
        public string PaintStyleName { get; set; } = "";
        public BorderStyles BorderStyle { get; set; }
        public GridControl GridControl
        {
            get { return gridControl; }
            set { if (gridControl == value) return; gridControl = value; value?.AttachView(this); }
        }
        public object DataSource { get { return gridControl?.DataSource; } }
        public bool IsFocusedView { get { return gridControl != null && gridControl.MainView == this && gridControl.ContainsFocus; } }
        public void Focus() { gridControl?.Focus(); }
        /// <summary>
        /// Both methods do nothing in this stub, so changes made between them take effect at once.
        /// In DevExpress, BeginInit holds back the view's updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        public event MouseEventHandler MouseDown, MouseUp, MouseWheel;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler DoubleClick;
        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseMouseWheel(MouseEventArgs e) { MouseWheel?.Invoke(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }

        public abstract BaseViewInfo GetViewInfo();
        internal abstract void OnDataSourceChanged(bool newSource);
        internal abstract void Draw(Graphics g);
        internal virtual void OnMouseDownCore(MouseEventArgs e) { }
        internal virtual void OnMouseUpCore(MouseEventArgs e) { }
        internal virtual void OnMouseMoveCore(MouseEventArgs e) { }
        internal virtual void OnMouseWheelCore(MouseEventArgs e) { }
        internal virtual void OnKeyDownCore(KeyEventArgs e) { }
        internal virtual void OnResize() { }
        protected void Invalidate() { gridControl?.Invalidate(); }
    }

    public class ColumnEventArgs : EventArgs
    {
        public ColumnEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
    }
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int focusedRowHandle) { FocusedRowHandle = focusedRowHandle; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prev, GridColumn focused) { PrevFocusedColumn = prev; FocusedColumn = focused; }
        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText) { Column = column; Value = value; DisplayText = displayText; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    // Raised before a cell is painted; Handled = true skips the default painting.
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
        { Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class BaseViewInfo
    {
        public BaseViewInfo(Rectangle bounds) { Bounds = bounds; }
        public Rectangle Bounds { get; }
    }
}
