/*
 * A collection of boards that keeps insertion order and is looked up by each board's Code.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 板块类集合
    /// 继承于KeyedCollection并实现其抽象方法,重写集合里面的元素
    /// </summary>
    public class PlateCollection : KeyedCollection<string, Plate>
    {
        /// <summary>
        /// A repeated Code makes Add throw ArgumentException.
        /// </summary>
        protected override string GetKeyForItem(Plate item)
        {
            return item.Code;
        }
    }
}
