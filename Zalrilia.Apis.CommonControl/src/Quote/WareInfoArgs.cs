using System;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// A ware named by a chart menu; for the history-minute menu WareSort starts with the day as yyyyMMdd.
    /// </summary>
    public class WareInfoArgs : EventArgs
    {
        public WareInfoArgs(string exchangeCode, string wareCode, string wareSort)
        {
            ExchangeCode = exchangeCode;
            WareCode = wareCode;
            WareSort = wareSort;
        }

        public string ExchangeCode { get; private set; }
        public string WareCode { get; private set; }
        public string WareSort { get; private set; }
    }
}
