namespace Zalrilia.Apis.QuoteDataOperate
{
    partial class ConditionSelecedStockFrom
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.btnSaveSheet = new System.Windows.Forms.Button();
            this.btnAddStock = new System.Windows.Forms.Button();
            this.btnAddFactor = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.lcStat = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gvCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbeRange = new System.Windows.Forms.ComboBox();
            this.btnClearFactor = new System.Windows.Forms.Button();
            this.cbeFactors = new System.Windows.Forms.ComboBox();
            this.btnCustomFactor = new System.Windows.Forms.Button();
            this.lbcFList = new System.Windows.Forms.ListBox();
            this.btnsbExecuteQuery = new System.Windows.Forms.Button();
            this.btnAddFactorToList = new System.Windows.Forms.Button();
            this.btnRomveFactor = new System.Windows.Forms.Button();
            this.lcDate = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbeDate = new System.Windows.Forms.ComboBox();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcMoperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcQuerytime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIndexCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIndexType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcQuerytimeTag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridIsCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tlcValueCombox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tlcCpmpareComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tlcTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.tlcContainComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tlcDateReportComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.tlcDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.compareFactorTrlComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.deExchangeDate = new System.Windows.Forms.ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CMDeleteIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcValueCombox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcCpmpareComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcContainComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcDateReportComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcDateEditor.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareFactorTrlComboBox)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.marqueeProgressBarControl1);
            this.panel2.Controls.Add(this.btnSaveSheet);
            this.panel2.Controls.Add(this.btnAddStock);
            this.panel2.Controls.Add(this.btnAddFactor);
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Controls.Add(this.lcStat);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 276);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(877, 43);
            this.panel2.TabIndex = 8;
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(225, 12);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(188, 18);
            this.marqueeProgressBarControl1.TabIndex = 4;
            this.marqueeProgressBarControl1.Visible = false;
            // 
            // btnSaveSheet
            // 
            this.btnSaveSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveSheet.Location = new System.Drawing.Point(752, 12);
            this.btnSaveSheet.Name = "btnSaveSheet";
            this.btnSaveSheet.Size = new System.Drawing.Size(98, 23);
            this.btnSaveSheet.TabIndex = 10;
            this.btnSaveSheet.Text = "保存板块";
            this.btnSaveSheet.UseVisualStyleBackColor = true;
            this.btnSaveSheet.Click += new System.EventHandler(this.btnSaveSheet_Click);
            // 
            // btnAddStock
            // 
            this.btnAddStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddStock.Location = new System.Drawing.Point(652, 12);
            this.btnAddStock.Name = "btnAddStock";
            this.btnAddStock.Size = new System.Drawing.Size(94, 23);
            this.btnAddStock.TabIndex = 9;
            this.btnAddStock.Text = "添加股票";
            this.btnAddStock.UseVisualStyleBackColor = true;
            this.btnAddStock.Click += new System.EventHandler(this.btnAddStock_Click);
            // 
            // btnAddFactor
            // 
            this.btnAddFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddFactor.Location = new System.Drawing.Point(550, 12);
            this.btnAddFactor.Name = "btnAddFactor";
            this.btnAddFactor.Size = new System.Drawing.Size(96, 23);
            this.btnAddFactor.TabIndex = 8;
            this.btnAddFactor.Text = "添加指标";
            this.btnAddFactor.UseVisualStyleBackColor = true;
            this.btnAddFactor.Click += new System.EventHandler(this.btnAddFactor_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(444, 16);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(60, 16);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "千分号";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // lcStat
            // 
            this.lcStat.AutoSize = true;
            this.lcStat.Location = new System.Drawing.Point(18, 20);
            this.lcStat.Name = "lcStat";
            this.lcStat.Size = new System.Drawing.Size(0, 12);
            this.lcStat.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.gridControl1);
            this.panel3.Location = new System.Drawing.Point(0, 319);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(877, 320);
            this.panel3.TabIndex = 9;
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // gridControl1.EmbeddedNavigator
            // 
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1});
            this.gridControl1.Size = new System.Drawing.Size(877, 320);
            this.gridControl1.TabIndex = 11;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.Empty.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gridView1.Appearance.Empty.Image = global::Zalrilia.Apis.QuoteDataOperate.Properties.Resources.bg;
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.Empty.Options.UseForeColor = true;
            this.gridView1.Appearance.Empty.Options.UseImage = true;
            this.gridView1.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.EvenRow.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView1.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridView1.Appearance.FixedLine.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.FixedLine.ForeColor = System.Drawing.Color.Gray;
            this.gridView1.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridView1.Appearance.FixedLine.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.Row.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gridView1.Appearance.Row.Image = global::Zalrilia.Apis.QuoteDataOperate.Properties.Resources.bg;
            this.gridView1.Appearance.Row.Options.UseBackColor = true;
            this.gridView1.Appearance.Row.Options.UseForeColor = true;
            this.gridView1.Appearance.Row.Options.UseImage = true;
            this.gridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.TopNewRow.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.TopNewRow.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gridView1.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gridView1.Appearance.TopNewRow.Options.UseForeColor = true;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gvCode,
            this.gvName});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.HorzScrollStep = 2;
            this.gridView1.IndicatorWidth = 45;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowPartialRedrawOnScrolling = false;
            this.gridView1.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsDetail.EnableMasterViewMode = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsLayout.Columns.AddNewColumns = false;
            this.gridView1.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridView1_CustomDrawRowIndicator);
            this.gridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView1_ShowGridMenu);
            this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            // 
            // gvCode
            // 
            this.gvCode.Caption = "股票代码";
            this.gvCode.FieldName = "StockCode";
            this.gvCode.Name = "gvCode";
            this.gvCode.Visible = true;
            this.gvCode.VisibleIndex = 0;
            // 
            // gvName
            // 
            this.gvName.Caption = "股票名称";
            this.gvName.FieldName = "StockName";
            this.gvName.Name = "gvName";
            this.gvName.Visible = true;
            this.gvName.VisibleIndex = 1;
            this.gvName.Width = 100;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "范围";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "指标组";
            // 
            // cbeRange
            // 
            this.cbeRange.FormattingEnabled = true;
            this.cbeRange.Location = new System.Drawing.Point(51, 6);
            this.cbeRange.Name = "cbeRange";
            this.cbeRange.Size = new System.Drawing.Size(196, 20);
            this.cbeRange.TabIndex = 1;
            // 
            // btnClearFactor
            // 
            this.btnClearFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearFactor.Location = new System.Drawing.Point(561, 26);
            this.btnClearFactor.Name = "btnClearFactor";
            this.btnClearFactor.Size = new System.Drawing.Size(95, 23);
            this.btnClearFactor.TabIndex = 5;
            this.btnClearFactor.Text = "清空";
            this.btnClearFactor.UseVisualStyleBackColor = true;
            this.btnClearFactor.Click += new System.EventHandler(this.btnClearFactor_Click);
            // 
            // cbeFactors
            // 
            this.cbeFactors.FormattingEnabled = true;
            this.cbeFactors.Location = new System.Drawing.Point(52, 32);
            this.cbeFactors.Name = "cbeFactors";
            this.cbeFactors.Size = new System.Drawing.Size(196, 20);
            this.cbeFactors.TabIndex = 2;
            this.cbeFactors.SelectedIndexChanged += new System.EventHandler(this.cbeFactors_SelectedIndexChanged);
            // 
            // btnCustomFactor
            // 
            this.btnCustomFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCustomFactor.Location = new System.Drawing.Point(662, 26);
            this.btnCustomFactor.Name = "btnCustomFactor";
            this.btnCustomFactor.Size = new System.Drawing.Size(94, 23);
            this.btnCustomFactor.TabIndex = 6;
            this.btnCustomFactor.Text = "自定义指标";
            this.btnCustomFactor.UseVisualStyleBackColor = true;
            this.btnCustomFactor.Click += new System.EventHandler(this.btnCustomFactor_Click);
            // 
            // lbcFList
            // 
            this.lbcFList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbcFList.FormattingEnabled = true;
            this.lbcFList.ItemHeight = 12;
            this.lbcFList.Location = new System.Drawing.Point(20, 55);
            this.lbcFList.Name = "lbcFList";
            this.lbcFList.Size = new System.Drawing.Size(228, 208);
            this.lbcFList.TabIndex = 3;
            this.lbcFList.DoubleClick += new System.EventHandler(this.lbcFList_DoubleClick);
            // 
            // btnsbExecuteQuery
            // 
            this.btnsbExecuteQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsbExecuteQuery.Location = new System.Drawing.Point(762, 26);
            this.btnsbExecuteQuery.Name = "btnsbExecuteQuery";
            this.btnsbExecuteQuery.Size = new System.Drawing.Size(88, 23);
            this.btnsbExecuteQuery.TabIndex = 7;
            this.btnsbExecuteQuery.Text = "执行选股";
            this.btnsbExecuteQuery.UseVisualStyleBackColor = true;
            this.btnsbExecuteQuery.Click += new System.EventHandler(this.btnsbExecuteQuery_Click);
            // 
            // btnAddFactorToList
            // 
            this.btnAddFactorToList.Location = new System.Drawing.Point(253, 101);
            this.btnAddFactorToList.Name = "btnAddFactorToList";
            this.btnAddFactorToList.Size = new System.Drawing.Size(37, 23);
            this.btnAddFactorToList.TabIndex = 7;
            this.btnAddFactorToList.Text = ">";
            this.btnAddFactorToList.UseVisualStyleBackColor = true;
            this.btnAddFactorToList.Click += new System.EventHandler(this.lbcFList_DoubleClick);
            // 
            // btnRomveFactor
            // 
            this.btnRomveFactor.Location = new System.Drawing.Point(252, 163);
            this.btnRomveFactor.Name = "btnRomveFactor";
            this.btnRomveFactor.Size = new System.Drawing.Size(37, 23);
            this.btnRomveFactor.TabIndex = 7;
            this.btnRomveFactor.Text = "<";
            this.btnRomveFactor.UseVisualStyleBackColor = true;
            this.btnRomveFactor.Click += new System.EventHandler(this.gridView2_DoubleClick);
            // 
            // lcDate
            // 
            this.lcDate.AutoSize = true;
            this.lcDate.Location = new System.Drawing.Point(287, 35);
            this.lcDate.Name = "lcDate";
            this.lcDate.Size = new System.Drawing.Size(29, 12);
            this.lcDate.TabIndex = 8;
            this.lcDate.Text = "时间";
            this.lcDate.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbeDate);
            this.panel1.Controls.Add(this.gridControl2);
            this.panel1.Controls.Add(this.deExchangeDate);
            this.panel1.Controls.Add(this.lcDate);
            this.panel1.Controls.Add(this.btnRomveFactor);
            this.panel1.Controls.Add(this.btnAddFactorToList);
            this.panel1.Controls.Add(this.btnsbExecuteQuery);
            this.panel1.Controls.Add(this.lbcFList);
            this.panel1.Controls.Add(this.btnCustomFactor);
            this.panel1.Controls.Add(this.cbeFactors);
            this.panel1.Controls.Add(this.btnClearFactor);
            this.panel1.Controls.Add(this.cbeRange);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(877, 276);
            this.panel1.TabIndex = 7;
            // 
            // cbeDate
            // 
            this.cbeDate.FormattingEnabled = true;
            this.cbeDate.Location = new System.Drawing.Point(322, 29);
            this.cbeDate.Name = "cbeDate";
            this.cbeDate.Size = new System.Drawing.Size(91, 20);
            this.cbeDate.TabIndex = 12;
            this.cbeDate.Visible = false;
            // 
            // gridControl2
            // 
            this.gridControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // gridControl2.EmbeddedNavigator
            // 
            this.gridControl2.EmbeddedNavigator.Name = "";
            this.gridControl2.Location = new System.Drawing.Point(308, 55);
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tlcValueCombox,
            this.tlcCpmpareComboBox,
            this.tlcTextEditor,
            this.tlcContainComboBox,
            this.tlcDateReportComboBox,
            this.tlcDateEditor,
            this.compareFactorTrlComboBox});
            this.gridControl2.Size = new System.Drawing.Size(542, 217);
            this.gridControl2.TabIndex = 4;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcId,
            this.gcName,
            this.gcMoperator,
            this.gcValue,
            this.gcUnit,
            this.gcQuerytime,
            this.gcIndexCode,
            this.gcIndexType,
            this.gcQuerytimeTag,
            this.gridIsCheck});
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AutoUpdateTotalSummary = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsCustomization.AllowSort = false;
            this.gridView2.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView2.OptionsFilter.AllowFilterEditor = false;
            this.gridView2.OptionsMenu.EnableColumnMenu = false;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView2.OptionsView.ShowGroupedColumns = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView2_FocusedRowChanged);
            this.gridView2.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView2_CellValueChanged);
            this.gridView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView2_MouseDown);
            // 
            // gcId
            // 
            this.gcId.Caption = "id";
            this.gcId.FieldName = "Id";
            this.gcId.Name = "gcId";
            // 
            // gcName
            // 
            this.gcName.Caption = "指标名称";
            this.gcName.FieldName = "Name";
            this.gcName.Name = "gcName";
            this.gcName.OptionsColumn.AllowEdit = false;
            this.gcName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcName.Visible = true;
            this.gcName.VisibleIndex = 0;
            // 
            // gcMoperator
            // 
            this.gcMoperator.Caption = "运算符";
            this.gcMoperator.FieldName = "M_operator";
            this.gcMoperator.Name = "gcMoperator";
            this.gcMoperator.Visible = true;
            this.gcMoperator.VisibleIndex = 1;
            // 
            // gcValue
            // 
            this.gcValue.Caption = "值";
            this.gcValue.FieldName = "Value";
            this.gcValue.Name = "gcValue";
            this.gcValue.Visible = true;
            this.gcValue.VisibleIndex = 2;
            // 
            // gcUnit
            // 
            this.gcUnit.Caption = "单位";
            this.gcUnit.FieldName = "Unit";
            this.gcUnit.Name = "gcUnit";
            this.gcUnit.OptionsColumn.AllowEdit = false;
            this.gcUnit.Visible = true;
            this.gcUnit.VisibleIndex = 3;
            // 
            // gcQuerytime
            // 
            this.gcQuerytime.Caption = "相关时间";
            this.gcQuerytime.FieldName = "Querytime";
            this.gcQuerytime.Name = "gcQuerytime";
            this.gcQuerytime.Visible = true;
            this.gcQuerytime.VisibleIndex = 4;
            // 
            // gcIndexCode
            // 
            this.gcIndexCode.Caption = "编号";
            this.gcIndexCode.FieldName = "IndexCode";
            this.gcIndexCode.Name = "gcIndexCode";
            // 
            // gcIndexType
            // 
            this.gcIndexType.Caption = "指标类型";
            this.gcIndexType.FieldName = "IndexType";
            this.gcIndexType.Name = "gcIndexType";
            // 
            // gcQuerytimeTag
            // 
            this.gcQuerytimeTag.Caption = "关联时间显示方式";
            this.gcQuerytimeTag.FieldName = "QuerytimeTag";
            this.gcQuerytimeTag.Name = "gcQuerytimeTag";
            // 
            // gridIsCheck
            // 
            this.gridIsCheck.Caption = "gridColumn1";
            this.gridIsCheck.FieldName = "IsCheck";
            this.gridIsCheck.Name = "gridIsCheck";
            // 
            // tlcValueCombox
            // 
            this.tlcValueCombox.AutoHeight = false;
            this.tlcValueCombox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tlcValueCombox.Name = "tlcValueCombox";
            // 
            // tlcCpmpareComboBox
            // 
            this.tlcCpmpareComboBox.AutoHeight = false;
            this.tlcCpmpareComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tlcCpmpareComboBox.Items.AddRange(new object[] {
            "仅显示",
            "大于",
            "大于等于",
            "小于",
            "小于等于",
            "等于",
            "不等于"});
            this.tlcCpmpareComboBox.Name = "tlcCpmpareComboBox";
            // 
            // tlcTextEditor
            // 
            this.tlcTextEditor.AutoHeight = false;
            this.tlcTextEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tlcTextEditor.Name = "tlcTextEditor";
            // 
            // tlcContainComboBox
            // 
            this.tlcContainComboBox.AutoHeight = false;
            this.tlcContainComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tlcContainComboBox.Items.AddRange(new object[] {
            "仅显示",
            "包含",
            "不包含"});
            this.tlcContainComboBox.Name = "tlcContainComboBox";
            // 
            // tlcDateReportComboBox
            // 
            this.tlcDateReportComboBox.AutoHeight = false;
            this.tlcDateReportComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tlcDateReportComboBox.Name = "tlcDateReportComboBox";
            this.tlcDateReportComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // tlcDateEditor
            // 
            this.tlcDateEditor.AutoHeight = false;
            this.tlcDateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tlcDateEditor.Name = "tlcDateEditor";
            // 
            // 
            // 
            this.tlcDateEditor.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // compareFactorTrlComboBox
            // 
            this.compareFactorTrlComboBox.AutoHeight = false;
            this.compareFactorTrlComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.compareFactorTrlComboBox.Items.AddRange(new object[] {
            "仅显示",
            "等于",
            "不等于"});
            this.compareFactorTrlComboBox.Name = "compareFactorTrlComboBox";
            // 
            // deExchangeDate
            // 
            this.deExchangeDate.FormattingEnabled = true;
            this.deExchangeDate.Location = new System.Drawing.Point(428, 29);
            this.deExchangeDate.Name = "deExchangeDate";
            this.deExchangeDate.Size = new System.Drawing.Size(89, 20);
            this.deExchangeDate.TabIndex = 10;
            this.deExchangeDate.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CMDeleteIndex});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip1.Size = new System.Drawing.Size(119, 26);
            // 
            // CMDeleteIndex
            // 
            this.CMDeleteIndex.Name = "CMDeleteIndex";
            this.CMDeleteIndex.Size = new System.Drawing.Size(152, 22);
            this.CMDeleteIndex.Text = "删除指标";
            this.CMDeleteIndex.Click += new System.EventHandler(this.CMDeleteIndex_Click);
            // 
            // ConditionSelecedStockFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(877, 632);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ConditionSelecedStockFrom";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "条件选股";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConditionSelecedStockFrom_FormClosed);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcValueCombox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcCpmpareComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcContainComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcDateReportComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcDateEditor.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlcDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.compareFactorTrlComboBox)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnSaveSheet;
        private System.Windows.Forms.Button btnAddStock;
        private System.Windows.Forms.Button btnAddFactor;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label lcStat;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbeRange;
        private System.Windows.Forms.Button btnClearFactor;
        private System.Windows.Forms.ComboBox cbeFactors;
        private System.Windows.Forms.Button btnCustomFactor;
        private System.Windows.Forms.ListBox lbcFList;
        private System.Windows.Forms.Button btnsbExecuteQuery;
        private System.Windows.Forms.Button btnAddFactorToList;
        private System.Windows.Forms.Button btnRomveFactor;
        private System.Windows.Forms.Label lcDate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox deExchangeDate;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gcId;
        private DevExpress.XtraGrid.Columns.GridColumn gcName;
        private DevExpress.XtraGrid.Columns.GridColumn gcMoperator;
        private DevExpress.XtraGrid.Columns.GridColumn gcValue;
        private DevExpress.XtraGrid.Columns.GridColumn gcUnit;
        private DevExpress.XtraGrid.Columns.GridColumn gcQuerytime;
        private System.Windows.Forms.ComboBox cbeDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox tlcValueCombox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox tlcCpmpareComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit tlcTextEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox tlcContainComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox tlcDateReportComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit tlcDateEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox compareFactorTrlComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn gcIndexCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcIndexType;
        private DevExpress.XtraGrid.Columns.GridColumn gcQuerytimeTag;
        private DevExpress.XtraGrid.Columns.GridColumn gvCode;
        private DevExpress.XtraGrid.Columns.GridColumn gvName;
        private DevExpress.XtraGrid.Columns.GridColumn gridIsCheck;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem CMDeleteIndex;
    }
}
