/*
 * A plain record for one scrolling text row: ids, goods code and name, exchange, time, caption,
 * content and alignment, all readable and writable. The text fields are stored as given and never
 * checked or parsed.
 */
namespace Zalrilia.Apis.Data
{
    /// <summary>
    /// 行情页面右侧的scroll text表格
    /// </summary>
    public class InvestLogs
    {
        private string m_Id;
        private string m_GoodCode;
        private string m_GoodName;
        private string m_ExchangeCode;
        /// <summary>
        /// Kept as text; nothing here parses or formats it as a time.
        /// </summary>
        private string m_ModifyTime;
        private string m_Caption;
        private string m_Content;
        /// <summary>
        /// Defaults to the enum's zero value when the parameterless constructor is used.
        /// </summary>
        private TextAlign m_textAlign;
        public string ID
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }
        public string GoodCode
        {
            get
            {
                return m_GoodCode;
            }
            set
            {
                m_GoodCode = value;
            }
        }
        public string GoodName
        {
            get
            {
                return m_GoodName;
            }
            set
            {
                m_GoodName = value;
            }
        }
        public string ExchangeCode
        {
            get
            {
                return m_ExchangeCode;
            }
            set
            {
                m_ExchangeCode = value;
            }
        }
        public string ModifyTime
        {
            get
            {
                return m_ModifyTime;
            }
            set
            {
                m_ModifyTime = value;
            }
        }
        public string Caption
        {
            get
            {
                return m_Caption;
            }
            set
            {
                m_Caption = value;
            }
        }
        public string Content
        {
            get
            {
                return m_Content;
            }
            set
            {
                m_Content = value;
            }
        }
        /// <summary>
        /// Name kept as declared; it reads and writes m_textAlign.
        /// </summary>
        public TextAlign textAign
        {
            get
            {
                return m_textAlign;
            }
            set
            {
                m_textAlign = value;
            }
        }
        /// <summary>
        /// Each argument is stored as passed, with no null or empty checks, so any field can end up
        /// null.
        /// </summary>
        public InvestLogs(string id, string goodcode, string goodName, string exchange, string time, string caption, string content, TextAlign textAign)
        {
            this.m_GoodCode = goodcode;
            this.m_GoodName = goodName;
            this.m_ExchangeCode = exchange;
            this.m_ModifyTime = time;
            this.m_Caption = caption;
            this.m_Content = content;
            this.m_Id = id;
            this.m_textAlign = textAign;
            
        }
        /// <summary>
        /// Leaves every string field null and the alignment at its default, for callers that fill
        /// the properties one by one.
        /// </summary>
        public InvestLogs()
        { 
            
        }


    }
}
