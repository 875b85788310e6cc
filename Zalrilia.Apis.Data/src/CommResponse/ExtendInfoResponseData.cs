namespace Zalrilia.Apis.Data.CommResponse
{
    /// <summary>
    /// 股票扩展信息数据
    /// </summary>
    public class ExtendInfoResponseData
    {
        /// <summary>
        /// 交易所代码
        /// </summary>
        public string Exchange { get; private set; }

        /// <summary>
        /// 品种代码
        /// </summary>
        public string GoodsCode { get; private set; }

        /// <summary>
        /// 52周最高值
        /// </summary>
        public decimal YearHigh { get; set; }

        /// <summary>
        /// 52周最低值
        /// </summary>
        public decimal YearLow { get; set; }

        /// <summary>
        /// 5日均价
        /// </summary>
        public decimal AvpmPer5Day { get; set; }

        /// <summary>
        /// 市值
        /// </summary>
        public decimal MarketValue { get; set; }

        /// <summary>
        /// 5日均量比
        /// </summary>
        public decimal VolumeRatio { get; set; }
        /// <summary>
        /// Exchange and code identify the security and are fixed. The figures are set afterwards
        /// and default to 0.
        /// </summary>
        public ExtendInfoResponseData(string exchange, string goodscode)
        {
            this.Exchange = exchange;
            this.GoodsCode = goodscode;
        }
    }
}
