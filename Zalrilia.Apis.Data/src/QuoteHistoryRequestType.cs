namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 历史行情请求类型: the value is the character sent as the request's Type (ReqViewHisArgs.ReqType) and the
    /// function code of the reply; NoQuoteHistory (0) means nothing chosen.
    /// </summary>
    public enum QuoteHistoryRequestType
    {
        NoQuoteHistory = 0,
        MinLine = 'm', OneMinute_Kalman = 'n', DayLine = 'd', DayLine_Kalman = 'k', ChartWeight_Kalman = 'w',
        日线 = 'D', 月线 = 'M', 时间戳 = 'T', Plate = 'P', SecondMarketBoard = 'B', SWIndex = 'S', Unknown = 'u',
        ShareHistoryQuery = 'q', ShareHistoryCombinationQuery = 'c', GoodsChangeDetail = 'g', 时序成交 = 's',
        价量统计历史分笔 = 'v', FiveHistoryQueueData = 'f', RealHK3SeqListCheck = 'h', HoldFreezeInfo = 'z',
        SortContrast = 'o', TickExchangeChange_IndexChange = 't', SingleWareHousSpreadChange = 'x'
    }
}
