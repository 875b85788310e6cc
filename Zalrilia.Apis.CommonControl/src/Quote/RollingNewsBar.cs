/*
 * Scrolls by moving a single offset: each timer tick lowers m_Offset by 2 pixels and repaints.
 * OnPaint then lays every headline out from that offset, left to right, separated by the width of
 * Gap. Each paint also records every headline's rectangle in m_Hits, which OnMouseClick searches,
 * so clicks are tested against the last drawn frame. Public calls go through OnUi to reach the UI
 * thread, and hovering slows the scroll by lengthening the timer interval.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// The news lane of the status bar: the headlines scroll from right to left while the
    /// animation runs; clicking a headline raises NewsLineClick.
    /// </summary>
    public class RollingNewsBar : UserControl
    {
        private const string Gap = "      ";
        /// <summary>
        /// This is a Windows Forms timer, so Tick is raised on the UI thread and Timer_Tick can
        /// change m_Offset and invalidate without marshalling.
        /// </summary>
        private readonly Timer m_Timer = new Timer();
        private Collection<QuoteNewsLine> m_News;
        /// <summary>
        /// Rebuilt on every paint and read by OnMouseClick.
        /// </summary>
        private readonly List<KeyValuePair<RectangleF, QuoteNewsLine>> m_Hits = new List<KeyValuePair<RectangleF, QuoteNewsLine>>();
        /// <summary>
        /// X of the first headline's left edge. It starts at the client width, so the lane enters
        /// from the right.
        /// </summary>
        private float m_Offset;

        public event EventHandler<NewsLineEventArgs> NewsLineClick;

        public RollingNewsBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
            ForeColor = Color.Yellow;
            // 2 pixels every 40 ms is about 50 pixels a second.
            m_Timer.Interval = 40;
            m_Timer.Tick += Timer_Tick;
            Cursor = Cursors.Hand;
        }

        /// <summary>The headlines shown, newest first.</summary>
        [Browsable(false), DefaultValue(null)]
        public Collection<QuoteNewsLine> News
        {
            get { return m_News; }
            set
            {
                m_News = value;
                // The offset is not reset, so new headlines carry on from the current scroll
                // position.
                OnUi(Invalidate);
            }
        }

        [Browsable(false)]
        public bool AnimalEnabled
        {
            get { return m_Timer.Enabled; }
        }

        public void AnimalStart()
        {
            // The offset is reset to the right edge only when the timer was stopped, so starting
            // twice does not make the lane jump.
            OnUi(delegate
            {
                if (!m_Timer.Enabled)
                {
                    m_Offset = ClientSize.Width;
                    m_Timer.Start();
                }
            });
        }

        public void AnimalStop()
        {
            OnUi(m_Timer.Stop);
        }

        private void OnUi(MethodInvoker action)
        {
            // Before the handle exists, the action runs on the calling thread.
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private static string LineText(QuoteNewsLine line)
        {
            return line.Time.ToString("HH:mm") + " " + line.Title;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            m_Offset -= 2;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // 2 pixels every 120 ms is about 17 pixels a second, a third of the normal speed, to
            // make clicking easier.
            m_Timer.Interval = 120;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_Timer.Interval = 40;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            m_Hits.Clear();
            Collection<QuoteNewsLine> news = m_News;
            if (news == null || news.Count == 0)
            {
                return;
            }
            // total sums the widths of all headlines and gaps, which is the full lane length used
            // for the wrap test.
            float x = m_Offset, total = 0;
            float gap = e.Graphics.MeasureString(Gap, Font).Width;
            using (SolidBrush brush = new SolidBrush(ForeColor))
            {
                foreach (QuoteNewsLine line in news)
                {
                    string text = LineText(line);
                    SizeF size = e.Graphics.MeasureString(text, Font);
                    RectangleF r = new RectangleF(x, (ClientSize.Height - size.Height) / 2, size.Width, size.Height);
                    // Only headlines overlapping the client area are drawn, but every one is
                    // recorded for hit testing.
                    if (r.Right > 0 && r.Left < ClientSize.Width)
                    {
                        e.Graphics.DrawString(text, Font, brush, r.Location);
                    }
                    m_Hits.Add(new KeyValuePair<RectangleF, QuoteNewsLine>(r, line));
                    x += size.Width + gap;
                    total += size.Width + gap;
                }
            }
            // Once the whole lane has left on the left, it comes back in from the right.
            if (m_Offset + total < 0)
            {
                // For example, with a width of 400 and a lane of 900, the offset passes -900 after
                // 651 ticks, about 26 seconds at the normal rate.
                m_Offset = ClientSize.Width;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (KeyValuePair<RectangleF, QuoteNewsLine> hit in m_Hits)
            {
                // Only X is tested, since the lane is a single line. A click in the gap between
                // headlines matches nothing.
                if (hit.Key.Left <= e.X && e.X <= hit.Key.Right)
                {
                    if (NewsLineClick != null)
                    {
                        NewsLineClick(this, new NewsLineEventArgs(hit.Value));
                    }
                    return;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the timer stops further ticks from invalidating a control that is
                // gone.
                m_Timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
