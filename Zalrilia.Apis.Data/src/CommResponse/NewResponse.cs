/*
 * News entries for one security, identified by exchange code and SecCode.
 */
using System.Collections.Generic;

namespace Zalrilia.Apis.Data.CommResponse
{
    public class NewResponse
    {
        /// <summary>
        /// 交易所代码
        /// </summary>
        public string Exchange { get; set; }

        /// <summary>
        /// 品种代码
        /// </summary>
        public string SecCode { get; set; }

        /// <summary>
        /// Starts as an empty list, so News is non-null unless a caller assigns null through the
        /// setter.
        /// </summary>
        private IList<NewItem> m_news = new List<NewItem>();

        public IList<NewItem> News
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
