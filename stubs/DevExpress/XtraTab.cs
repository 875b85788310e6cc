// Stand-in for DevExpress WinForms (DevExpress.XtraTab, DevExpress.XtraTab.ViewInfo): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    [Flags] public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }
    public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        /// <summary>
        /// HeaderHotTracked is never read here, so a header does not change under the mouse as it
        /// does in DevExpress.
        /// </summary>
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabPage : Panel
    {
        bool pageVisible = true;
        public XtraTabPage() { Visible = false; }
        public XtraTabControl TabControl { get; internal set; }
        public bool PageVisible { get { return pageVisible; } set { if (pageVisible == value) return; pageVisible = value; TabControl?.PageVisibleChanged(this); } }
        public bool PageEnabled { get; set; } = true;
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); TabControl?.LayoutPages(); }
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        readonly List<XtraTabPage> list = new List<XtraTabPage>();
        internal XtraTabPageCollection(XtraTabControl owner) { TabControl = owner; }
        public XtraTabControl TabControl { get; }
        public int Count { get { return list.Count; } }
        public XtraTabPage this[int index] { get { return list[index]; } }
        public int IndexOf(XtraTabPage page) { return list.IndexOf(page); }
        public bool Contains(XtraTabPage page) { return list.Contains(page); }
        public XtraTabPage Add(XtraTabPage page) { Insert(list.Count, page); return page; }
        public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) Add(p); }
        public void Insert(int index, XtraTabPage page)
        {
            if (list.Contains(page)) return;
            list.Insert(index, page);
            page.TabControl = TabControl;
            TabControl.PageAdded(page);
        }
        public void Remove(XtraTabPage page)
        {
            if (!list.Remove(page)) return;
            TabControl.PageRemoved(page);
            page.TabControl = null;
        }
        public void RemoveAt(int index) { Remove(list[index]); }
        public void Clear() { foreach (var p in list.ToArray()) Remove(p); }
        public IEnumerator<XtraTabPage> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    // A tab control that paints its own headers (one row, with Prev/Next arrows when they overflow).
    public class XtraTabControl : Control, ISupportInitialize
    {
        const int ArrowWidth = 16;
        XtraTabPage selected;
        TabHeaderLocation headerLocation;
        DefaultBoolean showTabHeader = DefaultBoolean.Default;
        int firstHeader;
        bool overflow, scaling;
        Rectangle headerArea;
        readonly Dictionary<XtraTabPage, Rectangle> headers = new Dictionary<XtraTabPage, Rectangle>();

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Size = new Size(300, 300);
        }

        public XtraTabPageCollection TabPages { get; }
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// LookAndFeel, BorderStyle, BorderStylePage and PaintStyleName are stored here but never
        /// read when drawing. In DevExpress they choose the skin, the borders and the header paint
        /// style.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public string PaintStyleName { get; set; }
        public TabButtons HeaderButtons { get; set; } = TabButtons.Default;
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }
        /// <summary>
        /// MultiLine is stored only, so the headers here always stay in one row. DevExpress wraps
        /// them into several rows when it is True.
        /// </summary>
        public DefaultBoolean MultiLine { get; set; } = DefaultBoolean.Default;
        public TabHeaderLocation HeaderLocation { get { return headerLocation; } set { headerLocation = value; LayoutPages(); } }
        public DefaultBoolean ShowTabHeader { get { return showTabHeader; } set { showTabHeader = value; LayoutPages(); } }
        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return selected != null && TabPages.Contains(selected) ? selected : null; }
            set
            {
                // The designer may name the page before adding it; it is selected once added.
                if (value == selected) return;
                if (value == null || !TabPages.Contains(value) || !value.PageVisible) { if (value != null && !TabPages.Contains(value)) selected = value; return; }
                var prev = SelectedTabPage;
                selected = value;
                LayoutPages();
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, value));
            }
        }

        public int SelectedTabPageIndex
        {
            get { return selected == null ? -1 : TabPages.IndexOf(selected); }
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        public void BeginInit() { }
        public void EndInit() { LayoutPages(); }

        // Header geometry, read by reflection (QuoteList).
        protected BaseTabControlViewInfo ViewInfo
        {
            get
            {
                LayoutPages();
                var all = new BaseTabPageViewInfoCollection();
                foreach (var p in TabPages) all.Add(new BaseTabPageViewInfo(p, headers.TryGetValue(p, out var r) ? r : Rectangle.Empty));
                return new BaseTabControlViewInfo(new BaseTabHeaderViewInfo(all), SelectedTabPageIndex);
            }
        }

        public XtraTabHitInfo CalcHitInfo(Point pt)
        {
            var hi = new XtraTabHitInfo();
            foreach (var kv in headers)
                if (kv.Value.Contains(pt)) { hi.Page = kv.Key; hi.HitTest = XtraTabHitTest.PageHeader; return hi; }
            if (headerArea.Contains(pt)) { hi.HitTest = XtraTabHitTest.None; return hi; }
            var sel = SelectedTabPage;
            if (sel != null && ClientRectangle.Contains(pt)) { hi.Page = sel; hi.HitTest = XtraTabHitTest.PageClient; }
            return hi;
        }

        internal void PageAdded(XtraTabPage page)
        {
            page.Visible = false;
            if (!Controls.Contains(page)) Controls.Add(page);
            // A page named by the designer before it was added waits in 'selected'.
            if (selected == null && page.PageVisible) SelectFirst(null);
            LayoutPages();
        }

        internal void PageRemoved(XtraTabPage page)
        {
            Controls.Remove(page);
            if (selected == page) { selected = null; SelectFirst(page); }
            LayoutPages();
        }

        internal void PageVisibleChanged(XtraTabPage page)
        {
            if (!page.PageVisible && selected == page) { selected = null; SelectFirst(page); }
            else if (page.PageVisible && SelectedTabPage == null) SelectFirst(null);
            LayoutPages();
        }

        void SelectFirst(XtraTabPage prev)
        {
            foreach (var p in TabPages)
                if (p.PageVisible && p != prev) { selected = p; SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, p)); return; }
        }

        bool HeadersShown { get { return showTabHeader != DefaultBoolean.False; } }
        bool Vertical { get { return headerLocation == TabHeaderLocation.Left || headerLocation == TabHeaderLocation.Right; } }
        Font HeaderFont { get { return AppearancePage.Header.Options.UseFont && AppearancePage.Header.Font != null ? AppearancePage.Header.Font : Font; } }

        // Places the header rectangles and shows the selected page in the rest of the client area.
        internal void LayoutPages()
        {
            headers.Clear();
            Rectangle client = ClientRectangle;
            headerArea = Rectangle.Empty;
            var visible = new List<XtraTabPage>();
            foreach (var p in TabPages) if (p.PageVisible) visible.Add(p);
            if (HeadersShown && visible.Count > 0)
            {
                int h = HeaderFont.Height + 6;
                var sizes = new List<int>();
                int total = 0, maxW = 0;
                foreach (var p in visible) { int w = TextRenderer.MeasureText(p.Text ?? "", HeaderFont).Width + 12; sizes.Add(w); total += w; maxW = Math.Max(maxW, w); }
                if (Vertical)
                {
                    headerArea = new Rectangle(headerLocation == TabHeaderLocation.Left ? 0 : client.Width - maxW, 0, maxW, client.Height);
                    int y = 0;
                    for (int i = 0; i < visible.Count; i++, y += h) headers[visible[i]] = new Rectangle(headerArea.X, y, maxW, h);
                    client = headerLocation == TabHeaderLocation.Left ? new Rectangle(maxW, 0, client.Width - maxW, client.Height) : new Rectangle(0, 0, client.Width - maxW, client.Height);
                }
                else
                {
                    headerArea = new Rectangle(0, headerLocation == TabHeaderLocation.Top ? 0 : client.Height - h, client.Width, h);
                    // The arrows show whenever the headers overflow, even with
                    // HeaderButtonsShowMode.Never or without Prev and Next in HeaderButtons, which
                    // DevExpress honours by hiding them. The Close button is never drawn here.
                    overflow = total > client.Width || HeaderButtonsShowMode == TabButtonShowMode.Always && (HeaderButtons & (TabButtons.Prev | TabButtons.Next)) != 0;
                    int room = overflow ? client.Width - 2 * ArrowWidth : client.Width;
                    firstHeader = Math.Max(0, Math.Min(firstHeader, visible.Count - 1));
                    int x = 0;
                    for (int i = firstHeader; i < visible.Count && x < room; i++) { headers[visible[i]] = new Rectangle(x, headerArea.Y, Math.Min(sizes[i], room - x), h); x += sizes[i]; }
                    client = headerLocation == TabHeaderLocation.Top ? new Rectangle(0, h, client.Width, client.Height - h) : new Rectangle(0, 0, client.Width, client.Height - h);
                }
            }
            var sel = SelectedTabPage;
            foreach (var p in TabPages)
            {
                if (p == sel && p.PageVisible)
                {
                    p.Bounds = client;
                    if (AppearancePage.PageClient.Options.UseBackColor) p.BackColor = AppearancePage.PageClient.BackColor;
                    p.Visible = true;
                }
                else p.Visible = false;
            }
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); if (e.AffectedControl == this) LayoutPages(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); if (!scaling) LayoutPages(); }
        // A form's auto-scale scales the selected page and what is on it after this control: resizing the page first
        // would move its anchored controls, which the scale then moves again.
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified) { scaling = true; base.ScaleControl(factor, specified); scaling = false; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && overflow && !Vertical && headerArea.Contains(e.Location) && e.X >= headerArea.Right - 2 * ArrowWidth)
            {
                firstHeader += e.X >= headerArea.Right - ArrowWidth ? 1 : -1;
                LayoutPages();
            }
            else
            {
                var hi = CalcHitInfo(e.Location);
                if (hi.HitTest == XtraTabHitTest.PageHeader && hi.Page.PageEnabled) SelectedTabPage = hi.Page;
            }
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var cache = new GraphicsCache(e.Graphics);
            var back = Appearance.Options.UseBackColor ? Appearance.BackColor : BackColor;
            using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, ClientRectangle);
            if (headerArea.IsEmpty) return;
            if (AppearancePage.Header.Options.UseBackColor) AppearancePage.Header.FillRectangle(cache, headerArea);
            var sel = SelectedTabPage;
            foreach (var kv in headers)
            {
                var app = kv.Key == sel ? AppearancePage.HeaderActive : kv.Key.PageEnabled ? AppearancePage.Header : AppearancePage.HeaderDisabled;
                var r = kv.Value;
                if (app.Options.UseBackColor) app.FillRectangle(cache, r);
                else e.Graphics.FillRectangle(kv.Key == sel ? SystemBrushes.Window : SystemBrushes.Control, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                var font = app.Options.UseFont && app.Font != null ? app.Font : HeaderFont;
                var fore = app.Options.UseForeColor ? app.ForeColor : kv.Key.PageEnabled ? ForeColor : SystemColors.GrayText;
                TextRenderer.DrawText(e.Graphics, kv.Key.Text, font, r, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
            if (overflow && !Vertical)
            {
                var prev = new Rectangle(headerArea.Right - 2 * ArrowWidth, headerArea.Y, ArrowWidth, headerArea.Height);
                ControlPaint.DrawScrollButton(e.Graphics, prev, ScrollButton.Left, ButtonState.Flat);
                ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(prev.Right, prev.Y, ArrowWidth, prev.Height), ScrollButton.Right, ButtonState.Flat);
            }
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public enum XtraTabHitTest { None, PageHeader, PageClient, PageHeaderButtons }

    public class BaseTabHitInfo
    {
        public XtraTabHitTest HitTest { get; set; }
    }

    public class XtraTabHitInfo : BaseTabHitInfo
    {
        public XtraTabPage Page { get; set; }
    }

    public class BaseTabPageViewInfo
    {
        public BaseTabPageViewInfo(XtraTabPage page, Rectangle bounds) { Page = page; Bounds = bounds; }
        public XtraTabPage Page { get; }
        public Rectangle Bounds { get; }
    }

    public class BaseTabPageViewInfoCollection : List<BaseTabPageViewInfo> { }

    public class BaseTabHeaderViewInfo
    {
        public BaseTabHeaderViewInfo(BaseTabPageViewInfoCollection allPages) { AllPages = allPages; }
        public BaseTabPageViewInfoCollection AllPages { get; }
    }

    public class BaseTabControlViewInfo
    {
        public BaseTabControlViewInfo(BaseTabHeaderViewInfo headerInfo, int selectedIndex) { HeaderInfo = headerInfo; SelectedTabPageIndex = selectedIndex; }
        public BaseTabHeaderViewInfo HeaderInfo { get; }
        public int SelectedTabPageIndex { get; }
    }
}
