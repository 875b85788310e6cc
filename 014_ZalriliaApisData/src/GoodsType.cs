namespace Zalrilia.Apis.Data
{
    /// <summary>品种分类 (the Sort column of a goods row).</summary>
    public enum GoodsType
    {
        None, Stock, AStock, AB, OtherStock, IndexStock, HKMainBoard, HKGEM, Bond, Fund, OpenFund, ClosedFund, FoundFund,
        Future, OptionsOnFuture, Currency, ExchangeForSilver, StockGold, BrokerSoft, DomesticWarrants, EquityWarrants,
        HongKongDerivativeWarrants, BearCard, CattleCard,
        G品种, G品种大连, G商品, G国内股市, G国内股指, G国际指数, G小盘指数, G指数, G期货, G资讯
    }
}
