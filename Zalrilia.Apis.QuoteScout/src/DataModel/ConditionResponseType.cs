/*
 * Holds one alert as the alert list shows it. Most values are text shown as is; only PriceClose is
 * numeric, and it is the reference for the price colour.
 */
namespace Zalrilia.Apis.QuoteScout.DataModel
{
    /// <summary>
    /// 报价预警返回实体
    /// </summary>
    public class ConditionResponseType
    {
        /// <summary>
        /// 交易所
        /// </summary>
        private string m_exchangeCode;
        /// <summary>
        /// Trimmed together with GoodCode to find the goods when a row is double-clicked.
        /// </summary>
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
        /// 商品名
        /// </summary>
        private string s_name_of_goods;
        public string S_name_of_goods
        {
            get { return s_name_of_goods; }
            set { s_name_of_goods = value; }
        }
        /// <summary>
        /// 预算时间
        /// </summary>
        private string s_time;
        public string S_time
        {
            get { return s_time; }
            set { s_time = value; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        private string d_price;
        /// <summary>
        /// Kept as text and shown unchanged; painting parses it with Decimal.TryParse, and text
        /// that does not parse counts as 0 for the colour.
        /// </summary>
        public string D_price
        {
            get { return d_price; }
            set { d_price = value; }
        }
        /// <summary>
        /// 成交量
        /// </summary>
        private string d_turnover;
        /// <summary>
        /// Shown in the fourth column, where exactly "0.00" is displayed as "-".
        /// </summary>
        public string D_turnover
        {
            get { return d_turnover; }
            set { d_turnover = value; }
        }
        /// <summary>
        /// 预警项
        /// </summary>
        private string s_iterms_of_warning;
        /// <summary>
        /// Matched exactly against the form's red and green lists to choose the bell icon, and
        /// shown in the last column.
        /// </summary>
        public string S_iterms_of_warning
        {
            get { return s_iterms_of_warning; }
            set { s_iterms_of_warning = value; }
        }
        /// <summary>
        /// 昨天结算价
        /// </summary>
        private decimal m_priceClose;
        /// <summary>
        /// Compared with the parsed D_price through CalcColor to colour the price cell; it defaults
        /// to 0 when it is not set.
        /// </summary>
        public decimal PriceClose
        {
            get { return m_priceClose; }
            set { m_priceClose = value; }
        }
    }
}
