using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 经纪: the broker queues of one goods, bids on the left and asks on the right. Each spread
    /// step ("-1s", "+2s", ...) gets a header with its price and then the brokers queued there.
    /// </summary>
    public class PriceBrokerOrder : PriceDetailView
    {
        /// <summary>
        /// Steps above 40 are never looked up, so deeper queues are not shown.
        /// </summary>
        private const int MaxRank = 40;

        [DefaultValue(null), Browsable(false)]
        public QuoteGoods Goods
        {
            get { return m_Goods; }
            set { m_Goods = value; RefreshView(); }
        }

        public void UpdateTik(UpdateTikQuoteEventArgs tik)
        {
            // Ticks for any other goods are ignored. The data is read from Goods itself at paint
            // time.
            if (tik != null && m_Goods != null && m_Goods.Equals(tik.Goods))
            {
                RefreshView();
            }
        }

        /// <summary>The lines of one side: a header per queued step, then its brokers.</summary>
        private List<KeyValuePair<string, bool>> SideLines(BrokerOrderRank rank, char prefix, CommissionedList prices, string title)
        {
            List<KeyValuePair<string, bool>> lines = new List<KeyValuePair<string, bool>>();
            if (rank == null)
            {
                return lines;
            }
            for (int step = 1; step <= MaxRank; step++)
            {
                // The leading string.Empty forces string concatenation. Without it, char + int
                // would add the char's code to step as numbers.
                string key = string.Empty + prefix + step + BrokerOrderRank.Suffix;
                if (!rank.Contains(key))
                {
                    continue;
                }
                string head = title + step;
                // The price of step n is prices[n - 1]. When the price list is shorter than the
                // step, the header shows no price.
                if (prices != null && step <= prices.Count)
                {
                    head += " " + PriceSources.PriceFormat(prices[step - 1].Price, m_Goods);
                }
                // true marks a header line, drawn in the side colour. false marks a broker line,
                // drawn in ForeColor.
                lines.Add(new KeyValuePair<string, bool>(head, true));
                foreach (Broker b in rank[key])
                {
                    // Falls back from Abbreviation to Name to an empty string, so a broker with
                    // neither still gets a line with its code.
                    lines.Add(new KeyValuePair<string, bool>(b.Code + " " + (b.Abbreviation ?? b.Name ?? string.Empty), false));
                }
            }
            return lines;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Goods == null)
            {
                return;
            }
            // Each row is Font.Height + 4 pixels high. Bids take the left half and asks the right
            // half.
            int rh = Font.Height + 4, half = ClientSize.Width / 2;
            DrawSide(e.Graphics, SideLines(m_Goods.BidBroker, BrokerOrderRank.Bid, m_Goods.BidList, "买"), 0, half, rh, PriceSources.DefaultColor.Up);
            DrawSide(e.Graphics, SideLines(m_Goods.AskBroker, BrokerOrderRank.Ask, m_Goods.AskList, "卖"), half, half, rh, PriceSources.DefaultColor.Down);
            using (Pen p = new Pen(Color.Red))
            {
                e.Graphics.DrawLine(p, half, 0, half, ClientSize.Height);
            }
        }

        private void DrawSide(Graphics g, List<KeyValuePair<string, bool>> lines, int x, int w, int rh, Color headColor)
        {
            // Drawing stops at the first row that starts below the client area. There is no
            // scrolling, so later brokers are not shown.
            for (int i = 0; i < lines.Count && i * rh < ClientSize.Height; i++)
            {
                TextRenderer.DrawText(g, lines[i].Key, Font, new Rectangle(x + 2, i * rh, w - 4, rh), lines[i].Value ? headColor : ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
