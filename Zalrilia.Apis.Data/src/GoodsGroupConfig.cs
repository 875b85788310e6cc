/*
 * Holds the chart settings for one group of goods, keyed by exchange and goods type, along with
 * its list of key trade times. The constructor fixes the exchange code and goods type, which
 * together form Id; the other settings are plain properties with defaults of 120 bars per day and
 * the moving-average mode. Setting TradeDate stamps that date onto every TradeTime already in
 * Time, moving times after a midnight wrap to the next day, so Time must be filled before
 * TradeDate is set. Mark computes a value when the stored mark is exactly five commas.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 商品组配置信息类
    /// </summary>
    public class GoodsGroupConfig
    {
        /// <summary>
        /// Bars per trading day, starting at 120; the setter accepts any value, including zero or
        /// negatives.
        /// </summary>
        private int m_Scale = 120;
        private AveragePriceCalculateMode m_AverageLineMode = AveragePriceCalculateMode.MovingAverage;

        public GoodsGroupConfig(string exchangeCode, GoodsType type)
        {
            // An empty exchange code also throws ArgumentNullException, not ArgumentException.
            if (string.IsNullOrEmpty(exchangeCode))
                throw new ArgumentNullException("exchangeCode");
            m_ExchangeCode = exchangeCode;
            m_GoodsType = type;
            m_List = new Collection<TradeTime>();
        }

        private string m_ExchangeCode;

        /// <summary>
        /// 交易市场代码
        /// </summary>
        public string ExchangeCode
        {
            get { return m_ExchangeCode; }
        }

        private GoodsType m_GoodsType;

        /// <summary>
        /// 商品类型
        /// </summary>
        public GoodsType GoodsType
        {
            get { return m_GoodsType; }
        }

        /// <summary>
        /// 商品组配置的标识代码
        /// </summary>
        public string Id
        {
            get
            {
                // Exchange "X" with a goods type whose value is 3 gives "X 3", so two configs for
                // the same exchange and type get the same Id.
                return m_ExchangeCode + " " + (int)m_GoodsType;
            }
        }

        private DateTime m_TradeDate;

        /// <summary>
        /// 交易日期
        /// </summary>
        public DateTime TradeDate
        {
            // Every assignment re-runs the restamping, even when the date is unchanged.
            set { m_TradeDate = value; OnTradeDateChanged(); }
            get { return m_TradeDate; }
        }

        private Collection<TradeTime> m_List;

        /// <summary>
        /// 时间集合
        /// </summary>
        public Collection<TradeTime> Time
        {
            // The live collection: its TradeTime items are rewritten in place by the TradeDate
            // setter, and entries added later keep whatever date they had.
            get { return m_List; }
        }

        /// <summary>
        /// 每个交易日的总K线数
        /// </summary>
        public int Scale
        {
            set { m_Scale = value; }
            get { return m_Scale; }
        }

        private QuoteCategory m_QuoteCategory;

        /// <summary>
        /// 报价类别
        /// </summary>
        public QuoteCategory QuoteCategory
        {
            set
            {
                m_QuoteCategory = value;
            }
            get
            {
                return m_QuoteCategory;
            }
        }

        private CycleType m_DefaultCycle;

        /// <summary>
        /// 默认周期
        /// </summary>
        public CycleType DefaultCycle
        {
            set
            {
                m_DefaultCycle = value;
            }
            get
            {
                return m_DefaultCycle;
            }
        }

        /// <summary>
        /// 均线计算模式
        /// </summary>
        public AveragePriceCalculateMode AverageLineMode
        {
            set { m_AverageLineMode = value; }
            get { return m_AverageLineMode; }
        }

        private bool m_HasVolume;

        /// <summary>
        /// 是否有交易量
        /// </summary>
        public bool HasVolume
        {
            set { m_HasVolume = value; }
            get { return m_HasVolume; }
        }

        private string m_Mark;

        /// <summary>
        /// 标记记号
        /// ================
        /// 每6位定义一个时间
        /// 代表开始-结束-中断-结果5段时间
        /// </summary>
        public string Mark
        {
            get
            {
                string mark = m_Mark;
                // The computed value exists only for this exact five-comma placeholder; any other
                // stored text bypasses it.
                if (mark == ",,,,,")
                {
                    foreach (TradeTime item in m_List)
                    {
                        if (item.TradeTimeType == TradeTimeType.Clear)
                        {
                            // For a Clear entry at 15:00, 1459 goes after the first comma and 1500
                            // in front, giving "1500,1459,,,,"; only the first Clear entry in Time
                            // is used.
                            mark = mark.Insert(1, item.DateTime.AddMinutes(-1).ToString("HHmm", CultureInfo.CurrentCulture));
                            mark = mark.Insert(0, item.DateTime.ToString("HHmm", CultureInfo.CurrentCulture));
                            return mark;
                        }
                    }
                    // Without a Clear entry, the result is "0000,2359,,,,".
                    mark = mark.Insert(1, "2359");
                    mark = mark.Insert(0, "0000");
                    return mark;

                }
                else
                {
                    // Any other stored value, null included, is returned unchanged.
                    return m_Mark;
                }
            }
            set
            {
                m_Mark = value;
            }
        }

        #region m_HistoryMark
        private string m_HistoryMark;

        /// <summary>
        /// 历史标记类
        /// </summary>
        public string HistoryMark
        {
            get
            {
                return m_HistoryMark;
            }
            set
            {
                m_HistoryMark = value;
            }
        }
        #endregion

        private bool m_IsHistory;
        /// <summary>
        /// 判断商品组配置
        /// 是否为历史数据
        /// </summary>
        public bool IsHistory
        {
            get { return m_IsHistory; }
            set { m_IsHistory = value; }
        }

        /// <summary>
        /// Example with entries 21:00, 23:30, 01:00, 09:00 and TradeDate D: the first two get D,
        /// 01:00 is earlier than 23:30 and moves to D+1, and 09:00 is not earlier than 01:00 so it
        /// stays on D+1.
        /// </summary>
        private void OnTradeDateChanged()
        {
            // index counts the midnight wraps seen so far; each entry gets TradeDate plus index days.
            int index = 0;//表示下一天要添加天数的索引
            // Stays 1, so each detected wrap adds exactly one day.
            int pmIndex = 1;
            DateTime preTime = DateTime.MinValue;
            foreach (TradeTime item in m_List)
            {
                DateTime dtTemp = m_TradeDate.AddDays(index);
                #region 处理上下午交易跨天问题
                // A time earlier than the previous one has wrapped past midnight, so it and the
                // entries after it move to the next day.
                if (item.DateTime < preTime)//说明当前的时间小于了上一个时间
                {
                    index += pmIndex;
                    dtTemp = m_TradeDate.AddDays(index);
                }
                #endregion
                // Read before the item is rewritten, so the next comparison uses this entry's
                // original value rather than the restamped one.
                preTime = item.DateTime;
                // The date comes from dtTemp, and the hour and minute come from the entry's
                // original time.
                item.DateTime = new DateTime(dtTemp.Year, dtTemp.Month, dtTemp.Day, preTime.Hour, preTime.Minute, preTime.Millisecond);
            }
        }
    }

    /// <summary>
    /// 交易时间
    /// ==============================
    /// 保存了所有关键性的交易时间点
    /// ==============================
    /// 开始，
    /// 中断，
    /// 结束
    /// </summary>
    public class TradeTime
    {
        /// <summary>
        /// Settable because GoodsGroupConfig rewrites the date part of each entry when its
        /// TradeDate changes.
        /// </summary>
        private DateTime m_DateTime;

        public DateTime DateTime
        {
            get { return m_DateTime; }
            set { m_DateTime = value; }
        }

        private TradeTimeType m_TradeTimeType;

        public TradeTimeType TradeTimeType
        {
            get { return m_TradeTimeType; }
            set { m_TradeTimeType = value; }
        }

        /// <summary>
        /// The type marks the role of the time; GoodsGroupConfig.Mark looks for the entry typed
        /// Clear.
        /// </summary>
        public TradeTime(DateTime dateTime, TradeTimeType type)
        {
            m_DateTime = dateTime;
            m_TradeTimeType = type;
        }
    }
}
