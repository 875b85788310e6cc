/*
 * Bar data for one history cycle. HistoryCycleClose holds only the start time and close, and
 * HistoryCycle extends it with open, high, low, total volume, turnover and hold volume. All are
 * plain auto properties that default to zero, or to the default DateTime, until assigned.
 */
using System;

namespace Zalrilia.Apis.Data
{
    public class HistoryCycleClose
    {
        /// <summary>
        /// 获取或设置开始时间
        /// </summary>
        public DateTime StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置收盘价
        /// </summary>
        public decimal Closed
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Derives from the close-only type, so a HistoryCycle can be passed wherever only start time
    /// and close are read.
    /// </summary>
    public class HistoryCycle : HistoryCycleClose
    {
        /// <summary>
        /// 获取或设置开盘价
        /// </summary>
        public decimal Opened
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置最高价
        /// </summary>
        public decimal Highest
        {
            get;
            set;
        }

        /// <summary>
        /// 获取。设置最低价
        /// </summary>
        public decimal Lowest
        {
            get;
            set;
        }
        
        /// <summary>
        /// 获取或设置交易总量
        /// </summary>
        public long TotalVolume
        {
            get;
            set;
        }
        
        /// <summary>
        /// 获取或设置总成交额
        /// </summary>
        public decimal TotalTurnover
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置持仓量
        /// </summary>
        public long HoldVolume
        {
            get;
            set;
        }
    }

}
