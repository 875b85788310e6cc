/*
 * Shows the volume traded at each price of the goods as rows from the highest price down, each
 * with its price, its volume and its share of the total drawn over a translucent bar. The data
 * source is set from outside, and while History is false UpdateTik adds each live tick's volume to
 * it from the quote threads. UpdateTik and painting both lock on the data source object, so a tick
 * never changes the levels while SortedLevels copies them. m_TopIndex is the first row drawn; the
 * wheel moves it a page at a time, and a new goods or data source resets it to 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 分价: the volume traded at each price of one goods, highest price first, with a bar for
    /// its share of the total. Live ticks add their volume unless History is set.
    /// </summary>
    public class PriceVolumeView : PriceDetailView
    {
        private PriceVolumeRate m_DataSource;
        private bool m_AllowFlow;
        private bool m_History;
        private int m_TopIndex;

        [DefaultValue(null), Browsable(false)]
        public QuoteGoods Goods
        {
            get { return m_Goods; }
            set
            {
                // The static Equals handles null on either side without throwing, and setting the
                // same goods again keeps the loaded data and the scroll position.
                if (!Equals(m_Goods, value))
                {
                    m_Goods = value;
                    m_DataSource = null;
                    m_TopIndex = 0;
                    RefreshView();
                }
            }
        }

        [DefaultValue(null), Browsable(false)]
        public PriceVolumeRate DataSource
        {
            get { return m_DataSource; }
            set { m_DataSource = value; m_TopIndex = 0; RefreshView(); }
        }

        [DefaultValue(false)]
        public bool AllowFlow
        {
            get { return m_AllowFlow; }
            set { m_AllowFlow = value; RefreshView(); }
        }

        /// <summary>true: a historical day, so live ticks are not added.</summary>
        [DefaultValue(false)]
        public bool History
        {
            get { return m_History; }
            set { m_History = value; }
        }

        public void UpdateTik(UpdateTikQuoteEventArgs tik)
        {
            if (m_History || tik == null || m_Goods == null || !m_Goods.Equals(tik.Goods) || tik.ChangeDetail == null || m_DataSource == null)
            {
                return;
            }
            GoodsChangeDetail d = tik.ChangeDetail;
            // A tick with zero or negative volume changes nothing and causes no repaint.
            if (d.Volume <= 0)
            {
                return;
            }
            // A tick at a price already listed adds to that level, and a new price gets its own
            // level. CalculateVolumeRate then recomputes the shares against the new total.
            lock (m_DataSource)
            {
                PriceVolumeRateDetail level = null;
                foreach (PriceVolumeRateDetail item in m_DataSource)
                {
                    if (item.Price == d.Price) { level = item; break; }
                }
                if (level == null)
                {
                    m_DataSource.Add(new PriceVolumeRateDetail(d.Price, d.Volume));
                }
                else
                {
                    level.Volume = level.Volume + d.Volume;
                }
                m_DataSource.CalculateVolumeRate();
            }
            RefreshView();
        }

        private List<PriceVolumeRateDetail> SortedLevels()
        {
            List<PriceVolumeRateDetail> list = new List<PriceVolumeRateDetail>();
            if (m_DataSource != null)
            {
                lock (m_DataSource)
                {
                    // Copying under the lock lets the sort and the paint loop run without holding
                    // it while UpdateTik adds levels from another thread.
                    foreach (PriceVolumeRateDetail item in m_DataSource) list.Add(item);
                }
            }
            list.Sort((a, b) => b.Price.CompareTo(a.Price));
            return list;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // page is the number of whole rows that fit. With a 200-pixel view and a 12-pixel
            // font, rows are 16 pixels tall, so page is 12. With 30 levels the top index steps 0,
            // 12, 18 and stops at the last full page. With fewer levels than a page, count - page
            // is negative, so the top stays at 0.
            int page = Math.Max(1, ClientSize.Height / (Font.Height + 4));
            int count = m_DataSource == null ? 0 : m_DataSource.Count;
            m_TopIndex = Math.Max(0, Math.Min(m_TopIndex + (e.Delta > 0 ? -page : page), count - page));
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus lets wheel messages, which WinForms sends to the focused control, reach
            // OnMouseWheel.
            Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Goods == null || m_DataSource == null)
            {
                return;
            }
            List<PriceVolumeRateDetail> levels = SortedLevels();
            int rh = Font.Height + 4, w = ClientSize.Width;
            for (int n = 0; m_TopIndex + n < levels.Count && n * rh < ClientSize.Height; n++)
            {
                PriceVolumeRateDetail l = levels[m_TopIndex + n];
                int y = n * rh;
                // w / 3 is divided first as an integer. For w 300 and Percent 40 the bar is 100 *
                // 40 / 100 = 40 pixels, drawn in the right third and never narrower than 1 pixel.
                int bar = (int)(w / 3 * l.Percent / 100);
                using (SolidBrush b = new SolidBrush(Color.FromArgb(90, PriceSources.DefaultColor.Sustained)))
                {
                    e.Graphics.FillRectangle(b, w * 2 / 3, y + 2, Math.Max(1, bar), rh - 4);
                }
                // The three columns each take a third of the width, and the price is coloured
                // against the previous close.
                TextRenderer.DrawText(e.Graphics, PriceSources.PriceFormat(l.Price, m_Goods), Font, new Rectangle(0, y, w / 3, rh), PriceSources.CalcColor(l.Price, m_Goods.Preclose), TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(e.Graphics, PriceSources.VolumeFormat(l.Volume, m_Goods), Font, new Rectangle(w / 3, y, w / 3, rh), ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(e.Graphics, (l.VolumePerTotal * 100).ToString("0.00") + "%", Font, new Rectangle(w * 2 / 3, y, w / 3 - 2, rh), ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
