/*
 * Event data carrying one AHGoods, optionally with the list it came from, its index in that list
 * and a chart cycle; all values are fixed at construction and read-only.
 */
using System;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    public class AHQuoteGoodsEventArgs:EventArgs
    {
        private AHGoods m_Goods;
        /// <summary>
        /// Defaults mark absent values: index -1 and CycleType.Unknow when a constructor does not
        /// set them. GoodsList stays null for the one-argument constructor.
        /// </summary>
        private int m_GoodsIndex = -1;
        private CycleType m_Cycle = CycleType.Unknow;

        private Collection<AHGoods> m_GoodsList;

        public AHGoods Goods
        {
            get { return m_Goods; }
        }

        public int GoodsIndex
        {
            get { return m_GoodsIndex; }
        }

        public Collection<AHGoods> GoodsList
        {
            get { return m_GoodsList; }
        }

        public CycleType Cycle
        {
            get { return m_Cycle; }
        }

        public AHQuoteGoodsEventArgs(AHGoods goods)
        {
            m_Goods = goods;
        }

        public AHQuoteGoodsEventArgs(AHGoods goods, Collection<AHGoods> goodsList, int index)
        {
            m_Goods = goods;
            m_GoodsList = goodsList;
            m_GoodsIndex = index;
        }

        public AHQuoteGoodsEventArgs(AHGoods goods, CycleType cyc, Collection<AHGoods> goodsList, int index)
        {
            m_Goods = goods;
            m_Cycle = cyc;
            m_GoodsIndex = index;
            m_GoodsList = goodsList;
        }
    }
}
