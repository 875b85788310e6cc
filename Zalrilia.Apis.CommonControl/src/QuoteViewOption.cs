using DevExpress.XtraBars;
using Zalrilia.Apis.CommonControl.Quote;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// The chart/quote view part of the options (ApplicationOptions.QuoteView).
    /// VisiblePosition is a RelevancePosition; PropertyWindowType.Right names one of its values.
    /// </summary>
    public class QuoteViewOption
    {
        public QuoteViewOpenMode OpenMode { get; set; }
        public int PricePanelWidth { get; set; }
        public bool RelevancePanelState { get; set; }
        public ViewCount ViewCount { get; set; }
        public AxisShow LeftAxis { get; set; }
        public AxisShow RightAxis { get; set; }
        public RelevancePosition VisiblePosition { get; set; }
        public BarDockStyle DrawLineDockStyle { get; set; }
    }
}
