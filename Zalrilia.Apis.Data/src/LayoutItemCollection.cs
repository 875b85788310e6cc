/*
 * A collection of layout items that keeps insertion order and is looked up by each item's Code.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// Two items with the same Code cannot both be added, since KeyedCollection throws
    /// ArgumentException on a duplicate key.
    /// </summary>
    public class LayoutItemCollection : KeyedCollection<string,LayoutItem>
    {
        #region KeyedCollection<string,LayoutItem> 成员

        protected override string GetKeyForItem(LayoutItem item)
        {
            return item.Code;
        }

        #endregion
    }
}
