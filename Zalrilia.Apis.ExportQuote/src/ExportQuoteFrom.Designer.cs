namespace Zalrilia.Apis.ExportQuote
{
    partial class ExportQuoteFrom
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.gbHeadInfo = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblStartTime = new DevExpress.XtraEditors.LabelControl();
            this.lblEndTime = new DevExpress.XtraEditors.LabelControl();
            this.btnSeach = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtTikExport = new DevExpress.XtraTab.XtraTabPage();
            this.btnMikExport = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_MikDateTime = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.m_MikSign = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.m_MikPrice = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.m_MikVolum = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.m_Arrow = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.xtChartExport = new DevExpress.XtraTab.XtraTabPage();
            this.btnChartExport = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.m_ctlHeadInfo = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_gbDate = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_ChartDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.m_gbOpen = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_gbUnit1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_ChartOpen = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.m_gbHigh = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_gbUnit2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_ChartHigh = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.m_gbLow = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_gbUnit3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_ChartLow = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.m_gbClose = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_gbUnit4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_ChartClose = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.m_gbVol = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_gbUnit5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_ChartVolum = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.m_gbMVol = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_gbUnit6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.m_ChartSum = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.xtQuoteExport = new DevExpress.XtraTab.XtraTabPage();
            this.btnQuoteExport = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl3 = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.saveFile = new System.Windows.Forms.SaveFileDialog();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.dateStart = new System.Windows.Forms.DateTimePicker();
            this.dateEndTime = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtTikExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView2)).BeginInit();
            this.xtChartExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).BeginInit();
            this.xtQuoteExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView3)).BeginInit();
            this.SuspendLayout();
            // 
            // gbHeadInfo
            // 
            this.gbHeadInfo.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(204, 255, 255);
            this.gbHeadInfo.AppearanceHeader.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.gbHeadInfo.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.gbHeadInfo.AppearanceHeader.Options.UseBackColor = true;
            this.gbHeadInfo.AppearanceHeader.Options.UseFont = true;
            this.gbHeadInfo.AppearanceHeader.Options.UseForeColor = true;
            this.gbHeadInfo.AppearanceHeader.Options.UseTextOptions = true;
            this.gbHeadInfo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gbHeadInfo.Name = "gbHeadInfo";
            this.gbHeadInfo.OptionsBand.AllowSize = false;
            this.gbHeadInfo.RowCount = 2;
            this.gbHeadInfo.Width = 458;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(2, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "商品信息";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(162, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "导出类型";
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.EditValue = "日线";
            this.comboBoxEdit1.Location = new System.Drawing.Point(216, 8);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            "分笔",
            "1分钟线",
            "30分钟线",
            "日线"});
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEdit1.Size = new System.Drawing.Size(126, 23);
            this.comboBoxEdit1.TabIndex = 2;
            this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // lblStartTime
            // 
            this.lblStartTime.Location = new System.Drawing.Point(348, 13);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(48, 14);
            this.lblStartTime.TabIndex = 4;
            this.lblStartTime.Text = "开始时间";
            // 
            // lblEndTime
            // 
            this.lblEndTime.Location = new System.Drawing.Point(563, 12);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(48, 14);
            this.lblEndTime.TabIndex = 6;
            this.lblEndTime.Text = "结束时间";
            // 
            // btnSeach
            // 
            this.btnSeach.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnSeach.Location = new System.Drawing.Point(791, 9);
            this.btnSeach.Name = "btnSeach";
            this.btnSeach.Size = new System.Drawing.Size(75, 23);
            this.btnSeach.TabIndex = 5;
            this.btnSeach.Text = "查看数据";
            this.btnSeach.Click += new System.EventHandler(this.btnSeach_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 36);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtTikExport;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Size = new System.Drawing.Size(964, 547);
            this.xtraTabControl1.TabIndex = 9;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtChartExport,
            this.xtTikExport,
            this.xtQuoteExport});
            this.xtraTabControl1.Text = "xtraTabControl1";
            // 
            // xtTikExport
            // 
            this.xtTikExport.Controls.Add(this.btnMikExport);
            this.xtTikExport.Controls.Add(this.gridControl2);
            this.xtTikExport.Name = "xtTikExport";
            this.xtTikExport.Size = new System.Drawing.Size(960, 543);
            this.xtTikExport.Text = "分笔数据导出";
            // 
            // btnMikExport
            // 
            this.btnMikExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMikExport.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnMikExport.Location = new System.Drawing.Point(833, 3);
            this.btnMikExport.Name = "btnMikExport";
            this.btnMikExport.Size = new System.Drawing.Size(124, 23);
            this.btnMikExport.TabIndex = 6;
            this.btnMikExport.Text = "输出数据到Excel";
            this.btnMikExport.Click += new System.EventHandler(this.btnMikExport_Click);
            // 
            // gridControl2
            // 
            this.gridControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl2.EmbeddedNavigator.Name = "";
            this.gridControl2.Location = new System.Drawing.Point(0, 41);
            this.gridControl2.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gridControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl2.MainView = this.bandedGridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new System.Drawing.Size(960, 502);
            this.gridControl2.TabIndex = 0;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView2});
            // 
            // bandedGridView2
            // 
            this.bandedGridView2.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.bandedGridView2.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.m_MikDateTime,
            this.m_MikSign,
            this.m_MikPrice,
            this.m_MikVolum,
            this.m_Arrow});
            this.bandedGridView2.GridControl = this.gridControl2;
            this.bandedGridView2.Name = "bandedGridView2";
            this.bandedGridView2.OptionsBehavior.AutoPopulateColumns = false;
            this.bandedGridView2.OptionsCustomization.AllowFilter = false;
            this.bandedGridView2.OptionsCustomization.AllowGroup = false;
            this.bandedGridView2.OptionsCustomization.AllowSort = false;
            this.bandedGridView2.OptionsMenu.EnableColumnMenu = false;
            this.bandedGridView2.OptionsMenu.EnableFooterMenu = false;
            this.bandedGridView2.OptionsMenu.EnableGroupPanelMenu = false;
            this.bandedGridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.bandedGridView2.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.bandedGridView2.OptionsSelection.EnableAppearanceHideSelection = false;
            this.bandedGridView2.OptionsView.ColumnAutoWidth = false;
            this.bandedGridView2.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand1
            // 
            this.gridBand1.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(204, 255, 255);
            this.gridBand1.AppearanceHeader.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.gridBand1.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.gridBand1.AppearanceHeader.Options.UseBackColor = true;
            this.gridBand1.AppearanceHeader.Options.UseFont = true;
            this.gridBand1.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand1.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridBand1.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridBand1.Columns.Add(this.m_MikDateTime);
            this.gridBand1.Columns.Add(this.m_MikSign);
            this.gridBand1.Columns.Add(this.m_MikPrice);
            this.gridBand1.Columns.Add(this.m_MikVolum);
            this.gridBand1.Columns.Add(this.m_Arrow);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.AllowMove = false;
            this.gridBand1.RowCount = 2;
            this.gridBand1.Width = 812;
            // 
            // m_MikDateTime
            // 
            this.m_MikDateTime.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_MikDateTime.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_MikDateTime.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_MikDateTime.AppearanceHeader.Options.UseBackColor = true;
            this.m_MikDateTime.AppearanceHeader.Options.UseFont = true;
            this.m_MikDateTime.AppearanceHeader.Options.UseForeColor = true;
            this.m_MikDateTime.AppearanceHeader.Options.UseTextOptions = true;
            this.m_MikDateTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_MikDateTime.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_MikDateTime.Caption = "时间";
            this.m_MikDateTime.DisplayFormat.FormatString = "HH:mm:ss";
            this.m_MikDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_MikDateTime.FieldName = "Time";
            this.m_MikDateTime.Name = "m_MikDateTime";
            this.m_MikDateTime.OptionsColumn.AllowEdit = false;
            this.m_MikDateTime.OptionsColumn.AllowFocus = false;
            this.m_MikDateTime.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikDateTime.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikDateTime.OptionsColumn.AllowMove = false;
            this.m_MikDateTime.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikDateTime.OptionsColumn.ReadOnly = true;
            this.m_MikDateTime.Visible = true;
            this.m_MikDateTime.Width = 160;
            // 
            // m_MikSign
            // 
            this.m_MikSign.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_MikSign.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_MikSign.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_MikSign.AppearanceHeader.Options.UseBackColor = true;
            this.m_MikSign.AppearanceHeader.Options.UseFont = true;
            this.m_MikSign.AppearanceHeader.Options.UseForeColor = true;
            this.m_MikSign.AppearanceHeader.Options.UseTextOptions = true;
            this.m_MikSign.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_MikSign.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_MikSign.Caption = "标记";
            this.m_MikSign.FieldName = "Tag";
            this.m_MikSign.Name = "m_MikSign";
            this.m_MikSign.OptionsColumn.AllowEdit = false;
            this.m_MikSign.OptionsColumn.AllowFocus = false;
            this.m_MikSign.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikSign.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikSign.OptionsColumn.AllowMove = false;
            this.m_MikSign.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikSign.OptionsColumn.ReadOnly = true;
            this.m_MikSign.Visible = true;
            this.m_MikSign.Width = 171;
            // 
            // m_MikPrice
            // 
            this.m_MikPrice.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_MikPrice.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_MikPrice.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_MikPrice.AppearanceHeader.Options.UseBackColor = true;
            this.m_MikPrice.AppearanceHeader.Options.UseFont = true;
            this.m_MikPrice.AppearanceHeader.Options.UseForeColor = true;
            this.m_MikPrice.AppearanceHeader.Options.UseTextOptions = true;
            this.m_MikPrice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_MikPrice.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_MikPrice.Caption = "价格";
            this.m_MikPrice.DisplayFormat.FormatString = "f4";
            this.m_MikPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_MikPrice.FieldName = "Price";
            this.m_MikPrice.Name = "m_MikPrice";
            this.m_MikPrice.OptionsColumn.AllowEdit = false;
            this.m_MikPrice.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikPrice.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikPrice.OptionsColumn.AllowMove = false;
            this.m_MikPrice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikPrice.OptionsColumn.ReadOnly = true;
            this.m_MikPrice.Visible = true;
            this.m_MikPrice.Width = 155;
            // 
            // m_MikVolum
            // 
            this.m_MikVolum.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_MikVolum.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_MikVolum.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_MikVolum.AppearanceHeader.Options.UseBackColor = true;
            this.m_MikVolum.AppearanceHeader.Options.UseFont = true;
            this.m_MikVolum.AppearanceHeader.Options.UseForeColor = true;
            this.m_MikVolum.AppearanceHeader.Options.UseTextOptions = true;
            this.m_MikVolum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_MikVolum.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_MikVolum.Caption = "成交量";
            this.m_MikVolum.DisplayFormat.FormatString = "n0";
            this.m_MikVolum.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_MikVolum.FieldName = "Volume";
            this.m_MikVolum.Name = "m_MikVolum";
            this.m_MikVolum.OptionsColumn.AllowEdit = false;
            this.m_MikVolum.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikVolum.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikVolum.OptionsColumn.AllowMove = false;
            this.m_MikVolum.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_MikVolum.Visible = true;
            this.m_MikVolum.Width = 157;
            // 
            // m_Arrow
            // 
            this.m_Arrow.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_Arrow.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_Arrow.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_Arrow.AppearanceHeader.Options.UseBackColor = true;
            this.m_Arrow.AppearanceHeader.Options.UseFont = true;
            this.m_Arrow.AppearanceHeader.Options.UseForeColor = true;
            this.m_Arrow.AppearanceHeader.Options.UseTextOptions = true;
            this.m_Arrow.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_Arrow.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_Arrow.Caption = "方向";
            this.m_Arrow.FieldName = "DirectionTag";
            this.m_Arrow.Name = "m_Arrow";
            this.m_Arrow.OptionsColumn.AllowEdit = false;
            this.m_Arrow.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_Arrow.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_Arrow.OptionsColumn.AllowMove = false;
            this.m_Arrow.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_Arrow.OptionsColumn.ReadOnly = true;
            this.m_Arrow.Visible = true;
            this.m_Arrow.Width = 169;
            // 
            // xtChartExport
            // 
            this.xtChartExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.xtChartExport.Controls.Add(this.btnChartExport);
            this.xtChartExport.Controls.Add(this.gridControl1);
            this.xtChartExport.Name = "xtChartExport";
            this.xtChartExport.Size = new System.Drawing.Size(838, 543);
            this.xtChartExport.Text = "图表数据导出";
            // 
            // btnChartExport
            // 
            this.btnChartExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChartExport.Location = new System.Drawing.Point(711, 3);
            this.btnChartExport.Name = "btnChartExport";
            this.btnChartExport.Size = new System.Drawing.Size(124, 23);
            this.btnChartExport.TabIndex = 1;
            this.btnChartExport.Text = "输出数据到Excel";
            this.btnChartExport.Click += new System.EventHandler(this.btnChartExport_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(0, 32);
            this.gridControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl1.MainView = this.bandedGridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(838, 487);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView1});
            // 
            // bandedGridView1
            // 
            this.bandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.m_ctlHeadInfo});
            this.bandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.m_ChartDate,
            this.m_ChartOpen,
            this.m_ChartHigh,
            this.m_ChartLow,
            this.m_ChartClose,
            this.m_ChartVolum,
            this.m_ChartSum});
            this.bandedGridView1.GridControl = this.gridControl1;
            this.bandedGridView1.Name = "bandedGridView1";
            this.bandedGridView1.OptionsBehavior.AutoSelectAllInEditor = false;
            this.bandedGridView1.OptionsBehavior.Editable = false;
            this.bandedGridView1.OptionsCustomization.AllowFilter = false;
            this.bandedGridView1.OptionsCustomization.AllowGroup = false;
            this.bandedGridView1.OptionsCustomization.AllowSort = false;
            this.bandedGridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.bandedGridView1.OptionsFilter.AllowFilterEditor = false;
            this.bandedGridView1.OptionsFilter.AllowMRUFilterList = false;
            this.bandedGridView1.OptionsMenu.EnableColumnMenu = false;
            this.bandedGridView1.OptionsMenu.EnableFooterMenu = false;
            this.bandedGridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.bandedGridView1.OptionsPrint.AutoWidth = false;
            this.bandedGridView1.OptionsPrint.PrintHeader = false;
            this.bandedGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.bandedGridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.bandedGridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.bandedGridView1.OptionsView.ShowColumnHeaders = false;
            this.bandedGridView1.OptionsView.ShowGroupPanel = false;
            this.bandedGridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_ChartDate, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // m_ctlHeadInfo
            // 
            this.m_ctlHeadInfo.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(204, 255, 255);
            this.m_ctlHeadInfo.AppearanceHeader.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.m_ctlHeadInfo.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_ctlHeadInfo.AppearanceHeader.Options.UseBackColor = true;
            this.m_ctlHeadInfo.AppearanceHeader.Options.UseFont = true;
            this.m_ctlHeadInfo.AppearanceHeader.Options.UseForeColor = true;
            this.m_ctlHeadInfo.AppearanceHeader.Options.UseTextOptions = true;
            this.m_ctlHeadInfo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_ctlHeadInfo.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_ctlHeadInfo.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.m_gbDate,
            this.m_gbOpen,
            this.m_gbHigh,
            this.m_gbLow,
            this.m_gbClose,
            this.m_gbVol,
            this.m_gbMVol});
            this.m_ctlHeadInfo.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.m_ctlHeadInfo.Name = "m_ctlHeadInfo";
            this.m_ctlHeadInfo.OptionsBand.AllowMove = false;
            this.m_ctlHeadInfo.RowCount = 2;
            this.m_ctlHeadInfo.Width = 821;
            // 
            // m_gbDate
            // 
            this.m_gbDate.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbDate.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbDate.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbDate.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbDate.AppearanceHeader.Options.UseFont = true;
            this.m_gbDate.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbDate.Caption = "日期";
            this.m_gbDate.Columns.Add(this.m_ChartDate);
            this.m_gbDate.Name = "m_gbDate";
            this.m_gbDate.OptionsBand.AllowMove = false;
            this.m_gbDate.RowCount = 2;
            this.m_gbDate.Width = 130;
            // 
            // m_ChartDate
            // 
            this.m_ChartDate.AppearanceHeader.Options.UseTextOptions = true;
            this.m_ChartDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_ChartDate.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.m_ChartDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_ChartDate.FieldName = "ChartDate";
            this.m_ChartDate.Name = "m_ChartDate";
            this.m_ChartDate.OptionsColumn.AllowEdit = false;
            this.m_ChartDate.OptionsColumn.AllowFocus = false;
            this.m_ChartDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartDate.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartDate.OptionsColumn.ShowCaption = false;
            this.m_ChartDate.Visible = true;
            this.m_ChartDate.Width = 130;
            // 
            // m_gbOpen
            // 
            this.m_gbOpen.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbOpen.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbOpen.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbOpen.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbOpen.AppearanceHeader.Options.UseFont = true;
            this.m_gbOpen.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbOpen.Caption = "开盘";
            this.m_gbOpen.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.m_gbUnit1});
            this.m_gbOpen.Name = "m_gbOpen";
            this.m_gbOpen.OptionsBand.AllowMove = false;
            this.m_gbOpen.Width = 105;
            // 
            // m_gbUnit1
            // 
            this.m_gbUnit1.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbUnit1.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbUnit1.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbUnit1.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbUnit1.AppearanceHeader.Options.UseFont = true;
            this.m_gbUnit1.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbUnit1.Columns.Add(this.m_ChartOpen);
            this.m_gbUnit1.Name = "m_gbUnit1";
            this.m_gbUnit1.OptionsBand.AllowMove = false;
            this.m_gbUnit1.Width = 105;
            // 
            // m_ChartOpen
            // 
            this.m_ChartOpen.AppearanceHeader.Options.UseTextOptions = true;
            this.m_ChartOpen.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_ChartOpen.DisplayFormat.FormatString = "f4";
            this.m_ChartOpen.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_ChartOpen.FieldName = "ChartOpen";
            this.m_ChartOpen.Name = "m_ChartOpen";
            this.m_ChartOpen.OptionsColumn.AllowEdit = false;
            this.m_ChartOpen.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartOpen.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartOpen.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartOpen.OptionsColumn.ShowCaption = false;
            this.m_ChartOpen.Visible = true;
            this.m_ChartOpen.Width = 105;
            // 
            // m_gbHigh
            // 
            this.m_gbHigh.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbHigh.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbHigh.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbHigh.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbHigh.AppearanceHeader.Options.UseFont = true;
            this.m_gbHigh.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbHigh.Caption = "最高";
            this.m_gbHigh.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.m_gbUnit2});
            this.m_gbHigh.Name = "m_gbHigh";
            this.m_gbHigh.OptionsBand.AllowMove = false;
            this.m_gbHigh.Width = 96;
            // 
            // m_gbUnit2
            // 
            this.m_gbUnit2.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbUnit2.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbUnit2.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbUnit2.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbUnit2.AppearanceHeader.Options.UseFont = true;
            this.m_gbUnit2.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbUnit2.Columns.Add(this.m_ChartHigh);
            this.m_gbUnit2.Name = "m_gbUnit2";
            this.m_gbUnit2.OptionsBand.AllowMove = false;
            this.m_gbUnit2.Width = 96;
            // 
            // m_ChartHigh
            // 
            this.m_ChartHigh.AppearanceHeader.Options.UseTextOptions = true;
            this.m_ChartHigh.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_ChartHigh.DisplayFormat.FormatString = "f4";
            this.m_ChartHigh.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_ChartHigh.FieldName = "ChartHigh";
            this.m_ChartHigh.Name = "m_ChartHigh";
            this.m_ChartHigh.OptionsColumn.AllowEdit = false;
            this.m_ChartHigh.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartHigh.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartHigh.OptionsColumn.ShowCaption = false;
            this.m_ChartHigh.Visible = true;
            this.m_ChartHigh.Width = 96;
            // 
            // m_gbLow
            // 
            this.m_gbLow.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbLow.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbLow.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbLow.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbLow.AppearanceHeader.Options.UseFont = true;
            this.m_gbLow.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbLow.Caption = "最低";
            this.m_gbLow.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.m_gbUnit3});
            this.m_gbLow.Name = "m_gbLow";
            this.m_gbLow.OptionsBand.AllowMove = false;
            this.m_gbLow.Width = 94;
            // 
            // m_gbUnit3
            // 
            this.m_gbUnit3.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbUnit3.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbUnit3.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbUnit3.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbUnit3.AppearanceHeader.Options.UseFont = true;
            this.m_gbUnit3.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbUnit3.Columns.Add(this.m_ChartLow);
            this.m_gbUnit3.Name = "m_gbUnit3";
            this.m_gbUnit3.OptionsBand.AllowMove = false;
            this.m_gbUnit3.Width = 94;
            // 
            // m_ChartLow
            // 
            this.m_ChartLow.AppearanceHeader.Options.UseTextOptions = true;
            this.m_ChartLow.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_ChartLow.DisplayFormat.FormatString = "f4";
            this.m_ChartLow.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_ChartLow.FieldName = "ChartLow";
            this.m_ChartLow.Name = "m_ChartLow";
            this.m_ChartLow.OptionsColumn.AllowEdit = false;
            this.m_ChartLow.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartLow.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartLow.OptionsColumn.ShowCaption = false;
            this.m_ChartLow.Visible = true;
            this.m_ChartLow.Width = 94;
            // 
            // m_gbClose
            // 
            this.m_gbClose.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbClose.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbClose.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbClose.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbClose.AppearanceHeader.Options.UseFont = true;
            this.m_gbClose.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbClose.Caption = "收盘";
            this.m_gbClose.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.m_gbUnit4});
            this.m_gbClose.Name = "m_gbClose";
            this.m_gbClose.OptionsBand.AllowMove = false;
            this.m_gbClose.Width = 125;
            // 
            // m_gbUnit4
            // 
            this.m_gbUnit4.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbUnit4.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbUnit4.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbUnit4.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbUnit4.AppearanceHeader.Options.UseFont = true;
            this.m_gbUnit4.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbUnit4.Columns.Add(this.m_ChartClose);
            this.m_gbUnit4.Name = "m_gbUnit4";
            this.m_gbUnit4.OptionsBand.AllowMove = false;
            this.m_gbUnit4.Width = 125;
            // 
            // m_ChartClose
            // 
            this.m_ChartClose.AppearanceHeader.Options.UseTextOptions = true;
            this.m_ChartClose.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_ChartClose.DisplayFormat.FormatString = "f4";
            this.m_ChartClose.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_ChartClose.FieldName = "ChartClose";
            this.m_ChartClose.Name = "m_ChartClose";
            this.m_ChartClose.OptionsColumn.AllowEdit = false;
            this.m_ChartClose.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartClose.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartClose.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartClose.OptionsColumn.ShowCaption = false;
            this.m_ChartClose.Visible = true;
            this.m_ChartClose.Width = 125;
            // 
            // m_gbVol
            // 
            this.m_gbVol.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbVol.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbVol.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbVol.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbVol.AppearanceHeader.Options.UseFont = true;
            this.m_gbVol.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbVol.Caption = "成交量";
            this.m_gbVol.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.m_gbUnit5});
            this.m_gbVol.Name = "m_gbVol";
            this.m_gbVol.OptionsBand.AllowMove = false;
            this.m_gbVol.Width = 134;
            // 
            // m_gbUnit5
            // 
            this.m_gbUnit5.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbUnit5.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbUnit5.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbUnit5.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbUnit5.AppearanceHeader.Options.UseFont = true;
            this.m_gbUnit5.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbUnit5.Columns.Add(this.m_ChartVolum);
            this.m_gbUnit5.Name = "m_gbUnit5";
            this.m_gbUnit5.OptionsBand.AllowMove = false;
            this.m_gbUnit5.Width = 134;
            // 
            // m_ChartVolum
            // 
            this.m_ChartVolum.AppearanceHeader.Options.UseTextOptions = true;
            this.m_ChartVolum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_ChartVolum.DisplayFormat.FormatString = "n0";
            this.m_ChartVolum.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_ChartVolum.FieldName = "ChartVolum";
            this.m_ChartVolum.Name = "m_ChartVolum";
            this.m_ChartVolum.OptionsColumn.AllowEdit = false;
            this.m_ChartVolum.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartVolum.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartVolum.OptionsColumn.ShowCaption = false;
            this.m_ChartVolum.Visible = true;
            this.m_ChartVolum.Width = 134;
            // 
            // m_gbMVol
            // 
            this.m_gbMVol.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbMVol.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbMVol.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbMVol.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbMVol.AppearanceHeader.Options.UseFont = true;
            this.m_gbMVol.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbMVol.Caption = "成交额";
            this.m_gbMVol.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.m_gbUnit6});
            this.m_gbMVol.Name = "m_gbMVol";
            this.m_gbMVol.OptionsBand.AllowMove = false;
            this.m_gbMVol.Width = 137;
            // 
            // m_gbUnit6
            // 
            this.m_gbUnit6.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(255, 255, 153);
            this.m_gbUnit6.AppearanceHeader.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_gbUnit6.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(51, 102, 255);
            this.m_gbUnit6.AppearanceHeader.Options.UseBackColor = true;
            this.m_gbUnit6.AppearanceHeader.Options.UseFont = true;
            this.m_gbUnit6.AppearanceHeader.Options.UseForeColor = true;
            this.m_gbUnit6.Columns.Add(this.m_ChartSum);
            this.m_gbUnit6.Name = "m_gbUnit6";
            this.m_gbUnit6.OptionsBand.AllowMove = false;
            this.m_gbUnit6.Width = 137;
            // 
            // m_ChartSum
            // 
            this.m_ChartSum.AppearanceHeader.Options.UseTextOptions = true;
            this.m_ChartSum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_ChartSum.DisplayFormat.FormatString = "n0";
            this.m_ChartSum.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.m_ChartSum.FieldName = "ChartSum";
            this.m_ChartSum.Name = "m_ChartSum";
            this.m_ChartSum.OptionsColumn.AllowEdit = false;
            this.m_ChartSum.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartSum.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartSum.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_ChartSum.OptionsColumn.ShowCaption = false;
            this.m_ChartSum.Visible = true;
            this.m_ChartSum.Width = 137;
            // 
            // xtQuoteExport
            // 
            this.xtQuoteExport.Controls.Add(this.btnQuoteExport);
            this.xtQuoteExport.Controls.Add(this.gridControl3);
            this.xtQuoteExport.Name = "xtQuoteExport";
            this.xtQuoteExport.Size = new System.Drawing.Size(838, 543);
            this.xtQuoteExport.Text = "行情数据导出";
            // 
            // btnQuoteExport
            // 
            this.btnQuoteExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuoteExport.Location = new System.Drawing.Point(711, 3);
            this.btnQuoteExport.Name = "btnQuoteExport";
            this.btnQuoteExport.Size = new System.Drawing.Size(124, 23);
            this.btnQuoteExport.TabIndex = 1;
            this.btnQuoteExport.Text = "输出数据到Excel";
            this.btnQuoteExport.Click += new System.EventHandler(this.btnQuoteExport_Click);
            // 
            // gridControl3
            // 
            this.gridControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl3.EmbeddedNavigator.Name = "";
            this.gridControl3.Location = new System.Drawing.Point(0, 41);
            this.gridControl3.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gridControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl3.MainView = this.bandedGridView3;
            this.gridControl3.Name = "gridControl3";
            this.gridControl3.Size = new System.Drawing.Size(838, 478);
            this.gridControl3.TabIndex = 0;
            this.gridControl3.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView3});
            // 
            // bandedGridView3
            // 
            this.bandedGridView3.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gbHeadInfo});
            this.bandedGridView3.GridControl = this.gridControl3;
            this.bandedGridView3.Name = "bandedGridView3";
            this.bandedGridView3.OptionsBehavior.Editable = false;
            this.bandedGridView3.OptionsCustomization.AllowFilter = false;
            this.bandedGridView3.OptionsCustomization.AllowGroup = false;
            this.bandedGridView3.OptionsCustomization.AllowSort = false;
            this.bandedGridView3.OptionsFilter.AllowColumnMRUFilterList = false;
            this.bandedGridView3.OptionsFilter.AllowFilterEditor = false;
            this.bandedGridView3.OptionsFilter.AllowMRUFilterList = false;
            this.bandedGridView3.OptionsMenu.EnableColumnMenu = false;
            this.bandedGridView3.OptionsMenu.EnableFooterMenu = false;
            this.bandedGridView3.OptionsMenu.EnableGroupPanelMenu = false;
            this.bandedGridView3.OptionsPrint.AutoWidth = false;
            this.bandedGridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.bandedGridView3.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.bandedGridView3.OptionsSelection.EnableAppearanceHideSelection = false;
            this.bandedGridView3.OptionsView.ColumnAutoWidth = false;
            this.bandedGridView3.OptionsView.ShowGroupPanel = false;
            // 
            // saveFile
            // 
            this.saveFile.DefaultExt = "*.xls";
            this.saveFile.Filter = "*.xls|*.xls";
            this.saveFile.InitialDirectory = "%Desktop%";
            this.saveFile.RestoreDirectory = true;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.Location = new System.Drawing.Point(56, 9);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(100, 21);
            this.textBox1.TabIndex = 1;
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGoods_KeyPress);
            // 
            // dateStart
            // 
            this.dateStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateStart.Location = new System.Drawing.Point(402, 10);
            this.dateStart.Name = "dateStart";
            this.dateStart.Size = new System.Drawing.Size(155, 21);
            this.dateStart.TabIndex = 10;
            this.dateStart.ValueChanged += new System.EventHandler(this.dateStart_ValueChanged);
            // 
            // dateEndTime
            // 
            this.dateEndTime.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateEndTime.Location = new System.Drawing.Point(618, 10);
            this.dateEndTime.Name = "dateEndTime";
            this.dateEndTime.Size = new System.Drawing.Size(167, 21);
            this.dateEndTime.TabIndex = 11;
            this.dateEndTime.ValueChanged += new System.EventHandler(this.dateStart_ValueChanged);
            // 
            // ExportQuoteFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 583);
            this.Controls.Add(this.dateEndTime);
            this.Controls.Add(this.dateStart);
            this.Controls.Add(this.btnSeach);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lblEndTime);
            this.Controls.Add(this.comboBoxEdit1);
            this.Controls.Add(this.lblStartTime);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.labelControl2);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportQuoteFrom";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "行情数据导出";
            this.Shown += new System.EventHandler(this.ExportDataFrom_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExportQuoteFrom_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtTikExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView2)).EndInit();
            this.xtChartExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).EndInit();
            this.xtQuoteExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraEditors.LabelControl lblStartTime;
        private DevExpress.XtraEditors.LabelControl lblEndTime;
        private DevExpress.XtraEditors.SimpleButton btnSeach;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtChartExport;
        private DevExpress.XtraTab.XtraTabPage xtTikExport;
        private DevExpress.XtraTab.XtraTabPage xtQuoteExport;
        private DevExpress.XtraEditors.SimpleButton btnChartExport;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraEditors.SimpleButton btnMikExport;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraEditors.SimpleButton btnQuoteExport;
        private DevExpress.XtraGrid.GridControl gridControl3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_ChartDate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_ChartOpen;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_ChartHigh;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_ChartLow;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_ChartClose;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_ChartVolum;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_ChartSum;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_ctlHeadInfo;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbDate;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbOpen;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbUnit1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbHigh;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbUnit2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbLow;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbUnit3;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbClose;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbUnit4;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbVol;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbUnit5;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbMVol;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand m_gbUnit6;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_MikDateTime;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_MikSign;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_MikPrice;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_MikVolum;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn m_Arrow;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView3;
        private System.Windows.Forms.SaveFileDialog saveFile;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gbHeadInfo;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.DateTimePicker dateStart;
        private System.Windows.Forms.DateTimePicker dateEndTime;
    }
}
