using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// The intraday chart of one past day of a goods, with that day's trades and price/volume
    /// statistics beside it. QuoteChartManager.Open creates it; the trades and statistics arrive
    /// through QuoteChartManager.SetGoodsChange and SetPriceVolume.
    /// </summary>
    public class HistoryMinuteTikForm : Form
    {
        private readonly QuoteChart m_Chart;
        private readonly PriceChangeView m_ChangeView;
        private readonly PriceVolumeView m_VolumeView;

        public HistoryMinuteTikForm(QuoteGoods goods, DateTime date)
        {
            Goods = goods;
            Text = goods.Name + " " + date.ToString("yyyy-MM-dd") + " 分时";
            Size = new Size(900, 560);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            BackColor = Color.Black;
            // The date is passed as date.Date, so any time of day is dropped before the chart gets
            // it.
            m_Chart = new QuoteChart { Dock = DockStyle.Fill, IsDefaultCycle = false, IsHidCycTool = true, IsKLineMinuteTik = true, KLineMinuteDate = date.Date };
            m_Chart.CycleType = CycleType.Time;
            // Goods without volume get MACD in the first sub-pane instead of VOL.
            m_Chart.AddSubordinationIndex(0, goods.HasVolume ? "VOL" : "MACD");
            m_ChangeView = new PriceChangeView { Dock = DockStyle.Fill, Goods = goods };
            m_VolumeView = new PriceVolumeView { Dock = DockStyle.Bottom, Height = 180, Goods = goods, History = true };
            Panel side = new Panel { Dock = DockStyle.Right, Width = 260 };
            side.Controls.Add(m_ChangeView);
            side.Controls.Add(m_VolumeView);
            // WinForms docks controls from the last added to the first. The side panel, added
            // after the chart, takes its right-hand strip first, and the Fill chart gets what is
            // left. The same applies inside the panel: the Bottom volume view is docked before the
            // Fill change view.
            Controls.Add(m_Chart);
            Controls.Add(side);
            m_Chart.Goods = goods;
        }

        public QuoteGoods Goods { get; private set; }

        /// <summary>The goods' group settings changed: the chart takes them again and redraws.</summary>
        public void OnGoodsChanged()
        {
            m_Chart.UpdateTradeDate();
            m_Chart.ChartRefresh();
        }

        internal void SetGoodsChange(GoodsChangeDetailEventArgs e)
        {
            // Called from the data source's thread. This re-posts itself to the UI thread without
            // waiting and returns.
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(delegate { SetGoodsChange(e); })); return; }
            m_ChangeView.DataSource = e.ChangeList;
        }

        internal void SetPriceVolume(PriceVolumeRateEventArgs e)
        {
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(delegate { SetPriceVolume(e); })); return; }
            m_VolumeView.DataSource = e.Rate;
        }
    }
}
