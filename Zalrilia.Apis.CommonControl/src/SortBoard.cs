/*
 * A pop-up board that lists category menus as clickable links and reports the chosen one through
 * FilterSortBoard. It is rebuilt from CategoryMenuManager whenever it becomes visible or MaxHeight
 * is set, so it shows the current menu data. Picking an entry or losing focus hides it. Its height
 * grows with the number of links up to MaxHeight, and overflow wraps into further columns or
 * scrolls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl.Quote;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// The 分类 board of a quote list: every visible category menu, with its sub-categories under
    /// it. Clicking one raises FilterSortBoard with its goods filter and name, then hides the board.
    /// </summary>
    public class SortBoard : UserControl
    {
        private readonly FlowLayoutPanel m_Panel = new FlowLayoutPanel();
        /// <summary>
        /// Upper bound on the board's height in pixels; values below 50 are raised to 50.
        /// </summary>
        private int m_MaxHeight = 400;

        public event EventHandler<SortBoardFilterEventArgs> FilterSortBoard;

        public SortBoard()
        {
            BackColor = Color.Black;
            ForeColor = Color.WhiteSmoke;
            BorderStyle = BorderStyle.FixedSingle;
            m_Panel.Dock = DockStyle.Fill;
            m_Panel.FlowDirection = FlowDirection.TopDown;
            m_Panel.WrapContents = true;
            m_Panel.AutoScroll = true;
            Controls.Add(m_Panel);
            Size = new Size(320, 200);
        }

        public int MaxHeight
        {
            get { return m_MaxHeight; }
            // Setting the value rebuilds the board at once, even while it is hidden.
            set { m_MaxHeight = Math.Max(50, value); FillBoard(); }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) FillBoard();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Losing focus hides the board, so it closes when the user clicks elsewhere.
            Hide();
        }

        private void FillBoard()
        {
            m_Panel.SuspendLayout();
            m_Panel.Controls.Clear();
            foreach (CategoryMenuData data in CategoryMenuManager.lstCategoryMenuData)
            {
                if (!data.Visible) continue;
                AddItem(data, true);
                // Only heads are filtered by Visible; a head's sub-categories are listed whatever
                // their own flag.
                if (data.lstSubCateMenuData != null)
                {
                    foreach (CategoryMenuData sub in data.lstSubCateMenuData) AddItem(sub, false);
                }
            }
            m_Panel.ResumeLayout();
            int rows = Math.Max(1, m_Panel.Controls.Count);
            // Each link counts as one font height plus 8, plus 8 overall, capped by MaxHeight. For
            // example, 10 links at font height 12 give 10*20+8=208, and a MaxHeight of 150 cuts
            // that to 150.
            Height = Math.Min(m_MaxHeight, rows * (Font.Height + 8) + 8);
        }

        private void AddItem(CategoryMenuData data, bool head)
        {
            LinkLabel item = new LinkLabel();
            item.AutoSize = true;
            item.Text = (head ? string.Empty : "  ") + data.strModeName;
            item.Tag = data;
            item.LinkColor = head ? Color.Yellow : Color.WhiteSmoke;
            item.ActiveLinkColor = Color.Red;
            item.LinkBehavior = LinkBehavior.HoverUnderline;
            item.Margin = new Padding(4, 3, 4, 3);
            item.LinkClicked += Item_LinkClicked;
            m_Panel.Controls.Add(item);
        }

        private void Item_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CategoryMenuData data = (CategoryMenuData)((Control)sender).Tag;
            // The board is hidden before the event is raised, so a handler sees it already closed.
            Hide();
            if (FilterSortBoard != null)
            {
                FilterSortBoard(this, new SortBoardFilterEventArgs(data.strSortFiler, data.strModeName));
            }
        }
    }
}
