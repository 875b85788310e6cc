using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 券商档位数据容器
    /// </summary>
    public class BrokerOrderRank
    {
        /// <summary>
        /// 指示经纪商档位类型为买方
        /// </summary>
        public const char Bid = '-';

        /// <summary>
        /// 指示经纪商档位类型为卖方
        /// </summary>
        public const char Ask = '+';

        /// <summary>
        /// 指示当前档位为空或由外部通讯分隔
        /// </summary>
        public const char Suffix = 's';

        /// <summary>
        /// 指示档位截止标记为ASK
        /// </summary>
        public const char AskSplitChar = 'S';

        /// <summary>
        /// /指示档位截止标记为Bid
        /// </summary>
        public const char BidSplitChar = 'B';

        /// <summary>
        /// Maps each rank value to the brokers queued at that rank.
        /// </summary>
        Dictionary<string, Collection<Broker>> m_Ranks;

        public BrokerOrderRank()
        {
            m_Ranks = new Dictionary<string, Collection<Broker>>();
        }

        /// <summary>
        /// 确定档位集合是否包含指定的档位值
        /// </summary>
        /// <param name="rank">档位值</param>
        /// <returns>true集存在当前档位</returns>
        public bool Contains(string rank)
        {
            return m_Ranks.ContainsKey(rank);
        }

        /// <summary>
        /// 添加当前档位到集合
        /// </summary>
        /// <param name="rank">档位值</param>
        public void Add(string rank)
        {
            // Throws if the rank already exists, so check with Contains first.
            m_Ranks.Add(rank, new Collection<Broker>());
        }

        /// <summary>
        /// 档位数量
        /// </summary>
        public int RankCount
        {
            get { return m_Ranks.Count; }
        }

        /// <summary>
        /// gets a经纪商集合对象
        /// </summary>
        /// <param name="rank">档位值</param>
        /// <returns>经纪商集合</returns>
        public Collection<Broker> this[string rank]
        {
            // Throws KeyNotFoundException for a rank that was never added.
            get { return m_Ranks[rank]; }
        }
    }
}
