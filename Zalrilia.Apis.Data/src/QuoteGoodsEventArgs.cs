using System;
using System.Data;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 交易品种参数
    /// </summary>
    public class QuoteGoodsEventArgs : EventArgs
    {
        private QuoteGoods m_Goods;

        /// <summary>
        /// 交易品种
        /// </summary>
        public QuoteGoods Goods
        {
            get { return m_Goods; }
        }

        /// <summary>
        /// -1 marks that no position in a list was given, as with the single-argument constructor.
        /// </summary>
        private int m_GoodsIndex = -1;

        /// <summary>
        /// 交易品种序号
        /// </summary>
        public int GoodsIndex
        {
            get { return m_GoodsIndex; }
        }

        /// <summary>
        /// Stays null unless one of the list constructors supplies it. The array is stored as
        /// passed, so changes made by the caller show through.
        /// </summary>
        private DataRow[] m_GoodsList;

        /// <summary>
        /// 交易品种集合
        /// </summary>
        public DataRow[] GoodsList
        {
            get { return m_GoodsList; }
        }
        
        /// <summary>
        /// Remains Unknow for every constructor that takes no cycle.
        /// </summary>
        private CycleType m_Cycle = CycleType.Unknow;

        /// <summary>
        /// K线周期
        /// </summary>
        public CycleType Cycle
        {
            get { return m_Cycle; }
        }
        
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="goods">交易品种</param>
        public QuoteGoodsEventArgs(QuoteGoods goods)
        {
            this.m_Goods = goods;
        }


        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="goods">交易品种</param>
        /// <param name="goodsList">交易品种集合</param>
        /// <param name="index">交易品种序号</param>
        public QuoteGoodsEventArgs(QuoteGoods goods, DataRow[] goodsList, int index)
        {
            this.m_Goods = goods;
            this.m_GoodsList = goodsList;
            this.m_GoodsIndex = index;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="goods">交易品种</param>
        /// <param name="cyc">K线周期</param>
        /// <param name="goodsList">交易品种集合</param>
        /// <param name="index">交易品种序号</param>
        public QuoteGoodsEventArgs(QuoteGoods goods, CycleType cyc, DataRow[] goodsList, int index)
        {
            this.m_Goods = goods;
            this.m_Cycle = cyc;
            // index is stored without being checked against goodsList, so it may be -1 or lie
            // outside the array.
            this.m_GoodsIndex = index;
            this.m_GoodsList = goodsList;
        }
    }
}
