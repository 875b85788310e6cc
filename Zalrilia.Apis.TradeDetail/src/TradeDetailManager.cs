using System.Collections.Generic;
using System.Windows.Forms;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.TradeDetail
{
    /// <summary>Opens the trade-detail form of a goods; one form per detail type, which switches to the goods asked for.</summary>
    public static class TradeDetailManager
    {
        static readonly Dictionary<TradeDetailType, TradeDetailForm> s_Forms = new Dictionary<TradeDetailType, TradeDetailForm>();

        /// <summary>The form (not yet shown) with the goods; null without goods.</summary>
        public static Form OpenTradeDetail(QuoteGoods goods, TradeDetailType type)
        {
            if (goods == null) return null;
            TradeDetailForm form;
            if (!s_Forms.TryGetValue(type, out form) || form.IsDisposed)
            {
                s_Forms[type] = form = new TradeDetailForm(type);
                // A closed form has let go of its goods and replies (an MDI child closed while hidden is not
                // disposed): the next request makes a new one.
                form.FormClosed += (sender, e) =>
                {
                    TradeDetailForm current;
                    if (s_Forms.TryGetValue(type, out current) && current == sender) s_Forms.Remove(type);
                };
            }
            form.SetGoods(goods);
            return form;
        }
    }
}
