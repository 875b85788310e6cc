using System;

namespace Zalrilia.Apis.Data
{
    /// <summary>一条新闻标题</summary>
    public class QuoteNewsLine
    {
        public int Id { get; set; }
        public int Kind { get; set; }
        /// <summary>站点类别 for NewsRelevanceExpress.GetNewsUrlById: 0 the information site, 1 the news site.</summary>
        public int Category { get; set; }
        public string Title { get; set; }
        public DateTime Time { get; set; }
    }
}
