namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// One goods' sort value in a quote sort: Basis is the value to order by (a cache cell or a
    /// number from the server), BasisCode its numeric form.
    /// </summary>
    public class QuoteSequence
    {
        public string ExchangeCode { get; set; }
        public string GoodsCode { get; set; }
        public object Basis { get; set; }
        public decimal BasisCode { get; set; }
    }
}
