using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 历史行情请求: goods (exchange, sort, code), ReqType = the QuoteHistoryRequestType character, the time range
    /// ("yyyy-MM-dd HH:mm[:ss]") and the most records wanted (0 = all).
    /// </summary>
    public class ReqViewHisArgs : EventArgs
    {
        public string ExchangeCode { get; set; }
        public string WareSort { get; set; }
        public string WareCode { get; set; }
        public string ReqType { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int DataLen { get; set; }
    }
}
