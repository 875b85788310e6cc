using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
namespace Zalrilia.Apis.PlusView
{
    public partial class AHStockBalanceFrom : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advBandedGridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandAGJC;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandAGDM;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandGGDM;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand banGroupA;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandAXJ;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandAZF;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandAHS;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandACJL;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandGroupH;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandHXJ;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandHZF;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandHHS;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandHCJL;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandYJ;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandBJ;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgAName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgACode;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgHCode;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgALast;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgAChangeRate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgAEntitlementRatio;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgATotalTurnover;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgHLast;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgHChangeRate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgHEntitlementRation;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgHTotalTurnover;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgPremiumRate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bgAHLastRate;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand16;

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
            this.UnRegisterEvent();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.advBandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.bandAGJC = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgAName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandAGDM = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgACode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandGGDM = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgHCode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.banGroupA = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandAXJ = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgALast = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandAZF = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgAChangeRate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandAHS = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgAEntitlementRatio = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandACJL = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgATotalTurnover = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandGroupH = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandHXJ = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgHLast = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandHZF = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgHChangeRate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandHHS = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgHEntitlementRation = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandHCJL = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgHTotalTurnover = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandYJ = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgPremiumRate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandBJ = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bgAHLastRate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand16 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.advBandedGridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(863, 521);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.advBandedGridView1});
            // 
            // advBandedGridView1
            // 
            this.advBandedGridView1.ActiveFilterEnabled = false;
            this.advBandedGridView1.Appearance.BandPanel.BackColor = System.Drawing.Color.Black;
            this.advBandedGridView1.Appearance.BandPanel.BorderColor = System.Drawing.Color.Maroon;
            this.advBandedGridView1.Appearance.BandPanel.Font = new System.Drawing.Font("宋体", 10.125F);
            this.advBandedGridView1.Appearance.BandPanel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.advBandedGridView1.Appearance.BandPanel.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.BandPanel.Options.UseBorderColor = true;
            this.advBandedGridView1.Appearance.BandPanel.Options.UseFont = true;
            this.advBandedGridView1.Appearance.BandPanel.Options.UseForeColor = true;
            this.advBandedGridView1.Appearance.Empty.BackColor = System.Drawing.Color.Black;
            this.advBandedGridView1.Appearance.Empty.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.FixedLine.BackColor = System.Drawing.Color.Transparent;
            this.advBandedGridView1.Appearance.FixedLine.BorderColor = System.Drawing.Color.Transparent;
            this.advBandedGridView1.Appearance.FixedLine.ForeColor = System.Drawing.Color.Transparent;
            this.advBandedGridView1.Appearance.FixedLine.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.FixedLine.Options.UseBorderColor = true;
            this.advBandedGridView1.Appearance.FixedLine.Options.UseForeColor = true;
            this.advBandedGridView1.Appearance.FocusedCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.advBandedGridView1.Appearance.FocusedCell.Options.UseFont = true;
            this.advBandedGridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.Gray;
            this.advBandedGridView1.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.Transparent;
            this.advBandedGridView1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.advBandedGridView1.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.advBandedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.advBandedGridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.Black;
            this.advBandedGridView1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.Red;
            this.advBandedGridView1.Appearance.HeaderPanel.Font = new System.Drawing.Font("Arial", 9F);
            this.advBandedGridView1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.advBandedGridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.advBandedGridView1.Appearance.HeaderPanel.Options.UseFont = true;
            this.advBandedGridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.advBandedGridView1.Appearance.Row.BackColor = System.Drawing.Color.Black;
            this.advBandedGridView1.Appearance.Row.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.advBandedGridView1.Appearance.Row.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.advBandedGridView1.Appearance.Row.Options.UseBackColor = true;
            this.advBandedGridView1.Appearance.Row.Options.UseFont = true;
            this.advBandedGridView1.Appearance.Row.Options.UseForeColor = true;
            this.advBandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
                this.bandAGJC,
                this.bandAGDM,
                this.bandGGDM,
                this.banGroupA,
                this.bandGroupH,
                this.bandYJ,
                this.bandBJ,
                this.gridBand16});
            this.advBandedGridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.advBandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
                this.bgAName,
                this.bgACode,
                this.bgHCode,
                this.bgALast,
                this.bgAChangeRate,
                this.bgAEntitlementRatio,
                this.bgATotalTurnover,
                this.bgHLast,
                this.bgHChangeRate,
                this.bgHEntitlementRation,
                this.bgHTotalTurnover,
                this.bgPremiumRate,
                this.bgAHLastRate});
            this.advBandedGridView1.FixedLineWidth = 1;
            this.advBandedGridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.advBandedGridView1.GridControl = this.gridControl1;
            this.advBandedGridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.advBandedGridView1.IndicatorWidth = 40;
            this.advBandedGridView1.Name = "advBandedGridView1";
            this.advBandedGridView1.OptionsBehavior.Editable = false;
            this.advBandedGridView1.OptionsMenu.EnableColumnMenu = false;
            this.advBandedGridView1.OptionsMenu.EnableFooterMenu = false;
            this.advBandedGridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.advBandedGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.advBandedGridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.advBandedGridView1.OptionsView.ColumnAutoWidth = true;
            this.advBandedGridView1.OptionsView.ShowColumnHeaders = false;
            this.advBandedGridView1.OptionsView.ShowDetailButtons = false;
            this.advBandedGridView1.OptionsView.ShowGroupPanel = false;
            this.advBandedGridView1.OptionsView.ShowHorzLines = false;
            this.advBandedGridView1.OptionsView.ShowPreviewLines = false;
            this.advBandedGridView1.OptionsView.ShowVertLines = false;
            this.advBandedGridView1.PaintStyleName = "UltraFlat";
            this.advBandedGridView1.RowHeight = 20;
            this.advBandedGridView1.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveHorzScroll;
            this.advBandedGridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.advBandedGridView1.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.advBandedGridView1.DoubleClick += new System.EventHandler(this.advBandedGridView1_DoubleClick);
            this.advBandedGridView1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.advBandedGridView1_CustomDrawRowIndicator);
            this.advBandedGridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.advBandedGridView1_CustomDrawCell);
            this.advBandedGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.advBandedGridView1_MouseUp);
            this.advBandedGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advBandedGridView1_MouseDown);
            this.advBandedGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.advBandedGridView1_KeyPress);
            // 
            // bandAGJC
            // 
            this.bandAGJC.Caption = "A股简称";
            this.bandAGJC.Columns.Add(this.bgAName);
            this.bandAGJC.MinWidth = 56;
            this.bandAGJC.Name = "bandAGJC";
            this.bandAGJC.RowCount = 2;
            this.bandAGJC.Width = 75;
            // 
            // bgAName
            // 
            this.bgAName.Caption = "A股简称";
            this.bgAName.FieldName = "AName";
            this.bgAName.Name = "bgAName";
            this.bgAName.Visible = true;
            // 
            // bandAGDM
            // 
            this.bandAGDM.Caption = "A股代码";
            this.bandAGDM.Columns.Add(this.bgACode);
            this.bandAGDM.MinWidth = 56;
            this.bandAGDM.Name = "bandAGDM";
            this.bandAGDM.Width = 75;
            // 
            // bgACode
            // 
            this.bgACode.Caption = "A股代码";
            this.bgACode.FieldName = "ACode";
            this.bgACode.Name = "bgACode";
            this.bgACode.Visible = true;
            // 
            // bandGGDM
            // 
            this.bandGGDM.Caption = "H股代码";
            this.bandGGDM.Columns.Add(this.bgHCode);
            this.bandGGDM.MinWidth = 56;
            this.bandGGDM.Name = "bandGGDM";
            this.bandGGDM.Width = 75;
            // 
            // bgHCode
            // 
            this.bgHCode.Caption = "H股代码";
            this.bgHCode.FieldName = "HCode";
            this.bgHCode.Name = "bgHCode";
            this.bgHCode.Visible = true;
            // 
            // banGroupA
            // 
            this.banGroupA.AppearanceHeader.Options.UseTextOptions = true;
            this.banGroupA.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.banGroupA.Caption = "A股";
            this.banGroupA.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
                this.bandAXJ,
                this.bandAZF,
                this.bandAHS,
                this.bandACJL});
            this.banGroupA.Name = "banGroupA";
            this.banGroupA.Width = 300;
            // 
            // bandAXJ
            // 
            this.bandAXJ.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.bandAXJ.AppearanceHeader.Options.UseFont = true;
            this.bandAXJ.AppearanceHeader.Options.UseTextOptions = true;
            this.bandAXJ.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandAXJ.Caption = "现价";
            this.bandAXJ.Columns.Add(this.bgALast);
            this.bandAXJ.Name = "bandAXJ";
            this.bandAXJ.Width = 75;
            // 
            // bgALast
            // 
            this.bgALast.AppearanceCell.Options.UseTextOptions = true;
            this.bgALast.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgALast.Caption = "现价";
            this.bgALast.FieldName = "ALast";
            this.bgALast.Name = "bgALast";
            this.bgALast.Visible = true;
            // 
            // bandAZF
            // 
            this.bandAZF.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.bandAZF.AppearanceHeader.Options.UseFont = true;
            this.bandAZF.AppearanceHeader.Options.UseTextOptions = true;
            this.bandAZF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandAZF.Caption = "涨幅%";
            this.bandAZF.Columns.Add(this.bgAChangeRate);
            this.bandAZF.Name = "bandAZF";
            this.bandAZF.Width = 75;
            // 
            // bgAChangeRate
            // 
            this.bgAChangeRate.AppearanceCell.Options.UseTextOptions = true;
            this.bgAChangeRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgAChangeRate.Caption = "涨幅%";
            this.bgAChangeRate.FieldName = "AChangeRate";
            this.bgAChangeRate.Name = "bgAChangeRate";
            this.bgAChangeRate.Visible = true;
            // 
            // bandAHS
            // 
            this.bandAHS.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.bandAHS.AppearanceHeader.Options.UseFont = true;
            this.bandAHS.AppearanceHeader.Options.UseTextOptions = true;
            this.bandAHS.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandAHS.Caption = "换手%";
            this.bandAHS.Columns.Add(this.bgAEntitlementRatio);
            this.bandAHS.Name = "bandAHS";
            this.bandAHS.Width = 75;
            // 
            // bgAEntitlementRatio
            // 
            this.bgAEntitlementRatio.AppearanceCell.Options.UseTextOptions = true;
            this.bgAEntitlementRatio.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgAEntitlementRatio.Caption = "换手率%";
            this.bgAEntitlementRatio.FieldName = "AEntitlementRatio";
            this.bgAEntitlementRatio.Name = "bgAEntitlementRatio";
            this.bgAEntitlementRatio.Visible = true;
            // 
            // bandACJL
            // 
            this.bandACJL.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.bandACJL.AppearanceHeader.Options.UseFont = true;
            this.bandACJL.AppearanceHeader.Options.UseTextOptions = true;
            this.bandACJL.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandACJL.Caption = "成交额";
            this.bandACJL.Columns.Add(this.bgATotalTurnover);
            this.bandACJL.Name = "bandACJL";
            this.bandACJL.Width = 75;
            // 
            // bgATotalTurnover
            // 
            this.bgATotalTurnover.AppearanceCell.Options.UseTextOptions = true;
            this.bgATotalTurnover.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgATotalTurnover.Caption = "成交额";
            this.bgATotalTurnover.FieldName = "ATotalTurnover";
            this.bgATotalTurnover.Name = "bgATotalTurnover";
            this.bgATotalTurnover.Visible = true;
            // 
            // bandGroupH
            // 
            this.bandGroupH.AppearanceHeader.Options.UseTextOptions = true;
            this.bandGroupH.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandGroupH.Caption = "港股";
            this.bandGroupH.Children.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
                this.bandHXJ,
                this.bandHZF,
                this.bandHHS,
                this.bandHCJL});
            this.bandGroupH.Name = "bandGroupH";
            this.bandGroupH.Width = 300;
            // 
            // bandHXJ
            // 
            this.bandHXJ.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.bandHXJ.AppearanceHeader.Options.UseFont = true;
            this.bandHXJ.AppearanceHeader.Options.UseTextOptions = true;
            this.bandHXJ.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandHXJ.Caption = "现价";
            this.bandHXJ.Columns.Add(this.bgHLast);
            this.bandHXJ.Name = "bandHXJ";
            this.bandHXJ.Width = 75;
            // 
            // bgHLast
            // 
            this.bgHLast.AppearanceCell.Options.UseTextOptions = true;
            this.bgHLast.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgHLast.Caption = "现价";
            this.bgHLast.FieldName = "HLast";
            this.bgHLast.Name = "bgHLast";
            this.bgHLast.Visible = true;
            // 
            // bandHZF
            // 
            this.bandHZF.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.bandHZF.AppearanceHeader.Options.UseFont = true;
            this.bandHZF.AppearanceHeader.Options.UseTextOptions = true;
            this.bandHZF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandHZF.Caption = "涨幅%";
            this.bandHZF.Columns.Add(this.bgHChangeRate);
            this.bandHZF.Name = "bandHZF";
            this.bandHZF.Width = 75;
            // 
            // bgHChangeRate
            // 
            this.bgHChangeRate.AppearanceCell.Options.UseTextOptions = true;
            this.bgHChangeRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgHChangeRate.Caption = "涨幅%";
            this.bgHChangeRate.FieldName = "HChangeRate";
            this.bgHChangeRate.Name = "bgHChangeRate";
            this.bgHChangeRate.Visible = true;
            // 
            // bandHHS
            // 
            this.bandHHS.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.bandHHS.AppearanceHeader.Options.UseFont = true;
            this.bandHHS.AppearanceHeader.Options.UseTextOptions = true;
            this.bandHHS.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandHHS.Caption = "换手%";
            this.bandHHS.Columns.Add(this.bgHEntitlementRation);
            this.bandHHS.Name = "bandHHS";
            this.bandHHS.Width = 75;
            // 
            // bgHEntitlementRation
            // 
            this.bgHEntitlementRation.AppearanceCell.Options.UseTextOptions = true;
            this.bgHEntitlementRation.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgHEntitlementRation.Caption = "换手率%";
            this.bgHEntitlementRation.FieldName = "HEntitlementRation";
            this.bgHEntitlementRation.Name = "bgHEntitlementRation";
            this.bgHEntitlementRation.Visible = true;
            // 
            // bandHCJL
            // 
            this.bandHCJL.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.bandHCJL.AppearanceHeader.Options.UseFont = true;
            this.bandHCJL.AppearanceHeader.Options.UseTextOptions = true;
            this.bandHCJL.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandHCJL.Caption = "成交额";
            this.bandHCJL.Columns.Add(this.bgHTotalTurnover);
            this.bandHCJL.Name = "bandHCJL";
            this.bandHCJL.Width = 75;
            // 
            // bgHTotalTurnover
            // 
            this.bgHTotalTurnover.AppearanceCell.Options.UseTextOptions = true;
            this.bgHTotalTurnover.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgHTotalTurnover.Caption = "成交额";
            this.bgHTotalTurnover.FieldName = "HTotalTurnover";
            this.bgHTotalTurnover.Name = "bgHTotalTurnover";
            this.bgHTotalTurnover.Visible = true;
            // 
            // bandYJ
            // 
            this.bandYJ.AppearanceHeader.Options.UseTextOptions = true;
            this.bandYJ.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandYJ.Caption = "溢价";
            this.bandYJ.Columns.Add(this.bgPremiumRate);
            this.bandYJ.Name = "bandYJ";
            this.bandYJ.Width = 75;
            // 
            // bgPremiumRate
            // 
            this.bgPremiumRate.AppearanceCell.Options.UseTextOptions = true;
            this.bgPremiumRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgPremiumRate.Caption = "溢价率%";
            this.bgPremiumRate.FieldName = "PremiumRate";
            this.bgPremiumRate.Name = "bgPremiumRate";
            this.bgPremiumRate.Visible = true;
            // 
            // bandBJ
            // 
            this.bandBJ.AppearanceHeader.Options.UseTextOptions = true;
            this.bandBJ.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandBJ.Caption = "A/H%";
            this.bandBJ.Columns.Add(this.bgAHLastRate);
            this.bandBJ.Name = "bandBJ";
            this.bandBJ.Width = 75;
            // 
            // bgAHLastRate
            // 
            this.bgAHLastRate.AppearanceCell.Options.UseTextOptions = true;
            this.bgAHLastRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bgAHLastRate.Caption = "A/H%";
            this.bgAHLastRate.FieldName = "AHLastRate";
            this.bgAHLastRate.Name = "bgAHLastRate";
            this.bgAHLastRate.Visible = true;
            // 
            // gridBand16
            // 
            this.gridBand16.MinWidth = 20;
            this.gridBand16.Name = "gridBand16";
            this.gridBand16.OptionsBand.FixedWidth = true;
            this.gridBand16.Width = 20;
            // 
            // AHStockBalanceFrom
            // 
            this.Appearance.BackColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 521);
            this.Controls.Add(this.gridControl1);
            this.KeyPreview = true;
            this.Name = "AHStockBalanceFrom";
            this.Text = "A+H对比行情";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AHStockBalanceFrom_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AHStockBalanceFrom_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
