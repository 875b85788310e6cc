/*
 * Stores Layout items keyed by their Code; adding a second item with an existing Code throws.
 */
using Zalrilia.Apis.Data;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.CommonControl
{
    public class LayoutCollection : KeyedCollection<string,Layout>
    {
        protected override string GetKeyForItem(Layout item)
        {
            return item.Code;
        }
    }
}
