/*
 * Shows a two-column table of figures for one quote item: column 0 holds row labels and column 1
 * the formatted values. Setting Goods drives everything. A non-null item is copied into the table
 * by OnGoodsChanged, and null blanks the value column through QuoteClear. Both then repaint, using
 * Invoke when called off the control's thread. Rows are addressed by fixed index, so the row order
 * built in InitializeComponent must match the indices used here.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    public partial class PriceGoodsValue : UserControl
    {
        private QuoteGoods m_Goods;
        private QuoteCategory m_QuoteCategory;
        /// <summary>
        /// Row labels as the designer built them, indexed like the rows; the stock-like branch of
        /// OnGoodsChanged reads them back to undo the renaming done by the other two categories.
        /// </summary>
        private readonly List<string> m_DefaultLabels = new List<string>();

        public PriceGoodsValue()
        {
            InitializeComponent();
            // Runs after InitializeComponent so all 19 designer rows exist and entry i is the
            // label of row i.
            foreach (TextTableViewRow row in textTableView1.Rows)
            {
                m_DefaultLabels.Add(row.Cells[0].Text);
            }
            PriceColorInit();
        }

        /// <summary>
        /// Replaces the designer's column colours: labels take the Normal colour and values the
        /// Sustained colour from PriceSources.
        /// </summary>
        private void PriceColorInit()
        {
            textTableView1.Columns[0].Appearance.ForeColor = PriceSources.DefaultColor.Normal;
            textTableView1.Columns[1].Appearance.ForeColor = PriceSources.DefaultColor.Sustained;
        }

        [DefaultValue(null)]
        public QuoteGoods Goods
        {
            get { return m_Goods; }
            set
            {
                // A non-null item replaces the current one and refills the values; null goes to
                // QuoteClear, which also resets m_Goods.
                if (value != null)
                {
                    m_Goods = value;
                    m_QuoteCategory = m_Goods.Category;
                    OnQuoteCategoryChanged();
                    OnGoodsChanged();
                }
                else
                {
                    QuoteClear();
                }
            }
        }

        /// <summary>
        /// Blanks only column 1. The labels in column 0 stay as the last category wrote them, so a
        /// renamed row keeps its new name until another item is set.
        /// </summary>
        private void QuoteClear()
        {
            this.m_Goods = null;
            foreach (TextTableViewRow row in textTableView1.Rows)
            {
                row.Cells[1].Text = string.Empty;
            }

            // Invoke is used only once a handle exists, since without one there is no owning
            // thread to send to. Invoke waits for Refresh to finish on the control's thread, but
            // the cell texts above were still written on the calling thread.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(Refresh));
            }
            else
            {
                this.Refresh();
            }
        }

        private void OnGoodsChanged()
        {
            if (m_Goods == null)
                return;

            // A zero amount or price yields an empty cell rather than a formatted zero. Amounts
            // get ReportCurrency appended and prices get PriceCurrency. Rows 4 to 6 go through
            // PriceRateFormat with no zero check.
            TextTableViewRows trs = textTableView1.Rows;
            trs[0].Cells[1].Text = m_Goods.TotalMarketValue != 0 ? PriceSources.AmountFormat(m_Goods.TotalMarketValue, m_Goods) + m_Goods.ReportCurrency : string.Empty; // "总市值";
            trs[2].Cells[1].Text = m_Goods.OperatingIncome != 0 ? PriceSources.AmountFormat(m_Goods.OperatingIncome, m_Goods) + m_Goods.ReportCurrency : string.Empty; //"收入";
            trs[3].Cells[1].Text = m_Goods.NetProfit != 0 ? PriceSources.AmountFormat(m_Goods.NetProfit, m_Goods) + m_Goods.ReportCurrency : string.Empty; //"净利润";
            trs[4].Cells[1].Text = PriceSources.PriceRateFormat(m_Goods.Roe, m_Goods, true); //"净资收益率";
            trs[5].Cells[1].Text = PriceSources.PriceRateFormat(m_Goods.NetProfitGrowthRate, m_Goods, true); ;// "利润增长率";
            trs[6].Cells[1].Text = PriceSources.PriceRateFormat(m_Goods.NetProfitRate, m_Goods, true);// "净利率";
            trs[7].Cells[1].Text = m_Goods.Naps != 0 ? PriceSources.AmountFormat(m_Goods.Naps, m_Goods) + m_Goods.ReportCurrency : string.Empty; //"每股净资产";

            // Rows 1, 8, 9, 11 to 14 and 17 depend on the category. Row 9 keeps its designer label
            // in every case and only its value changes. A category not listed here leaves those
            // rows as the previous item left them.
            switch (m_Goods.Category)
            {
                // For these categories, rows 1, 8, 9, 11–14 and 17 get their initial labels back and
                // are left blank.
                case QuoteCategory.IdcCurrency:
                case QuoteCategory.Stock:
                case QuoteCategory.ConvertibleBond:
                case QuoteCategory.Fund:
                case QuoteCategory.Warrant:
                    foreach (int i in new[] { 1, 8, 9, 11, 12, 13, 14, 17 })
                    {
                        trs[i].Cells[0].Text = m_DefaultLabels[i];
                        trs[i].Cells[1].Text = string.Empty;
                    }
                    break;
                case QuoteCategory.PrcCurrency:
                    trs[1].Cells[0].Text = "营业净利率";
                    trs[1].Cells[1].Text = PriceSources.PriceRateFormat(m_Goods.OperatingProfitRatio, m_Goods, true);
                    trs[8].Cells[0].Text = "自由现金流";
                    trs[8].Cells[1].Text = m_Goods.FreeCashFlow != 0 ? PriceSources.AmountFormat(m_Goods.FreeCashFlow, m_Goods) + m_Goods.ReportCurrency : string.Empty;
                    trs[9].Cells[1].Text = m_Goods.LastDps != 0 ? PriceSources.AmountFormat(m_Goods.LastDps, m_Goods) + m_Goods.ReportCurrency : string.Empty;
                    trs[11].Cells[0].Text = "资本充足比率";
                    trs[11].Cells[1].Text = m_Goods.CapitalAdequacyRatio != 0 ? PriceSources.PriceRateFormat(m_Goods.CapitalAdequacyRatio, m_Goods, true) : string.Empty;
                    trs[12].Cells[0].Text = "资产负债率";
                    trs[12].Cells[1].Text = PriceSources.PriceRateFormat(m_Goods.AssetsLiabilityRatio, m_Goods, true);
                    trs[13].Cells[0].Text = "每手份数";
                    // Concatenating with an empty string turns LotSize into text, so a LotSize of
                    // 100 shows as 100; unlike the amounts, this row has no zero check.
                    trs[13].Cells[1].Text = string.Empty + m_Goods.LotSize;
                    trs[14].Cells[0].Text = "周息率";
                    trs[14].Cells[1].Text = PriceSources.PriceRateFormat(m_Goods.DividendYield, m_Goods, true);
                    trs[17].Cells[0].Text = "最小报价";
                    // The minimum step is a price, so it uses PriceFormat and PriceCurrency rather
                    // than the amount pair.
                    trs[17].Cells[1].Text = m_Goods.MinimumFluctuation != 0 ? PriceSources.PriceFormat(m_Goods.MinimumFluctuation, m_Goods) + m_Goods.PriceCurrency : string.Empty;
                    break;
                case QuoteCategory.NegotiableOrganization:
                    trs[1].Cells[0].Text = "市值";
                    trs[1].Cells[1].Text = m_Goods.NegotiableMarketValue != 0 ? PriceSources.AmountFormat(m_Goods.NegotiableMarketValue, m_Goods) + m_Goods.ReportCurrency : string.Empty;
                    trs[8].Cells[0].Text = "每股经营现金流";
                    trs[8].Cells[1].Text = m_Goods.CashFlowPerShare != 0 ? PriceSources.AmountFormat(m_Goods.CashFlowPerShare, m_Goods) + m_Goods.ReportCurrency : string.Empty;
                    trs[9].Cells[1].Text = m_Goods.DividendPerShare1 != 0 ? PriceSources.AmountFormat(m_Goods.DividendPerShare1, m_Goods) + m_Goods.ReportCurrency : string.Empty;
                    trs[11].Cells[0].Text = "每股现金流";
                    trs[11].Cells[1].Text = m_Goods.Cenps != 0 ? PriceSources.AmountFormat(m_Goods.Cenps, m_Goods) + m_Goods.ReportCurrency : string.Empty;
                    trs[12].Cells[0].Text = "每股资本公积";
                    trs[12].Cells[1].Text = m_Goods.Cps != 0 ? PriceSources.AmountFormat(m_Goods.Cps, m_Goods) + m_Goods.ReportCurrency : string.Empty;
                    trs[13].Cells[0].Text = "每股未分配利润";
                    trs[13].Cells[1].Text = m_Goods.Ups != 0 ? PriceSources.AmountFormat(m_Goods.Ups, m_Goods) + m_Goods.ReportCurrency : string.Empty;
                    trs[14].Cells[0].Text = "上市日";
                    // No zero check here: the listing date is always written.
                    trs[14].Cells[1].Text = m_Goods.ListingDate.ToString("yyyy/MM/dd");
                    trs[17].Cells[0].Text = "地区";
                    trs[17].Cells[1].Text = m_Goods.Area;
                    break;
            }

            // Rows 10, 15, 16 and 18 are filled after the switch, so they are set for every
            // category.
            trs[10].Cells[1].Text = m_Goods.Eps != 0 ? PriceSources.AmountFormat(m_Goods.Eps, m_Goods) + m_Goods.ReportCurrency : string.Empty;// "每股收益";
            trs[15].Cells[1].Text = m_Goods.YearHigh != 0 ? PriceSources.PriceFormat(m_Goods.YearHigh, m_Goods) + m_Goods.PriceCurrency : string.Empty;
            trs[16].Cells[1].Text = m_Goods.YearLow != 0 ? PriceSources.PriceFormat(m_Goods.YearLow, m_Goods) + m_Goods.PriceCurrency : string.Empty;
            trs[18].Cells[1].Text = m_Goods.FinancialTitle;

            // Same repaint path as QuoteClear.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(Refresh));
            }
            else
            {
                this.Refresh();
            }
        }

        private void OnQuoteCategoryChanged()
        {
        }
    }
}
