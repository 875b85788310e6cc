/*
 * An insertion-ordered collection of QuoteGoods that can also be looked up by Id. It is tagged
 * with a QuoteCategory that does not limit what can be added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Diagnostics;
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 按关键字排序(重写Keyed的方法)的报价集合
    /// </summary>
    [ComVisible(false)]
    [DebuggerDisplay("Quote:{QuoteCategory} = {Count}")]
    public class GoodsKeyedCollection : KeyedCollection<string, QuoteGoods>
    {
        QuoteCategory m_QuoteCategory;

        public GoodsKeyedCollection(QuoteCategory category)
        {
            m_QuoteCategory = category;
        }

        public GoodsKeyedCollection(QuoteCategory category, ICollection<QuoteGoods> list)
            :this(category)
        {
            // A null or empty list gives an empty collection; two items with the same Id make Add
            // throw ArgumentException.
            if (list != null && list.Count > 0)
            {
                foreach (QuoteGoods item in list)
                {
                    this.Add(item);
                }
            }
        }

        /// <summary>
        /// Sealed so derived collections cannot change the lookup key away from Id.
        /// </summary>
        protected sealed override string GetKeyForItem(QuoteGoods item)
        {
            return item.Id;
        }

        public QuoteCategory QuoteCategory
        {
            get
            {
                return m_QuoteCategory;
            }
            set
            {
                m_QuoteCategory = value;
            }
        }

        /// <summary>
        /// 返回指定关键字对应的项的索引
        /// 如果不包含这样的项则返回-1
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int IndexOf(string key)
        {
            // Looks the item up by key and then finds its position; with items A, B, C,
            // IndexOf("C") gives 2, and a missing key gives -1.
            if (Contains(key))
                return base.IndexOf(this[key]);
            else
                return -1;
        }
    }
}
