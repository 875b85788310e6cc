namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 品种分类 (the Sort column of a goods row). Sort 1 is the (A-share) stock that MainForm takes as its default goods and
    /// 2 the B share (17_1 沪A and 17_2 沪B in the data-extraction ranges); 10 and 11 are the HK main
    /// board and GEM (the HK ranges and AddGoodsFrom); PremissionHelper reads 7, 18, 19 and 20 as the HK warrant sorts and
    /// 37 as the domestic warrant sort.
    /// </summary>
    public enum GoodsType
    {
        None = 0, Stock = 1, AStock = 1, AB = 2, Fund = 3, OtherStock = 4, IndexStock = 5, OpenFund = 6, HongKongDerivativeWarrants = 7,
        Bond = 9, HKMainBoard = 10, HKGEM = 11, ClosedFund = 12, Future = 13, FoundFund = 14, OptionsOnFuture = 15,
        Currency = 16, ExchangeForSilver = 17, CattleCard = 18, BearCard = 19, EquityWarrants = 20, StockGold = 21, BrokerSoft = 22,
        DomesticWarrants = 37,
        G品种 = 40, G品种大连, G商品, G国内股市, G国内股指, G国际指数, G小盘指数, G指数, G期货, G资讯
    }
}
