using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// What the detail views of one goods share (PriceChangeView, PriceVolumeView, PriceBrokerOrder): the goods,
    /// their black owner-drawn surface, and a repaint that may come from the quote threads.
    /// </summary>
    public abstract class PriceDetailView : UserControl
    {
        protected QuoteGoods m_Goods;

        protected PriceDetailView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
            ForeColor = Color.WhiteSmoke;
        }

        public void UpdateLastTik(LastTikQuote lastTik)
        {
            if (lastTik != null && m_Goods != null && m_Goods.Equals(lastTik.Goods))
            {
                RefreshView();
            }
        }

        protected void RefreshView()
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Invalidate));
            }
            else
            {
                Invalidate();
            }
        }
    }
}
