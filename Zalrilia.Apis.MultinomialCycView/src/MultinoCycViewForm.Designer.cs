using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.MultinomialCycView
{
    partial class MultinoCycViewForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MultinoChartView multinoChartView1;

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.multinoChartView1 = new Zalrilia.Apis.MultinomialCycView.MultinoChartView();
            this.SuspendLayout();
            // 
            // multinoChartView1
            // 
            this.multinoChartView1.BackColor = System.Drawing.SystemColors.ControlText;
            this.multinoChartView1.ColumnCount = 2;
            this.multinoChartView1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.multinoChartView1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.multinoChartView1.CurrViewCount = Zalrilia.Apis.Data.ViewCount.Four;
            this.multinoChartView1.CurrWindowsModel = WidowsModel.MultinoCycView;
            this.multinoChartView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multinoChartView1.GoodsCount = 0;
            this.multinoChartView1.GoodsRows = null;
            this.multinoChartView1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.multinoChartView1.Index = -1;
            this.multinoChartView1.Location = new System.Drawing.Point(0, 0);
            this.multinoChartView1.MainGoods = null;
            this.multinoChartView1.Name = "multinoChartView1";
            this.multinoChartView1.RowCount = 2;
            this.multinoChartView1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.multinoChartView1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.multinoChartView1.Size = new System.Drawing.Size(908, 654);
            this.multinoChartView1.TabIndex = 0;
            // 
            // MultinoCycViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(908, 654);
            this.Controls.Add(this.multinoChartView1);
            this.KeyPreview = true;
            this.Name = "MultinoCycViewForm";
            this.ShowIcon = false;
            this.Text = "MultinoCycView";
            this.Shown += new System.EventHandler(this.MultinoCycViewForm_Shown);
            this.Activated += new System.EventHandler(this.MultinoCycViewForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MultinoCycViewForm_FormClosed);
            this.Leave += new System.EventHandler(this.MultinoCycViewForm_Leave);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MultinoCycViewForm_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MultinoCycViewForm_KeyUp);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
