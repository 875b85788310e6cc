/*
 * Holds one price-reached alert: exchange and goods codes, goods name, price and turnover as
 * doubles, and the monitoring result and time as text. Every property is a plain get and set over
 * its field with no checks.
 */
using System.Xml.Serialization;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 到价预警实体
    /// </summary>
    public class MarketRadarToResponses
    {
        /// <summary>
        /// 交易所
        /// </summary>
        private string m_exchangeCode;
        public string ExchangeCode
        {
            get { return m_exchangeCode; }
            set { m_exchangeCode = value; }
        }

        /// <summary>
        /// 商品代码
        /// </summary>
        private string m_goodCode;
        public string GoodCode
        {
            get { return m_goodCode; }
            set { m_goodCode = value; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        private double m_price;
        /// <summary>
        /// Stored as a double, unlike ConditionResponseType, which keeps its price as text; it
        /// defaults to 0 when it is not set.
        /// </summary>
        public double Price
        {
            get { return m_price; }
            set { m_price = value; }
        }
        /// <summary>
        /// 成交额
        /// </summary>
        private double m_turnover;
        /// <summary>
        /// Stored as a double and defaults to 0; it is not formatted or rounded here.
        /// </summary>
        public double Turnover
        {
            get { return m_turnover; }
            set { m_turnover = value; }
        }
        /// <summary>
        /// 商品名
        /// </summary>
        private string m_goodName;
        public string GoodName
        {
            get { return m_goodName; }
            set { m_goodName = value; }
        }

        /// <summary>
        /// 结果
        /// </summary>
        private string m_resultOfMonitor;
        /// <summary>
        /// Free text with no fixed set of values in this type.
        /// </summary>
        public string ResultOfMonitor
        {
            get { return m_resultOfMonitor; }
            set { m_resultOfMonitor = value; }
        }

        /// <summary>
        /// 监控时间
        /// </summary>
        private string m_time;
        /// <summary>
        /// Kept as text; it is not parsed or checked as a time here.
        /// </summary>
        public string Time
        {
            get { return m_time; }
            set { m_time = value; }
        }

    }
}
