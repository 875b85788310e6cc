/*
 * Holds one chart bar: a trading date as a DateTime and six market figures kept as strings. Each
 * figure has a plain get/set property with no checks or conversion.
 */
using System;

namespace Zalrilia.Apis.ExportQuote
{
    public class ChartViewType
    {
        /// <summary>
        /// 成交日
        /// </summary>
        private DateTime m_chartDate;
        /// <summary>
        /// 开盘价
        /// </summary>
        private string m_chartOpen;
        /// <summary>
        /// 最高价
        /// </summary>
        private string m_chartHigh;
        /// <summary>
        /// 最低价
        /// </summary>
        private string m_chartLow;
        /// <summary>
        /// 收盘价
        /// </summary>
        private string m_chartClose;
        /// <summary>
        /// 成交量
        /// </summary>
        private string m_chartVolum;
        /// <summary>
        /// 持仓量
        /// </summary>
        private string m_chartSum;

        /// <summary>
        /// The date is the only typed value; it is stored exactly as set, including its time of day
        /// and Kind.
        /// </summary>
        public System.DateTime ChartDate
        {
            get { return m_chartDate; }
            set { m_chartDate = value; }
        }
        /// <summary>
        /// Prices are kept as text exactly as set, so null, empty or non-numeric values pass
        /// through, and nothing checks that High is at least Low.
        /// </summary>
        public string ChartOpen
        {
            get { return m_chartOpen; }
            set { m_chartOpen = value; }
        }
        public string ChartHigh
        {
            get { return m_chartHigh; }
            set { m_chartHigh = value; }
        }
        public string ChartLow
        {
            get { return m_chartLow; }
            set { m_chartLow = value; }
        }
        public string ChartClose
        {
            get { return m_chartClose; }
            set { m_chartClose = value; }
        }
        public string ChartVolum
        {
            get { return m_chartVolum; }
            set { m_chartVolum = value; }
        }
        /// <summary>
        /// Nothing computes ChartSum from the other fields.
        /// </summary>
        public string ChartSum
        {
            get { return m_chartSum; }
            set { m_chartSum = value; }
        }


    }
}
