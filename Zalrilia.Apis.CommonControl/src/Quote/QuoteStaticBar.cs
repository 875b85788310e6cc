/*
 * Draws one equal-width cell per goods in DataSource and maps mouse X back to the same cells, so a
 * click picks the goods under the pointer. Quote updates only decide whether to repaint: OnPaint
 * reads Last, Change and ChangeRate from the goods objects themselves, so nothing is cached
 * between paints. DisplaySource only supplies names, which take precedence over each goods' own
 * name. The selection lives in m_SelectedItem; replacing DataSource clears it, and RefreshView
 * moves repaints onto the UI thread when updates come from elsewhere.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// The status-bar strip of index quotes: one cell per goods with its name, last price,
    /// change and change rate, coloured up/down against the previous close. A double click on a
    /// cell raises ItemDoubleClick with that goods as SelectedItem.
    /// </summary>
    public class QuoteStaticBar : UserControl
    {
        private GoodsKeyedCollection m_DataSource;
        private StaticIndexCollection m_DisplaySource;
        private QuoteGoods m_SelectedItem;

        public event EventHandler ItemDoubleClick;

        public QuoteStaticBar()
        {
            // Every update repaints all cells, so double buffering avoids flicker. ResizeRedraw is
            // needed because cell widths depend on the client width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
            ForeColor = Color.WhiteSmoke;
        }

        [Browsable(false), DefaultValue(null)]
        public GoodsKeyedCollection DataSource
        {
            get { return m_DataSource; }
            // The old selection may not be in the new list, so it is dropped before the repaint.
            set { m_DataSource = value; m_SelectedItem = null; RefreshView(); }
        }

        /// <summary>The configured indices, whose names the cells show.</summary>
        [Browsable(false), DefaultValue(null)]
        public StaticIndexCollection DisplaySource
        {
            get { return m_DisplaySource; }
            set { m_DisplaySource = value; RefreshView(); }
        }

        [Browsable(false)]
        public QuoteGoods SelectedItem
        {
            get { return m_SelectedItem; }
        }

        /// <summary>
        /// The tik's values are not read here; only membership in DataSource decides whether a
        /// repaint is due.
        /// </summary>
        public void UpdateTik(TikQuote tik)
        {
            if (tik != null && tik.Goods != null && Holds(tik.Goods))
            {
                RefreshView();
            }
        }

        public void UpdateLastTik(UpdateLastTikEventArgs e)
        {
            if (e == null || e.QuoteTiks == null)
            {
                return;
            }
            // One repaint covers the whole batch, so the loop stops at the first goods this bar
            // holds.
            foreach (LastTikQuote tik in e.QuoteTiks)
            {
                if (tik.Goods != null && Holds(tik.Goods))
                {
                    RefreshView();
                    return;
                }
            }
        }

        private bool Holds(QuoteGoods goods)
        {
            // The field is read once, so the null check and Contains see the same list.
            GoodsKeyedCollection list = m_DataSource;
            return list != null && list.Contains(goods.Id);
        }

        private void RefreshView()
        {
            // Before the handle exists, InvokeRequired cannot marshal, so Invalidate runs
            // directly. Otherwise BeginInvoke posts it without waiting.
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Invalidate));
            }
            else
            {
                Invalidate();
            }
        }

        private string DisplayName(QuoteGoods goods)
        {
            if (m_DisplaySource != null)
            {
                foreach (StaticIndex index in m_DisplaySource)
                {
                    // The first configured index with the same exchange and code and a non-empty
                    // name wins. Otherwise the goods name is used, or the code when the name is
                    // empty.
                    if (index.ExchangeCode == goods.ExchangeCode && index.GoodsCode == goods.GoodsCode && !string.IsNullOrEmpty(index.Name))
                    {
                        return index.Name;
                    }
                }
            }
            return string.IsNullOrEmpty(goods.Name) ? goods.GoodsCode : goods.Name;
        }

        private int CellWidth
        {
            // Integer division, so any remainder is left blank at the right: a width of 500 with 3
            // goods gives cells of 166 and 2 unused pixels. With no goods, one cell spans the
            // whole width.
            get { return m_DataSource == null || m_DataSource.Count == 0 ? ClientSize.Width : ClientSize.Width / m_DataSource.Count; }
        }

        private QuoteGoods GoodsAt(int x)
        {
            GoodsKeyedCollection list = m_DataSource;
            // A control narrower than its goods count gives a CellWidth of 0 (width 2, 3 goods),
            // and the guard prevents dividing by it.
            if (list == null || list.Count == 0 || CellWidth <= 0) return null;
            // With cells of 166, x = 400 gives cell 2. With 3 goods, x = 498 gives 3, which is
            // past the list, so it returns null.
            int i = x / CellWidth;
            return i >= 0 && i < list.Count ? list[i] : null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Clicking in the blank remainder clears the selection.
            m_SelectedItem = GoodsAt(e.X);
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // The event carries no data, so handlers read SelectedItem, which is set here first.
            m_SelectedItem = GoodsAt(e.X);
            if (m_SelectedItem != null && ItemDoubleClick != null)
            {
                ItemDoubleClick(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GoodsKeyedCollection list = m_DataSource;
            if (list == null)
            {
                return;
            }
            int w = CellWidth;
            for (int i = 0; i < list.Count; i++)
            {
                QuoteGoods g = list[i];
                Rectangle r = new Rectangle(i * w, 0, w, ClientSize.Height);
                if (g.Equals(m_SelectedItem))
                {
                    using (SolidBrush b = new SolidBrush(Color.FromArgb(60, 60, 60))) e.Graphics.FillRectangle(b, r);
                }
                // A zero Last is drawn in ForeColor instead of being coloured against Preclose.
                Color c = g.Last == 0 ? ForeColor : PriceSources.CalcColor(g.Last, g.Preclose);
                string text = DisplayName(g) + " " + PriceSources.PriceFormat(g.Last, g) + " " + PriceSources.PriceFormat(g.Change, g) + " " + PriceSources.PriceRateFormat(g.ChangeRate, g, true);
                TextRenderer.DrawText(e.Graphics, text, Font, r, c, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                // A separator on the last pixel column inside each cell.
                e.Graphics.DrawLine(Pens.DimGray, r.Right - 1, 2, r.Right - 1, r.Bottom - 2);
            }
        }
    }
}
