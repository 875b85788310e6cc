/*
 * Keeps two process-wide collections, created once and exposed through read-only properties, so
 * every caller shares and mutates the same instances. One holds Exchange items keyed by Code, the
 * other ExchangeChange items keyed by Key. Because both are KeyedCollection subclasses, adding an
 * item whose key is already present throws ArgumentException.
 */
using Zalrilia.Apis.Data;
using System.Windows.Forms;
namespace Zalrilia.Apis.CommonControl
{
    public static class ExchangeManager
    {
        private static ExchangeCollection exchanges = new ExchangeCollection();
        public static ExchangeCollection Exchanges
        {
            get { return ExchangeManager.exchanges; }
        }

        private static ExchangeChangeList exchangechanges = new ExchangeChangeList();
        public static ExchangeChangeList ChangeList
        {
            get { return ExchangeManager.exchangechanges; }
        }
    }

    public class ExchangeCollection : System.Collections.ObjectModel.KeyedCollection<string, Exchange>
    {
        protected override string GetKeyForItem(Exchange item)
        {
            return item.Code;
        }
    }

    public class ExchangeChangeList : System.Collections.ObjectModel.KeyedCollection<string, ExchangeChange>
    {
        protected override string GetKeyForItem(ExchangeChange item)
        {
            return item.Key;
        }
    }
}
