/*
 * Designer half of QuoteList. It builds the grid, a hidden vertical bar, and a bottom panel
 * holding the tab strip, a splitter, the horizontal bar and a hidden label. It also wires the grid
 * and tab events to the handlers in QuoteList. The three built-in pages differ by Tag: pageCustom
 * and Advance hold strings, and pagePlate holds the popupContext menu.
 */
namespace Zalrilia.Apis.CommonControl.Quote
{
    partial class QuoteList
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar2 = new System.Windows.Forms.HScrollBar();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabMenu = new DevExpress.XtraTab.XtraTabControl();
            this.pageCustom = new DevExpress.XtraTab.XtraTabPage();
            this.Advance = new DevExpress.XtraTab.XtraTabPage();
            this.pagePlate = new DevExpress.XtraTab.XtraTabPage();
            this.popupContext = new System.Windows.Forms.ContextMenuStrip();
            this.quoteGrid1 = new Zalrilia.Apis.CommonControl.Quote.QuoteGrid();
            this.popupPlate = new System.Windows.Forms.ContextMenuStrip();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMenu)).BeginInit();
            this.tabMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(361, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 21);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Enabled = false;
            this.vScrollBar1.Location = new System.Drawing.Point(482, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 334);
            this.vScrollBar1.TabIndex = 8;
            this.vScrollBar1.Visible = false;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // hScrollBar2
            // 
            this.hScrollBar2.Dock = System.Windows.Forms.DockStyle.Right;
            this.hScrollBar2.Enabled = false;
            this.hScrollBar2.Location = new System.Drawing.Point(364, 0);
            this.hScrollBar2.Name = "hScrollBar2";
            this.hScrollBar2.Size = new System.Drawing.Size(118, 21);
            this.hScrollBar2.TabIndex = 4;
            this.hScrollBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar2_Scroll);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(482, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 21);
            this.label1.TabIndex = 5;
            this.label1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabMenu);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.hScrollBar2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 334);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(499, 21);
            this.panel1.TabIndex = 7;
            // 
            // tabMenu
            // 
            this.tabMenu.AppearancePage.Header.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabMenu.AppearancePage.Header.Options.UseFont = true;
            this.tabMenu.AppearancePage.HeaderActive.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabMenu.AppearancePage.HeaderActive.Options.UseFont = true;
            this.tabMenu.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabMenu.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMenu.HeaderButtons = DevExpress.XtraTab.TabButtons.Prev | DevExpress.XtraTab.TabButtons.Next | DevExpress.XtraTab.TabButtons.Default;
            this.tabMenu.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Always;
            this.tabMenu.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.tabMenu.Location = new System.Drawing.Point(0, 0);
            this.tabMenu.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.tabMenu.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabMenu.Margin = new System.Windows.Forms.Padding(0);
            this.tabMenu.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.tabMenu.Name = "tabMenu";
            this.tabMenu.PaintStyleName = "WindowsXP";
            this.tabMenu.SelectedTabPage = this.pageCustom;
            this.tabMenu.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.tabMenu.Size = new System.Drawing.Size(361, 21);
            this.tabMenu.TabIndex = 1;
            this.tabMenu.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.Advance,
            this.pageCustom,
            this.pagePlate});
            this.tabMenu.MouseClick += new System.Windows.Forms.MouseEventHandler(this
                .xtraTabControl1_MouseClick);
            // 
            // pageCustom
            // 
            this.pageCustom.Name = "pageCustom";
            this.pageCustom.Size = new System.Drawing.Size(353, 0);
            this.pageCustom.Tag = "ZXG";
            this.pageCustom.Text = "自选";
            // 
            // Advance
            // 
            this.Advance.Name = "Advance";
            this.Advance.Size = new System.Drawing.Size(353, -7);
            this.Advance.Tag = "PageSort";
            this.Advance.Text = "分类◥";
            // 
            // pagePlate
            // 
            this.pagePlate.Name = "pagePlate";
            this.pagePlate.Size = new System.Drawing.Size(353, -7);
            this.pagePlate.Tag = this.popupContext;
            this.pagePlate.Text = "自定◥";
            // 
            // popupContext
            // 
            this.popupContext.DropShadowEnabled = false;
            this.popupContext.Font = new System.Drawing.Font("宋体", 9.75F);
            this.popupContext.Name = "contextMenuStrip1";
            this.popupContext.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.popupContext.Size = new System.Drawing.Size(61, 4);
            // 
            // quoteGrid1
            // 
            this.quoteGrid1.BackColor = System.Drawing.Color.Black;
            this.quoteGrid1.ColumnIndicatorText = null;
            this.quoteGrid1.Filter = null;
            this.quoteGrid1.FocusedRowHandle = -999999;
            this.quoteGrid1.FontStyle = Zalrilia.Apis.CommonControl.Quote.QuoteGridFontStyle.Normal;
            this.quoteGrid1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.quoteGrid1.GoodsRows = null;
            this.quoteGrid1.Location = new System.Drawing.Point(0, 0);
            this.quoteGrid1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.quoteGrid1.Name = "quoteGrid1";
            this.quoteGrid1.ShowHScroll = true;
            this.quoteGrid1.Size = new System.Drawing.Size(499, 352);
            this.quoteGrid1.TabIndex = 6;
            this.quoteGrid1.ColumnSort += new System.EventHandler<Zalrilia.Apis.CommonControl.Quote.QuoteSortEventArgs>(this.quoteGrid1_ColumnSort);
            this.quoteGrid1.ScrollInfoPropertiesChanged += new System.EventHandler(this.quoteGrid1_ScrollInfoPropertiesChanged);
            this.quoteGrid1.CustomDrawCell += new System.EventHandler<Zalrilia.Apis.CommonControl.Quote.CustomDrawCellEventArgs>(this.gridView1_CustomDrawCell);
            this.quoteGrid1.FocusedRowMouseClick += new System.Windows.Forms.MouseEventHandler(this.quoteGrid1_FocusedRowMouseClick);
            this.quoteGrid1.FocusedRowOpen += new System.EventHandler(this.quoteGrid1_FocusedRowOpen);
            this.quoteGrid1.VisibleGoodsChanged += new System.EventHandler(this.quoteGrid1_VisibleGoodsChanged);
            this.quoteGrid1.FocusedRowChanged += new System.EventHandler<DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs>(this.quoteGrid1_FocusedRowChanged);
            // 
            // popupPlate
            // 
            this.popupPlate.DropShadowEnabled = false;
            this.popupPlate.Font = new System.Drawing.Font("宋体", 9.75F);
            this.popupPlate.Name = "contextMenuStrip1";
            this.popupPlate.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.popupPlate.Size = new System.Drawing.Size(61, 4);
            // 
            // QuoteList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.quoteGrid1);
            this.Name = "QuoteList";
            this.Size = new System.Drawing.Size(499, 355);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMenu)).EndInit();
            this.tabMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.HScrollBar hScrollBar2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Public, so code outside the control can reach the tab strip and the grid directly.
        /// </summary>
        public DevExpress.XtraTab.XtraTabControl tabMenu;
        public QuoteGrid quoteGrid1;
        /// <summary>
        /// Shared by pagePlate's Tag and by RaiseHeaderClick, which refills it with sub-category
        /// items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip popupContext;
        private DevExpress.XtraTab.XtraTabPage pageCustom;
        private DevExpress.XtraTab.XtraTabPage pagePlate;
        private System.Windows.Forms.ContextMenuStrip popupPlate;
        /// <summary>
        /// Its Name is the same text that HideAdvancePage and the focus check in the mouse handler
        /// compare against.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage Advance;
    }
}
