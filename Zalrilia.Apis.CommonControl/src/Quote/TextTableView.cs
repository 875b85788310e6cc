/*
 * Lays cells on a grid of equal-width columns and stacks the rows under an optional caption. The
 * number of columns is the larger of Columns.Count and the longest row. RelayoutTable sums the
 * caption height and each row's height and sets the control's Height to that total. OnPaint
 * repeats the same per-row height calculation, so the drawn rows line up with the computed height.
 * Cells are styled by the column at their index, and cells beyond the defined columns borrow the
 * caption's appearance. RelayoutTable is internal, so other types in the assembly, such as the row
 * collection built with this control, can trigger a relayout.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// A read-only text table: an optional caption, then rows of cells under equal-width columns.
    /// The control's height follows its rows; with RowAutoHeight a row grows to fit wrapped text.
    /// </summary>
    public class TextTableView : UserControl
    {
        /// <summary>Colours and alignment of a column, header or caption.</summary>
        public class TextAppearance
        {
            public StringAlignment HAlignment { get; set; }
            public StringAlignment VAlignment { get; set; }
            /// <summary>
            /// An empty ForeColor makes painting fall back to the control's ForeColor. An empty
            /// BackColor leaves the cell unfilled.
            /// </summary>
            public Color ForeColor { get; set; }
            public Color BackColor { get; set; }
        }

        public class TextCaption
        {
            private readonly TextAppearance m_Appearance = new TextAppearance();
            public TextAppearance Appearance { get { return m_Appearance; } }
            public string Text { get; set; }
        }

        public class CellBorder
        {
            /// <summary>
            /// An empty Color draws the border in gray.
            /// </summary>
            public Color Color { get; set; }
            public BorderSides Sides { get; set; }
        }

        private readonly TextCaption m_Caption = new TextCaption();
        private readonly Collection<TextTableViewColumn> m_Columns = new Collection<TextTableViewColumn>();
        private readonly TextTableViewRows m_Rows;
        private bool m_RowAutoHeight;
        private bool m_ShowCaption = true;
        /// <summary>
        /// Setting Height raises OnResize, which calls RelayoutTable again when RowAutoHeight is
        /// on. This flag stops that re-entry.
        /// </summary>
        private bool m_InLayout;

        public TextTableView()
        {
            m_Rows = new TextTableViewRows(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
            ForeColor = Color.WhiteSmoke;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextCaption Caption { get { return m_Caption; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<TextTableViewColumn> Columns { get { return m_Columns; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextTableViewRows Rows { get { return m_Rows; } }

        [DefaultValue(false)]
        public bool RowAutoHeight
        {
            get { return m_RowAutoHeight; }
            set { m_RowAutoHeight = value; RelayoutTable(); }
        }

        [DefaultValue(true)]
        public bool ShowCaption
        {
            get { return m_ShowCaption; }
            set { m_ShowCaption = value; RelayoutTable(); }
        }

        private int CaptionHeight
        {
            // Font height plus 6 pixels of padding. When the caption is hidden this is 0, so rows
            // start at the top.
            get { return m_ShowCaption ? Font.Height + 6 : 0; }
        }

        private int ColumnCount
        {
            get
            {
                int n = m_Columns.Count;
                // For example, two defined columns and a row of four cells give four columns. With
                // no columns and no rows the result is 1, so dividing the width by it is always
                // safe.
                foreach (TextTableViewRow r in m_Rows) n = Math.Max(n, r.Cells.Count);
                return Math.Max(1, n);
            }
        }

        private int RowHeightOf(TextTableViewRow row, int colWidth)
        {
            // Row.Height acts as a minimum; auto height can only make a row taller.
            int h = row.Height;
            if (m_RowAutoHeight)
            {
                foreach (TextTableViewCell c in row.Cells)
                {
                    // The measuring width subtracts 4 to match the 2-pixel inset on each side used
                    // in OnPaint, and a height of 0 leaves the wrap unbounded. For example, a
                    // column of 100 is measured at 96; text wrapping to three 14-pixel lines gives
                    // 46, which beats the default of 20.
                    Size s = TextRenderer.MeasureText(c.Text ?? string.Empty, Font, new Size(Math.Max(1, colWidth - 4), 0), TextFormatFlags.WordBreak);
                    h = Math.Max(h, s.Height + 4);
                }
            }
            return h;
        }

        /// <summary>Sets the height to the caption plus every row.</summary>
        internal void RelayoutTable()
        {
            if (m_InLayout)
            {
                return;
            }
            m_InLayout = true;
            try
            {
                int colWidth = ClientSize.Width / ColumnCount;
                int h = CaptionHeight;
                foreach (TextTableViewRow r in m_Rows) h += RowHeightOf(r, colWidth);
                // With the caption hidden and no rows, h is 0 and Height is left alone. Skipping
                // an unchanged value avoids a needless resize.
                if (h > 0 && Height != h) Height = h;
                Invalidate();
            }
            finally
            {
                m_InLayout = false;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Only wrapped heights depend on the width, so fixed-height rows need no relayout on
            // resize.
            if (m_RowAutoHeight) RelayoutTable();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // The font changes both the caption height and the measured text.
            RelayoutTable();
        }

        private static TextFormatFlags Flags(TextAppearance a)
        {
            TextFormatFlags f = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
            // Near, and any other value, maps to Left here and to Top below.
            f |= a.HAlignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : a.HAlignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
            f |= a.VAlignment == StringAlignment.Center ? TextFormatFlags.VerticalCenter : a.VAlignment == StringAlignment.Far ? TextFormatFlags.Bottom : TextFormatFlags.Top;
            return f;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int cols = ColumnCount, colWidth = ClientSize.Width / cols, y = 0;
            if (m_ShowCaption)
            {
                Color c = m_Caption.Appearance.ForeColor.IsEmpty ? ForeColor : m_Caption.Appearance.ForeColor;
                TextRenderer.DrawText(g, m_Caption.Text ?? string.Empty, Font, new Rectangle(0, 0, ClientSize.Width, CaptionHeight), c, Flags(m_Caption.Appearance));
                y = CaptionHeight;
            }
            foreach (TextTableViewRow row in m_Rows)
            {
                int h = RowHeightOf(row, colWidth);
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    TextTableViewCell cell = row.Cells[i];
                    // Cells beyond the defined columns take the caption's appearance.
                    TextAppearance a = i < m_Columns.Count ? m_Columns[i].Appearance : m_Caption.Appearance;
                    // The last column takes the remainder of the integer division: a width of 302
                    // with 3 columns gives 100, 100 and 102.
                    Rectangle r = new Rectangle(i * colWidth, y, i == cols - 1 ? ClientSize.Width - i * colWidth : colWidth, h);
                    if (!a.BackColor.IsEmpty)
                    {
                        using (SolidBrush b = new SolidBrush(a.BackColor)) g.FillRectangle(b, r);
                    }
                    Rectangle tr = Rectangle.Inflate(r, -2, 0);
                    TextRenderer.DrawText(g, cell.Text ?? string.Empty, Font, tr, a.ForeColor.IsEmpty ? ForeColor : a.ForeColor, Flags(a));
                    DrawBorder(g, cell.Border, r);
                }
                y += h;
            }
        }

        private static void DrawBorder(Graphics g, CellBorder border, Rectangle r)
        {
            if (border.Sides == BorderSides.None)
            {
                return;
            }
            using (Pen p = new Pen(border.Color.IsEmpty ? Color.Gray : border.Color))
            {
                // Top and left lines sit on the rectangle's edge, while bottom and right are drawn
                // one pixel in, so all four stay inside the cell.
                if ((border.Sides & BorderSides.Top) != 0) g.DrawLine(p, r.Left, r.Top, r.Right, r.Top);
                if ((border.Sides & BorderSides.Bottom) != 0) g.DrawLine(p, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
                if ((border.Sides & BorderSides.Left) != 0) g.DrawLine(p, r.Left, r.Top, r.Left, r.Bottom);
                if ((border.Sides & BorderSides.Right) != 0) g.DrawLine(p, r.Right - 1, r.Top, r.Right - 1, r.Bottom);
            }
        }
    }
}
