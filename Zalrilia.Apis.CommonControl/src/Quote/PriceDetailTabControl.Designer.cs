namespace Zalrilia.Apis.CommonControl.Quote
{
    partial class PriceDetailTabControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pageChangeDetail = new DevExpress.XtraTab.XtraTabPage();
            this.priceChangeList1 = new Zalrilia.Apis.CommonControl.Quote.PriceChangeView();
            this.pageVolumeRate = new DevExpress.XtraTab.XtraTabPage();
            this.priceVolumeView1 = new Zalrilia.Apis.CommonControl.Quote.PriceVolumeView();
            this.pageValue = new DevExpress.XtraTab.XtraTabPage();
            this.priceGoodsValue1 = new Zalrilia.Apis.CommonControl.Quote.PriceGoodsValue();
            this.pageBroker = new DevExpress.XtraTab.XtraTabPage();
            this.priceBrokerOrder1 = new Zalrilia.Apis.CommonControl.Quote.PriceBrokerOrder();
            this.PageRelevance = new DevExpress.XtraTab.XtraTabPage();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageChangeDetail.SuspendLayout();
            this.pageVolumeRate.SuspendLayout();
            this.pageValue.SuspendLayout();
            this.pageBroker.SuspendLayout();
            this.PageRelevance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Appearance.BackColor = System.Drawing.Color.Black;
            this.tabControl.Appearance.BorderColor = System.Drawing.Color.Red;
            this.tabControl.Appearance.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabControl.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.tabControl.Appearance.Options.UseBackColor = true;
            this.tabControl.Appearance.Options.UseBorderColor = true;
            this.tabControl.Appearance.Options.UseFont = true;
            this.tabControl.Appearance.Options.UseForeColor = true;
            this.tabControl.AppearancePage.Header.BackColor = System.Drawing.Color.Black;
            this.tabControl.AppearancePage.Header.BorderColor = System.Drawing.Color.Red;
            this.tabControl.AppearancePage.Header.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabControl.AppearancePage.Header.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.tabControl.AppearancePage.Header.Options.UseBackColor = true;
            this.tabControl.AppearancePage.Header.Options.UseBorderColor = true;
            this.tabControl.AppearancePage.Header.Options.UseFont = true;
            this.tabControl.AppearancePage.Header.Options.UseForeColor = true;
            this.tabControl.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.Black;
            this.tabControl.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.Red;
            this.tabControl.AppearancePage.HeaderActive.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl.AppearancePage.HeaderActive.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(226)))), ((int)(((byte)(244)))));
            this.tabControl.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tabControl.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.tabControl.AppearancePage.HeaderActive.Options.UseFont = true;
            this.tabControl.AppearancePage.HeaderActive.Options.UseForeColor = true;
            this.tabControl.AppearancePage.HeaderDisabled.BackColor = System.Drawing.Color.Black;
            this.tabControl.AppearancePage.HeaderDisabled.BorderColor = System.Drawing.Color.Red;
            this.tabControl.AppearancePage.HeaderDisabled.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabControl.AppearancePage.HeaderDisabled.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.tabControl.AppearancePage.HeaderDisabled.Options.UseBackColor = true;
            this.tabControl.AppearancePage.HeaderDisabled.Options.UseBorderColor = true;
            this.tabControl.AppearancePage.HeaderDisabled.Options.UseFont = true;
            this.tabControl.AppearancePage.HeaderDisabled.Options.UseForeColor = true;
            this.tabControl.AppearancePage.PageClient.BackColor = System.Drawing.Color.Black;
            this.tabControl.AppearancePage.PageClient.BorderColor = System.Drawing.Color.Transparent;
            this.tabControl.AppearancePage.PageClient.Font = new System.Drawing.Font("宋体", 9.75F);
            this.tabControl.AppearancePage.PageClient.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.tabControl.AppearancePage.PageClient.Options.UseBackColor = true;
            this.tabControl.AppearancePage.PageClient.Options.UseBorderColor = true;
            this.tabControl.AppearancePage.PageClient.Options.UseFont = true;
            this.tabControl.AppearancePage.PageClient.Options.UseForeColor = true;
            this.tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.tabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabControl.MultiLine = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl.Name = "tabControl";
            this.tabControl.PaintStyleName = "PropertyView";
            this.tabControl.SelectedTabPage = this.pageChangeDetail;
            this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.tabControl.Size = new System.Drawing.Size(250, 280);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageChangeDetail,
            this.pageVolumeRate,
            this.pageValue,
            this.pageBroker,
            this.PageRelevance});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            // 
            // pageChangeDetail
            // 
            this.pageChangeDetail.Controls.Add(this.priceChangeList1);
            this.pageChangeDetail.Name = "pageChangeDetail";
            this.pageChangeDetail.Size = new System.Drawing.Size(250, 260);
            this.pageChangeDetail.Text = "分笔 ";
            // 
            // priceChangeList1
            // 
            this.priceChangeList1.AllowFlow = false;
            this.priceChangeList1.BackColor = System.Drawing.Color.Black;
            this.priceChangeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceChangeList1.Font = new System.Drawing.Font("宋体", 9.75F);
            this.priceChangeList1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.priceChangeList1.Location = new System.Drawing.Point(0, 0);
            this.priceChangeList1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.priceChangeList1.Name = "priceChangeList1";
            this.priceChangeList1.Size = new System.Drawing.Size(250, 260);
            this.priceChangeList1.TabIndex = 0;
            this.priceChangeList1.Text = "priceChangeView1";
            this.priceChangeList1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.priceChangeList1_MouseDoubleClick);
            // 
            // pageVolumeRate
            // 
            this.pageVolumeRate.Controls.Add(this.priceVolumeView1);
            this.pageVolumeRate.Name = "pageVolumeRate";
            this.pageVolumeRate.PageVisible = false;
            this.pageVolumeRate.Size = new System.Drawing.Size(250, 260);
            this.pageVolumeRate.Text = "分价 ";
            // 
            // priceVolumeView1
            // 
            this.priceVolumeView1.AllowFlow = false;
            this.priceVolumeView1.BackColor = System.Drawing.Color.Black;
            this.priceVolumeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceVolumeView1.Font = new System.Drawing.Font("宋体", 9.75F);
            this.priceVolumeView1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.priceVolumeView1.History = false;
            this.priceVolumeView1.Location = new System.Drawing.Point(0, 0);
            this.priceVolumeView1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.priceVolumeView1.Name = "priceVolumeView1";
            this.priceVolumeView1.Size = new System.Drawing.Size(250, 260);
            this.priceVolumeView1.TabIndex = 0;
            this.priceVolumeView1.Text = "priceVolumeView1";
            this.priceVolumeView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.priceVolumeView1_MouseDoubleClick);
            // 
            // pageValue
            // 
            this.pageValue.AutoScroll = true;
            this.pageValue.Controls.Add(this.priceGoodsValue1);
            this.pageValue.Name = "pageValue";
            this.pageValue.PageVisible = false;
            this.pageValue.Size = new System.Drawing.Size(250, 260);
            this.pageValue.Text = "数值 ";
            // 
            // priceGoodsValue1
            // 
            this.priceGoodsValue1.AutoSize = true;
            this.priceGoodsValue1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.priceGoodsValue1.BackColor = System.Drawing.Color.Black;
            this.priceGoodsValue1.Dock = System.Windows.Forms.DockStyle.Top;
            this.priceGoodsValue1.Location = new System.Drawing.Point(0, 0);
            this.priceGoodsValue1.Name = "priceGoodsValue1";
            this.priceGoodsValue1.Size = new System.Drawing.Size(233, 380);
            this.priceGoodsValue1.TabIndex = 0;
            // 
            // pageBroker
            // 
            this.pageBroker.AutoScroll = true;
            this.pageBroker.Controls.Add(this.priceBrokerOrder1);
            this.pageBroker.Name = "pageBroker";
            this.pageBroker.PageVisible = false;
            this.pageBroker.Size = new System.Drawing.Size(250, 260);
            this.pageBroker.Text = "经纪 ";
            // 
            // priceBrokerOrder1
            // 
            this.priceBrokerOrder1.BackColor = System.Drawing.Color.Black;
            this.priceBrokerOrder1.Dock = System.Windows.Forms.DockStyle.Top;
            this.priceBrokerOrder1.Location = new System.Drawing.Point(0, 0);
            this.priceBrokerOrder1.Margin = new System.Windows.Forms.Padding(0);
            this.priceBrokerOrder1.Name = "priceBrokerOrder1";
            this.priceBrokerOrder1.Size = new System.Drawing.Size(233, 823);
            this.priceBrokerOrder1.TabIndex = 0;
            // 
            // PageRelevance
            // 
            this.PageRelevance.Controls.Add(this.comboBox1);
            this.PageRelevance.Name = "PageRelevance";
            this.PageRelevance.Size = new System.Drawing.Size(250, 260);
            this.PageRelevance.Text = "关联 ";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.Location = new System.Drawing.Point(4, 239);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.comboBox1.Properties.Appearance.BackColor = System.Drawing.Color.Black;
            this.comboBox1.Properties.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox1.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(226)))), ((int)(((byte)(244)))));
            this.comboBox1.Properties.Appearance.Options.UseBackColor = true;
            this.comboBox1.Properties.Appearance.Options.UseFont = true;
            this.comboBox1.Properties.Appearance.Options.UseForeColor = true;
            this.comboBox1.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.Black;
            this.comboBox1.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.comboBox1.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.Black;
            this.comboBox1.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.Black;
            this.comboBox1.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.comboBox1.Properties.AppearanceDropDown.Options.UseBackColor = true;
            this.comboBox1.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            this.comboBox1.Properties.AppearanceDropDown.Options.UseForeColor = true;
            this.comboBox1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            serializableAppearanceObject7.BackColor = System.Drawing.Color.Black;
            serializableAppearanceObject7.BorderColor = System.Drawing.Color.Black;
            serializableAppearanceObject7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            serializableAppearanceObject7.ForeColor = System.Drawing.Color.Red;
            serializableAppearanceObject7.Options.UseBackColor = true;
            serializableAppearanceObject7.Options.UseBorderColor = true;
            serializableAppearanceObject7.Options.UseFont = true;
            serializableAppearanceObject7.Options.UseForeColor = true;
            serializableAppearanceObject8.BackColor = System.Drawing.Color.Black;
            serializableAppearanceObject8.BorderColor = System.Drawing.Color.Black;
            serializableAppearanceObject8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            serializableAppearanceObject8.ForeColor = System.Drawing.Color.Red;
            serializableAppearanceObject8.Options.UseBackColor = true;
            serializableAppearanceObject8.Options.UseBorderColor = true;
            serializableAppearanceObject8.Options.UseFont = true;
            serializableAppearanceObject8.Options.UseForeColor = true;
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject7),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "详细", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject8)});
            this.comboBox1.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.comboBox1.Size = new System.Drawing.Size(243, 18);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comboBox1_ButtonClick);
            // 
            // PriceDetailTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "PriceDetailTabControl";
            this.Size = new System.Drawing.Size(250, 280);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageChangeDetail.ResumeLayout(false);
            this.pageVolumeRate.ResumeLayout(false);
            this.pageValue.ResumeLayout(false);
            this.pageValue.PerformLayout();
            this.pageBroker.ResumeLayout(false);
            this.PageRelevance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage pageChangeDetail;
        private DevExpress.XtraTab.XtraTabPage pageVolumeRate;
        private PriceChangeView priceChangeList1;
        private PriceVolumeView priceVolumeView1;
        private DevExpress.XtraTab.XtraTabPage pageValue;
        private PriceGoodsValue priceGoodsValue1;
        private DevExpress.XtraTab.XtraTabPage pageBroker;
        private PriceBrokerOrder priceBrokerOrder1;
        private DevExpress.XtraTab.XtraTabPage PageRelevance;
        private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
    }
}
