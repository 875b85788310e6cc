/*
 * Hands one NArrayGoodsInfo to quote event handlers; it is set only by the constructor and exposed
 * read-only.
 */
using System;

using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.Communication
{
	/// <summary>
	/// QuoteControlEventArgs 的摘要说明。
	/// </summary>
	public class QuoteControlEventArgs:EventArgs
	{
		private NArrayGoodsInfo m_Content;
		public NArrayGoodsInfo Content
		{
			get
			{ 
				return m_Content;
			}
		}
		 /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="content">行情数据，包含商品和报价</param>
		public QuoteControlEventArgs( NArrayGoodsInfo content )
		{
			// The reference is kept as passed, so handlers see the caller's object.
			m_Content= content;
		}
	}
}
