/*
 * Rolling news entries together with a Mark string.
 */
using System.Collections.Generic;

namespace Zalrilia.Apis.Data
{
    public class RollingNewResponse
    {
        /// <summary>
        /// Starts as an empty list, so RollingNews is non-null until a caller assigns null through
        /// the setter.
        /// </summary>
        private IList<RollingNewItem> m_news = new List<RollingNewItem>();
        /// <summary>
        /// Rolling新闻标识
        /// </summary>
        public string Mark { get; set; }
        /// <summary>
        ///rolling 新闻
        /// </summary>
        public IList<RollingNewItem> RollingNews
        {
            get
            {
                return m_news;
            }
            set
            {
                m_news = value;
            }
        }
    }
}
