// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Columns): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
    }

    public class GridColumn : Component
    {
        int width = 75, pendingVisibleIndex = -1;
        ColumnSortOrder sortOrder;
        string fieldName = "";
        internal GridView view;
        public GridColumn() { }
        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; view?.Changed(); } }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public ColumnSortMode SortMode { get; set; }
        public FixedStyle Fixed { get; set; }
        public int AbsoluteIndex { get { return view == null ? -1 : view.Columns.IndexOf(this); } }

        public int Width
        {
            get { return width; }
            set
            {
                value = Math.Max(value, 1);
                if (width == value) return;
                width = value;
                if (view != null) { view.Changed(); view.RaiseColumnWidthChanged(this); }
            }
        }

        // Visible and VisibleIndex are one setting: the column's place among the view's shown columns (-1 = hidden).
        public int VisibleIndex
        {
            get { return view == null ? pendingVisibleIndex : view.visibleColumns.IndexOf(this); }
            set
            {
                if (view == null) { pendingVisibleIndex = value < 0 ? -1 : value; return; }
                view.visibleColumns.Remove(this);
                if (value >= 0) view.visibleColumns.Insert(Math.Min(value, view.visibleColumns.Count), this);
                view.Changed();
                view.RaiseColumnChanged();
            }
        }

        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                VisibleIndex = value ? (view == null ? int.MaxValue : view.visibleColumns.Count) : -1;
            }
        }

        internal void Attach(GridView v)
        {
            view = v;
            if (pendingVisibleIndex >= 0 && !v.visibleColumns.Contains(this))
                v.visibleColumns.Insert(Math.Min(pendingVisibleIndex, v.visibleColumns.Count), this);
            if (sortOrder != ColumnSortOrder.None) v.SetSort(this, sortOrder);
        }

        internal void Detach()
        {
            if (view == null) return;
            pendingVisibleIndex = VisibleIndex;
            view.visibleColumns.Remove(this);
            view.sortedColumns.Remove(this);
            view = null;
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                if (sortOrder == value) return;
                sortOrder = value;
                view?.SetSort(this, value);
            }
        }

        internal void SetSortOrderSilent(ColumnSortOrder value) { sortOrder = value; }
    }

    public class GridColumnCollection : CollectionBase
    {
        readonly GridView view;
        public GridColumnCollection(GridView view) { this.view = view; }
        public GridView View { get { return view; } }
        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

        // Looks a column up by its field name; null when there is none.
        public GridColumn this[string fieldName]
        {
            get { foreach (GridColumn c in List) if (c.FieldName == fieldName) return c; return null; }
        }

        public void Add(GridColumn column) { if (!List.Contains(column)) List.Add(column); }
        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }
        public GridColumn AddField(string fieldName)
        {
            GridColumn c = view.CreateColumn();
            c.FieldName = fieldName;
            c.Name = "col" + fieldName;
            Add(c);
            return c;
        }
        // Creates a column at the given position.
        public GridColumn Insert(int index)
        {
            GridColumn c = view.CreateColumn();
            List.Insert(Math.Max(0, Math.Min(index, Count)), c);
            return c;
        }
        public void Remove(GridColumn column) { if (List.Contains(column)) List.Remove(column); }
        internal int IndexOf(GridColumn column) { return List.IndexOf(column); }

        protected override void OnInsertComplete(int index, object value)
        {
            GridColumn c = (GridColumn)value;
            if (c.view != null && c.view != view) c.view.Columns.Remove(c);
            c.Attach(view);
            view.Changed();
            view.RaiseColumnChanged();
        }
        protected override void OnRemoveComplete(int index, object value) { Removed((GridColumn)value); }
        protected override void OnClear() { foreach (GridColumn c in new ArrayList(InnerList)) Removed(c); }
        void Removed(GridColumn c)
        {
            c.Detach();
            view.OnColumnRemoved(c);
            view.Changed();
            view.RaiseColumnChanged();
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    // The view's sorting: the sorted columns, in the order they were sorted.
    public class GridColumnSortInfoCollection
    {
        readonly GridView view;
        public GridColumnSortInfoCollection(GridView view) { this.view = view; }
        public void ClearSorting() { view.ClearSorting(); }
        public void AddRange(GridColumnSortInfo[] infos) { foreach (GridColumnSortInfo i in infos) i.Column.SortOrder = i.SortOrder; }
    }
}
