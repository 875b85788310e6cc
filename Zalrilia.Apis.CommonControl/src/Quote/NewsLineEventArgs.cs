using System;
using Zalrilia.Apis.Data;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>A headline clicked in the RollingNewsBar.</summary>
    public class NewsLineEventArgs : EventArgs
    {
        public NewsLineEventArgs(QuoteNewsLine newsLine)
        {
            // Stored as given; null is not rejected.
            NewsLine = newsLine;
        }

        public QuoteNewsLine NewsLine { get; private set; }
    }
}
