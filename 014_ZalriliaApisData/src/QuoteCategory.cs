namespace Zalrilia.Apis.Data
{
    /// <summary>行情类别: the category codes of the quote heads (headCode, stylecode).</summary>
    public enum QuoteCategory
    {
        None, Stock, Index, Warrant, Warrants, Bond, ConvertibleBond, Fund, Future, Option, POption, Spot, Forex, CASH,
        Combine, CombineSecond, CustomPlate, DOMESTICINDEX, DomesticWarrants, HKCbbc, HKDerivativeWarrants, INDEXSPELL,
        INTERNALFARERATE, IdcCurrency, PrcCurrency, NNCS, NegotiableOrganization, Nominal, StockWarrants,
        上海股票, 深圳股票, 沪深指数, 国内期权, 国内期货, 国际期货, 外汇期货, 股票期权,
        香港股票, 香港创业板, 香港股票指数, 香港指数期货, 香港牛熊证, 香港窝轮
    }
}
