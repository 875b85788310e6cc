// Stand-in for DevExpress WinForms (DevExpress.Utils.Drawing, .Drawing.Animation): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public Graphics Graphics { get; }
    }

    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
    }

    public class IndicatorObjectInfoArgs : ObjectInfoArgs
    {
        public string DisplayText { get; set; }
        public int ImageIndex { get; set; } = -1;
        public bool IsRowIndicator { get; set; }
    }

    // Paints a plain raised element; subclasses paint their kind.
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e)
        {
            if (e?.Graphics == null || e.Bounds.Width <= 0 || e.Bounds.Height <= 0) return;
            ControlPaint.DrawButton(e.Graphics, e.Bounds, ButtonState.Normal);
        }
    }

    // Paints the sort arrow of a column header.
    public class SortedShapeObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            if (e?.Graphics == null || e.Bounds.Width <= 0 || e.Bounds.Height <= 0) return;
            var r = e.Bounds; bool asc = (e as SortedShapeObjectInfoArgs)?.Ascending ?? true;
            int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2, h = Math.Min(4, r.Height / 2);
            Point[] p = asc ? new[] { new Point(cx - h, cy + h / 2), new Point(cx + h, cy + h / 2), new Point(cx, cy - h / 2 - 1) }
                            : new[] { new Point(cx - h, cy - h / 2), new Point(cx + h, cy - h / 2), new Point(cx, cy + h / 2 + 1) };
            e.Graphics.FillPolygon(SystemBrushes.ControlDarkDark, p);
        }
    }

    public class SortedShapeObjectInfoArgs : ObjectInfoArgs
    {
        public bool Ascending { get; set; } = true;
    }

    public class DrawElementInfo
    {
        public DrawElementInfo(ObjectPainter painter, ObjectInfoArgs info) { ElementPainter = painter; ElementInfo = info; }
        public ObjectPainter ElementPainter { get; set; }
        public ObjectInfoArgs ElementInfo { get; set; }
    }

    public class DrawElementInfoCollection : IEnumerable<DrawElementInfo>
    {
        readonly List<DrawElementInfo> list = new List<DrawElementInfo>();
        public int Count { get { return list.Count; } }
        public DrawElementInfo this[int i] { get { return list[i]; } }
        public void Add(DrawElementInfo info) { list.Add(info); }
        public void Clear() { list.Clear(); }
        // Draws every element, offset by 'offset', with the owner's cache.
        public void DrawObjects(ObjectInfoArgs owner, GraphicsCache cache, Point offset)
        {
            foreach (var d in list)
            {
                if (d.ElementPainter == null || d.ElementInfo == null) continue;
                var b = d.ElementInfo.Bounds;
                d.ElementInfo.Cache = cache;
                d.ElementInfo.Bounds = new Rectangle(b.X + offset.X, b.Y + offset.Y, b.Width, b.Height);
                d.ElementPainter.DrawObject(d.ElementInfo);
                d.ElementInfo.Bounds = b;
            }
        }
        public IEnumerator<DrawElementInfo> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DevExpress.Utils.Drawing.Animation
{
    public interface ISupportXtraAnimation
    {
        bool CanAnimate { get; }
        Control OwnerControl { get; }
    }
}
