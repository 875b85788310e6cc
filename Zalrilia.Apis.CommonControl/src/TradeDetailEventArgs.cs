/*
 * Carries the goods and the kind of detail view to open; both are fixed at construction.
 */
using System;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 请求打开分笔/价量明细的事件参数
    /// </summary>
    public class TradeDetailEventArgs : EventArgs
    {
        public TradeDetailEventArgs(QuoteGoods goods, TradeDetailType type)
        {
            Goods = goods;
            Type = type;
        }

        public QuoteGoods Goods { get; private set; }

        public TradeDetailType Type { get; private set; }
    }
}
