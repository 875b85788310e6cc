using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>一笔推送行情: the goods it updated, the tick, and the trade detail made from it (or null).</summary>
    public class UpdateTikQuoteEventArgs : EventArgs
    {
        public UpdateTikQuoteEventArgs(QuoteGoods goods, TikQuote tikQuote, GoodsChangeDetail changeDetail)
        {
            Goods = goods;
            TikQuote = tikQuote;
            ChangeDetail = changeDetail;
        }

        public QuoteGoods Goods { get; private set; }
        public TikQuote TikQuote { get; private set; }
        public GoodsChangeDetail ChangeDetail { get; private set; }
    }
}
