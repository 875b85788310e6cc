/*
 * Carries decoded history quote bytes and a separate length to event handlers; the constructor
 * sets both, and afterwards only the length can be changed.
 */
using System;

namespace Zalrilia.Apis.Communication
{
    /// <summary>
    /// 历史行情参数
    /// </summary>
    public class HistoryQuoteEventArgs : EventArgs 
    {
        private byte[] m_data;
        /// <summary>
        /// Stored apart from the array, so it need not equal m_data.Length.
        /// </summary>
        private int m_length;
        /// <summary>
        /// 解码后的数据
        /// </summary>
        public byte[] Data
        {
            get
            {
                return m_data;
            }
        }
        /// <summary>
        /// 数据长度
        /// </summary>
        public int Length
        {
            get
            {
                return m_length;
            }
            set
            {
                m_length = value;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public HistoryQuoteEventArgs( byte[] data ,int length)
        {
            m_data = data;
            m_length = length;
        }
    }
}
