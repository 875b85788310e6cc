using System.Data;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.QuoteView
{
    /// <summary>
    /// Opens the chart view of a goods. With the option OpenMode SubForm one view is reused (it
    /// switches to the goods); any other mode opens a new view each time.
    /// </summary>
    public static class QuoteViewManager
    {
        static QuoteViewForm s_SubForm;

        /// <summary>The view (not yet shown); null without goods. goodsList/index: the list PageUp/PageDown step through.</summary>
        public static Form Open(QuoteGoods goods, CycleType cyc, DataRow[] goodsList, int index, ChartViewType viewType = ChartViewType.Default)
        {
            if (goods == null) return null;
            QuoteViewForm form;
            if (ApplicationOptions.Default.QuoteView.OpenMode == QuoteViewOpenMode.SubForm && s_SubForm != null && !s_SubForm.IsDisposed && s_SubForm.ViewType == viewType)
                form = s_SubForm;
            else
                form = new QuoteViewForm(viewType);
            if (ApplicationOptions.Default.QuoteView.OpenMode == QuoteViewOpenMode.SubForm) s_SubForm = form;
            form.ShowGoods(goods, cyc, goodsList, index);
            return form;
        }
    }
}
