using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 分笔、价量等明细视图的操作功能接口
    /// </summary>
    public interface IQuoteDetailOperate
    {
        QuoteGoods MainGoods { get; }
        /// <summary>
        /// 明细类型；DataSource 随类型而定：GoodsChange 为 List&lt;GoodsChangeDetail&gt;，GoodsPriceVolume 为 PriceVolumeRate
        /// </summary>
        TradeDetailType DetailType { get; }
        object DataSource { get; }
        void MoveNextPage();
        void MovePrevPage();
    }
}
