namespace Zalrilia.Apis.QuoteDataOperate
{
    partial class QuoteDataDistillFrom
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tvRange = new System.Windows.Forms.TreeView();
            this.txtInputCode = new System.Windows.Forms.TextBox();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tvFactors = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelProcess = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnProcessCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelStat = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.cbToTalDif = new System.Windows.Forms.CheckBox();
            this.cbSquareDiff = new System.Windows.Forms.CheckBox();
            this.cbTotalStandDif = new System.Windows.Forms.CheckBox();
            this.cbMin = new System.Windows.Forms.CheckBox();
            this.cbStanderDif = new System.Windows.Forms.CheckBox();
            this.cbMax = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbAddRightGene = new System.Windows.Forms.ComboBox();
            this.cbAddRight = new System.Windows.Forms.CheckBox();
            this.cbCenterNumber = new System.Windows.Forms.CheckBox();
            this.cbTakeCountOf = new System.Windows.Forms.CheckBox();
            this.cbArithmeticAvage = new System.Windows.Forms.CheckBox();
            this.cbToTal = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbnStatAll = new System.Windows.Forms.RadioButton();
            this.rbnStatNotNull = new System.Windows.Forms.RadioButton();
            this.panelResult = new System.Windows.Forms.Panel();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.advBandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.bandStockName = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandStockCode = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.hScrollBar1 = new DevExpress.XtraEditors.HScrollBar();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblNewItem = new System.Windows.Forms.Label();
            this.labelSheet1 = new System.Windows.Forms.Label();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblToTalNum = new System.Windows.Forms.Label();
            this.rabDisplayNotNull = new System.Windows.Forms.RadioButton();
            this.rabDisplayAll = new System.Windows.Forms.RadioButton();
            this.btnDoPlata = new System.Windows.Forms.Button();
            this.btnSavePlate = new System.Windows.Forms.Button();
            this.btnStatData = new System.Windows.Forms.Button();
            this.btnHitParameter = new System.Windows.Forms.Button();
            this.btnDefultParam = new System.Windows.Forms.Button();
            this.btnModifParameter = new System.Windows.Forms.Button();
            this.btnRemoveIndex = new System.Windows.Forms.Button();
            this.btnRemoveRow = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnExportExcel = new System.Windows.Forms.Button();
            this.btnDistillData = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemRename = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.timerProcess = new System.Windows.Forms.Timer(this.components);
            this.timerTimeOut = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelProcess.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelStat.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(3, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(206, 312);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tvRange);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(198, 286);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "选择范围";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tvRange
            // 
            this.tvRange.CheckBoxes = true;
            this.tvRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvRange.Location = new System.Drawing.Point(3, 3);
            this.tvRange.Name = "tvRange";
            this.tvRange.Size = new System.Drawing.Size(192, 280);
            this.tvRange.TabIndex = 0;
            this.tvRange.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvRange_AfterCheck);
            this.tvRange.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvRange_AfterExpand);
            // 
            // txtInputCode
            // 
            this.txtInputCode.BackColor = System.Drawing.Color.White;
            this.txtInputCode.Location = new System.Drawing.Point(7, 330);
            this.txtInputCode.Name = "txtInputCode";
            this.txtInputCode.ReadOnly = true;
            this.txtInputCode.Size = new System.Drawing.Size(198, 21);
            this.txtInputCode.TabIndex = 1;
            this.txtInputCode.Text = "输入代码简拼";
            this.txtInputCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInputCode_KeyPress);
            this.txtInputCode.Enter += new System.EventHandler(this.txtInputCode_Enter);
            // 
            // tabControl2
            // 
            this.tabControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Location = new System.Drawing.Point(7, 357);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(200, 356);
            this.tabControl2.TabIndex = 2;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tvFactors);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(192, 330);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "选择指标";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tvFactors
            // 
            this.tvFactors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFactors.Location = new System.Drawing.Point(3, 3);
            this.tvFactors.Name = "tvFactors";
            this.tvFactors.Size = new System.Drawing.Size(186, 324);
            this.tvFactors.TabIndex = 0;
            this.tvFactors.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tvFactors_MouseDoubleClick);
            this.tvFactors.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvFactors_AfterExpand);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl2);
            this.panel1.Controls.Add(this.txtInputCode);
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(215, 716);
            this.panel1.TabIndex = 0;
            // 
            // panelProcess
            // 
            this.panelProcess.Controls.Add(this.progressBar1);
            this.panelProcess.Controls.Add(this.btnProcessCancel);
            this.panelProcess.Controls.Add(this.label1);
            this.panelProcess.Location = new System.Drawing.Point(225, 214);
            this.panelProcess.Name = "panelProcess";
            this.panelProcess.Size = new System.Drawing.Size(244, 35);
            this.panelProcess.TabIndex = 2;
            this.panelProcess.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 19);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(233, 12);
            this.progressBar1.TabIndex = 2;
            // 
            // btnProcessCancel
            // 
            this.btnProcessCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnProcessCancel.Location = new System.Drawing.Point(178, 2);
            this.btnProcessCancel.Name = "btnProcessCancel";
            this.btnProcessCancel.Size = new System.Drawing.Size(58, 16);
            this.btnProcessCancel.TabIndex = 1;
            this.btnProcessCancel.Text = "取消";
            this.btnProcessCancel.UseVisualStyleBackColor = true;
            this.btnProcessCancel.Click += new System.EventHandler(this.btnProcessCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "数据查询中 请稍后......";
            // 
            // panelLeft
            // 
            this.panelLeft.AutoScroll = true;
            this.panelLeft.AutoScrollMinSize = new System.Drawing.Size(850, 0);
            this.panelLeft.Controls.Add(this.panelStat);
            this.panelLeft.Controls.Add(this.panelResult);
            this.panelLeft.Controls.Add(this.panelTop);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(215, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(851, 716);
            this.panelLeft.TabIndex = 1;
            // 
            // panelStat
            // 
            this.panelStat.Controls.Add(this.btnClose);
            this.panelStat.Controls.Add(this.cbToTalDif);
            this.panelStat.Controls.Add(this.cbSquareDiff);
            this.panelStat.Controls.Add(this.cbTotalStandDif);
            this.panelStat.Controls.Add(this.cbMin);
            this.panelStat.Controls.Add(this.cbStanderDif);
            this.panelStat.Controls.Add(this.cbMax);
            this.panelStat.Controls.Add(this.groupBox2);
            this.panelStat.Controls.Add(this.cbCenterNumber);
            this.panelStat.Controls.Add(this.cbTakeCountOf);
            this.panelStat.Controls.Add(this.cbArithmeticAvage);
            this.panelStat.Controls.Add(this.cbToTal);
            this.panelStat.Controls.Add(this.groupBox1);
            this.panelStat.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStat.Location = new System.Drawing.Point(0, 706);
            this.panelStat.Name = "panelStat";
            this.panelStat.Size = new System.Drawing.Size(851, 10);
            this.panelStat.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(828, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 21);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Ⅹ";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cbToTalDif
            // 
            this.cbToTalDif.AutoSize = true;
            this.cbToTalDif.Location = new System.Drawing.Point(738, 43);
            this.cbToTalDif.Name = "cbToTalDif";
            this.cbToTalDif.Size = new System.Drawing.Size(72, 16);
            this.cbToTalDif.TabIndex = 3;
            this.cbToTalDif.Text = "总体方差";
            this.cbToTalDif.UseVisualStyleBackColor = true;
            this.cbToTalDif.CheckedChanged += new System.EventHandler(this.cbToTalDif_CheckedChanged);
            // 
            // cbSquareDiff
            // 
            this.cbSquareDiff.AutoSize = true;
            this.cbSquareDiff.Location = new System.Drawing.Point(738, 20);
            this.cbSquareDiff.Name = "cbSquareDiff";
            this.cbSquareDiff.Size = new System.Drawing.Size(48, 16);
            this.cbSquareDiff.TabIndex = 3;
            this.cbSquareDiff.Text = "方差";
            this.cbSquareDiff.UseVisualStyleBackColor = true;
            this.cbSquareDiff.CheckedChanged += new System.EventHandler(this.cbSquareDiff_CheckedChanged);
            // 
            // cbTotalStandDif
            // 
            this.cbTotalStandDif.AutoSize = true;
            this.cbTotalStandDif.Location = new System.Drawing.Point(636, 43);
            this.cbTotalStandDif.Name = "cbTotalStandDif";
            this.cbTotalStandDif.Size = new System.Drawing.Size(84, 16);
            this.cbTotalStandDif.TabIndex = 3;
            this.cbTotalStandDif.Text = "总体标准差";
            this.cbTotalStandDif.UseVisualStyleBackColor = true;
            this.cbTotalStandDif.CheckedChanged += new System.EventHandler(this.cbTotalStandDif_CheckedChanged);
            // 
            // cbMin
            // 
            this.cbMin.AutoSize = true;
            this.cbMin.Location = new System.Drawing.Point(545, 43);
            this.cbMin.Name = "cbMin";
            this.cbMin.Size = new System.Drawing.Size(48, 16);
            this.cbMin.TabIndex = 3;
            this.cbMin.Text = "最小";
            this.cbMin.UseVisualStyleBackColor = true;
            this.cbMin.CheckedChanged += new System.EventHandler(this.cbMin_CheckedChanged);
            // 
            // cbStanderDif
            // 
            this.cbStanderDif.AutoSize = true;
            this.cbStanderDif.Location = new System.Drawing.Point(636, 20);
            this.cbStanderDif.Name = "cbStanderDif";
            this.cbStanderDif.Size = new System.Drawing.Size(60, 16);
            this.cbStanderDif.TabIndex = 3;
            this.cbStanderDif.Text = "标准差";
            this.cbStanderDif.UseVisualStyleBackColor = true;
            this.cbStanderDif.CheckedChanged += new System.EventHandler(this.cbStanderDif_CheckedChanged);
            // 
            // cbMax
            // 
            this.cbMax.AutoSize = true;
            this.cbMax.Location = new System.Drawing.Point(545, 20);
            this.cbMax.Name = "cbMax";
            this.cbMax.Size = new System.Drawing.Size(48, 16);
            this.cbMax.TabIndex = 3;
            this.cbMax.Text = "最大";
            this.cbMax.UseVisualStyleBackColor = true;
            this.cbMax.CheckedChanged += new System.EventHandler(this.cbMax_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbAddRightGene);
            this.groupBox2.Controls.Add(this.cbAddRight);
            this.groupBox2.Location = new System.Drawing.Point(315, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 68);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // cmbAddRightGene
            // 
            this.cmbAddRightGene.FormattingEnabled = true;
            this.cmbAddRightGene.Location = new System.Drawing.Point(6, 39);
            this.cmbAddRightGene.Name = "cmbAddRightGene";
            this.cmbAddRightGene.Size = new System.Drawing.Size(188, 20);
            this.cmbAddRightGene.TabIndex = 1;
            this.cmbAddRightGene.SelectedIndexChanged += new System.EventHandler(this.cmbAddRightGene_SelectedIndexChanged);
            // 
            // cbAddRight
            // 
            this.cbAddRight.AutoSize = true;
            this.cbAddRight.Location = new System.Drawing.Point(6, 20);
            this.cbAddRight.Name = "cbAddRight";
            this.cbAddRight.Size = new System.Drawing.Size(192, 16);
            this.cbAddRight.TabIndex = 0;
            this.cbAddRight.Text = "加权平均(以下框选择加权因子)";
            this.cbAddRight.UseVisualStyleBackColor = true;
            this.cbAddRight.CheckedChanged += new System.EventHandler(this.cbAddRight_CheckedChanged);
            // 
            // cbCenterNumber
            // 
            this.cbCenterNumber.AutoSize = true;
            this.cbCenterNumber.Location = new System.Drawing.Point(228, 43);
            this.cbCenterNumber.Name = "cbCenterNumber";
            this.cbCenterNumber.Size = new System.Drawing.Size(60, 16);
            this.cbCenterNumber.TabIndex = 1;
            this.cbCenterNumber.Text = "中位数";
            this.cbCenterNumber.UseVisualStyleBackColor = true;
            this.cbCenterNumber.CheckedChanged += new System.EventHandler(this.cbCenterNumber_CheckedChanged);
            // 
            // cbTakeCountOf
            // 
            this.cbTakeCountOf.AutoSize = true;
            this.cbTakeCountOf.Location = new System.Drawing.Point(153, 43);
            this.cbTakeCountOf.Name = "cbTakeCountOf";
            this.cbTakeCountOf.Size = new System.Drawing.Size(48, 16);
            this.cbTakeCountOf.TabIndex = 1;
            this.cbTakeCountOf.Text = "计数";
            this.cbTakeCountOf.UseVisualStyleBackColor = true;
            this.cbTakeCountOf.CheckedChanged += new System.EventHandler(this.cbTakeCountOf_CheckedChanged);
            // 
            // cbArithmeticAvage
            // 
            this.cbArithmeticAvage.AutoSize = true;
            this.cbArithmeticAvage.Location = new System.Drawing.Point(228, 20);
            this.cbArithmeticAvage.Name = "cbArithmeticAvage";
            this.cbArithmeticAvage.Size = new System.Drawing.Size(72, 16);
            this.cbArithmeticAvage.TabIndex = 1;
            this.cbArithmeticAvage.Text = "算术平均";
            this.cbArithmeticAvage.UseVisualStyleBackColor = true;
            this.cbArithmeticAvage.CheckedChanged += new System.EventHandler(this.cbArithmeticAvage_CheckedChanged);
            // 
            // cbToTal
            // 
            this.cbToTal.AutoSize = true;
            this.cbToTal.Location = new System.Drawing.Point(153, 20);
            this.cbToTal.Name = "cbToTal";
            this.cbToTal.Size = new System.Drawing.Size(48, 16);
            this.cbToTal.TabIndex = 1;
            this.cbToTal.Text = "总和";
            this.cbToTal.UseVisualStyleBackColor = true;
            this.cbToTal.CheckedChanged += new System.EventHandler(this.cbToTal_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbnStatAll);
            this.groupBox1.Controls.Add(this.rbnStatNotNull);
            this.groupBox1.Location = new System.Drawing.Point(7, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(120, 64);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // rbnStatAll
            // 
            this.rbnStatAll.AutoSize = true;
            this.rbnStatAll.Location = new System.Drawing.Point(7, 43);
            this.rbnStatAll.Name = "rbnStatAll";
            this.rbnStatAll.Size = new System.Drawing.Size(95, 16);
            this.rbnStatAll.TabIndex = 1;
            this.rbnStatAll.TabStop = true;
            this.rbnStatAll.Text = "统计所有数据";
            this.rbnStatAll.UseVisualStyleBackColor = true;
            // 
            // rbnStatNotNull
            // 
            this.rbnStatNotNull.AutoSize = true;
            this.rbnStatNotNull.Checked = true;
            this.rbnStatNotNull.Location = new System.Drawing.Point(7, 20);
            this.rbnStatNotNull.Name = "rbnStatNotNull";
            this.rbnStatNotNull.Size = new System.Drawing.Size(107, 16);
            this.rbnStatNotNull.TabIndex = 0;
            this.rbnStatNotNull.TabStop = true;
            this.rbnStatNotNull.Text = "仅统计非空数据";
            this.rbnStatNotNull.UseVisualStyleBackColor = true;
            // 
            // panelResult
            // 
            this.panelResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelResult.AutoScroll = true;
            this.panelResult.AutoScrollMinSize = new System.Drawing.Size(850, 0);
            this.panelResult.Controls.Add(this.gridControl1);
            this.panelResult.Controls.Add(this.panelProcess);
            this.panelResult.Controls.Add(this.gridControl2);
            this.panelResult.Controls.Add(this.panel3);
            this.panelResult.Location = new System.Drawing.Point(3, 68);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(851, 638);
            this.panelResult.TabIndex = 1;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.advBandedGridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(851, 595);
            this.gridControl1.TabIndex = 5;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.advBandedGridView1});
            this.gridControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseClick_1);
            // 
            // advBandedGridView1
            // 
            this.advBandedGridView1.Appearance.BandPanelBackground.BackColor = System.Drawing.Color.Transparent;
            this.advBandedGridView1.Appearance.BandPanelBackground.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.advBandedGridView1.Appearance.FocusedRow.BackColor2 = System.Drawing.SystemColors.InactiveCaption;
            this.advBandedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.advBandedGridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.advBandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bandStockName,
            this.bandStockCode});
            this.advBandedGridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.advBandedGridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.advBandedGridView1.GridControl = this.gridControl1;
            this.advBandedGridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.advBandedGridView1.IndicatorWidth = 45;
            this.advBandedGridView1.Name = "advBandedGridView1";
            this.advBandedGridView1.OptionsBehavior.Editable = false;
            this.advBandedGridView1.OptionsCustomization.AllowColumnMoving = false;
            this.advBandedGridView1.OptionsPrint.PrintHeader = false;
            this.advBandedGridView1.OptionsView.ShowColumnHeaders = false;
            this.advBandedGridView1.OptionsView.ShowGroupPanel = false;
            this.advBandedGridView1.PaintStyleName = "WindowsXP";
            this.advBandedGridView1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.advBandedGridView1_CustomDrawRowIndicator);
            this.advBandedGridView1.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.advBandedGridView1_FocusedColumnChanged);
            this.advBandedGridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.advBandedGridView1_CustomColumnDisplayText);
            this.advBandedGridView1.BandWidthChanged += new DevExpress.XtraGrid.Views.BandedGrid.BandEventHandler(this.advBandedGridView1_BandWidthChanged);
            this.advBandedGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advBandedGridView1_MouseDown);
            this.advBandedGridView1.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.advBandedGridView1_ColumnWidthChanged);
            // 
            // bandStockName
            // 
            this.bandStockName.Caption = "股票简称";
            this.bandStockName.Name = "bandStockName";
            // 
            // bandStockCode
            // 
            this.bandStockCode.Caption = "股票代码";
            this.bandStockCode.Name = "bandStockCode";
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridControl2.EmbeddedNavigator.Name = "";
            this.gridControl2.Location = new System.Drawing.Point(0, 595);
            this.gridControl2.MainView = this.gridView1;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new System.Drawing.Size(851, 10);
            this.gridControl2.TabIndex = 4;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView1.GridControl = this.gridControl2;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.RowHeight = 20;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.hScrollBar1);
            this.panel3.Controls.Add(this.textBox1);
            this.panel3.Controls.Add(this.lblNewItem);
            this.panel3.Controls.Add(this.labelSheet1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 605);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(851, 33);
            this.panel3.TabIndex = 0;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar1.Location = new System.Drawing.Point(0, 23);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(851, 10);
            this.hScrollBar1.TabIndex = 3;
            this.hScrollBar1.Visible = false;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(745, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 21);
            this.textBox1.TabIndex = 2;
            this.textBox1.Visible = false;
            this.textBox1.Leave += new System.EventHandler(this.textBox2_Leave);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
            // 
            // lblNewItem
            // 
            this.lblNewItem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNewItem.Location = new System.Drawing.Point(65, 0);
            this.lblNewItem.Name = "lblNewItem";
            this.lblNewItem.Size = new System.Drawing.Size(13, 18);
            this.lblNewItem.TabIndex = 1;
            this.lblNewItem.Text = "*";
            this.lblNewItem.MouseLeave += new System.EventHandler(this.lblNewItem_MouseLeave);
            this.lblNewItem.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblNewItem_MouseClick);
            this.lblNewItem.MouseEnter += new System.EventHandler(this.lblNewItem_MouseEnter);
            // 
            // labelSheet1
            // 
            this.labelSheet1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSheet1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelSheet1.Location = new System.Drawing.Point(8, 0);
            this.labelSheet1.Name = "labelSheet1";
            this.labelSheet1.Size = new System.Drawing.Size(60, 18);
            this.labelSheet1.TabIndex = 0;
            this.labelSheet1.Text = "Sheet1";
            this.labelSheet1.DoubleClick += new System.EventHandler(this.lblSheet1_DoubleClick);
            this.labelSheet1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseClick);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.lblToTalNum);
            this.panelTop.Controls.Add(this.rabDisplayNotNull);
            this.panelTop.Controls.Add(this.rabDisplayAll);
            this.panelTop.Controls.Add(this.btnDoPlata);
            this.panelTop.Controls.Add(this.btnSavePlate);
            this.panelTop.Controls.Add(this.btnStatData);
            this.panelTop.Controls.Add(this.btnHitParameter);
            this.panelTop.Controls.Add(this.btnDefultParam);
            this.panelTop.Controls.Add(this.btnModifParameter);
            this.panelTop.Controls.Add(this.btnRemoveIndex);
            this.panelTop.Controls.Add(this.btnRemoveRow);
            this.panelTop.Controls.Add(this.btnClear);
            this.panelTop.Controls.Add(this.btnExportExcel);
            this.panelTop.Controls.Add(this.btnDistillData);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(851, 68);
            this.panelTop.TabIndex = 0;
            // 
            // lblToTalNum
            // 
            this.lblToTalNum.AutoSize = true;
            this.lblToTalNum.Location = new System.Drawing.Point(237, 49);
            this.lblToTalNum.Name = "lblToTalNum";
            this.lblToTalNum.Size = new System.Drawing.Size(41, 12);
            this.lblToTalNum.TabIndex = 2;
            this.lblToTalNum.Text = "总数：";
            // 
            // rabDisplayNotNull
            // 
            this.rabDisplayNotNull.AutoSize = true;
            this.rabDisplayNotNull.Location = new System.Drawing.Point(106, 46);
            this.rabDisplayNotNull.Name = "rabDisplayNotNull";
            this.rabDisplayNotNull.Size = new System.Drawing.Size(119, 16);
            this.rabDisplayNotNull.TabIndex = 1;
            this.rabDisplayNotNull.Text = "数据行为空不显示";
            this.rabDisplayNotNull.UseVisualStyleBackColor = true;
            this.rabDisplayNotNull.Click += new System.EventHandler(this.rabDisplayNotNull_Click);
            // 
            // rabDisplayAll
            // 
            this.rabDisplayAll.AutoSize = true;
            this.rabDisplayAll.Checked = true;
            this.rabDisplayAll.Location = new System.Drawing.Point(7, 46);
            this.rabDisplayAll.Name = "rabDisplayAll";
            this.rabDisplayAll.Size = new System.Drawing.Size(95, 16);
            this.rabDisplayAll.TabIndex = 1;
            this.rabDisplayAll.TabStop = true;
            this.rabDisplayAll.Text = "显示全部记录";
            this.rabDisplayAll.UseVisualStyleBackColor = true;
            this.rabDisplayAll.Click += new System.EventHandler(this.rabDisplayAll_Click);
            // 
            // btnDoPlata
            // 
            this.btnDoPlata.Location = new System.Drawing.Point(773, 3);
            this.btnDoPlata.Name = "btnDoPlata";
            this.btnDoPlata.Size = new System.Drawing.Size(75, 23);
            this.btnDoPlata.TabIndex = 0;
            this.btnDoPlata.Text = "调用模板";
            this.btnDoPlata.UseVisualStyleBackColor = true;
            this.btnDoPlata.Click += new System.EventHandler(this.btnDoPlata_Click);
            // 
            // btnSavePlate
            // 
            this.btnSavePlate.Location = new System.Drawing.Point(698, 3);
            this.btnSavePlate.Name = "btnSavePlate";
            this.btnSavePlate.Size = new System.Drawing.Size(75, 23);
            this.btnSavePlate.TabIndex = 0;
            this.btnSavePlate.Text = "保存模板";
            this.btnSavePlate.UseVisualStyleBackColor = true;
            this.btnSavePlate.Click += new System.EventHandler(this.btnSavePlate_Click);
            // 
            // btnStatData
            // 
            this.btnStatData.Location = new System.Drawing.Point(623, 3);
            this.btnStatData.Name = "btnStatData";
            this.btnStatData.Size = new System.Drawing.Size(75, 23);
            this.btnStatData.TabIndex = 0;
            this.btnStatData.Text = "数据统计";
            this.btnStatData.UseVisualStyleBackColor = true;
            this.btnStatData.Click += new System.EventHandler(this.btnStatData_Click);
            // 
            // btnHitParameter
            // 
            this.btnHitParameter.Location = new System.Drawing.Point(548, 3);
            this.btnHitParameter.Name = "btnHitParameter";
            this.btnHitParameter.Size = new System.Drawing.Size(75, 23);
            this.btnHitParameter.TabIndex = 0;
            this.btnHitParameter.Text = "隐藏参数";
            this.btnHitParameter.UseVisualStyleBackColor = true;
            this.btnHitParameter.Click += new System.EventHandler(this.btnHitParameter_Click);
            // 
            // btnDefultParam
            // 
            this.btnDefultParam.Location = new System.Drawing.Point(453, 3);
            this.btnDefultParam.Name = "btnDefultParam";
            this.btnDefultParam.Size = new System.Drawing.Size(95, 23);
            this.btnDefultParam.TabIndex = 0;
            this.btnDefultParam.Text = "使用默认参数";
            this.btnDefultParam.UseVisualStyleBackColor = true;
            this.btnDefultParam.Click += new System.EventHandler(this.btnDefultParam_Click);
            // 
            // btnModifParameter
            // 
            this.btnModifParameter.Location = new System.Drawing.Point(378, 3);
            this.btnModifParameter.Name = "btnModifParameter";
            this.btnModifParameter.Size = new System.Drawing.Size(75, 23);
            this.btnModifParameter.TabIndex = 0;
            this.btnModifParameter.Text = "修改参数";
            this.btnModifParameter.UseVisualStyleBackColor = true;
            this.btnModifParameter.Click += new System.EventHandler(this.btnModifParameter_Click);
            // 
            // btnRemoveIndex
            // 
            this.btnRemoveIndex.Location = new System.Drawing.Point(303, 3);
            this.btnRemoveIndex.Name = "btnRemoveIndex";
            this.btnRemoveIndex.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveIndex.TabIndex = 0;
            this.btnRemoveIndex.Text = "删除指标";
            this.btnRemoveIndex.UseVisualStyleBackColor = true;
            this.btnRemoveIndex.Click += new System.EventHandler(this.btnRemoveIndex_Click);
            // 
            // btnRemoveRow
            // 
            this.btnRemoveRow.Location = new System.Drawing.Point(228, 3);
            this.btnRemoveRow.Name = "btnRemoveRow";
            this.btnRemoveRow.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveRow.TabIndex = 0;
            this.btnRemoveRow.Text = "删除行";
            this.btnRemoveRow.UseVisualStyleBackColor = true;
            this.btnRemoveRow.Click += new System.EventHandler(this.btnRemoveRow_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(153, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 0;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Location = new System.Drawing.Point(78, 3);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(75, 23);
            this.btnExportExcel.TabIndex = 0;
            this.btnExportExcel.Text = "导出Excel";
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnDistillData
            // 
            this.btnDistillData.Location = new System.Drawing.Point(3, 3);
            this.btnDistillData.Name = "btnDistillData";
            this.btnDistillData.Size = new System.Drawing.Size(75, 23);
            this.btnDistillData.TabIndex = 0;
            this.btnDistillData.Text = "提取数据";
            this.btnDistillData.UseVisualStyleBackColor = true;
            this.btnDistillData.Click += new System.EventHandler(this.btnDistillData_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemRename,
            this.menuItemDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(107, 48);
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // menuItemRename
            // 
            this.menuItemRename.Name = "menuItemRename";
            this.menuItemRename.Size = new System.Drawing.Size(106, 22);
            this.menuItemRename.Text = "重命名";
            this.menuItemRename.Click += new System.EventHandler(this.tsModifiName_Click);
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Name = "menuItemDelete";
            this.menuItemDelete.Size = new System.Drawing.Size(106, 22);
            this.menuItemDelete.Text = "删除";
            // 
            // timerProcess
            // 
            this.timerProcess.Interval = 1000;
            this.timerProcess.Tick += new System.EventHandler(this.timerProcess_Tick);
            // 
            // timerTimeOut
            // 
            this.timerTimeOut.Interval = 90000;
            this.timerTimeOut.Tick += new System.EventHandler(this.timerTimeOut_Tick);
            // 
            // QuoteDataDistillFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1066, 716);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panel1);
            this.Name = "QuoteDataDistillFrom";
            this.ShowIcon = false;
            this.Text = "行情数据提取";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelProcess.ResumeLayout(false);
            this.panelProcess.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            this.panelStat.ResumeLayout(false);
            this.panelStat.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
