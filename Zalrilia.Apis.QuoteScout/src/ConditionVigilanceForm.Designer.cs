#pragma warning disable 1591

namespace Zalrilia.Apis.QuoteScout
{
    partial class ConditionVigilanceForm
    {
        /// <summary>
        /// 设计器所需的变量。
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
            this.UnRegionEvent();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionVigilanceForm));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSetUp = new System.Windows.Forms.Button();
            this.listView1 = new Zalrilia.Apis.QuoteScout.CustomListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.gdGoodName = new System.Windows.Forms.ColumnHeader();
            this.gdCurrentlytime = new System.Windows.Forms.ColumnHeader();
            this.gdPrice = new System.Windows.Forms.ColumnHeader();
            this.gdTurnover = new System.Windows.Forms.ColumnHeader();
            this.gdResultOfMonitor = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(12, 318);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSetUp
            // 
            this.btnSetUp.Location = new System.Drawing.Point(338, 318);
            this.btnSetUp.Name = "btnSetUp";
            this.btnSetUp.Size = new System.Drawing.Size(75, 23);
            this.btnSetUp.TabIndex = 3;
            this.btnSetUp.Text = "设置";
            this.btnSetUp.UseVisualStyleBackColor = true;
            this.btnSetUp.Click += new System.EventHandler(this.btnSetUp_Click);
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.SystemColors.WindowText;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.gdGoodName,
            this.gdCurrentlytime,
            this.gdPrice,
            this.gdTurnover,
            this.gdResultOfMonitor});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.listView1.ForeColor = System.Drawing.Color.White;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.OwnerDraw = true;
            this.listView1.Size = new System.Drawing.Size(433, 312);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.StateImageList = this.imageList1;
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView1_DrawItem);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView1_DrawSubItem);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 50;
            // 
            // gdGoodName
            // 
            this.gdGoodName.Text = "";
            this.gdGoodName.Width = 85;
            // 
            // gdCurrentlytime
            // 
            this.gdCurrentlytime.Text = "时间";
            this.gdCurrentlytime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.gdCurrentlytime.Width = 50;
            // 
            // gdPrice
            // 
            this.gdPrice.Text = "价格";
            this.gdPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.gdPrice.Width = 100;
            // 
            // gdTurnover
            // 
            this.gdTurnover.Text = "成交额";
            this.gdTurnover.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.gdTurnover.Width = 100;
            // 
            // gdResultOfMonitor
            // 
            this.gdResultOfMonitor.Text = "监控结果";
            this.gdResultOfMonitor.Width = 150;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "GreenBell.png");
            this.imageList1.Images.SetKeyName(1, "RedBell.png");
            this.imageList1.Images.SetKeyName(2, "YellowBell.png");
            // 
            // ConditionVigilanceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 352);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.btnSetUp);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConditionVigilanceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "条件预警";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConditionVigilanceForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSetUp;
        private Zalrilia.Apis.QuoteScout.CustomListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader gdGoodName;
        private System.Windows.Forms.ColumnHeader gdCurrentlytime;
        private System.Windows.Forms.ColumnHeader gdPrice;
        private System.Windows.Forms.ColumnHeader gdTurnover;
        private System.Windows.Forms.ColumnHeader gdResultOfMonitor;
        private System.Windows.Forms.ImageList imageList1;
    }
}
