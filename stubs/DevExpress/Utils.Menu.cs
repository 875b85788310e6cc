// Stand-in for DevExpress WinForms (DevExpress.Utils.Menu): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }
        public event EventHandler Click;
        public void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class DXMenuItemCollection : IEnumerable<DXMenuItem>
    {
        readonly List<DXMenuItem> list = new List<DXMenuItem>();
        public int Count { get { return list.Count; } }
        public DXMenuItem this[int i] { get { return list[i]; } }
        public DXMenuItem Add(DXMenuItem item) { list.Add(item); return item; }
        public void Remove(DXMenuItem item) { list.Remove(item); }
        public void Clear() { list.Clear(); }
        public IEnumerator<DXMenuItem> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
    }

    // A pop-up menu; ShowPopup shows its visible items in a ContextMenuStrip.
    public class DXPopupMenu : DXSubMenuItem
    {
        public void ShowPopup(Control control, Point pos)
        {
            var strip = new ContextMenuStrip();
            Fill(strip.Items, Items);
            strip.Closed += (s, e) => control.BeginInvoke(new MethodInvoker(strip.Dispose));
            strip.Show(control, pos);
        }

        static void Fill(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (var it in items)
            {
                if (!it.Visible) continue;
                if (it.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                var mi = new ToolStripMenuItem(it.Caption) { Enabled = it.Enabled };
                var item = it;
                if (it is DXSubMenuItem sub && sub.Items.Count > 0) Fill(mi.DropDownItems, sub.Items);
                else mi.Click += (s, e) => item.OnClick();
                target.Add(mi);
            }
        }
    }
}
