namespace Zalrilia.Apis.QuoteDataOperate
{
    /// <summary>
    /// 牛熊证查询 (menu module 030002): the derivatives query in its CBBC mode.
    /// </summary>
    public class QueryCBBCFrom : QueryDerivativesStockFrom
    {
        public QueryCBBCFrom() : base(true)
        {
            Text = "牛熊证查询";
        }
    }
}
