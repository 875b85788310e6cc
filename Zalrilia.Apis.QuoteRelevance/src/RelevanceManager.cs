/*
 * Keeps a single RelevanceForm and reuses it for every Open call, creating a new one only when
 * none exists or the previous one was disposed. Each Open reloads that form with the given goods
 * and returns it without showing it.
 */
namespace Zalrilia.Apis.QuoteRelevance
{
    using Zalrilia.Apis.CommonControl.Quote;
    using Zalrilia.Apis.Data;
    using Zalrilia.Apis.QuoteRelevance.Properties;
    using System.Windows.Forms;

    public static class RelevanceManager
    {
        private static RelevanceForm m_RelevanceInstance;

        private static RelevanceForm RelevanceInstance
        {
            get
            {
                if ((m_RelevanceInstance == null) || m_RelevanceInstance.IsDisposed)
                {
                    m_RelevanceInstance = new RelevanceForm();
                    // A default title that InitQuote replaces with the formatted title during
                    // Open.
                    m_RelevanceInstance.Text = Resources.RelevanceFormNormalText;
                }
                return m_RelevanceInstance;
            }
        }

        public static Form Open(QuoteGoods quoteGoods)
        {
            RelevanceInstance.InitQuote(quoteGoods, null);
            // The getter has just set m_RelevanceInstance, so this returns the loaded form.
            return m_RelevanceInstance;
        }

        public static Form Open(QuoteGoods quoteGoodes, RelevanceExpress relevanceExpress)
        {
            RelevanceInstance.InitQuote(quoteGoodes, relevanceExpress);
            return m_RelevanceInstance;
        }
    }
}
