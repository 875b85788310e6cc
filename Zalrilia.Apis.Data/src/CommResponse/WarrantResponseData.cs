using System;

namespace Zalrilia.Apis.Data.CommResponse
{
    public class WarrantResponseData
    {
        public string Exchange { get; private set; }
        public string GoodsCode { get; private set; }
        /// <summary>
        /// 独含比率
        /// </summary>
        public decimal ImpliedVolatility { get; set; }
        /// <summary>
        /// 换股比率
        /// </summary>
        public decimal EntitlementRatio { get; set; }
        /// <summary>
        /// 行使价格
        /// </summary>
        public decimal ExercisePrice { get; set; }
        /// <summary>
        /// 街货比率
        /// </summary>
        public decimal OutRate { get; set; }
        /// <summary>
        /// No description is given for this field. It defaults to 0 like the others.
        /// </summary>
        public long TotalQuantity { get; set; }
        /// <summary>
        /// 强制收回价
        /// </summary>
        public decimal CallPrice { get; set; }
        /// <summary>
        /// 街货量
        /// </summary>
        public int OutstandingQuantity { get; set; }
        /// <summary>
        /// 买盘街货量
        /// </summary>
        public int OutBidVolume { get; set; }
        /// <summary>
        /// 买盘街平均价
        /// </summary>
        public decimal OutBidAverage { get; set; }
        /// <summary>
        /// 卖盘街货量
        /// </summary>
        public int OutAskVolume { get; set; }

        /// <summary>
        /// 卖盘街货均价
        /// </summary>
        public decimal OutAskAverage { get; set; }
        /// <summary>
        /// 最后交易日
        /// </summary>
        public DateTime LastTradeDate { get; set; }
        /// <summary>
        /// 剩余期限（天）
        /// </summary>
        public int MaturityDays { get; set; }

        /// <summary>
        /// Exchange and code are fixed. All warrant figures default to 0 or DateTime.MinValue until
        /// set.
        /// </summary>
        public WarrantResponseData(string exchange, string goodscode)
        {
            this.Exchange = exchange;
            this.GoodsCode = goodscode;
        }
    }
}
