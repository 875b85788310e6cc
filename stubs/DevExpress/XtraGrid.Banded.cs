// Stand-in for DevExpress WinForms (DevExpress.XtraGrid.Views.BandedGrid, .Views.BandedGrid.ViewInfo): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        internal GridBand OwnerBand { get; set; }
    }

    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(BandedGridView view) : base(view) { }
        public new BandedGridColumn this[int index] { get { return (BandedGridColumn)base[index]; } }
        public new BandedGridColumn this[string fieldName] { get { return (BandedGridColumn)base[fieldName]; } }
        public new BandedGridColumn AddField(string fieldName) { return (BandedGridColumn)base.AddField(fieldName); }
    }

    public class GridBandOptions
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    // A band: a header over its columns, or over child bands.
    public class GridBand
    {
        int width = 75;
        bool visible = true;
        internal BandedGridView view;
        public GridBand() { Columns = new GridBandColumnCollection(this); Children = new GridBandCollection(null, this); }
        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public object Tag { get; set; }
        public int RowCount { get; set; } = 1;
        public int MinWidth { get; set; } = 10;
        public StringAlignment ImageAlignment { get; set; }
        public GridBandOptions OptionsBand { get; } = new GridBandOptions();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public GridBandColumnCollection Columns { get; }
        public GridBandCollection Children { get; }
        public bool HasChildren { get { return Children.Count > 0; } }
        public bool Visible { get { return visible; } set { visible = value; view?.Changed(); } }

        // A band is as wide as its shown columns (or child bands); setting the width spreads it over them.
        public int Width
        {
            get
            {
                int sum = 0;
                if (HasChildren) { foreach (GridBand b in Children) if (b.Visible) sum += b.Width; }
                else foreach (GridColumn c in Columns) if (c.Visible) sum += c.Width;
                return sum > 0 ? sum : width;
            }
            set
            {
                width = Math.Max(value, 1);
                if (HasChildren) return;
                var shown = new List<GridColumn>();
                int sum = 0;
                foreach (GridColumn c in Columns) if (c.Visible) { shown.Add(c); sum += c.Width; }
                int left = width;
                for (int i = 0; i < shown.Count; i++)
                {
                    int w = i == shown.Count - 1 ? left : Math.Max(1, width * shown[i].Width / sum);
                    shown[i].Width = w;
                    left -= w;
                }
                view?.Changed();
            }
        }

        internal void SetView(BandedGridView v)
        {
            view = v;
            foreach (GridBand b in Children) b.SetView(v);
        }
    }

    public class GridBandColumnCollection : CollectionBase
    {
        readonly GridBand band;
        public GridBandColumnCollection(GridBand band) { this.band = band; }
        public BandedGridColumn this[int index] { get { return (BandedGridColumn)List[index]; } }
        // Adding a column moves it out of the band that held it.
        public void Add(BandedGridColumn column)
        {
            if (column.OwnerBand == band && List.Contains(column)) return;
            column.OwnerBand?.Columns.Remove(column);
            List.Add(column);
        }
        public void Remove(BandedGridColumn column) { if (column != null && List.Contains(column)) List.Remove(column); }
        protected override void OnInsertComplete(int index, object value) { ((BandedGridColumn)value).OwnerBand = band; band.view?.Changed(); }
        protected override void OnRemoveComplete(int index, object value) { ((BandedGridColumn)value).OwnerBand = null; band.view?.Changed(); }
        protected override void OnClear() { foreach (BandedGridColumn c in InnerList) c.OwnerBand = null; }
    }

    public class GridBandCollection : CollectionBase
    {
        readonly BandedGridView view;
        readonly GridBand parent;
        public GridBandCollection(BandedGridView view, GridBand parent) { this.view = view; this.parent = parent; }
        public GridBand this[int index] { get { return (GridBand)List[index]; } }
        public void Add(GridBand band) { List.Add(band); }
        public void AddRange(GridBand[] bands) { foreach (GridBand b in bands) Add(b); }
        protected override void OnInsertComplete(int index, object value)
        {
            ((GridBand)value).SetView(parent != null ? parent.view : view);
            (parent?.view ?? view)?.Changed();
        }
    }

    public class BandedViewAppearances : GridViewAppearances
    {
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
        public AppearanceObject BandPanelBackground { get; } = new AppearanceObject();
    }

    public class BandEventArgs : EventArgs
    {
        public BandEventArgs(GridBand band) { Band = band; }
        public GridBand Band { get; }
    }
    public delegate void BandEventHandler(object sender, BandEventArgs e);

    // A grid view whose column headers sit under a tree of bands; columns are laid out band by band.
    public class BandedGridView : GridView
    {
        internal class BandInfo { public GridBand Band; public int Level, X, Width; }
        readonly List<BandInfo> bandLayout = new List<BandInfo>();
        readonly List<int> levelHeights = new List<int>();
        GridBand sizingBand; int sizingStartX, sizingStartWidth;

        public BandedGridView() { Bands = new GridBandCollection(this, null); }
        public GridBandCollection Bands { get; }
        public new BandedGridColumnCollection Columns { get { return (BandedGridColumnCollection)base.Columns; } }
        public new BandedViewAppearances Appearance { get { return (BandedViewAppearances)base.Appearance; } }
        public event BandEventHandler BandWidthChanged;

        protected override GridColumnCollection CreateColumnCollection() { return new BandedGridColumnCollection(this); }
        protected override GridViewAppearances CreateAppearances() { return new BandedViewAppearances(); }
        protected internal override GridColumn CreateColumn() { return new BandedGridColumn(); }

        // Columns made from the data source go into the first band.
        internal override void OnColumnPopulated(GridColumn c)
        {
            GridBand b = Bands.Count > 0 ? Bands[0] : null;
            while (b != null && b.HasChildren) b = b.Children[0];
            b?.Columns.Add((BandedGridColumn)c);
        }

        public new BandedGridHitInfo CalcHitInfo(Point pt) { return CalcHitInfoCore(pt, new BandedGridHitInfo()); }

        internal override int LayoutColumns(double scale)
        {
            layout.Clear();
            bandLayout.Clear();
            int x = 0;
            foreach (GridBand b in Bands) if (b.Visible) x = LayoutBand(b, 0, x, scale);
            return x;
        }

        int LayoutBand(GridBand band, int level, int x, double scale)
        {
            int start = x;
            if (band.HasChildren) { foreach (GridBand b in band.Children) if (b.Visible) x = LayoutBand(b, level + 1, x, scale); }
            else
                foreach (GridColumn c in band.Columns)
                    if (c.Visible)
                    {
                        int w = Math.Max(1, (int)Math.Round(c.Width * scale));
                        layout.Add(new ColInfo { Column = c, X = x, Width = w });
                        x += w;
                    }
            if (x == start) x += Math.Max(1, (int)Math.Round(band.Width * scale));
            bandLayout.Add(new BandInfo { Band = band, Level = level, X = start, Width = x - start });
            return x;
        }

        internal override int CalcBandPanelHeight()
        {
            LayoutColumns(1);
            levelHeights.Clear();
            int line = (Appearance.BandPanel.Font ?? GridControl?.Font ?? Control.DefaultFont).Height + 6;
            foreach (BandInfo bi in bandLayout)
            {
                while (levelHeights.Count <= bi.Level) levelHeights.Add(0);
                levelHeights[bi.Level] = Math.Max(levelHeights[bi.Level], line * Math.Max(1, bi.Band.RowCount));
            }
            int h = 0;
            foreach (int l in levelHeights) h += l;
            return h;
        }

        Rectangle BandBounds(BandInfo bi)
        {
            int y = bandTop;
            for (int i = 0; i < bi.Level; i++) y += levelHeights[i];
            int h = bi.Band.HasChildren ? levelHeights[bi.Level] : bandTop + bandHeight - y;
            return new Rectangle(ContentLeft + bi.X, y, bi.Width, h);
        }

        internal override void DrawBands(GraphicsCache cache)
        {
            if (bandHeight <= 0) return;
            AppearanceObject bg = Combine(SystemColors.Control, Color.Empty, Appearance.BandPanelBackground);
            bg.FillRectangle(cache, new Rectangle(area.X, bandTop, area.Width, bandHeight));
            foreach (BandInfo bi in bandLayout)
            {
                Rectangle r = BandBounds(bi);
                // Each band gets a plain Windows raised border and a flat fill, whatever
                // PaintStyleName or skin is set. DevExpress draws band headers in the view's paint
                // style.
                ControlPaint.DrawBorder3D(cache.Graphics, r, Border3DStyle.RaisedInner);
                AppearanceObject a = Combine(Color.Empty, Color.Empty, Appearance.HeaderPanel, Appearance.BandPanel, bi.Band.AppearanceHeader);
                if (a.TextOptions.HAlignment == HorzAlignment.Default) a.TextOptions.HAlignment = HorzAlignment.Center;
                a.FillRectangle(cache, Rectangle.Inflate(r, -1, -1));
                a.DrawString(cache, bi.Band.Caption, Rectangle.Inflate(r, -2, -1));
            }
        }

        // One row a band level, as drawn: each band's caption above the first of its columns.
        internal override void AddBandRows(List<object[]> rows)
        {
            foreach (BandInfo bi in bandLayout)
            {
                int c = layout.FindIndex(ci => ci.X == bi.X);
                if (c < 0) continue;
                while (rows.Count <= bi.Level) rows.Add(new object[layout.Count]);
                rows[bi.Level][c] = bi.Band.Caption;
            }
        }

        internal override void CalcBandHit(Point p, GridHitInfo h)
        {
            var bh = h as BandedGridHitInfo;
            h.hit = (GridHitTest)BandedGridHitTest.BandPanel;
            if (p.X < area.X + indicatorW) return;
            BandInfo found = null;
            foreach (BandInfo bi in bandLayout)
                if (BandBounds(bi).Contains(p) && (found == null || bi.Level > found.Level)) found = bi;
            if (found == null) return;
            if (bh != null) bh.Band = found.Band;
            h.hit = (GridHitTest)(p.X >= BandBounds(found).Right - 4 ? BandedGridHitTest.BandEdge : BandedGridHitTest.Band);
        }

        internal override void OnMouseDownCore(MouseEventArgs e)
        {
            BandedGridHitInfo h = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && h.HitTest == BandedGridHitTest.BandEdge && h.Band.OptionsBand.AllowSize)
            {
                sizingBand = h.Band; sizingStartX = e.X; sizingStartWidth = h.Band.Width;
                return;
            }
            base.OnMouseDownCore(e);
        }

        internal override void OnMouseMoveCore(MouseEventArgs e)
        {
            if (sizingBand != null) { sizingBand.Width = Math.Max(sizingBand.MinWidth, sizingStartWidth + e.X - sizingStartX); return; }
            base.OnMouseMoveCore(e);
            if (e.Button == MouseButtons.None && CalcHitInfo(e.Location).HitTest == BandedGridHitTest.BandEdge) GridControl.Cursor = Cursors.VSplit;
        }

        internal override void OnMouseUpCore(MouseEventArgs e)
        {
            if (sizingBand == null) { base.OnMouseUpCore(e); return; }
            GridBand b = sizingBand;
            sizingBand = null;
            if (b.Width != sizingStartWidth) BandWidthChanged?.Invoke(this, new BandEventArgs(b));
        }
    }

    /// <summary>
    /// This stub adds nothing to BandedGridView, so each band's columns still sit in one row.
    /// DevExpress's AdvBandedGridView can place a band's columns on several rows.
    /// </summary>
    public class AdvBandedGridView : BandedGridView { }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public enum BandedGridHitTest { None, ColumnButton, ColumnEdge, Column, ColumnPanel, RowIndicator, RowCell, Row, EmptyRow, HScrollBar, VScrollBar, Band, BandEdge, BandPanel }

    public class BandedGridHitInfo : GridHitInfo
    {
        public GridBand Band { get; internal set; }
        public new BandedGridHitTest HitTest { get { return (BandedGridHitTest)hit; } }
        public bool InBandPanel { get { return HitTest == BandedGridHitTest.Band || HitTest == BandedGridHitTest.BandEdge || HitTest == BandedGridHitTest.BandPanel; } }
    }
}
