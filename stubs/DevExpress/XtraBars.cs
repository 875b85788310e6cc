// Stand-in for DevExpress WinForms (DevExpress.XtraBars): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing.Animation;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    // The values are cast from combo-box indexes: keep them.
    public enum BarDockStyle { None = 0, Left = 1, Top = 2, Right = 3, Bottom = 4, Standalone = 5 }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemLinkAlignment { Default, Left, Right }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class HighlightedLinkChangedEventArgs : EventArgs
    {
        public HighlightedLinkChangedEventArgs(BarItemLink link, BarItemLink prevLink) { Link = link; PrevLink = prevLink; }
        public BarItemLink Link { get; }
        public BarItemLink PrevLink { get; }
    }
    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);

    // One showing of an item on a bar or menu; View is the ToolStripItem that shows it.
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public ToolStripItem View { get; internal set; }
        // Bounds within the bar or menu that shows the link.
        public Rectangle Bounds { get { return View != null ? View.Bounds : Rectangle.Empty; } }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; set; }
        public bool BeginGroup { get; set; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
        internal event EventHandler Changed;
        public new void Add(LinkPersistInfo info) { base.Add(info); Changed?.Invoke(this, EventArgs.Empty); }
        public new void AddRange(IEnumerable<LinkPersistInfo> infos) { base.AddRange(infos); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public abstract class BarItem : Component
    {
        string caption = "", hint;
        bool enabled = true;
        BarItemVisibility visibility = BarItemVisibility.Always;
        Image glyph;
        int imageIndex = -1;
        internal readonly List<BarItemLink> links = new List<BarItemLink>();

        public BarManager Manager { get; set; }
        public string Name { get; set; } = "";
        // Right: its links sit at the right end of a bar, the first one rightmost.
        public BarItemLinkAlignment Alignment { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Description { get; set; }
        public string Caption { get { return caption; } set { caption = value ?? ""; UpdateViews(); } }
        public string Hint { get { return hint; } set { hint = value; UpdateViews(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateViews(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; UpdateViews(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; UpdateViews(); } }

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;

        internal bool IsShown { get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; } }

        // Raised when the user clicks a link of the item.
        public virtual void PerformClick() { OnClick(null); }
        internal virtual void OnClick(BarItemLink link)
        {
            var e = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, e);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }

        internal BarItemLink CreateLink(bool beginGroup, bool inMenu, bool inStatus)
        {
            var link = new BarItemLink(this, beginGroup);
            link.View = CreateView(link, inMenu, inStatus);
            link.View.MouseEnter += (s, e) => Manager?.SetHighlighted(link);
            link.View.MouseLeave += (s, e) => Manager?.SetHighlighted(null);
            links.Add(link);
            UpdateView(link.View);
            return link;
        }
        internal void DropLink(BarItemLink link) { links.Remove(link); link.View?.Dispose(); link.View = null; }

        protected virtual ToolStripItem CreateView(BarItemLink link, bool inMenu, bool inStatus)
        {
            ToolStripItem v = inMenu ? new ToolStripMenuItem() : inStatus ? (ToolStripItem)new ToolStripStatusLabel { IsLink = false } : new ToolStripButton();
            // A menu closes, and what it covered is drawn again, before its item's click is raised.
            v.Click += (s, e) => { if (inMenu) { Manager?.CloseMenus(); Application.DoEvents(); } OnClick(link); };
            return v;
        }

        protected virtual void UpdateView(ToolStripItem v)
        {
            v.Text = caption;
            v.ToolTipText = string.IsNullOrEmpty(hint) ? null : hint;
            v.Enabled = enabled;
            v.Available = IsShown;
            Image img = glyph;
            if (img == null && imageIndex >= 0 && Manager?.Images != null && imageIndex < Manager.Images.Images.Count) img = Manager.Images.Images[imageIndex];
            v.Image = img;
            if (v is ToolStripButton && img != null) v.DisplayStyle = ToolStripItemDisplayStyle.Image;
        }

        protected void UpdateViews() { foreach (var l in links.ToArray()) if (l.View != null) UpdateView(l.View); }
    }

    public class BarButtonItem : BarItem { }

    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public int GroupIndex { get; set; }
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                UpdateViews();
                // Items of one group exclude each other.
                if (value && GroupIndex != 0 && Manager != null)
                    foreach (BarItem i in Manager.Items)
                        if (i != this && i is BarCheckItem c && c.GroupIndex == GroupIndex) c.Checked = false;
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        internal override void OnClick(BarItemLink link)
        {
            // A grouped item stays checked when clicked again.
            if (!(GroupIndex != 0 && isChecked)) Checked = !isChecked;
            base.OnClick(link);
        }

        protected override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            if (v is ToolStripMenuItem m) m.Checked = isChecked;
            else if (v is ToolStripButton b) b.Checked = isChecked;
        }
    }

    public class BarStaticItem : BarItem
    {
        public bool AutoSize { get; set; } = true;
        public int Width { get; set; }
        /// <summary>
        /// Stored only: the label made for the item keeps the ToolStripLabel default alignment,
        /// whereas DevExpress aligns the static item's text by this value.
        /// </summary>
        public StringAlignment TextAlignment { get; set; }
        protected override ToolStripItem CreateView(BarItemLink link, bool inMenu, bool inStatus)
        {
            var v = inStatus ? new ToolStripStatusLabel() : new ToolStripLabel();
            if (!AutoSize && Width > 0) { v.AutoSize = false; v.Width = Width; }
            return v;
        }
    }

    // An editor on a bar. A radio group shows as a drop-down of checked choices, anything else as its value's text.
    public class BarEditItem : BarItem
    {
        object editValue;
        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set { if (Equals(editValue, value)) return; editValue = value; UpdateViews(); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        protected override ToolStripItem CreateView(BarItemLink link, bool inMenu, bool inStatus)
        {
            if (Edit is RepositoryItemRadioGroup rg)
            {
                var v = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                foreach (var ri in rg.Items)
                {
                    var item = ri;
                    var choice = new ToolStripMenuItem(ri.Description) { Tag = ri };
                    choice.Click += (s, e) =>
                    {
                        if (Equals(editValue, item.Value)) return;
                        if (rg.RaiseEditValueChanging(this, editValue, item.Value)) { EditValue = item.Value; rg.RaiseEditValueChanged(this); }
                    };
                    v.DropDownItems.Add(choice);
                }
                return v;
            }
            if (Edit is RepositoryItemMarqueeProgressBar)
                return new ToolStripProgressBar { Style = ProgressBarStyle.Marquee, Width = Width > 0 ? Width : 100 };
            ToolStripItem l = inStatus ? new ToolStripStatusLabel() : new ToolStripLabel();
            if (Width > 0) { l.AutoSize = false; l.Width = Width; }
            return l;
        }

        protected override void UpdateView(ToolStripItem v)
        {
            base.UpdateView(v);
            string text = editValue == null ? "" : Convert.ToString(editValue);
            if (Edit is RepositoryItemRadioGroup && v is ToolStripDropDownItem d)
            {
                foreach (ToolStripItem c in d.DropDownItems)
                    if (c is ToolStripMenuItem m && m.Tag is RadioGroupItem ri) { m.Checked = Equals(ri.Value, editValue); if (m.Checked && string.IsNullOrEmpty(Caption)) v.Text = ri.Description; }
            }
            else if (v is ToolStripProgressBar) v.ToolTipText = text;
            else v.Text = string.IsNullOrEmpty(Caption) ? text : Caption + " " + text;
        }
    }

    // A drop-down menu of links; its list is built each time it opens.
    public class BarSubItem : BarItem
    {
        readonly List<BarItemLink> shown = new List<BarItemLink>();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        /// <summary>
        /// The link returned here is never shown: each opening of the drop-down makes new links, so
        /// this one keeps a null View and an empty Bounds. In DevExpress it is the link added to
        /// the sub item's links, with real bounds once shown.
        /// </summary>
        public BarItemLink AddItem(BarItem item)
        {
            if (item.Manager == null) item.Manager = Manager;
            if (Manager != null && !Manager.Items.Contains(item)) Manager.Items.Add(item);
            LinksPersistInfo.Add(new LinkPersistInfo(item));
            return new BarItemLink(item, false);
        }

        internal override void OnClick(BarItemLink link) { }

        protected override ToolStripItem CreateView(BarItemLink link, bool inMenu, bool inStatus)
        {
            ToolStripDropDownItem v = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            v.DropDownItems.Add(new ToolStripSeparator()); // a placeholder so the arrow and the opening event work
            // Pressing the sub item opens its drop-down: that raises ItemPress and ItemClick, then Popup.
            v.DropDownOpening += (s, e) => { Fill(v.DropDownItems, LinksPersistInfo, shown, Manager); base.OnClick(link); Popup?.Invoke(this, EventArgs.Empty); };
            v.DropDownClosed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return v;
        }

        internal static void Fill(ToolStripItemCollection target, LinksInfo infos, List<BarItemLink> shown, BarManager manager)
        {
            foreach (var l in shown) l.Item.DropLink(l);
            shown.Clear();
            target.Clear();
            foreach (var info in infos)
            {
                if (info.Item == null) continue;
                if (info.Item.Manager == null) info.Item.Manager = manager;
                var link = info.Item.CreateLink(info.BeginGroup, true, false);
                shown.Add(link);
                if (info.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(link.View);
            }
        }
    }

    public class BarItems : IEnumerable<BarItem>
    {
        readonly BarManager manager;
        readonly List<BarItem> list = new List<BarItem>();
        internal BarItems(BarManager manager) { this.manager = manager; }
        public int Count { get { return list.Count; } }
        public BarItem this[int i] { get { return list[i]; } }
        public bool Contains(BarItem item) { return list.Contains(item); }
        public void Add(BarItem item) { if (list.Contains(item)) return; list.Add(item); item.Manager = manager; }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        /// <summary>
        /// Only takes the item out of the list: links already made keep showing on their bars and
        /// menus, and the item keeps its Manager. In DevExpress, removing an item from the manager
        /// also removes its links.
        /// </summary>
        public void Remove(BarItem item) { list.Remove(item); }
        public IEnumerator<BarItem> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>
    /// Only DrawSizeGrip is read, when a status bar's strip is made. MultiLine, UseWholeRow,
    /// DrawDragBorder and AllowQuickCustomization change nothing here. DevExpress wraps a MultiLine
    /// bar's items onto more lines and stretches a UseWholeRow bar over its row.
    /// </summary>
    public class BarOptions
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawSizeGrip { get; set; }
    }

    // A bar: a ToolStrip (MenuStrip for the main menu, StatusStrip for the status bar, in the 8.25 pt default font as DevExpress draws it) in its dock control, or in a small tool window when floating.
    public class Bar : ISupportXtraAnimation
    {
        bool visible = true;
        BarDockStyle dockStyle = BarDockStyle.Top;
        Point floatLocation;
        readonly List<BarItemLink> shown = new List<BarItemLink>();
        ToolStrip strip;
        Form floatForm;

        public Bar() { LinksPersistInfo.Changed += (s, e) => { if (strip != null) FillStrip(); }; }

        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        /// <summary>
        /// Read only when the strip or the floating window is made, so a later change is not shown.
        /// DevExpress shows a new bar caption at once.
        /// </summary>
        public string Text { get; set; }
        public int DockRow { get; set; }
        public int DockCol { get; set; }
        public Size FloatSize { get; set; }
        /// <summary>
        /// Stored only: no code here lets the user drag a bar, so a bar moves only when DockStyle
        /// or FloatLocation is set in code. In DevExpress the user drags bars between docks and
        /// floating, limited by this value.
        /// </summary>
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public event EventHandler VisibleChanged;

        public bool Visible
        {
            get { return visible; }
            set { if (visible == value) return; visible = value; Manager?.Place(); VisibleChanged?.Invoke(this, EventArgs.Empty); }
        }
        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set { if (dockStyle == value) return; dockStyle = value; Manager?.Place(); }
        }
        public Point FloatLocation
        {
            get { return floatLocation; }
            set { floatLocation = value; if (floatForm != null) floatForm.Location = value; }
        }

        bool ISupportXtraAnimation.CanAnimate { get { return true; } }
        // The control that shows the bar.
        public Control OwnerControl { get { return Strip; } }

        internal ToolStrip Strip
        {
            get
            {
                if (strip == null)
                {
                    bool main = Manager?.MainMenu == this, status = Manager?.StatusBar == this;
                    strip = main ? new AltMenuStrip() : status ? new StatusStrip { Font = Control.DefaultFont, SizingGrip = OptionsBar.DrawSizeGrip, Padding = new Padding(1, 0, OptionsBar.DrawSizeGrip ? 14 : 1, 0) } : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                    strip.Dock = System.Windows.Forms.DockStyle.None;
                    strip.AutoSize = true;
                    strip.Text = Text;
                    strip.Tag = this;
                    if (Manager?.Images != null) strip.ImageList = Manager.Images;
                    FillStrip();
                }
                return strip;
            }
        }

        void FillStrip()
        {
            bool main = strip is MenuStrip, status = strip is StatusStrip;
            foreach (var l in shown) l.Item.DropLink(l);
            shown.Clear();
            strip.Items.Clear();
            foreach (var info in LinksPersistInfo)
            {
                if (info.Item == null) continue;
                if (info.Item.Manager == null) info.Item.Manager = Manager;
                var link = info.Item.CreateLink(info.BeginGroup, main, status);
                link.View.Alignment = info.Item.Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
                shown.Add(link);
                if (info.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(link.View);
            }
        }

        // Puts the strip into its dock control, or a floating tool window for DockStyle.None.
        internal void Place(Form form, BarDockControl dock)
        {
            var s = Strip;
            bool vertical = dockStyle == BarDockStyle.Left || dockStyle == BarDockStyle.Right;
            s.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            if (dockStyle == BarDockStyle.None && form != null)
            {
                if (floatForm == null || floatForm.IsDisposed)
                {
                    floatForm = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Text = Text };
                    floatForm.FormClosing += (o, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Visible = false; } };
                    floatForm.Owner = form;
                }
                floatForm.Location = floatLocation;
                if (s.Parent != floatForm) { s.Parent?.Controls.Remove(s); floatForm.Controls.Add(s); }
                s.Dock = System.Windows.Forms.DockStyle.Fill;
                s.AutoSize = false;
                // FloatSize is the floating bar's size, grown where its items need more (DevExpress wraps them instead).
                var size = BarDockControl.Measure(s);
                floatForm.ClientSize = new Size(Math.Max(size.Width, FloatSize.Width), Math.Max(size.Height, FloatSize.Height));
                s.Visible = visible;
                if (visible && form.Visible) floatForm.Show(); else floatForm.Hide();
                return;
            }
            floatForm?.Hide();
            if (dock == null) return;
            if (s.Parent != dock) { s.Parent?.Controls.Remove(s); dock.Controls.Add(s); }
            s.Dock = System.Windows.Forms.DockStyle.None;
            s.AutoSize = false;
            s.Visible = visible;
            dock.Rows.Add(s);
        }

        // Drops the strip so that the next placement makes one of the right kind.
        internal void ResetStrip()
        {
            if (strip == null) return;
            foreach (var l in shown) l.Item.DropLink(l);
            shown.Clear();
            strip.Parent?.Controls.Remove(strip);
            strip.Dispose();
            strip = null;
        }

        internal void ShowFloating(bool show) { if (floatForm != null && dockStyle == BarDockStyle.None && visible) { if (show) floatForm.Show(); else floatForm.Hide(); } }

        // The main menu opens on its mnemonics only with Alt, as a Windows menu bar does (Mono's MenuStrip takes the bare letter).
        class AltMenuStrip : MenuStrip
        {
            protected override bool ProcessMnemonic(char charCode) { return (ModifierKeys & Keys.Alt) != 0 && base.ProcessMnemonic(charCode); }
        }
    }

    /// <summary>
    /// Only Add and AddRange are replaced. Remove, Insert and the indexer setter are
    /// List&lt;Bar&gt;'s own, so they neither set the bar's Manager nor run Place. A removed bar's
    /// strip stays on its dock control, whereas in DevExpress removing a bar takes it off the form.
    /// </summary>
    public class Bars : List<Bar>
    {
        readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public new void Add(Bar bar) { base.Add(bar); bar.Manager = manager; manager.Place(); }
        public new void AddRange(IEnumerable<Bar> bars) { foreach (var b in bars) Add(b); }
        public Bar this[string name] { get { return Find(b => b.BarName == name); } }
    }

    // One of the four edges of the form that hold bars; it stacks its bars in row order and sizes itself to them.
    public class BarDockControl : Panel
    {
        bool fitting;
        internal readonly List<ToolStrip> Rows = new List<ToolStrip>();
        public BarDockControl() { Size = Size.Empty; TabStop = false; }
        internal BarDockStyle DockStyle2 { get; set; }
        bool Vertical { get { return DockStyle2 == BarDockStyle.Left || DockStyle2 == BarDockStyle.Right; } }
        protected override void OnResize(EventArgs e) { base.OnResize(e); Fit(); }

        /// <summary>
        /// Every visible strip gets a row of its own that spans the dock control, so bars sharing a
        /// DockRow are stacked and DockCol is not used. DevExpress puts the bars of one DockRow
        /// side by side in DockCol order.
        /// </summary>
        internal void Fit()
        {
            if (fitting) return;
            fitting = true;
            int pos = 0;
            foreach (var s in Rows)
            {
                if (s.Parent != this || !(s.Tag is Bar b && b.Visible)) continue;
                var pref = Measure(s);
                if (Vertical) { s.SetBounds(pos, 0, pref.Width, Height); pos += pref.Width; }
                else { s.SetBounds(0, pos, Width, pref.Height); pos += pref.Height; }
            }
            if (Vertical) Width = pos; else Height = pos;
            fitting = false;
        }

        static readonly int minHeight = new ToolStrip().Height;

        // The size a strip's items take, a horizontal bar at least as tall as an empty tool strip (bars of one font have
        // one height, whatever their text). Mono's ToolStrip.GetPreferredSize follows the strip's current size instead.
        internal static Size Measure(ToolStrip s)
        {
            bool vertical = s.LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow;
            int along = 0, across = 0;
            foreach (ToolStripItem i in s.Items)
            {
                if (!i.Available) continue;
                var p = i.GetPreferredSize(Size.Empty);
                along += vertical ? p.Height + i.Margin.Vertical : p.Width + i.Margin.Horizontal;
                across = Math.Max(across, vertical ? p.Width + i.Margin.Horizontal : p.Height + i.Margin.Vertical);
            }
            return vertical ? new Size(across + s.Padding.Horizontal, along + s.Padding.Vertical) : new Size(along + s.Padding.Horizontal, Math.Max(minHeight, across + s.Padding.Vertical));
        }
    }

    public class BarDockControls : List<BarDockControl>
    {
        readonly BarManager manager;
        internal BarDockControls(BarManager manager) { this.manager = manager; }
        public new void Add(BarDockControl dock) { base.Add(dock); manager.Place(); }
        public BarDockControl For(BarDockStyle side)
        {
            foreach (var d in this) if (d.DockStyle2 == side) return d;
            return null;
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        static readonly BarDockStyle[] order = { BarDockStyle.Top, BarDockStyle.Bottom, BarDockStyle.Left, BarDockStyle.Right };
        Form form;
        Bar mainMenu, statusBar;
        int initCount;
        BarItemLink highlighted;
        readonly List<PopupMenu> popups = new List<PopupMenu>();

        public BarManager() { Items = new BarItems(this); Bars = new Bars(this); DockControls = new BarDockControls(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public BarItems Items { get; }
        public Bars Bars { get; }
        public BarDockControls DockControls { get; }
        // The main menu shows as a MenuStrip, the status bar as a StatusStrip.
        public Bar MainMenu { get { return mainMenu; } set { var old = mainMenu; mainMenu = value; old?.ResetStrip(); value?.ResetStrip(); Place(); } }
        public Bar StatusBar { get { return statusBar; } set { var old = statusBar; statusBar = value; old?.ResetStrip(); value?.ResetStrip(); Place(); } }
        public ImageList Images { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// These flags are only stored: no customization window or toolbar list pop-up is offered
        /// here, as DevExpress offers when they are true.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public event ItemClickEventHandler ItemClick;
        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

        public Form Form
        {
            get { return form; }
            set { form = value; if (form != null) form.VisibleChanged += (s, e) => { foreach (var b in Bars) b.ShowFloating(form.Visible); }; Place(); }
        }

        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; Place(); }

        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }

        internal void SetHighlighted(BarItemLink link)
        {
            if (highlighted == link) return;
            var prev = highlighted; highlighted = link;
            HighlightedLinkChanged?.Invoke(this, new HighlightedLinkChangedEventArgs(link, prev));
        }

        internal void Register(PopupMenu p) { if (!popups.Contains(p)) popups.Add(p); }

        // Closes every open menu of the bars and pop-up menus.
        public void CloseMenus()
        {
            foreach (var b in Bars)
                if (b.OwnerControl is ToolStrip s)
                    foreach (ToolStripItem i in s.Items) if (i is ToolStripDropDownItem d) Close(d);
            foreach (var p in popups) p.HidePopup();
        }

        static void Close(ToolStripDropDownItem d)
        {
            foreach (ToolStripItem i in d.DropDownItems) if (i is ToolStripDropDownItem c) Close(c);
            if (d.DropDown.Visible) d.HideDropDown();
        }

        // Gives each dock control its side and places every bar; runs again when a bar is shown, hidden or moved.
        internal void Place()
        {
            if (initCount > 0 || form == null) return;
            for (int i = 0; i < DockControls.Count; i++)
            {
                var d = DockControls[i];
                if (d.DockStyle2 == BarDockStyle.None)
                {
                    d.DockStyle2 = d.Dock == DockStyle.Top ? BarDockStyle.Top : d.Dock == DockStyle.Bottom ? BarDockStyle.Bottom : d.Dock == DockStyle.Left ? BarDockStyle.Left : d.Dock == DockStyle.Right ? BarDockStyle.Right : i < order.Length ? order[i] : BarDockStyle.Top;
                    d.Dock = d.DockStyle2 == BarDockStyle.Top ? DockStyle.Top : d.DockStyle2 == BarDockStyle.Bottom ? DockStyle.Bottom : d.DockStyle2 == BarDockStyle.Left ? DockStyle.Left : DockStyle.Right;
                }
            }
            foreach (var side in order)
                if (DockControls.For(side) == null && Bars.Exists(b => b.DockStyle == side))
                {
                    var d = new BarDockControl { DockStyle2 = side, Dock = side == BarDockStyle.Top ? DockStyle.Top : side == BarDockStyle.Bottom ? DockStyle.Bottom : side == BarDockStyle.Left ? DockStyle.Left : DockStyle.Right };
                    DockControls.Add(d);
                    form.Controls.Add(d);
                }
            // Rows run top to bottom (left to right); bars of one row keep their order in Bars.
            var sorted = new List<Bar>(Bars);
            sorted.Sort((a, b) => a.DockRow != b.DockRow ? a.DockRow.CompareTo(b.DockRow) : Bars.IndexOf(a).CompareTo(Bars.IndexOf(b)));
            foreach (var d in DockControls) d.Rows.Clear();
            // A Standalone bar is put in the top dock control; in DevExpress it is shown in a
            // StandaloneBarDockControl of its own.
            foreach (var b in sorted) b.Place(form, DockControls.For(b.DockStyle == BarDockStyle.Standalone ? BarDockStyle.Top : b.DockStyle));
            foreach (var d in DockControls) d.Fit();
            form.PerformLayout();
        }
    }

    // A context menu of links, shown at a screen point.
    public class PopupMenu : Component, ISupportInitialize
    {
        readonly List<BarItemLink> shown = new List<BarItemLink>();
        ContextMenuStrip menu;
        BarManager manager;
        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }
        public string Name { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarManager Manager { get { return manager; } set { manager = value; manager?.Register(this); } }
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public void ShowPopup(Point screenPoint)
        {
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                menu.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            }
            BarSubItem.Fill(menu.Items, LinksPersistInfo, shown, manager);
            Popup?.Invoke(this, EventArgs.Empty);
            menu.Show(screenPoint);
        }
        public void HidePopup() { if (menu != null && menu.Visible) menu.Close(); }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) menu?.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevExpress.XtraBars.Alerter { internal static class AlerterNamespace { } }      // named in `using` lines only
namespace DevExpress.XtraBars.Docking { internal static class DockingNamespace { } }      // named in `using` lines only
namespace DevExpress.XtraBars.Customization { internal static class CustomizationNamespace { } } // named in `using` lines only
namespace DevExpress.XtraBars.Helpers { internal static class HelpersNamespace { } }      // named in `using` lines only
