using System;
using Zalrilia.Quote;

namespace Zalrilia.Apis.Communication
{
	/// <summary>
	/// 行情事件参数
	/// </summary>
	public class QuoteTickEventArgs : EventArgs
    {
        private QuoteTik m_Quote;

        /// <summary>
        /// 行情结构
        /// </summary>
        public QuoteTik Quote
        {
            get { return m_Quote;}
            // The setter lets a handler replace the quote that later handlers receive.
            set { m_Quote = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="quote">行情数据</param>
		public QuoteTickEventArgs(QuoteTik quote)
		{
			m_Quote =quote;
        }
    }
}
