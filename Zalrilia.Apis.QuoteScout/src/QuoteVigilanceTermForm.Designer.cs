namespace Zalrilia.Apis.QuoteScout
{
    partial class QuoteVigilanceTermForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpVigilList = new System.Windows.Forms.TabPage();
            this.btnClearList = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnModifySetUp = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gdGoodCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdGoodName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdUpLimitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdDownLimitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdUpExtent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdDownExtent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdSwing = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdTurnoverRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdStandardPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdIncreaseExtent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdDegressionExtent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdIncreaseUp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdDegressionDown = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tpRestSetUp = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckPopForm = new System.Windows.Forms.CheckBox();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnChoosePath = new System.Windows.Forms.Button();
            this.radCustomVoice = new System.Windows.Forms.RadioButton();
            this.radSystemVoice = new System.Windows.Forms.RadioButton();
            this.radNull = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.tpVigilList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.tpRestSetUp.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tpVigilList);
            this.tabControl1.Controls.Add(this.tpRestSetUp);
            this.tabControl1.Location = new System.Drawing.Point(12, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(698, 350);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpVigilList
            // 
            this.tpVigilList.Controls.Add(this.btnClearList);
            this.tpVigilList.Controls.Add(this.btnRemove);
            this.tpVigilList.Controls.Add(this.btnModifySetUp);
            this.tpVigilList.Controls.Add(this.btnAdd);
            this.tpVigilList.Controls.Add(this.gridControl1);
            this.tpVigilList.Location = new System.Drawing.Point(4, 22);
            this.tpVigilList.Name = "tpVigilList";
            this.tpVigilList.Padding = new System.Windows.Forms.Padding(3);
            this.tpVigilList.Size = new System.Drawing.Size(690, 324);
            this.tpVigilList.TabIndex = 0;
            this.tpVigilList.Text = "预警列表";
            this.tpVigilList.UseVisualStyleBackColor = true;
            // 
            // btnClearList
            // 
            this.btnClearList.Location = new System.Drawing.Point(597, 296);
            this.btnClearList.Name = "btnClearList";
            this.btnClearList.Size = new System.Drawing.Size(75, 23);
            this.btnClearList.TabIndex = 1;
            this.btnClearList.Text = "清空列表";
            this.btnClearList.UseVisualStyleBackColor = true;
            this.btnClearList.Click += new System.EventHandler(this.btnClearList_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(512, 297);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "删除商品";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnModifySetUp
            // 
            this.btnModifySetUp.Location = new System.Drawing.Point(431, 297);
            this.btnModifySetUp.Name = "btnModifySetUp";
            this.btnModifySetUp.Size = new System.Drawing.Size(75, 23);
            this.btnModifySetUp.TabIndex = 1;
            this.btnModifySetUp.Text = "修改设置";
            this.btnModifySetUp.UseVisualStyleBackColor = true;
            this.btnModifySetUp.Click += new System.EventHandler(this.btnModifySetUp_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(350, 297);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添加商品";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(3, 3);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(684, 288);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gdGoodCode,
            this.gdGoodName,
            this.gdUpLimitPrice,
            this.gdDownLimitPrice,
            this.gdUpExtent,
            this.gdDownExtent,
            this.gdSwing,
            this.gdTurnoverRate,
            this.gdStandardPrice,
            this.gdIncreaseExtent,
            this.gdDegressionExtent,
            this.gdIncreaseUp,
            this.gdDegressionDown});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AutoPopulateColumns = false;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowColumnResizing = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsDetail.AllowZoomDetail = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowMRUFilterList = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.PaintStyleName = "WindowsXP";
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            // 
            // gdGoodCode
            // 
            this.gdGoodCode.Caption = "商品代码";
            this.gdGoodCode.FieldName = "GoodCode";
            this.gdGoodCode.Name = "gdGoodCode";
            this.gdGoodCode.Visible = true;
            this.gdGoodCode.VisibleIndex = 0;
            // 
            // gdGoodName
            // 
            this.gdGoodName.Caption = "商品名称";
            this.gdGoodName.FieldName = "GoodName";
            this.gdGoodName.Name = "gdGoodName";
            this.gdGoodName.Visible = true;
            this.gdGoodName.VisibleIndex = 1;
            // 
            // gdUpLimitPrice
            // 
            this.gdUpLimitPrice.Caption = "上限价";
            this.gdUpLimitPrice.FieldName = "UpLimitPrice";
            this.gdUpLimitPrice.Name = "gdUpLimitPrice";
            this.gdUpLimitPrice.Visible = true;
            this.gdUpLimitPrice.VisibleIndex = 2;
            // 
            // gdDownLimitPrice
            // 
            this.gdDownLimitPrice.Caption = "下限价";
            this.gdDownLimitPrice.FieldName = "DownLimitPrice";
            this.gdDownLimitPrice.Name = "gdDownLimitPrice";
            this.gdDownLimitPrice.Visible = true;
            this.gdDownLimitPrice.VisibleIndex = 3;
            // 
            // gdUpExtent
            // 
            this.gdUpExtent.Caption = "涨幅";
            this.gdUpExtent.FieldName = "UpExtent";
            this.gdUpExtent.Name = "gdUpExtent";
            this.gdUpExtent.Visible = true;
            this.gdUpExtent.VisibleIndex = 4;
            // 
            // gdDownExtent
            // 
            this.gdDownExtent.Caption = "跌幅";
            this.gdDownExtent.FieldName = "DownExtent";
            this.gdDownExtent.Name = "gdDownExtent";
            this.gdDownExtent.Visible = true;
            this.gdDownExtent.VisibleIndex = 5;
            // 
            // gdSwing
            // 
            this.gdSwing.Caption = "振幅";
            this.gdSwing.FieldName = "Swing";
            this.gdSwing.Name = "gdSwing";
            this.gdSwing.Visible = true;
            this.gdSwing.VisibleIndex = 6;
            // 
            // gdTurnoverRate
            // 
            this.gdTurnoverRate.Caption = "换手率";
            this.gdTurnoverRate.FieldName = "TurnoverRate";
            this.gdTurnoverRate.Name = "gdTurnoverRate";
            this.gdTurnoverRate.Visible = true;
            this.gdTurnoverRate.VisibleIndex = 7;
            // 
            // gdStandardPrice
            // 
            this.gdStandardPrice.Caption = "基准价";
            this.gdStandardPrice.FieldName = "StandardPrice";
            this.gdStandardPrice.Name = "gdStandardPrice";
            this.gdStandardPrice.Visible = true;
            this.gdStandardPrice.VisibleIndex = 8;
            // 
            // gdIncreaseExtent
            // 
            this.gdIncreaseExtent.Caption = "累计涨幅";
            this.gdIncreaseExtent.FieldName = "IncreaseExtent";
            this.gdIncreaseExtent.Name = "gdIncreaseExtent";
            this.gdIncreaseExtent.Visible = true;
            this.gdIncreaseExtent.VisibleIndex = 9;
            // 
            // gdDegressionExtent
            // 
            this.gdDegressionExtent.Caption = "累计跌幅";
            this.gdDegressionExtent.FieldName = "DegressionExtent";
            this.gdDegressionExtent.Name = "gdDegressionExtent";
            this.gdDegressionExtent.Visible = true;
            this.gdDegressionExtent.VisibleIndex = 10;
            // 
            // gdIncreaseUp
            // 
            this.gdIncreaseUp.Caption = "累计上涨";
            this.gdIncreaseUp.FieldName = "IncreaseUp";
            this.gdIncreaseUp.Name = "gdIncreaseUp";
            this.gdIncreaseUp.Visible = true;
            this.gdIncreaseUp.VisibleIndex = 11;
            // 
            // gdDegressionDown
            // 
            this.gdDegressionDown.Caption = "累计下跌";
            this.gdDegressionDown.FieldName = "DegressionDown";
            this.gdDegressionDown.Name = "gdDegressionDown";
            this.gdDegressionDown.Visible = true;
            this.gdDegressionDown.VisibleIndex = 12;
            // 
            // tpRestSetUp
            // 
            this.tpRestSetUp.Controls.Add(this.groupBox1);
            this.tpRestSetUp.Location = new System.Drawing.Point(4, 22);
            this.tpRestSetUp.Name = "tpRestSetUp";
            this.tpRestSetUp.Size = new System.Drawing.Size(690, 324);
            this.tpRestSetUp.TabIndex = 2;
            this.tpRestSetUp.Text = "其他设置";
            this.tpRestSetUp.UseVisualStyleBackColor = true;
            this.tpRestSetUp.Leave += new System.EventHandler(this.tpRestSetUp_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckPopForm);
            this.groupBox1.Controls.Add(this.txtFilePath);
            this.groupBox1.Controls.Add(this.btnTest);
            this.groupBox1.Controls.Add(this.btnChoosePath);
            this.groupBox1.Controls.Add(this.radCustomVoice);
            this.groupBox1.Controls.Add(this.radSystemVoice);
            this.groupBox1.Controls.Add(this.radNull);
            this.groupBox1.Location = new System.Drawing.Point(8, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(301, 290);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "提示设置";
            // 
            // ckPopForm
            // 
            this.ckPopForm.AutoSize = true;
            this.ckPopForm.Checked = true;
            this.ckPopForm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckPopForm.Location = new System.Drawing.Point(19, 153);
            this.ckPopForm.Name = "ckPopForm";
            this.ckPopForm.Size = new System.Drawing.Size(108, 16);
            this.ckPopForm.TabIndex = 3;
            this.ckPopForm.Text = "弹出列表对话框";
            this.ckPopForm.UseVisualStyleBackColor = true;
            this.ckPopForm.Visible = false;
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(30, 114);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(265, 21);
            this.txtFilePath.TabIndex = 2;
            this.txtFilePath.TextChanged += new System.EventHandler(this.txtFilePath_TextChanged);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(236, 84);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(59, 23);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnChoosePath
            // 
            this.btnChoosePath.Location = new System.Drawing.Point(195, 84);
            this.btnChoosePath.Name = "btnChoosePath";
            this.btnChoosePath.Size = new System.Drawing.Size(35, 23);
            this.btnChoosePath.TabIndex = 1;
            this.btnChoosePath.Text = "...";
            this.btnChoosePath.UseVisualStyleBackColor = true;
            this.btnChoosePath.Click += new System.EventHandler(this.btnChoosePath_Click);
            // 
            // radCustomVoice
            // 
            this.radCustomVoice.AutoSize = true;
            this.radCustomVoice.Location = new System.Drawing.Point(19, 91);
            this.radCustomVoice.Name = "radCustomVoice";
            this.radCustomVoice.Size = new System.Drawing.Size(95, 16);
            this.radCustomVoice.TabIndex = 0;
            this.radCustomVoice.TabStop = true;
            this.radCustomVoice.Text = "指定声音文件";
            this.radCustomVoice.UseVisualStyleBackColor = true;
            this.radCustomVoice.CheckedChanged += new System.EventHandler(this.radCustomVoice_CheckedChanged);
            // 
            // radSystemVoice
            // 
            this.radSystemVoice.AutoSize = true;
            this.radSystemVoice.Location = new System.Drawing.Point(19, 69);
            this.radSystemVoice.Name = "radSystemVoice";
            this.radSystemVoice.Size = new System.Drawing.Size(71, 16);
            this.radSystemVoice.TabIndex = 0;
            this.radSystemVoice.TabStop = true;
            this.radSystemVoice.Text = "系统声音";
            this.radSystemVoice.UseVisualStyleBackColor = true;
            this.radSystemVoice.CheckedChanged += new System.EventHandler(this.radCustomVoice_CheckedChanged);
            // 
            // radNull
            // 
            this.radNull.AutoSize = true;
            this.radNull.Location = new System.Drawing.Point(19, 47);
            this.radNull.Name = "radNull";
            this.radNull.Size = new System.Drawing.Size(59, 16);
            this.radNull.TabIndex = 0;
            this.radNull.TabStop = true;
            this.radNull.Text = "无声音";
            this.radNull.UseVisualStyleBackColor = true;
            this.radNull.CheckedChanged += new System.EventHandler(this.radCustomVoice_CheckedChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(510, 356);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(601, 356);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // QuoteVigilanceTermForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 386);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuoteVigilanceTermForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置预警条件";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.QuoteVigilanceTermForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuoteVigilanceTermForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tpVigilList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.tpRestSetUp.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpVigilList;
        private System.Windows.Forms.TabPage tpRestSetUp;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Button btnClearList;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnModifySetUp;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraGrid.Columns.GridColumn gdGoodCode;
        private DevExpress.XtraGrid.Columns.GridColumn gdGoodName;
        private DevExpress.XtraGrid.Columns.GridColumn gdUpLimitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn gdDownLimitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn gdUpExtent;
        private DevExpress.XtraGrid.Columns.GridColumn gdDownExtent;
        private DevExpress.XtraGrid.Columns.GridColumn gdSwing;
        private DevExpress.XtraGrid.Columns.GridColumn gdTurnoverRate;
        private DevExpress.XtraGrid.Columns.GridColumn gdStandardPrice;
        private DevExpress.XtraGrid.Columns.GridColumn gdIncreaseExtent;
        private DevExpress.XtraGrid.Columns.GridColumn gdDegressionExtent;
        private DevExpress.XtraGrid.Columns.GridColumn gdIncreaseUp;
        private DevExpress.XtraGrid.Columns.GridColumn gdDegressionDown;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckPopForm;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnChoosePath;
        private System.Windows.Forms.RadioButton radCustomVoice;
        private System.Windows.Forms.RadioButton radSystemVoice;
        private System.Windows.Forms.RadioButton radNull;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
