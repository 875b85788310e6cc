namespace Zalrilia.Apis.Data
{
    /// <summary>行情类别: the category codes of the quote heads (headCode, stylecode). A category the code names in
    /// English and in Chinese has one value: Stock is 香港股票 (the detail tabs show 经纪 for Stock, and
    /// QuoteGoodsManager asks the broker queue for 香港股票), HKDerivativeWarrants 香港窝轮 and HKCbbc 香港牛熊证
    /// (QuoteGoods computes the warrant figures for HKDerivativeWarrants, QuoteGoodsManager finds the underlying of
    /// 香港窝轮).</summary>
    public enum QuoteCategory
    {
        None, Stock, Index, Warrant, Warrants, Bond, ConvertibleBond, Fund, Future, Option, POption, Spot, Forex, CASH,
        Combine, CombineSecond, CustomPlate, DOMESTICINDEX, DomesticWarrants, HKCbbc = 香港牛熊证, HKDerivativeWarrants = 香港窝轮, INDEXSPELL = 21,
        INTERNALFARERATE, IdcCurrency, PrcCurrency, NNCS, NegotiableOrganization, Nominal, StockWarrants,
        上海股票, 深圳股票, 沪深指数, 国内期权, 国内期货, 国际期货, 外汇期货, 股票期权,
        香港股票 = Stock, 香港创业板 = 38, 香港股票指数, 香港指数期货, 香港牛熊证, 香港窝轮
    }
}
