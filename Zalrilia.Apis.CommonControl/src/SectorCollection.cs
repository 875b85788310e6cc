/*
 * A sector list keyed by Code; adding a second sector with the same Code throws.
 */
using System.Collections.ObjectModel;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl
{
    /// <summary>
    /// 板块列表，以板块代码为键
    /// </summary>
    public class SectorCollection : KeyedCollection<string, Sector>
    {
        protected override string GetKeyForItem(Sector item)
        {
            return item.Code;
        }
    }
}
