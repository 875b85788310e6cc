/*
 * Keeps a newest-first list of trade details for each tracked goods, and decides which goods are
 * tracked from groups of goods registered under caller keys. AddGoods and RemoveGoods(key) edit
 * the key-to-group map and then call BuildGoodsChangeDirectionary. That rebuild drops the list of
 * any goods no longer in a group and gives each newly visible goods an empty list. AddDetail
 * pushes one trade to the front, and MergeDetail splices in a history list. Both ignore goods that
 * are not tracked yet, so a group has to be added first. GetDetail returns the live list itself,
 * which callers can hand on through GoodsChangeDetailEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 商品改变细节类
    /// ========================
    /// Inside表示主动买盘
    /// Outside表示主动卖盘
    /// </summary>
    public class GoodsChangeDetail
    {
        /// <summary>
        /// GoodsChangeDetail never reads these two marker strings itself; they are only constants
        /// for code that classifies a detail.
        /// </summary>
        public const string Inside = "S";
        public const string Outside = "B";

        /// <summary>
        /// Time, Price and Volume are set only by the constructors and have no setters, and they
        /// are exactly the three fields IsLastChange compares.
        /// </summary>
        private DateTime m_Time;
        private decimal m_Price;
        private int m_Volume;
        //增仓
        private int m_Incremental;
        private object m_DirectionTag;
        private object m_Tag;

        /// <summary>
        /// Price and time only; Volume stays 0, and Incremental, DirectionTag and Tag stay at their
        /// defaults until set.
        /// </summary>
        public GoodsChangeDetail(DateTime time, decimal price)
        {
            m_Time = time;
            m_Price = price;
        }

        public GoodsChangeDetail(DateTime time, decimal price, int volume)
            : this(time, price)
        {
            m_Volume = volume;
        }

        /// <summary>
        /// Only Incremental, DirectionTag and Tag can be changed after construction, so the
        /// matching fields are fixed from here on.
        /// </summary>
        public GoodsChangeDetail(DateTime time, decimal price, int volume,
            int incremental, object directionTag, object tag)
            : this(time, price, volume)
        {
            m_Incremental = incremental;
            m_DirectionTag = directionTag;
            m_Tag = tag;
        }

        public DateTime Time
        {
            get { return m_Time; }
        }

        public decimal Price
        {
            get { return m_Price; }
        }

        public int Volume
        {
            get { return m_Volume; }
        }

        public int Incremental
        {
            get { return m_Incremental; }
            set { m_Incremental = value; }
        }

        public object DirectionTag
        {
            get { return m_DirectionTag; }
            set { m_DirectionTag = value; }
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        public override string ToString()
        {
            // For price 12.5, volume 3, this gives "[12.5:3 At " followed by the time in the
            // current culture's default format and "]".
            return "[" + m_Price + ":" + m_Volume + " At " + m_Time + "]";
        }
    }

    /// <summary>
    /// 商品改变细节事件参数类
    /// </summary>
    public class GoodsChangeDetailEventArgs : System.EventArgs
    {
        #region 变量
        private GoodsBase m_Goods;
        /// <summary>
        /// Holds the caller's list object as given, so later inserts or removals on that list show
        /// through ChangeList.
        /// </summary>
        private List<GoodsChangeDetail> m_ChangeList;
        #endregion

        #region Public
        public  GoodsBase Goods
        {
            get { return m_Goods; }
        }
      

        public  List<GoodsChangeDetail> ChangeList
        {
            get { return m_ChangeList; }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Both arguments must be non-null; an empty changeList is accepted.
        /// </summary>
        public GoodsChangeDetailEventArgs(GoodsBase goods, List<GoodsChangeDetail> changeList)
        {
            if (goods == null)
                throw new ArgumentNullException("goods");
            if (changeList == null)
                throw new ArgumentNullException("changeList");
            m_Goods = goods;
            m_ChangeList = changeList;
        }
        #endregion
    }

    /// <summary>
    /// 商品改变管理者类
    /// </summary>
    public static class GoodsChangeManager
    {
      
        /// <summary>
        /// AddDetail, MergeDetail, ClearGoods, the goods-group changes and the rebuild take this
        /// lock; GetDetail, ContainGoods and the search in the removals by exchange run without it.
        /// </summary>
        private static object syncObj = new object();
        /// <summary>
        /// Group key to goods collection. It is the only input that decides which goods appear in
        /// goodsChangeDictionary after a rebuild.
        /// </summary>
        private static Dictionary<object, Collection<GoodsBase>> m_VisibleGoods =new Dictionary<object, Collection<GoodsBase>>();
     
        /// <summary>
        /// One detail list per tracked goods, newest first. Goods that sit in several groups still
        /// share a single list here.
        /// </summary>
        private static Dictionary<GoodsBase, List<GoodsChangeDetail>> goodsChangeDictionary
            = new Dictionary<GoodsBase, List<GoodsChangeDetail>>();

        /// <summary>
        /// Holds the history's last entry (its oldest: the lists run newest first) for the IsLastChange
        /// predicate; it is set inside the lock in MergeDetail before the search runs.
        /// </summary>
        static GoodsChangeDetail lastChangeHis;

      
        /// <summary>
        /// 是否已经关联过商品
        /// </summary>
        public static bool HasManaged
        {
            // True as soon as any group has made at least one non-null goods tracked, and false
            // again after ClearGoods.
            get { return goodsChangeDictionary.Count > 0; }
        }

        /// <summary>
        /// Direction, Incremental and Tag are ignored, so two trades with equal time, price and
        /// volume count as the same trade.
        /// </summary>
        static bool IsLastChange(GoodsChangeDetail current)
        {
            if (current.Time == lastChangeHis.Time && current.Price == lastChangeHis.Price
                 && current.Volume == lastChangeHis.Volume)
                return true;
            return false;
        }

        /// <summary>
        /// 获取商品改变细节
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        public static List<GoodsChangeDetail> GetDetail(GoodsBase goods)
        {
            if (goods == null)
                throw new ArgumentNullException("goods");

            // Returns the stored list itself, not a copy, so the caller sees later AddDetail and
            // MergeDetail changes; an untracked goods gives null.
            if (goodsChangeDictionary.ContainsKey(goods))
                return goodsChangeDictionary[goods];

            return null;
        }

        /// <summary>
        /// 添加商品改变细节
        /// </summary>
        /// <param name="goods">商品</param>
        /// <param name="changeDetail">商品的改变</param>
        public static void AddDetail(GoodsBase goods, GoodsChangeDetail changeDetail)
        {
            // After these checks, a trade for a goods that no group has made tracked is dropped
            // without error.
            if (goods == null)
                throw new ArgumentNullException("goods");
            if (changeDetail == null)
                throw new ArgumentNullException("changeDetail");

            // The list runs newest first, as MergeDetail takes the history: a new trade goes in front.
            if (goodsChangeDictionary.ContainsKey(goods))
                lock (syncObj)
                    goodsChangeDictionary[goods].Insert(0, changeDetail);
        }

        /// <summary>
        /// 接收历史成交明细
        /// 以现有的实时成交明细为准
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="changeList"></param>
        public static void MergeDetail(GoodsBase goods, List<GoodsChangeDetail> changeList)
        {
            if (goods == null)
                throw new ArgumentNullException("goods");
            if (changeList == null)
                throw new ArgumentNullException("changeList");
            // An empty history leaves the stored list exactly as it was.
            if (changeList.Count == 0)
                return;

            if (goodsChangeDictionary.ContainsKey(goods))
                lock (syncObj)
                {
                    //取最新的一笔交易
                    lastChangeHis = changeList[changeList.Count - 1];
                    // Example: stored [e0,e1,e2,e3], history [h0,h1,h2] with h2 equal to e1 only.
                    // Then matchIndex is 1, e0 and e1 are removed, and the list becomes
                    // [h0,h1,h2,e2,e3].
                    Predicate<GoodsChangeDetail> match = IsLastChange;
                    //找到现有的历史交易匹配的最后的交易,如果没有找到返回－1
                    int matchIndex = goodsChangeDictionary[goods].FindLastIndex(match);
                    if (matchIndex > -1)
                    {
                        // Removes everything from the front up to and including the matched entry,
                        // so the history's own copy of that trade takes its place.
                        goodsChangeDictionary[goods].RemoveRange(0, matchIndex + 1);
                    }
                    else
                    {
                        // With no match, nothing of the stored list is kept and the list ends up
                        // equal to the history.
                        goodsChangeDictionary[goods].Clear();
                    }
                    // The history's entries are inserted into the same list instance, so holders
                    // of the list from GetDetail see the merged result.
                    goodsChangeDictionary[goods].InsertRange(0, changeList);
                }
        }

        /// <summary>
        /// 添加商品组(以某个商品集合为某个对象的值存储到字典集中)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="goodsIn"></param>
        public static void AddGoods(object key, Collection<GoodsBase> goodsIn)
        {
            // The key and the collection must be non-null, and the collection must hold at least
            // one item (it may still be a single null).
            if (key == null)
                throw new ArgumentNullException("key");
            if (goodsIn == null)
                throw new ArgumentNullException("goodsIn");
            if (goodsIn.Count == 0)
                throw new ArgumentException("不能添加一个空的商品集合,这将产生一个无意义的操作", "goodsIn");
            lock (syncObj)
            {
                if (m_VisibleGoods.ContainsKey(key))
                {
                    // Passing the very same collection object again is a no-op and skips the
                    // rebuild; a different collection under the key replaces the old one.
                    if (m_VisibleGoods[key] == goodsIn)
                        return;
                    m_VisibleGoods[key] = goodsIn;
                }
                else
                {
                    m_VisibleGoods.Add(key, goodsIn);
                    // Logs the key's hash code and the group size, only when the key is new.
                    Console.WriteLine("商品明细增加了" + key.GetHashCode() + ":" + goodsIn.Count);
                }
                // Runs while this method still holds syncObj; lock is re-entrant for the same
                // thread, so the nested lock inside the rebuild does not block.
                BuildGoodsChangeDirectionary();
            }
        }


        /// <summary>
        /// Brings goodsChangeDictionary in line with m_VisibleGoods in two passes. Removal comes
        /// first and addition second, so lists of goods still visible survive with their trades.
        /// </summary>
        private static void BuildGoodsChangeDirectionary()
        {
            lock (syncObj)
            {
                #region 减少
                //清除不必要的
                Collection<GoodsBase> removeGoods = new Collection<GoodsBase>();
                // Candidates are collected first because removing from a Dictionary while
                // enumerating it throws InvalidOperationException.
                foreach (var goodWithChanges in goodsChangeDictionary)
                {
                    GoodsBase goods = goodWithChanges.Key;
                    Boolean isInVisibleGoods = false;
                    // Scans every group for each tracked goods, so the cost grows with tracked
                    // goods times the total size of the groups.
                    foreach (var visibleGoods in m_VisibleGoods)
                    {
                        if (visibleGoods.Value.Contains(goods))
                            isInVisibleGoods = true;
                    }
                    if (!isInVisibleGoods)
                        removeGoods.Add(goods);
                }

                foreach (GoodsBase goodsBase in removeGoods)
                {
                    goodsChangeDictionary.Remove(goodsBase);
                }
                #endregion

                #region 增加
                // A goods already present keeps its list; only goods without an entry get a new
                // empty one.
                foreach (var visibleGoods in m_VisibleGoods)
                {
                    Collection<GoodsBase> goodsCollection = visibleGoods.Value;
                    foreach (GoodsBase goods in goodsCollection)
                    {
                        // Null entries in a group are skipped, which is how a group holding only
                        // null passes AddGoods yet tracks nothing.
                        if (goods != null)
                        {
                            if (!goodsChangeDictionary.ContainsKey(goods))
                                goodsChangeDictionary.Add(goods, new List<GoodsChangeDetail>());
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// 移除商品组
        /// </summary>
        /// <param name="goods"></param>
        public static bool RemoveGoods(GoodsBase goods)
        {
            // Only the detail list goes; the goods stays in its groups, so the next rebuild adds
            // it back with an empty list.
            if (goods == null)
                throw new ArgumentNullException("goods");


            // Clearing first empties the list for any holder that got it from GetDetail. An
            // untracked goods gives false.
            lock (syncObj)
            {
                if (goodsChangeDictionary.ContainsKey(goods))
                    goodsChangeDictionary[goods].Clear();
                return goodsChangeDictionary.Remove(goods);
            }
        }

        /// <summary>
        /// 是否包含商品集
        /// </summary>
        /// <param name="goods"></param>
        /// <returns></returns>
        public static bool ContainGoods(GoodsBase goods)
        {
            // Reads without the lock; a null goods makes the Dictionary lookup throw
            // ArgumentNullException.
            return goodsChangeDictionary.ContainsKey(goods);
        }

        
        /// <summary>
        /// 清除商品组
        /// </summary>
        public static void ClearGoods()
        {
            // The groups stay registered, so the next AddGoods or RemoveGoods(key) rebuild creates
            // empty lists for all visible goods again.
            lock (syncObj)
                goodsChangeDictionary.Clear();
        }

        /// <summary>
        /// 移除某交易市场中的所有商品组
        /// </summary>
        /// <param name="exchangeCode"></param>
        public static void RemoveGoodsByExchangeCode(string exchangeCode)
        {
            // Matches are collected first and removed afterwards, since RemoveGoods changes the
            // dictionary being enumerated.
            Collection<GoodsBase> removeGoods = new Collection<GoodsBase>();
            foreach (var goodWithChanges in goodsChangeDictionary)
            {
                if (goodWithChanges.Key.ExchangeCode.Equals(exchangeCode))
                {
                    removeGoods.Add(goodWithChanges.Key);
                }
            }

            foreach (GoodsBase item in removeGoods)
            {
                // Each removal takes syncObj on its own, so the dictionary may change between the
                // scan above and these removals.
                RemoveGoods(item);
            }
        }

        /// <summary>
        /// 添加商品组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="m_MainGoods"></param>
        public static void AddGoods(object key, GoodsBase m_MainGoods)
        {
            // A fresh collection is built on every call, so the same-reference shortcut in
            // AddGoods never applies and every call rebuilds.
            Collection<GoodsBase> goods = new Collection<GoodsBase>();
            goods.Add(m_MainGoods);
            AddGoods(key, goods);
        }

        /// <summary>
        /// 移除商品组
        /// </summary>
        /// <param name="key"></param>
        public static void RemoveGoods(object key)
        {
            lock (syncObj)
            {
                // An unknown key does nothing and skips the rebuild; a null key makes ContainsKey
                // throw ArgumentNullException.
                if (m_VisibleGoods.ContainsKey(key))
                {
                    m_VisibleGoods.Remove(key);
                    BuildGoodsChangeDirectionary();
                }
            }
        }
    }
}
