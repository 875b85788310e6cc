// Stand-in for DevExpress WinForms (DevExpress.XtraTabbedMdi): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTabbedMdi
{
    /// <summary>
    /// Imitates the DevExpress tabbed MDI manager with plain WinForms. A header strip is docked
    /// above the MDI area, and each child form becomes a page: its frame is removed, and it is
    /// stretched over the MDI client whenever it is added, activated or the client resizes.
    /// Clicking a header activates that child, and MDI activation moves the selection. Headers are
    /// painted as flat rectangles with centred text, using only the back colour, fore colour and
    /// font of the page appearance, not DevExpress skins. Clearing MdiParent puts the saved border
    /// styles back and forgets every page.
    /// </summary>
    public class XtraMdiTabPage
    {
        internal XtraMdiTabPage(Form child) { MdiChild = child; }
        public Form MdiChild { get; }
        public string Text { get { return MdiChild.Text; } }
        internal Rectangle Bounds;
    }

    public class XtraMdiTabPageCollection : IEnumerable<XtraMdiTabPage>
    {
        readonly List<XtraMdiTabPage> list = new List<XtraMdiTabPage>();
        public int Count { get { return list.Count; } }
        public XtraMdiTabPage this[int index] { get { return list[index]; } }
        public XtraMdiTabPage this[Form child] { get { return list.Find(p => p.MdiChild == child); } }
        public void Add(XtraMdiTabPage page) { list.Add(page); }
        public void Remove(XtraMdiTabPage page) { list.Remove(page); }
        public int IndexOf(XtraMdiTabPage page) { return list.IndexOf(page); }
        public bool Contains(XtraMdiTabPage page) { return list.Contains(page); }
        internal void Clear() { list.Clear(); }
        public IEnumerator<XtraMdiTabPage> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    // Shows the MDI children of MdiParent as tabs: one page per child, each child filling the MDI area without a frame.
    // Setting MdiParent to null gives the children their frames back (plain MDI).
    public class XtraTabbedMdiManager : Component
    {
        Form parent;
        MdiClient client;
        HeaderStrip strip;
        XtraMdiTabPage selected;
        readonly Dictionary<Form, FormBorderStyle> borders = new Dictionary<Form, FormBorderStyle>();

        public XtraTabbedMdiManager() { }
        public XtraTabbedMdiManager(IContainer container) { container?.Add(this); }

        public XtraMdiTabPageCollection Pages { get; } = new XtraMdiTabPageCollection();
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public event EventHandler SelectedPageChanged;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        public XtraMdiTabPage SelectedPage
        {
            get { return selected; }
            set { if (value != null && Pages.Contains(value)) value.MdiChild.Activate(); }
        }

        public Form MdiParent
        {
            get { return parent; }
            set
            {
                if (parent == value) return;
                if (parent != null) Detach();
                parent = value;
                if (parent != null) Attach();
            }
        }

        // Coordinates are those of the header strip, as in MouseUp.
        public BaseTabHitInfo CalcHitInfo(Point pt)
        {
            var hi = new XtraTabHitInfo { HitTest = XtraTabHitTest.None };
            foreach (var p in Pages) if (p.Bounds.Contains(pt)) { hi.HitTest = XtraTabHitTest.PageHeader; break; }
            return hi;
        }

        void Attach()
        {
            if (strip == null)
            {
                strip = new HeaderStrip(this) { Dock = DockStyle.Top };
                strip.MouseDown += (s, e) => { OnHeaderDown(e); MouseDown?.Invoke(this, e); };
                strip.MouseUp += (s, e) => MouseUp?.Invoke(this, e);
            }
            parent.Controls.Add(strip);
            parent.MdiChildActivate += Parent_MdiChildActivate;
            parent.Load += Parent_Sync;
            parent.HandleCreated += Parent_Sync;
            Sync();
        }

        void Detach()
        {
            parent.MdiChildActivate -= Parent_MdiChildActivate;
            parent.Load -= Parent_Sync;
            parent.HandleCreated -= Parent_Sync;
            if (client != null) { client.ControlAdded -= Client_ControlAdded; client.Resize -= Client_Resize; client = null; }
            parent.Controls.Remove(strip);
            foreach (var p in Pages)
            {
                var f = p.MdiChild;
                f.FormClosed -= Child_FormClosed; f.TextChanged -= Child_TextChanged;
                if (!f.IsDisposed && borders.TryGetValue(f, out var b)) f.FormBorderStyle = b;
            }
            borders.Clear();
            Pages.Clear();
            SetSelected(null);
        }

        void Parent_Sync(object sender, EventArgs e) { Sync(); }

        // Finds the MDI area and takes in every child not yet shown as a page.
        void Sync()
        {
            if (parent == null) return;
            if (client == null)
                foreach (Control c in parent.Controls)
                    if (c is MdiClient m) { client = m; client.ControlAdded += Client_ControlAdded; client.Resize += Client_Resize; break; }
            if (client != null) { parent.Controls.SetChildIndex(strip, 0); parent.Controls.SetChildIndex(client, 0); }
            else parent.Controls.SetChildIndex(strip, 0);
            if (parent.IsMdiContainer) foreach (var f in parent.MdiChildren) AddPage(f);
            strip.Visible = true;
            if (parent.ActiveMdiChild != null) SetSelected(Pages[parent.ActiveMdiChild]);
            strip.UpdateHeaders();
        }

        void Client_ControlAdded(object sender, ControlEventArgs e) { if (e.Control is Form f) AddPage(f); }
        void Client_Resize(object sender, EventArgs e) { foreach (var p in Pages) Fit(p.MdiChild); }

        void Fit(Form f)
        {
            if (client == null || f.IsDisposed) return;
            if (f.WindowState != FormWindowState.Normal) f.WindowState = FormWindowState.Normal;
            if (f.Bounds == client.ClientRectangle) return;
            // Mono lays the anchored children of a scrolling panel out in its scrolled area, which keeps whatever once
            // overflowed it (a form scaled to Mono's font is larger than its page): they are fitted with scrolling off.
            var scrolling = new List<ScrollableControl>();
            FindScrolling(f, scrolling);
            foreach (var c in scrolling) c.AutoScroll = false;
            f.Bounds = client.ClientRectangle;
            foreach (var c in scrolling) c.AutoScroll = true;
        }

        static void FindScrolling(Control parent, List<ScrollableControl> found)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is ScrollableControl s && s.AutoScroll) found.Add(s);
                FindScrolling(c, found);
            }
        }

        void AddPage(Form f)
        {
            if (Pages[f] != null || f.IsDisposed) return;
            Pages.Add(new XtraMdiTabPage(f));
            if (!borders.ContainsKey(f)) borders[f] = f.FormBorderStyle;
            f.FormBorderStyle = FormBorderStyle.None;
            f.FormClosed += Child_FormClosed;
            f.TextChanged += Child_TextChanged;
            Fit(f);
            strip.UpdateHeaders();
        }

        void Child_TextChanged(object sender, EventArgs e) { strip.UpdateHeaders(); }

        void Child_FormClosed(object sender, FormClosedEventArgs e)
        {
            var f = (Form)sender;
            var p = Pages[f];
            if (p == null) return;
            f.FormClosed -= Child_FormClosed; f.TextChanged -= Child_TextChanged;
            borders.Remove(f);
            Pages.Remove(p);
            if (selected == p) SetSelected(parent?.ActiveMdiChild != null && parent.ActiveMdiChild != f ? Pages[parent.ActiveMdiChild] : null);
            strip.UpdateHeaders();
        }

        void Parent_MdiChildActivate(object sender, EventArgs e)
        {
            var f = parent.ActiveMdiChild;
            if (f == null) return;
            AddPage(f);
            Fit(f);
            SetSelected(Pages[f]);
        }

        void SetSelected(XtraMdiTabPage page)
        {
            if (selected == page) return;
            selected = page;
            strip?.UpdateHeaders();
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnHeaderDown(MouseEventArgs e)
        {
            foreach (var p in Pages)
                if (p.Bounds.Contains(e.Location)) { p.MdiChild.BringToFront(); p.MdiChild.Activate(); SetSelected(p); break; }
        }

        // The row of page headers above the MDI area.
        class HeaderStrip : Control
        {
            readonly XtraTabbedMdiManager owner;
            public HeaderStrip(XtraTabbedMdiManager owner)
            {
                this.owner = owner;
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
                Height = Font.Height + 8;
            }

            Font FontOf(Utils.AppearanceObject app) { return app.Options.UseFont && app.Font != null ? app.Font : Font; }

            // Places the headers left to right.
            public void UpdateHeaders()
            {
                int x = 0;
                foreach (var p in owner.Pages)
                {
                    int w = TextRenderer.MeasureText(p.Text ?? "", FontOf(p == owner.selected ? owner.AppearancePage.HeaderActive : owner.AppearancePage.Header)).Width + 16;
                    p.Bounds = new Rectangle(x, 2, w, Height - 2);
                    x += w;
                }
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                var g = e.Graphics;
                var ap = owner.AppearancePage;
                var cache = new Utils.Drawing.GraphicsCache(g);
                g.FillRectangle(SystemBrushes.Control, ClientRectangle);
                if (ap.Header.Options.UseBackColor) ap.Header.FillRectangle(cache, ClientRectangle);
                foreach (var p in owner.Pages)
                {
                    var app = p == owner.selected ? ap.HeaderActive : ap.Header;
                    var font = FontOf(app);
                    if (app.Options.UseBackColor) app.FillRectangle(cache, p.Bounds);
                    else g.FillRectangle(p == owner.selected ? SystemBrushes.Window : SystemBrushes.Control, p.Bounds);
                    g.DrawRectangle(SystemPens.ControlDark, p.Bounds.X, p.Bounds.Y, p.Bounds.Width - 1, p.Bounds.Height - 1);
                    TextRenderer.DrawText(g, p.Text, font, p.Bounds, app.Options.UseForeColor ? app.ForeColor : ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                }
            }
        }
    }
}
