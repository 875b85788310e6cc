/*
 * Shows one goods' quote as a twelve-row, two-column table, with titles on the left and formatted
 * values on the right. Setting Goods, or receiving a tick or last-tick update for the same goods,
 * calls ShowGoods. ShowGoods rewrites every value cell on the UI thread and then repaints the
 * table. Values are formatted by PriceSources, with the goods passed to each call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 报价卡: the main quote of one goods as a two-column table (name, last, change, change
    /// rate, open, high, low, previous close, volume, turnover, bid, ask), refreshed on ticks.
    /// </summary>
    public class PriceCard : UserControl
    {
        /// <summary>
        /// The order of these titles fixes the row index that ShowGoods writes each value into, so
        /// adding a title needs a matching line there.
        /// </summary>
        private static readonly string[] Titles = { "名称", "最新", "涨跌", "涨幅", "今开", "最高", "最低", "昨收", "成交量", "成交额", "买入", "卖出" };
        private readonly TextTableView m_Table = new TextTableView();
        private QuoteGoods m_Goods;

        public PriceCard()
        {
            BackColor = Color.Black;
            m_Table.ShowCaption = false;
            m_Table.Dock = DockStyle.Top;
            m_Table.Columns.Add(new TextTableViewColumn());
            m_Table.Columns.Add(new TextTableViewColumn());
            m_Table.Columns[0].Appearance.ForeColor = PriceSources.DefaultColor.Normal;
            m_Table.Columns[1].Appearance.HAlignment = StringAlignment.Far;
            foreach (string title in Titles)
            {
                TextTableViewRow row = new TextTableViewRow();
                TextTableViewCell label = new TextTableViewCell();
                label.Text = title;
                row.Cells.Add(label);
                row.Cells.Add(new TextTableViewCell());
                m_Table.Rows.Add(row);
            }
            Controls.Add(m_Table);
        }

        [DefaultValue(null), Browsable(false)]
        public QuoteGoods Goods
        {
            get { return m_Goods; }
            // Assigning a goods refreshes the card at once; assigning null blanks the value
            // column.
            set { m_Goods = value; ShowGoods(); }
        }

        [DefaultValue(false)]
        public bool RowAutoHeight
        {
            get { return m_Table.RowAutoHeight; }
            set { m_Table.RowAutoHeight = value; }
        }

        public void UpdateTik(UpdateTikQuoteEventArgs tik)
        {
            // Ticks for other goods are ignored, matched by Equals against the card's goods.
            if (tik != null && m_Goods != null && m_Goods.Equals(tik.Goods))
            {
                ShowGoods();
            }
        }

        public void UpdateLastTik(LastTikQuote lastTik)
        {
            if (lastTik != null && m_Goods != null && m_Goods.Equals(lastTik.Goods))
            {
                ShowGoods();
            }
        }

        private void ShowGoods()
        {
            // Calls from another thread are posted with BeginInvoke and return without waiting.
            // Before the handle exists, the update runs on the calling thread.
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ShowGoods));
                return;
            }
            // Reading the goods once into a local means the whole refresh uses a single goods,
            // even if Goods is reassigned meanwhile.
            QuoteGoods g = m_Goods;
            TextTableViewRows rows = m_Table.Rows;
            if (g == null)
            {
                foreach (TextTableViewRow row in rows) row.Cells[1].Text = string.Empty;
            }
            else
            {
                rows[0].Cells[1].Text = g.Name + " " + g.GoodsCode;
                rows[1].Cells[1].Text = PriceSources.PriceFormat(g.Last, g);
                rows[2].Cells[1].Text = PriceSources.PriceFormat(g.Change, g);
                rows[3].Cells[1].Text = PriceSources.PriceRateFormat(g.ChangeRate, g, true);
                rows[4].Cells[1].Text = PriceSources.PriceFormat(g.Open, g);
                rows[5].Cells[1].Text = PriceSources.PriceFormat(g.High, g);
                rows[6].Cells[1].Text = PriceSources.PriceFormat(g.Low, g);
                rows[7].Cells[1].Text = PriceSources.PriceFormat(g.Preclose, g);
                rows[8].Cells[1].Text = PriceSources.VolumeFormat(g.TotalVolume, g);
                rows[9].Cells[1].Text = PriceSources.AmountFormat(g.TotalTurnover, g);
                rows[10].Cells[1].Text = PriceSources.PriceFormat(g.Bid, g);
                rows[11].Cells[1].Text = PriceSources.PriceFormat(g.Ask, g);
            }
            // The cells hold only text, so Invalidate is needed for the table to repaint with the
            // new values.
            m_Table.Invalidate();
        }
    }
}
