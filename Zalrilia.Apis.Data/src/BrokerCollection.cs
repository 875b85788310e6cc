/*
 * Keyed list of brokers indexed by Code; adding a duplicate code throws ArgumentException.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data
{
    public class BrokerCollection : KeyedCollection<string, Broker>
    {
        protected override string GetKeyForItem(Broker item)
        {
            return item.Code;
        }
    }
}
