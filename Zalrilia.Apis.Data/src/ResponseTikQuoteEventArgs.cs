/*
 * Event data wrapping one TikQuote, given to the constructor and read-only to handlers.
 */
using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>A pushed tick.</summary>
    public class ResponseTikQuoteEventArgs : EventArgs
    {
        public ResponseTikQuoteEventArgs(TikQuote tikQuote)
        {
            TikQuote = tikQuote;
        }

        public TikQuote TikQuote { get; private set; }
    }
}
