/*
 * Holds one monitoring result as six text values: the exchange, the response time, the goods code
 * and name, the monitored item and its result. Each property is a plain get and set over its field
 * with no checks, so any value can be null and nothing is parsed or checked here.
 */
namespace Zalrilia.Apis.QuoteScout.DataModel
{
    /// <summary>
    /// 行情预警返回结果实体
    /// </summary>
    internal class MainMonitorResponse
    {
        /// <summary>
        /// 交易所
        /// </summary>
        private string m_exchange;
        public string Exchange
        {
            get { return m_exchange; }
            set { m_exchange = value; }
        }
        /// <summary>
        /// 监控时间
        /// </summary>
        private string m_ResponseTime;
        /// <summary>
        /// Kept as text; nothing in this type turns it into a time value.
        /// </summary>
        public string ResponseTime
        {
            get { return m_ResponseTime; }
            set { m_ResponseTime = value; }
        }

        /// <summary>
        /// 商品代码
        /// </summary>
        private string m_GoodCode;
        public string GoodCode
        {
            get { return m_GoodCode; }
            set { m_GoodCode = value; }
        }
        /// <summary>
        /// 商品名字
        /// </summary>
        private string m_GoodName;
        public string GoodName
        {
            get { return m_GoodName; }
            set { m_GoodName = value; }
        }
        /// <summary>
        /// 预警项目
        /// </summary>
        private string m_MonitorItem;
        /// <summary>
        /// The condition being watched; MonitorResult holds what was found for it.
        /// </summary>
        public string MonitorItem
        {
            get { return m_MonitorItem; }
            set { m_MonitorItem = value; }
        }
        /// <summary>
        /// 预警结果
        /// </summary>
        private string m_MonitorResult;
        public string MonitorResult
        {
            get { return m_MonitorResult; }
            set { m_MonitorResult = value; }
        }
    }
}
