using System;

namespace Zalrilia.Apis.CommonControl.Quote
{
    /// <summary>
    /// Raised by QuoteGrid when a header asks the host to sort the whole goods list.
    /// </summary>
    public class QuoteSortEventArgs : EventArgs
    {
        private readonly QuoteSortInfo m_SortInfo;

        public QuoteSortEventArgs(QuoteSortInfo sortInfo)
        {
            m_SortInfo = sortInfo;
        }

        public QuoteSortInfo SortInfo
        {
            get { return m_SortInfo; }
        }
    }
}
