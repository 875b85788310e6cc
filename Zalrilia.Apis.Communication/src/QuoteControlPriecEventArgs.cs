/*
 * Hands an NArrayGoodsInfoReckon to quote event handlers; it is fixed at construction and
 * read-only afterwards.
 */
using System;

using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Communication
{
    /// <summary>
    /// 与AIntelliQuote接口行情事件的参数对象
    /// </summary>
    public class QuoteControlPriecEventArgs : EventArgs
    {
        private NArrayGoodsInfoReckon m_goodsInfoReckon;

        /// <summary>
        /// 报价测算参数
        /// </summary>
        public NArrayGoodsInfoReckon GoodsInfoReckon
        {
            get { return m_goodsInfoReckon; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public QuoteControlPriecEventArgs(NArrayGoodsInfoReckon AIR)
        {
            // The reference is kept as passed, so later changes the sender makes to that object
            // stay visible to handlers.
            m_goodsInfoReckon = AIR;
        }
    }
}
