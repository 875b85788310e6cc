using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// 分笔: the ticks of one goods in time order, a row each (time, price, volume). The view keeps
    /// the last page in sight while new ticks arrive; the mouse wheel pages back. With AllowFlow
    /// the rows flow over as many columns as the width holds.
    /// </summary>
    public class PriceChangeView : PriceDetailView
    {
        private List<GoodsChangeDetail> m_DataSource;
        private bool m_AllowFlow;
        private int m_TopIndex;
        private int m_PageSize;

        [DefaultValue(null), Browsable(false)]
        public QuoteGoods Goods
        {
            get { return m_Goods; }
            set
            {
                if (!Equals(m_Goods, value))
                {
                    m_Goods = value;
                    m_DataSource = null;
                    m_TopIndex = 0;
                    RefreshView();
                }
            }
        }

        /// <summary>
        /// The tick list shown, held by reference and never reordered: it may be GoodsChangeManager's list of
        /// the goods (newest first), which other views share and MergeDetail keeps.
        /// </summary>
        [DefaultValue(null), Browsable(false)]
        public List<GoodsChangeDetail> DataSource
        {
            get { return m_DataSource; }
            set
            {
                m_DataSource = value;
                MoveLastPage();
            }
        }

        [DefaultValue(false)]
        public bool AllowFlow
        {
            get { return m_AllowFlow; }
            set { m_AllowFlow = value; RefreshView(); }
        }

        private int RowHeight
        {
            get { return Font.Height + 4; }
        }

        private int ColumnWidth
        {
            get { return Math.Max(180, TextRenderer.MeasureText("00:00:00 0000.000 000000000 ", Font).Width); }
        }

        /// <summary>Rows per page: one column, or every column that fits when AllowFlow is set.</summary>
        private int PageSize
        {
            get
            {
                int rows = Math.Max(1, ClientSize.Height / RowHeight);
                int cols = m_AllowFlow ? Math.Max(1, ClientSize.Width / ColumnWidth) : 1;
                return rows * cols;
            }
        }

        private int Count
        {
            get { return m_DataSource == null ? 0 : m_DataSource.Count; }
        }

        public void MoveLastPage()
        {
            m_TopIndex = Math.Max(0, Count - PageSize);
            RefreshView();
        }

        /// <summary>
        /// Adds the tick's trade as the newest unless the list already holds it (the list may be
        /// GoodsChangeManager's, which has it already, or its history copy once MergeDetail has taken the
        /// history: trades are matched on time, price and volume, as MergeDetail matches them), and follows
        /// it if the last page was shown.
        /// </summary>
        public void UpdateTik(UpdateTikQuoteEventArgs tik)
        {
            if (tik == null || m_Goods == null || !m_Goods.Equals(tik.Goods) || tik.ChangeDetail == null)
            {
                return;
            }
            // At the end of the list as it was before this trade, which GoodsChangeManager's list already holds.
            bool atEnd = m_TopIndex >= Count - PageSize - (m_DataSource != null && m_DataSource.Contains(tik.ChangeDetail) ? 1 : 0);
            if (m_DataSource == null)
            {
                m_DataSource = new List<GoodsChangeDetail>();
            }
            lock (m_DataSource)
            {
                GoodsChangeDetail c = tik.ChangeDetail;
                if (!m_DataSource.Exists(d => d.Time == c.Time && d.Price == c.Price && d.Volume == c.Volume))
                {
                    m_DataSource.Insert(0, tik.ChangeDetail);
                }
            }
            if (atEnd)
            {
                m_TopIndex = Math.Max(0, Count - PageSize);
            }
            RefreshView();
        }

        /// <summary>The rows shown, oldest at the top: a copy of the list (newest first) read backwards, sorted where it is not.</summary>
        internal List<GoodsChangeDetail> Rows()
        {
            List<GoodsChangeDetail> rows;
            lock (m_DataSource)
            {
                rows = new List<GoodsChangeDetail>(m_DataSource);
            }
            rows.Reverse();
            SortByTime(rows);
            return rows;
        }

        private static void SortByTime(List<GoodsChangeDetail> list)
        {
            for (int i = 1; i < list.Count; i++)
            {
                if (list[i - 1].Time > list[i].Time)
                {
                    // Stable: equal times keep their arrival order.
                    GoodsChangeDetail[] a = list.ToArray();
                    int[] idx = new int[a.Length];
                    for (int k = 0; k < idx.Length; k++) idx[k] = k;
                    Array.Sort(idx, (x, y) => a[x].Time != a[y].Time ? a[x].Time.CompareTo(a[y].Time) : x.CompareTo(y));
                    for (int k = 0; k < idx.Length; k++) list[k] = a[idx[k]];
                    return;
                }
            }
        }

        /// <summary>A view that showed the newest trade (by the page it had) keeps showing it.</summary>
        protected override void OnResize(EventArgs e)
        {
            bool atEnd = m_TopIndex >= Count - m_PageSize;
            base.OnResize(e);
            m_PageSize = PageSize;
            m_TopIndex = Math.Max(0, atEnd ? Count - m_PageSize : Math.Min(m_TopIndex, Count - m_PageSize));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int step = Math.Max(1, ClientSize.Height / RowHeight);
            m_TopIndex += e.Delta > 0 ? -step : step;
            m_TopIndex = Math.Max(0, Math.Min(m_TopIndex, Count - PageSize));
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_DataSource == null || m_Goods == null)
            {
                return;
            }
            List<GoodsChangeDetail> rows = Rows();
            int rh = RowHeight, cw = m_AllowFlow ? ColumnWidth : ClientSize.Width;
            int perCol = Math.Max(1, ClientSize.Height / rh);
            int cols = m_AllowFlow ? Math.Max(1, ClientSize.Width / cw) : 1;
            for (int n = 0; n < perCol * cols && m_TopIndex + n < rows.Count; n++)
            {
                GoodsChangeDetail d = rows[m_TopIndex + n];
                int x = (n / perCol) * cw, y = (n % perCol) * rh;
                int w = cw / 3;
                Color priceColor = PriceSources.CalcColor(d.Price, m_Goods.Preclose);
                Color volColor = ForeColor;
                if (GoodsChangeDetail.Outside == Convert.ToString(d.DirectionTag)) volColor = PriceSources.DefaultColor.Up;
                else if (GoodsChangeDetail.Inside == Convert.ToString(d.DirectionTag)) volColor = PriceSources.DefaultColor.Down;
                TextRenderer.DrawText(e.Graphics, d.Time.ToString("HH:mm:ss"), Font, new Rectangle(x, y, w, rh), ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                TextRenderer.DrawText(e.Graphics, PriceSources.PriceFormat(d.Price, m_Goods), Font, new Rectangle(x + w, y, w, rh), priceColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                TextRenderer.DrawText(e.Graphics, PriceSources.VolumeFormat(d.Volume, m_Goods), Font, new Rectangle(x + 2 * w, y, w - 2, rh), volColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }
    }
}
