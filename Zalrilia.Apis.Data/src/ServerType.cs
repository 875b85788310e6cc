namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 服务器类型: 0 is the centre host and 1 the quote host (TcpLink). MASTER is the centre host that serves the
    /// caches, and Public_QuoteServer the quote host seen by the data-extraction functions.
    /// </summary>
    public enum ServerType
    {
        Center = 0, MASTER = Center, Quote = 1, Public_QuoteServer = Quote, BasicServer = 2, NominalQuote = 3, 经纪服务器 = 4, 联合行情 = 5
    }
}
