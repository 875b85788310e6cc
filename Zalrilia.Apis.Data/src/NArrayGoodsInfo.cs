/*
 * Wraps a list of GoodInfo with bounds-checked access by position and a count that reads 0 for a
 * null list.
 */
using System;
using System.Collections.Generic;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 多商品同步类的商品类
    /// </summary>
    public class NArrayGoodsInfo
    {
        private List<GoodInfo> _goods = new List<GoodInfo>();//用于同步

        /// <summary>
        /// 商品信息列表集合
        /// </summary>
        public List<GoodInfo> Goods
        {
            get { return _goods; }
            // Accepts null; Count then returns 0 and GetGoodsInfo returns false.
            set { _goods = value; }
        }

        public bool GetGoodsInfo(int i, ref GoodInfo goodinfo)
        {
            // With 3 items, i = 3 gives 3 < 4 and returns false, leaving goodinfo untouched; a
            // negative i passes this check and makes the indexer throw
            // ArgumentOutOfRangeException.
            if (this.Goods == null || this.Goods.Count < i + 1)
            {
                return false;

            }
            else
            {
                goodinfo = this.Goods[i];
                return true;
            }
        }
        /// <summary>
        /// 集合数量
        /// </summary>
        public int Count
        {
            get
            {
                if (this.Goods == null)
                {
                    return 0;
                }
                else
                {
                    return this.Goods.Count;
                }
            }
        }
    }
}
