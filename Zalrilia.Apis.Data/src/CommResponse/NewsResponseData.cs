/*
 * Quote news lines returned with a modification time. The time and the list are fixed at
 * construction, and Mark is set afterwards.
 */
using System;
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Data.CommResponse
{
    public class NewsResponseData
    {
        private DateTime m_ModifyDate;
        private Collection<QuoteNewsLine> m_News;

        public DateTime ModifyDate
        {
            get { return m_ModifyDate; }
        }

        public string Mark { get; set; }

        public Collection<QuoteNewsLine> News
        {
            get { return m_News; }
        }

        public NewsResponseData(DateTime time, Collection<QuoteNewsLine> news)
        {
            this.m_ModifyDate = time;
            // The list is stored as the given reference, not copied, and null is accepted.
            this.m_News = news;
        }
    }
}
