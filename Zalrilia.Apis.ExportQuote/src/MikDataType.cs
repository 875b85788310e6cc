/*
 * Holds one point of a daily intraday price line: a DateTime paired with a price kept as a string.
 */
using System;

namespace Zalrilia.Apis.ExportQuote
{
    /// <summary>
    /// 日线分时图数据
    /// </summary>
    public class MikDataType
    {
        /// <summary>
        /// 时间
        /// </summary>
        private DateTime m_time;
        /// <summary>
        /// 价格
        /// </summary>
        private string m_price;

        public System.DateTime Time
        {
            get { return m_time; }
            set { m_time = value; }
        }

        /// <summary>
        /// The price is stored as text unchanged, so callers must parse it.
        /// </summary>
        public string Price
        {
            get { return m_price; }
            set { m_price = value; }
        }
    }
}
