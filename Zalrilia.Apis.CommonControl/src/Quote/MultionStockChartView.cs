/*
 * Shows a one-line quote header above the chart list inherited from QuoteChart. The header is a
 * top-docked strip of label pairs giving a goods item's name, last price, change rate, and either
 * turnover rate or open interest. Three public entry points pass either base.Goods or a caller's
 * item to one of two near-identical formatting routines. Each routine picks the third pair's
 * content from goods.Sort and then repaints the strip. SetGoodsNameColor recolors the name label,
 * and the next header refresh may overwrite that color depending on the branch taken.
 */
namespace Zalrilia.Apis.CommonControl.Quote
{
    using Zalrilia.Apis.Data;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MultionStockChartView : QuoteChart
    {
        /// <summary>
        /// Container that Dispose releases with the control when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// label1, label2 and label3 are the caption labels. Their text is set per goods type, and
        /// their color stays the SystemColors.Control value set in InitializeComponent.
        /// </summary>
        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Value labels paired with the captions: name, price, change rate, and a third figure that
        /// is turnover rate, open interest or blank.
        /// </summary>
        private Label lblGoodsName;
        private Label lblHuan;
        private Label lblPrice;
        private Label lblUpDown;
        private Panel panel1;

        /// <summary>
        /// Reformats the header from the inherited Goods through Update, and does nothing when no
        /// goods is set.
        /// </summary>
        public void SetHeaderText()
        {
            if (base.Goods != null)
            {
                this.Update(base.Goods);
            }
        }

        /// <summary>
        /// Chooses one of three layouts from goods.Sort. The first case group sets showTurnover.
        /// G国内股市 sets showOpenInterest only when ExchangeCode equals "91". The last case group
        /// always sets showOpenInterest. Any other sort leaves both flags false and takes the final
        /// branch. goods must be non-null, and both callers check this.
        /// </summary>
        private void Update(QuoteGoods goods)
        {
            bool showTurnover = false;
            bool showOpenInterest = false;
            switch (goods.Sort)
            {
                case GoodsType.G期货:
                case GoodsType.G小盘指数:
                case GoodsType.G指数:
                case GoodsType.G品种:
                case GoodsType.G品种大连:
                case GoodsType.G资讯:
                    showTurnover = true;
                    break;

                case GoodsType.G国内股市:
                    showOpenInterest = goods.ExchangeCode == "91";
                    break;

                case GoodsType.G国内股指:
                case GoodsType.G商品:
                case GoodsType.G国际指数:
                    showOpenInterest = true;
                    break;
            }
            // Turnover layout: the third pair is captioned "换手率" and shows TurnoverRate, formatted
            // as a rate with a last argument of false, while the change rate passes true.
            // lblGoodsName.ForeColor is not set here, so a color from SetGoodsNameColor stays in
            // place.
            if (showTurnover)
            {
                this.lblGoodsName.Text = goods.Name;
                this.lblGoodsName.Font = PriceSources.RowValueFont;
                this.label1.Text = "现价";
                this.label1.Font = PriceSources.RowValueFont;
                this.lblPrice.Text = PriceSources.PriceFormat(goods.Last, goods);
                this.lblPrice.Font = PriceSources.RowValueFont;
                // Price color comes from comparing Last with Preclose, while the change-rate color
                // below depends only on how ChangeRate compares with zero.
                this.lblPrice.ForeColor = PriceSources.CalcColor(goods.Last, goods.Preclose);
                this.label2.Text = "涨幅";
                this.label2.Font = PriceSources.RowValueFont;
                this.lblUpDown.Text = PriceSources.PriceRateFormat(goods.ChangeRate, goods, true);
                this.lblUpDown.Font = PriceSources.RowValueFont;
                this.lblUpDown.ForeColor = PriceSources.CalcColorByZero(goods.ChangeRate);
                this.label3.Text = "换手率";
                this.label3.Font = PriceSources.RowValueFont;
                this.lblHuan.Text = PriceSources.PriceRateFormat(goods.TurnoverRate, goods, false);
                this.lblHuan.Font = PriceSources.RowValueFont;
                this.lblHuan.ForeColor = PriceSources.DefaultColor.Normal;
            }
            else if (showOpenInterest)
            {
                this.lblGoodsName.Text = goods.Name;
                this.lblGoodsName.Font = PriceSources.RowValueFont;
                this.lblGoodsName.ForeColor = PriceSources.DefaultColor.Normal;
                this.label1.Text = "现价";
                this.label2.Font = PriceSources.RowValueFont;
                this.lblPrice.Text = PriceSources.PriceFormat(goods.Last, goods);
                this.lblPrice.Font = PriceSources.RowValueFont;
                this.lblPrice.ForeColor = PriceSources.CalcColor(goods.Last, goods.Preclose);
                this.label1.Font = PriceSources.RowValueFont;
                this.label2.Text = "涨幅";
                this.lblUpDown.Text = PriceSources.PriceRateFormat(goods.ChangeRate, goods, true);
                this.lblUpDown.Font = PriceSources.RowValueFont;
                this.lblUpDown.ForeColor = PriceSources.CalcColorByZero(goods.ChangeRate);
                this.label3.Text = "日增仓";
                this.label3.Font = PriceSources.RowValueFont;
                this.lblHuan.Text = PriceSources.VolumeFormat((decimal) goods.OpenInterest, goods);
                this.lblHuan.Font = PriceSources.RowValueFont;
                this.lblHuan.ForeColor = PriceSources.DefaultColor.Sustained;
            }
            else
            {
                this.lblGoodsName.Text = goods.Name;
                this.lblGoodsName.Font = PriceSources.RowValueFont;
                this.lblGoodsName.ForeColor = PriceSources.DefaultColor.Normal;
                this.label1.Text = "现价";
                this.label2.Font = PriceSources.RowValueFont;
                this.lblPrice.Text = PriceSources.PriceFormat(goods.Last, goods);
                this.lblPrice.Font = PriceSources.RowValueFont;
                this.lblPrice.ForeColor = PriceSources.CalcColor(goods.Last, goods.Preclose);
                this.label1.Font = PriceSources.RowValueFont;
                this.label2.Text = "涨幅";
                this.lblUpDown.Text = PriceSources.PriceRateFormat(goods.ChangeRate, goods, true);
                this.lblUpDown.Font = PriceSources.RowValueFont;
                this.lblUpDown.ForeColor = PriceSources.CalcColorByZero(goods.ChangeRate);
                this.label3.Text = string.Empty;
                this.lblHuan.Text = string.Empty;
            }
            // Repaints the strip and its labels immediately instead of waiting for the next paint
            // cycle.
            this.panel1.Refresh();
        }

        /// <summary>
        /// Applies the color only when it equals PriceSources.DefaultColor.HotTrack or
        /// Color.WhiteSmoke. Any other color is ignored; for example, passing Color.Red returns
        /// with the name color unchanged.
        /// </summary>
        public void SetGoodsNameColor(Color color)
        {
            if ((color != PriceSources.DefaultColor.HotTrack) && (color != Color.WhiteSmoke))
            {
                return;
            }
            this.lblGoodsName.ForeColor = color;
        }

        /// <summary>
        /// Works like SetHeaderText, but sends the inherited Goods through UpdateExiteCreateHeader
        /// instead.
        /// </summary>
        public void UpdateHeader()
        {
            if (base.Goods != null)
            {
                this.UpdateExiteCreateHeader(base.Goods);
            }
        }

        /// <summary>
        /// Makes the same sort-to-layout choice and sets the same texts as Update, with three
        /// differences. No branch sets lblGoodsName's color. Its font is set only in the turnover
        /// branch. In the open-interest and fallback branches, label2 gets RowHeadFont instead of
        /// RowValueFont.
        /// </summary>
        private void UpdateExiteCreateHeader(QuoteGoods goods)
        {
            bool showTurnover = false;
            bool showOpenInterest = false;
            switch (goods.Sort)
            {
                case GoodsType.G期货:
                case GoodsType.G小盘指数:
                case GoodsType.G指数:
                case GoodsType.G品种:
                case GoodsType.G品种大连:
                case GoodsType.G资讯:
                    showTurnover = true;
                    break;

                case GoodsType.G国内股市:
                    showOpenInterest = goods.ExchangeCode == "91";
                    break;

                case GoodsType.G国内股指:
                case GoodsType.G商品:
                case GoodsType.G国际指数:
                    showOpenInterest = true;
                    break;
            }
            if (showTurnover)
            {
                this.lblGoodsName.Text = goods.Name;
                this.lblGoodsName.Font = PriceSources.RowValueFont;
                this.label1.Text = "现价";
                this.label1.Font = PriceSources.RowValueFont;
                this.lblPrice.Text = PriceSources.PriceFormat(goods.Last, goods);
                this.lblPrice.Font = PriceSources.RowValueFont;
                this.lblPrice.ForeColor = PriceSources.CalcColor(goods.Last, goods.Preclose);
                this.label2.Text = "涨幅";
                this.label2.Font = PriceSources.RowValueFont;
                this.lblUpDown.Text = PriceSources.PriceRateFormat(goods.ChangeRate, goods, true);
                this.lblUpDown.Font = PriceSources.RowValueFont;
                this.lblUpDown.ForeColor = PriceSources.CalcColorByZero(goods.ChangeRate);
                this.label3.Text = "换手率";
                this.label3.Font = PriceSources.RowValueFont;
                this.lblHuan.Text = PriceSources.PriceRateFormat(goods.TurnoverRate, goods, false);
                this.lblHuan.Font = PriceSources.RowValueFont;
                this.lblHuan.ForeColor = PriceSources.DefaultColor.Normal;
            }
            else if (showOpenInterest)
            {
                this.lblGoodsName.Text = goods.Name;
                this.label1.Text = "现价";
                this.label2.Font = PriceSources.RowHeadFont;
                this.lblPrice.Text = PriceSources.PriceFormat(goods.Last, goods);
                this.lblPrice.Font = PriceSources.RowValueFont;
                this.lblPrice.ForeColor = PriceSources.CalcColor(goods.Last, goods.Preclose);
                this.label1.Font = PriceSources.RowValueFont;
                this.label2.Text = "涨幅";
                this.lblUpDown.Text = PriceSources.PriceRateFormat(goods.ChangeRate, goods, true);
                this.lblUpDown.Font = PriceSources.RowValueFont;
                this.lblUpDown.ForeColor = PriceSources.CalcColorByZero(goods.ChangeRate);
                this.label3.Text = "日增仓";
                this.label3.Font = PriceSources.RowValueFont;
                this.lblHuan.Text = PriceSources.VolumeFormat((decimal) goods.OpenInterest, goods);
                this.lblHuan.Font = PriceSources.RowValueFont;
                this.lblHuan.ForeColor = PriceSources.DefaultColor.Sustained;
            }
            else
            {
                this.lblGoodsName.Text = goods.Name;
                this.label1.Text = "现价";
                this.label2.Font = PriceSources.RowHeadFont;
                this.lblPrice.Text = PriceSources.PriceFormat(goods.Last, goods);
                this.lblPrice.Font = PriceSources.RowValueFont;
                this.lblPrice.ForeColor = PriceSources.CalcColor(goods.Last, goods.Preclose);
                this.label1.Font = PriceSources.RowValueFont;
                this.label2.Text = "涨幅";
                this.lblUpDown.Text = PriceSources.PriceRateFormat(goods.ChangeRate, goods, true);
                this.lblUpDown.Font = PriceSources.RowValueFont;
                this.lblUpDown.ForeColor = PriceSources.CalcColorByZero(goods.ChangeRate);
                this.label3.Text = string.Empty;
                this.lblHuan.Text = string.Empty;
            }
            this.panel1.Refresh();
        }

        /// <summary>
        /// Formats a caller-supplied goods through Update without storing it as the inherited
        /// Goods, so a later SetHeaderText shows base.Goods again. Null input is ignored.
        /// </summary>
        public void UpdateHeaderText(QuoteGoods goods)
        {
            if (goods != null)
            {
                this.Update(goods);
            }
        }

        /// <summary>
        /// Builds the layout, then sets IsHidCycTool to false once more after InitializeComponent
        /// has done so.
        /// </summary>
        public MultionStockChartView()
        {
            this.InitializeComponent();
            // CheckForIllegalCrossThreadCalls is static, so setting it to false here affects every
            // control, not only this view.
            Control.CheckForIllegalCrossThreadCalls = false;
            base.IsHidCycTool = false;
        }

        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets QuoteChart release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a panel 291 (0x123) pixels wide and 15 pixels high is docked at the top
        /// and holds seven auto-sized labels docked Left. Docking runs in reverse add order, so
        /// lblGoodsName, added last, sits leftmost, followed by label1, lblPrice, label2,
        /// lblUpDown, label3 and lblHuan. The inherited m_listView1 starts at y = 15 with height
        /// 245 (0xf5), filling the 260-pixel control below the strip.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblHuan = new Label();
            this.label3 = new Label();
            this.lblUpDown = new Label();
            this.label2 = new Label();
            this.lblPrice = new Label();
            this.label1 = new Label();
            this.lblGoodsName = new Label();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            base.m_listView1.Location = new Point(0, 15);
            base.m_listView1.Size = new Size(0x123, 0xf5);
            this.panel1.Controls.Add(this.lblHuan);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblUpDown);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblPrice);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblGoodsName);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x123, 15);
            this.panel1.TabIndex = 0x66;
            this.lblHuan.AutoSize = true;
            this.lblHuan.Dock = DockStyle.Left;
            this.lblHuan.Location = new Point(0, 0);
            this.lblHuan.Name = "lblHuan";
            this.lblHuan.Size = new Size(0, 12);
            this.lblHuan.TabIndex = 6;
            this.label3.AutoSize = true;
            this.label3.Dock = DockStyle.Left;
            this.label3.ForeColor = SystemColors.Control;
            this.label3.Location = new Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0, 12);
            this.label3.TabIndex = 5;
            this.label3.TextAlign = ContentAlignment.TopCenter;
            this.lblUpDown.AutoSize = true;
            this.lblUpDown.Dock = DockStyle.Left;
            this.lblUpDown.Location = new Point(0, 0);
            this.lblUpDown.Name = "lblUpDown";
            this.lblUpDown.Size = new Size(0, 12);
            this.lblUpDown.TabIndex = 4;
            this.label2.AutoSize = true;
            this.label2.Dock = DockStyle.Left;
            this.label2.ForeColor = SystemColors.Control;
            this.label2.Location = new Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0, 12);
            this.label2.TabIndex = 3;
            this.lblPrice.AutoSize = true;
            this.lblPrice.Dock = DockStyle.Left;
            this.lblPrice.Location = new Point(0, 0);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new Size(0, 12);
            this.lblPrice.TabIndex = 2;
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Left;
            this.label1.ForeColor = SystemColors.Control;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0, 12);
            this.label1.TabIndex = 1;
            this.lblGoodsName.AutoSize = true;
            this.lblGoodsName.Dock = DockStyle.Left;
            this.lblGoodsName.Font = new Font("宋体", 9.75f);
            this.lblGoodsName.ForeColor = SystemColors.Control;
            this.lblGoodsName.Location = new Point(0, 0);
            this.lblGoodsName.Name = "lblGoodsName";
            this.lblGoodsName.Size = new Size(0, 13);
            this.lblGoodsName.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            base.Controls.Add(this.panel1);
            base.IsHidCycTool = false;
            base.Name = "MultionStockChartView";
            base.Size = new Size(0x123, 260);
            base.Controls.SetChildIndex(this.panel1, 0);
            base.Controls.SetChildIndex(base.m_listView1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
