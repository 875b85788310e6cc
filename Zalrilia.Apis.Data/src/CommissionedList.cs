/*
 * Ordered list of order ranks that keeps a cached sum of their volumes. Add and the index setter
 * recompute the sum by walking every rank, so TotalVolume is current after those calls. Changing a
 * rank's Volume in place does not update the sum until CalcTotalVolume runs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 委托队列表示一组委托档位
    /// </summary>
    public class CommissionedList : IEnumerable<CommissionedRank>
    {
        private Collection<CommissionedRank> m_RankList;
        private int m_TotalVolume;

        public int TotalVolume
        {
            get { return m_TotalVolume; }
        }

        public CommissionedList()
        {
            m_RankList = new Collection<CommissionedRank>();
        }

        /// <summary>
        /// 获取一个档位对象
        /// </summary>
        /// <param name="index">档位的索引</param>
        /// <returns>委托档位对象</returns>
        public CommissionedRank this[int index]
        {
            // Out-of-range indexes throw ArgumentOutOfRangeException from the underlying
            // Collection.
            get { return m_RankList[index]; }
            set
            {
                m_RankList[index] = value;
                CalcTotalVolume();
            }
        }

        /// <summary>
        /// 档位的数量
        /// </summary>
        public int Count
        {
            get { return m_RankList.Count; }
        }

        /// <summary>
        /// 添加一个档位到集合中
        /// </summary>
        /// <param name="rank">委托档位</param>
        public void Add(CommissionedRank rank)
        {
            m_RankList.Add(rank);
            CalcTotalVolume();
        }

        /// <summary>
        /// Sums Volume over all ranks; for ranks of 100 and 250 the total is 350, and an empty list
        /// gives 0.
        /// </summary>
        internal void CalcTotalVolume()
        {
            int total = 0;
            foreach (CommissionedRank r in m_RankList)
            {
                total += r.Volume;
            }
            m_TotalVolume = total;
        }

        #region IEnumerable<CommissionedRank> 成员

        public IEnumerator<CommissionedRank> GetEnumerator()
        {
            return m_RankList.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_RankList.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Zeroes each rank's price, volume and order, and the total, but keeps the rank objects in
        /// the list, so Count and indexing still work afterwards.
        /// </summary>
        internal void Clear()
        {
            m_TotalVolume = 0;
            foreach (CommissionedRank v in m_RankList)
            {
                v.Clear();
            }
        }
    }
}
