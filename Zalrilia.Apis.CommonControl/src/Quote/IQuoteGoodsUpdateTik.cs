using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// A view that follows one goods and takes its ticks.
    /// </summary>
    public interface IQuoteGoodsUpdateTik
    {
        QuoteGoods Goods { get; set; }
        void UpdateTik(UpdateTikQuoteEventArgs tik);
        void UpdateLastTik(LastTikQuote lastTik);
    }
}
