/*
 * Shows a small, always-on-top strip near the top right of the primary screen. Every two seconds
 * it moves to the next followed goods, falling back to the main goods or to "没有行情". Each step
 * rebuilds the goods list, uses a running counter to pick the next goods, and shows its name,
 * price, change and percentage, coloured against the previous close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.Management;

namespace Zalrilia.Apis.RollingQuote
{
    /// <summary>
    /// A borderless strip at the top of the screen that shows the goods the program follows
    /// (QuoteGoodsManager.VisibleGoods, else the main goods) one after the other, every two seconds:
    /// name, last price and change. A double click closes it.
    /// </summary>
    public class RollingQuoteForm : Form
    {
        readonly Label m_Text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.WhiteSmoke, BackColor = Color.Black };
        readonly Timer m_Timer = new Timer { Interval = 2000 };
        int m_Next;

        public RollingQuoteForm()
        {
            Text = "滚动行情";
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // 320 by 24 pixels, placed 10 pixels in from the working area's right edge.
            Bounds = new Rectangle(area.Right - 330, area.Top, 320, 24);
            Controls.Add(m_Text);
            m_Text.DoubleClick += (s, e) => Close();
            m_Timer.Tick += (s, e) => ShowNext();
            // The first goods shows at once instead of after the first two-second tick.
            Shown += (s, e) => { ShowNext(); m_Timer.Start(); };
            FormClosed += (s, e) => m_Timer.Dispose();
        }

        public string CurrentText { get { return m_Text.Text; } }

        public void ShowNext()
        {
            List<QuoteGoods> goods = new List<QuoteGoods>(QuoteGoodsManager.VisibleGoods ?? (IList<QuoteGoods>)new QuoteGoods[0]);
            if (goods.Count == 0 && QuoteGoodsManager.MainGoods != null) goods.Add(QuoteGoodsManager.MainGoods);
            if (goods.Count == 0) { m_Text.Text = "没有行情"; return; }
            // m_Next counts calls, and the modulo uses the current count, so the index stays valid
            // when the list changes size; with 3 goods, m_Next 4 shows index 1.
            QuoteGoods g = goods[m_Next++ % goods.Count];
            decimal change = g.Last - g.Preclose;
            // Example: a last price of 10.5 and a previous close of 10 give a change of 0.5 and
            // "5.00%"; a previous close of 0 shows "--".
            string rate = g.Preclose != 0 ? (change / g.Preclose * 100).ToString("0.00") + "%" : "--";
            m_Text.ForeColor = PriceSources.CalcColor(g.Last, g.Preclose);
            // Only a rise gets an added "+".
            m_Text.Text = g.Name + "  " + PriceSources.PriceFormat(g.Last, g) + "  " + (change > 0 ? "+" : "") + PriceSources.PriceFormat(change, g) + "  " + rate;
        }
    }
}
