/*
 * Event data wrapping one QuoteNews, given to the constructor and read-only to handlers.
 */
using System;

namespace Zalrilia.Apis.Data
{
    public class QuoteNewsEventArgs : EventArgs
    {
        public QuoteNewsEventArgs(QuoteNews news)
        {
            News = news;
        }

        public QuoteNews News { get; private set; }
    }
}
