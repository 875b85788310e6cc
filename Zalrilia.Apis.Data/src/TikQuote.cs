/*
 * The TikValue dictionary is created with the tick and has no setter, so callers add and read
 * entries but never replace it. Each value is an object that must be cast when read.
 */
using System;
using System.Collections.Generic;

namespace Zalrilia.Apis.Data
{
    /// <summary>分笔行情: one pushed tick, its changed fields keyed by QuoteTikPart.</summary>
    public class TikQuote
    {
        private readonly Dictionary<QuoteTikPart, object> m_TikValue = new Dictionary<QuoteTikPart, object>();

        public QuoteGoods Goods { get; set; }
        public DateTime Time { get; set; }
        public DateTime LocalTime { get; set; }
        public Dictionary<QuoteTikPart, object> TikValue
        {
            get { return m_TikValue; }
        }
    }
}
