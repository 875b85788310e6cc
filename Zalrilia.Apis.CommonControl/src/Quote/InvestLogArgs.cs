using System;

// MultinoCycViewForm reaches this type through its using of the Chart namespace.
namespace Zalrilia.Apis.CommonControl.Quote.Chart
{
    /// <summary>
    /// A click on an investment-log mark of a chart view.
    /// </summary>
    public class InvestLogArgs : EventArgs
    {
        public InvestLogArgs(int viewHandle, string exchangeCode, string goodCode, string investLogId)
        {
            ViewHandle = viewHandle;
            ExchangeCode = exchangeCode;
            GoodCode = goodCode;
            InvestLogId = investLogId;
        }

        public int ViewHandle { get; private set; }
        public string ExchangeCode { get; private set; }
        public string GoodCode { get; private set; }
        public string InvestLogId { get; private set; }
    }
}
