namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 品种分类 (the Sort column of a goods row). Sort 1 is the stock that MainForm takes as its default goods;
    /// PremissionHelper reads 7, 18, 19 and 20 as the HK warrant sorts and 37 as the domestic warrant sort.
    /// </summary>
    public enum GoodsType
    {
        None = 0, Stock = 1, AStock = 2, AB = 3, OtherStock = 4, IndexStock = 5, HKMainBoard = 6, HongKongDerivativeWarrants = 7,
        HKGEM = 8, Bond = 9, Fund = 10, OpenFund = 11, ClosedFund = 12, Future = 13, FoundFund = 14, OptionsOnFuture = 15,
        Currency = 16, ExchangeForSilver = 17, CattleCard = 18, BearCard = 19, EquityWarrants = 20, StockGold = 21, BrokerSoft = 22,
        DomesticWarrants = 37,
        G品种 = 40, G品种大连, G商品, G国内股市, G国内股指, G国际指数, G小盘指数, G指数, G期货, G资讯
    }
}
