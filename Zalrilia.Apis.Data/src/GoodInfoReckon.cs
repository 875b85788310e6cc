namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 品种信息
    /// </summary>
    public class GoodInfoReckon
    {
        ///<summary>
        ///交易市场
        ///</summary>
        public string Exchange
        {
            get;
            set;
        }

        ///<summary>
        ///交易市场代码
        ///</summary>
        public int ExchangeCode
        {
            get;
            set;
        }

        ///<summary>
        ///品种代码
        ///</summary>
        public string GoodsCode
        {
            get;
            set;
        }

        ///<summary>
        ///品种大类
        ///</summary>
        public int GoodsGroupCode
        {
            get;
            set;
        }

        ///<summary>
        ///品种名称
        ///</summary>
        public string GoodsName
        {
            get;
            set;
        }

        ///<summary>
        ///行情源代码
        ///</summary>
        public string HqCode
        {
            get;
            set;
        }

        ///<summary>
        ///当前交易日
        ///</summary>
        public string HqTradeDate
        {
            get;
            set;
        }

        ///<summary>
        ///当前交易状态
        ///</summary>
        public int HqTradeStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 计算参数
        /// </summary>
        public double ReckonData
        {
            get;
            set;
        }

        /// <summary>
        /// 给到时间
        /// </summary>
        public string TradeTime
        {
            get;
            set;
        }

        ///<summary>
        ///使用状态
        ///</summary>
        public int UseState
        {
            get;
            set;
        }

        ///<summary>
        ///构造函数
        ///</summary>
        public GoodInfoReckon()
        {

        }

    }
}
