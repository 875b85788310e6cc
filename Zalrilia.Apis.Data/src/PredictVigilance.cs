/*
 * Alert settings for one goods: identity fields, limit and reference prices, rise, fall, swing and
 * speed thresholds, two near-limit trade modes, and an average-price switch. Every property is a
 * plain get/set over its field, with no validation or link between fields, so a config can hold,
 * for example, a down limit above the up limit. Decimals start at 0, the bool at false, the enums
 * at their zero value, and the strings at null.
 */
namespace Zalrilia.Apis.Data
{
    public class PredictVigilance
    {
        ///<summary>
        /// ID
        ///</summary>
        private string m_ID;
        /// <summary>
        /// Stored as given; nothing here checks uniqueness or format.
        /// </summary>
        public string ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }
        
        ///<summary>
        /// 商品代码
        ///</summary>
        private string m_goodCode;
        public string GoodCode
        {
            get
            {
                return m_goodCode;
            }
            set
            {
                m_goodCode = value;
            }
        }
        
        ///<summary>
        /// 交易所代码
        ///</summary>
        private string m_exchangeCode;
        /// <summary>
        /// Together with GoodCode, identifies the goods; neither is checked against the other.
        /// </summary>
        public string ExchangeCode
        {
            get
            {
                return m_exchangeCode;
            }
            set
            {
                m_exchangeCode = value;
            }
        }
        
        ///<summary>
        /// 商品名称
        ///</summary>
        private string m_goodName;
        public string GoodName
        {
            get
            {
                return m_goodName;
            }
            set
            {
                m_goodName = value;
            }
        }
        
        ///<summary>
        /// 涨停价
        ///</summary>
        private decimal m_UpLimitPrice;
        /// <summary>
        /// No check ties this to DownLimitPrice or StandardPrice.
        /// </summary>
        public decimal UpLimitPrice
        {
            get
            {
                return m_UpLimitPrice;
            }
            set
            {
                m_UpLimitPrice = value;
            }
        }
        
        ///<summary>
        /// 跌停价
        ///</summary>
        private decimal m_DownLimitPrice;
        public decimal DownLimitPrice
        {
            get
            {
                return m_DownLimitPrice;
            }
            set
            {
                m_DownLimitPrice = value;
            }
        }       
        
        ///<summary>
        /// 涨幅
        ///</summary>
        private decimal m_upExtent;
        /// <summary>
        /// Any decimal is accepted, including zero and negatives; the unit is not enforced here.
        /// </summary>
        public decimal UpExtent
        {
            get
            {
                return m_upExtent;
            }
            set
            {
                m_upExtent = value;
            }
        }
        
        ///<summary>
        /// 跌幅
        ///</summary>
        private decimal m_downExtent;
        public decimal DownExtent
        {
            get
            {
                return m_downExtent;
            }
            set
            {
                m_downExtent = value;
            }
        }
        
        ///<summary>
        /// 振幅
        ///</summary>
        private decimal m_swing;
        /// <summary>
        /// Stored independently of UpExtent and DownExtent; no value is derived from them.
        /// </summary>
        public decimal Swing
        {
            get
            {
                return m_swing;
            }
            set
            {
                m_swing = value;
            }
        }
        
        ///<summary>
        /// 换手率
        ///</summary>
        private decimal m_TurnoverRate;
        public decimal TurnoverRate
        {
            get
            {
                return m_TurnoverRate;
            }
            set
            {
                m_TurnoverRate = value;
            }
        }
        
        ///<summary>
        /// 基准价
        ///</summary>
        private decimal m_standardPrice;
        /// <summary>
        /// Reference price, kept as is; no change here recomputes the other thresholds.
        /// </summary>
        public decimal StandardPrice
        {
            get
            {
                return m_standardPrice;
            }
            set
            {
                m_standardPrice = value;
            }
        }
        
        ///<summary>
        /// 1分钟涨速
        ///</summary>
        private decimal m_IncreaseExtent;
        /// <summary>
        /// The speed and sudden-move thresholds are four separate values with no range checks.
        /// </summary>
        public decimal IncreaseExtent
        {
            get
            {
                return m_IncreaseExtent;
            }
            set
            {
                m_IncreaseExtent = value;
            }
        }
        
        ///<summary>
        /// 1分钟跌速
        ///</summary>
        private decimal m_degressionExtent;
        public decimal DegressionExtent
        {
            get
            {
                return m_degressionExtent;
            }
            set
            {
                m_degressionExtent = value;
            }
        }         
        
        ///<summary>
        /// 急涨%
        ///</summary>
        private decimal m_IncreaseUp;
        public decimal IncreaseUp
        {
            get
            {
                return m_IncreaseUp;
            }
            set
            {
                m_IncreaseUp = value;
            }
        }
        
        ///<summary>
        /// 急跌%
        ///</summary>
        private decimal m_degressionDown;
        public decimal DegressionDown
        {
            get
            {
                return m_degressionDown;
            }
            set
            {
                m_degressionDown = value;
            }
        }        
        
        ///<summary>
        /// 接近涨停板成交
        ///</summary>
        private BargainingType m_UpLimitBargaining;
        /// <summary>
        /// Holds an enum value; an out-of-range integer cast to BargainingType would also be
        /// stored.
        /// </summary>
        public BargainingType UpLimitBargaining
        {
            get
            {
                return m_UpLimitBargaining;
            }
            set
            {
                m_UpLimitBargaining = value;
            }
        }
        
        ///<summary>
        /// 接近跌停板成交
        ///</summary>
        private BargainingType m_DownLimitBargaing;
        public BargainingType DownLimitBargaing
        {
            get
            {
                return m_DownLimitBargaing;
            }
            set
            {
                m_DownLimitBargaing = value;
            }
        }
        
        ///<summary>
        /// 启用均价预警
        ///</summary>
        private bool m_startupEqualizerAlarm;
        /// <summary>
        /// Only a switch; no price threshold for the average-price alert is held in this class.
        /// </summary>
        public bool StartUpEqualizerAlarm
        {
            get
            {
                return m_startupEqualizerAlarm;
            }
            set
            {
                m_startupEqualizerAlarm = value;
            }
        }
    }
}
